using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Threading;
using System.Threading.Tasks;
using MELRERO.Core;
using MELRERO.Data.Configuration;
using MELRERO.Data.DbAccessLayer;
using MELRERO.Data.Services.ImportExport.DbAccess;

namespace MELRERO.Data.Services.ImportExport
{
   /// <summary>
   /// Provides repository methods for patch export procedures backed by a Microsoft SQL Server database.
   /// </summary>
   public sealed class DbPatchExportRepository : IPatchExportRepository
   {
      private readonly ConnectionDispenser _conn;

      /// <summary>
      /// Initializes a new repository with the database connection string defined in the global
      /// scan database configuration.
      /// </summary>
      public DbPatchExportRepository()
         : this(DatabaseConfiguration.ConnectionString)
      {
      }

      /// <summary>
      /// Initializes a new repository with the specified connection string.
      /// </summary>
      /// <param name="connectionString">A connection string pointing to a database.</param>
      public DbPatchExportRepository(string connectionString)
      {
         _conn = new ConnectionDispenser(connectionString);
      }

      /// <summary>
      /// Initializes a new repository using the specified database connection.
      /// </summary>
      /// <param name="connection">The database connection to use for acquiring new connections and for enlisting those connections in transactions.</param>
      public DbPatchExportRepository(Connection connection)
      {
         _conn = new ConnectionDispenser(connection);
      }

      /// <summary>
      /// Asynchronously finds scan machine states and results matching the given criteria.
      /// Query results are used to export data to a central server, that is, from sub to hub.
      /// </summary>
      /// <param name="bookmark">Returned results start from this bookmark.</param>
      /// <param name="scanType">A zero-based index value that corresponds to a scan type.</param>
      /// <param name="documentTypes">Result document types to filter by.</param>
      /// <param name="recordedOnOrAfter">Records the results must be created on or after this date for fitering.</param>
      /// <param name="cancellationToken">Token that can be used by other objects or threads to receive notice of cancellation of an asynchronous operation.</param>
      /// <returns>A task that represents an asynchronous find means.</returns>
      [CLSCompliant(false)]
      public async Task<(IReadOnlyList<MachineStateKey> MachineStates, IReadOnlyList<ResultImportExport> Results)> FindAsync(
         Bookmark bookmark, byte scanType, IReadOnlyList<ResultDocumentType> documentTypes, DateTime? recordedOnOrAfter, CancellationToken cancellationToken)
      {
         // An empty type list is rejected, so the query always has at least one document type to
         // filter by.
         Argument.NotNullOrEmpty(documentTypes, nameof(documentTypes));

         // The ulong position is reinterpreted as a signed long and put into network (big-endian)
         // byte order, so the 8 bytes match the rowversion layout the stored procedure compares
         // against. For example, position 1 becomes bytes 00 00 00 00 00 00 00 01.
         // MachineStateKey.Bind applies the reverse conversion, so both sides must change
         // together.
         var bookmarkVersion = BitConverter.GetBytes(IPAddress.HostToNetworkOrder((long)bookmark.Position));
         // Enum values are passed as integer ids in a table-valued parameter.
         var documentTypeIds = new IdCollection(documentTypes.Cast<int>());

         Tuple<IList<ResultBookmarkAccessor>, IList<ResultImportExportAccessor>> resultTuple;

         using (var conn = _conn.AcquireConnection())
         {
            // The connection lives only for the query; both result sets are fully read into lists
            // before it is disposed, so binding below runs without an open connection.
            await conn.OpenAsync(cancellationToken).ConfigureAwait(false);

            var resultPManager = new ResultBookmarkPersistManager(conn);
            resultTuple = await resultPManager.SelectByBookmarkAsync(
               bookmarkVersion, bookmark.Count, scanType, documentTypeIds, recordedOnOrAfter, cancellationToken).ConfigureAwait(false);
         }

         // ToArray is used on enumerable collection because Select would not be evaluated without it.
         var machineStates = resultTuple.Item1.Select(accessor =>
            MachineStateKey.Bind(accessor.ScanMachineId, accessor.Version)).ToArray();
         // Bind materializes into an array, so the returned list does not re-enumerate the
         // accessors.
         var results = ResultImportExport.Bind(resultTuple.Item2);

         // The first result set holds machine state versions and the second holds result records;
         // both come from one stored procedure call.
         return (machineStates, results);
      }
   }
}
