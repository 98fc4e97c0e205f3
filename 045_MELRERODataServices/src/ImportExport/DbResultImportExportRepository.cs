using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using MELRERO.Core;
using MELRERO.Data.Configuration;
using MELRERO.Data.DbAccessLayer;
using MELRERO.Data.Services.ImportExport.DbAccess;

namespace MELRERO.Data.Services.ImportExport
{
   /// <summary>
   /// Provides repository methods for retrieving, adding or modifying result import/export data backed by a Microsoft SQL Server database.
   /// </summary>
   public sealed class DbResultImportExportRepository : IResultImportExportRepository
   {
      private readonly ConnectionDispenser _conn;

      /// <summary>
      /// Initializes a new repository with the database connection string defined in the global
      /// scan database configuration.
      /// </summary>
      public DbResultImportExportRepository()
         : this(DatabaseConfiguration.ConnectionString)
      {
      }

      /// <summary>
      /// Initializes a new repository with the specified connection string.
      /// </summary>
      /// <param name="connectionString">A connection string pointing to a database.</param>
      public DbResultImportExportRepository(string connectionString)
      {
         _conn = new ConnectionDispenser(connectionString);
      }

      /// <summary>
      /// Initializes a new repository using the specified database connection.
      /// </summary>
      /// <param name="connection">The database connection to use for acquiring new connections and for enlisting those connections in transactions.</param>
      public DbResultImportExportRepository(Connection connection)
      {
         _conn = new ConnectionDispenser(connection);
      }

      /// <summary>
      /// Asynchronously adds the specified collection of entities to the current repository and saves them to the data store.
      /// </summary>
      /// <param name="entities">Entities that must be saved.</param>
      /// <param name="cancellationToken">Token that can be used by other objects or threads to receive notice of cancellation of an asynchronous operation.</param>
      /// <returns>A task that represents an asynchronous add operation.</returns>
      public async Task AddAsync(IEnumerable<ResultImportExport> entities, CancellationToken cancellationToken)
      {
         Argument.NotNull(entities, nameof(entities));

         // The sequence is enumerated here and again below, so a lazily evaluated source runs more
         // than once.
         int count = entities.Count();
         if (count == 0)
         {
            return;
         }

         // When the connection is already enlisted in an ambient transaction, no local transaction
         // is created and committing is left to the owner of that transaction.
         using (var conn = _conn.AcquireConnection())
         using (var tx = conn.Enlisted ? null : TransactionFactory.CreateCommittableTransaction())
         {
            await conn.OpenAsync(tx, cancellationToken).ConfigureAwait(false);

            var resPM = new ResultImportExportPersistManager(conn);

            // A single entity goes through the locking insert; more than one goes through the bulk
            // path.
            if (count == 1)
               await resPM.InsertWithLockAsync(entities.First().Accessor, cancellationToken).ConfigureAwait(false);
            else
               await resPM.BulkInsertAsync(entities.Select(entity => entity.Accessor), cancellationToken).ConfigureAwait(false);

            // If an exception is thrown before this point, disposing the uncommitted transaction
            // rolls back every inserted row.
            if (tx != null)
               await tx.CommitAsync().ConfigureAwait(false);
         }
      }

      /// <summary>
      /// Finds data with the specified unique identifiers.
      /// </summary>
      /// <param name="ids">A collection of unique identifiers to find.</param>
      /// <returns>A collection of data in which each element has one of the specified identifiers.</returns>
      public IReadOnlyList<ResultImportExport> Find(IEnumerable<Guid> ids)
      {
         Argument.NotNull(ids, nameof(ids));

         var documentIds = new UidCollection(ids);
         // No identifiers means no database round trip and an empty result.
         if (documentIds.Count == 0)
         {
            return Array.Empty<ResultImportExport>();
         }

         IList<ResultImportExportAccessor> resultAccessors;

         using (var conn = _conn.AcquireConnection())
         {
            conn.Open();

            var resPM = new ResultImportExportPersistManager(conn);
            resultAccessors = resPM.SelectByDocumentIds(documentIds);
         }

         // ToArray is used because of the deferred execution.
         return ResultImportExport.Bind(resultAccessors);
      }

      /// <summary>
      /// Asynchronously retrieves all data whose export date is not set from the data store,
      /// if they are completed and either incompleted but not too old.
      /// </summary>
      /// <param name="count">The maximum number of records to find.</param>
      /// <param name="resultDocumentType">Filters data by not set export date and the specified document type.</param>
      /// <param name="maxIncompleteDeploymentAge">Documents that are incomplete and are not older than this age are not filtered out.</param>
      /// <param name="maxResultAge">Documents that are not older than this age are not filtered out.</param>
      /// <param name="cancellationToken">Token that can be used by other objects or threads to receive notice of cancellation of an asynchronous operation.</param>
      /// <returns>A task that represents an asynchronous find operation.</returns>
      public async Task<IReadOnlyList<ResultImportExport>> FindNonExportedAsync(int count, ResultDocumentType resultDocumentType, TimeSpan maxIncompleteDeploymentAge, TimeSpan maxResultAge, CancellationToken cancellationToken)
      {
         IList<ResultImportExportAccessor> resultAccessors;

         using (var conn = _conn.AcquireConnection())
         {
            await conn.OpenAsync(cancellationToken).ConfigureAwait(false);

            var resPM = new ResultImportExportPersistManager(conn);
            // This call passes the result-age cutoff before the incomplete-age cutoff, while the
            // related-type overload passes them in the opposite order. Each order must match its
            // stored procedure's parameter order.
            resultAccessors = await resPM.SelectNonExportedByTypeAsync(count, (byte)resultDocumentType, ToCutoffDate(maxResultAge), ToCutoffDate(maxIncompleteDeploymentAge), cancellationToken).ConfigureAwait(false);
         }

         // ToArray is used because of the deferred execution.
         return ResultImportExport.Bind(resultAccessors);
      }

      /// <summary>
      /// Asynchronously retrieves all data whose export date is not set from the data store,
      /// if they are completed and either incompleted but not too old.
      /// </summary>
      /// <param name="count">The maximum number of records to find.</param>
      /// <param name="resultDocumentType">Filters data by not set export date and the specified document type.</param>
      /// <param name="relatedResultDocumentType">Documents of this type must exist to within the threshold and for the same entity identifier as the searched documents.</param>
      /// <param name="maxIncompleteAge">Documents that are incomplete and are not older than this age are not filtered out.</param>
      /// <param name="maxResultAge">Documents that are not older than this age are not filtered out.</param>
      /// <param name="cancellationToken">Token that can be used by other objects or threads to receive notice of cancellation of an asynchronous operation.</param>
      /// <returns>A task that represents an asynchronous find operation.</returns>
      public async Task<IReadOnlyList<ResultImportExport>> FindNonExportedAsync(int count, ResultDocumentType resultDocumentType, ResultDocumentType relatedResultDocumentType, TimeSpan maxIncompleteAge, TimeSpan maxResultAge, CancellationToken cancellationToken)
      {
         IList<ResultImportExportAccessor> resultAccessors;

         using (var conn = _conn.AcquireConnection())
         {
            await conn.OpenAsync(cancellationToken).ConfigureAwait(false);

            var resPM = new ResultImportExportPersistManager(conn);
            // The argument order here, incomplete-age cutoff first and then result-age cutoff,
            // differs from the other overload.
            resultAccessors = await resPM.SelectNonExportedAndRelatedByTypeAsync(count, (byte)resultDocumentType, (byte)relatedResultDocumentType, ToCutoffDate(maxIncompleteAge), ToCutoffDate(maxResultAge), cancellationToken).ConfigureAwait(false);
         }

         // ToArray is used because of the deferred execution.
         return ResultImportExport.Bind(resultAccessors);
      }

      /// <summary>
      /// Asynchronously sets export date to results with the specified unique identifiers.
      /// </summary>
      /// <param name="exportedOn">The UTC exporting time and date.</param>
      /// <param name="exportedResults">A collection of results to orientate.</param>
      /// <param name="cancellationToken">Token that can be used by other objects or threads to receive notice of cancellation of an asynchronous operation.</param>
      /// <returns>A task that represents an asynchronous record operation.</returns>
      public async Task RecordIncrementalExportAsync(DateTime exportedOn, IEnumerable<ResultImportExport> exportedResults, CancellationToken cancellationToken)
      {
         Argument.NotNull(exportedResults, nameof(exportedResults));

         var uids = new UidCollection(exportedResults.Select(exported => exported.DocumentId));
         // An empty input returns without opening a connection or transaction.
         if (uids.Count == 0)
         {
            return;
         }

         // Unlike AddAsync, a committable transaction is always created here, whether or not an
         // ambient transaction exists.
         using (var tx = TransactionFactory.CreateCommittableTransaction())
         using (var conn = _conn.AcquireConnection())
         {
            await conn.OpenAsync(tx, cancellationToken).ConfigureAwait(false);

            var resPM = new ResultImportExportPersistManager(conn);

            await resPM.MarkResultsExportedByDocumentIdsAsync(uids, exportedOn, cancellationToken).ConfigureAwait(false);

            // Without this commit, disposal rolls back the export marks.
            await tx.CommitAsync().ConfigureAwait(false);
         }
      }

      /// <summary>
      /// This converts a maximum age into an absolute UTC cutoff. An age that would reach past the
      /// SQL datetime minimum (1753-01-01) is clamped to that minimum, so TimeSpan.MaxValue means
      /// no age limit and avoids an out-of-range subtraction.
      /// </summary>
      private static DateTime ToCutoffDate(TimeSpan maxAge)
      {
         return maxAge > DateTime.UtcNow - System.Data.SqlTypes.SqlDateTime.MinValue.Value
            ? System.Data.SqlTypes.SqlDateTime.MinValue.Value
            : DateTime.UtcNow.Subtract(maxAge);
      }
   }
}
