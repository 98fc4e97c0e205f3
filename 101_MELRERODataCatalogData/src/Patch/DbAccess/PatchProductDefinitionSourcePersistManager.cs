using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics.CodeAnalysis;
using System.Threading;
using System.Threading.Tasks;
using MELRERO.Data.DbAccessLayer;

namespace MELRERO.Data.CatalogData.Patch.DbAccess
{
	/// <summary>
	/// Creates and fills the temporary table of patch-to-product links. The columns must match the
	/// mappings built by PatchProductDefinitionSourceAccessor; every row needs bulletin, kb,
	/// productUid and servicePackName, since those columns are NOT NULL.
	/// </summary>
	[SuppressMessage("Microsoft.Performance", "CA1812:AvoidUninstantiatedInternalClasses", Justification = "Instantiated through reflection")]
	[SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Accepted in Architecture Committee review.")]
	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("DbalGenerator", "2.19.34467.0")]
	internal sealed class PatchProductDefinitionSourcePersistManager : PersistManagerBase
	{
    /// <summary>
    /// The query used to create the temporary table
    /// </summary>
		private const string CreateTempTableQuery = 
      "CREATE TABLE [#PatchProductDefinitionSource] ( " + 
      "[bulletin] NVARCHAR(255) COLLATE DATABASE_DEFAULT NOT NULL, " + 
      "[kb] NVARCHAR(255) COLLATE DATABASE_DEFAULT NOT NULL, " + 
      "[productUid] UNIQUEIDENTIFIER NOT NULL, " + 
      "[servicePackName] NVARCHAR(50) COLLATE DATABASE_DEFAULT NOT NULL, " + 
      "[vendorSeverity] TINYINT NULL, " + 
      "[calvavexComment] NVARCHAR(4000) COLLATE DATABASE_DEFAULT NULL, " + 
      "[name] NVARCHAR(100) COLLATE DATABASE_DEFAULT NULL, " + 
      "[patchUid] UNIQUEIDENTIFIER NULL, " + 
      "[lastRevisedOn] DATETIME NULL " + 
      ")";


		/// <summary>
		/// Initializes a new instance of the <see cref="PatchProductDefinitionSourcePersistManager"/> class.
		/// </summary>
    /// <param name="connection">The database connection.</param>
		internal PatchProductDefinitionSourcePersistManager(Connection connection)
			: base(connection)
		{
		}
		/// <summary>
		/// Inserts a batch of PatchProductDefinitionSource accessors into the target table in SQL Server.
		/// </summary>
    /// <param name="cancellationToken">The cancellation token.</param> 
    /// <param name="accessors">The accessors.</param>
    /// <returns>The task.</returns>
		internal Task BulkInsertAsync(IEnumerable<PatchProductDefinitionSourceAccessor> accessors, CancellationToken cancellationToken)
		{
			// This writes to the temporary table, so it only succeeds on the same open connection
			// after CreateTempTableAsync has run.
			return BulkInsertAsync("#PatchProductDefinitionSource", accessors, PatchProductDefinitionSourceAccessor.CreateBulkCopyColumnMappings, cancellationToken);
		}

		/// <summary>
		/// Runs a SQL batch which creates a temporary table named PatchProductDefinitionSource which has a structure analagous to the accessor class.
		/// </summary>
    /// <param name="cancellationToken">The cancellation token.</param> 
    /// <returns>The task.</returns>
		internal async Task CreateTempTableAsync(CancellationToken cancellationToken)
		{
			// The using block releases the command even if execution throws or is cancelled.
			using (SqlCommand cmd = CreateCreateTempTableCommand())
			{
				// The CREATE TABLE statement fails if the table already exists in this session, so
				// it should run once per session.
				await ExecuteNonQueryAsync(cmd, false, cancellationToken).ConfigureAwait(false);
			}
		}

    /// <summary>
    /// Creates the CreateTempTableCommand.
    /// </summary>
    /// <returns>The SqlCommand.</returns>
    /// <additionalinfo isexternal="true" />
		private static SqlCommand CreateCreateTempTableCommand()
		{
      // Null until the factory returns, so the catch block disposes the command only when one was
      // actually created.
      SqlCommand c = null;
      try
      {
        // The text columns use COLLATE DATABASE_DEFAULT so that they match the collation of the
        // catalog database rather than tempdb.
        c = DbCommandFactory.Create(CreateTempTableQuery);
        c.CommandType = CommandType.Text;
			  return c;
      }
      catch (Exception)
      {
        // On failure the command is disposed here; on success it is returned to the caller, which
        // then owns it.
        c?.Dispose();
        throw;
      }
		}

	}
}
