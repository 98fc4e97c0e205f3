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
	/// Creates a session-local temporary table and bulk-loads patch definition records into it. The
	/// table name, column names and column types must stay in step with the column mappings built
	/// by PatchDefinitionSourceAccessor, or the bulk copy will not match the table.
	/// </summary>
	[SuppressMessage("Microsoft.Performance", "CA1812:AvoidUninstantiatedInternalClasses", Justification = "Instantiated through reflection")]
	[SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Accepted in Architecture Committee review.")]
	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("DbalGenerator", "2.19.34467.0")]
	internal sealed class PatchDefinitionSourcePersistManager : PersistManagerBase
	{
    /// <summary>
    /// The query used to create the temporary table
    /// </summary>
		private const string CreateTempTableQuery = 
      "CREATE TABLE [#PatchDefinitionSource] ( " + 
      "[kb] NVARCHAR(255) COLLATE DATABASE_DEFAULT NOT NULL, " + 
      "[bulletin] NVARCHAR(255) COLLATE DATABASE_DEFAULT NOT NULL, " + 
      "[bulletinTitle] NVARCHAR(255) COLLATE DATABASE_DEFAULT NULL, " + 
      "[bulletinUrl] NVARCHAR(4000) COLLATE DATABASE_DEFAULT NULL, " + 
      "[description] NVARCHAR(max) COLLATE DATABASE_DEFAULT NULL, " + 
      "[type] INT NULL, " + 
      "[isServicePack] BIT NOT NULL, " + 
      "[bulletinRevisedOn] DATETIME NULL, " + 
      "[isCustom] BIT NOT NULL " + 
      ")";


		/// <summary>
		/// Initializes a new instance of the <see cref="PatchDefinitionSourcePersistManager"/> class.
		/// </summary>
    /// <param name="connection">The database connection.</param>
		internal PatchDefinitionSourcePersistManager(Connection connection)
			: base(connection)
		{
		}
		/// <summary>
		/// Inserts a batch of PatchDefinitionSource accessors into the target table in SQL Server.
		/// </summary>
    /// <param name="cancellationToken">The cancellation token.</param> 
    /// <param name="accessors">The accessors.</param>
    /// <returns>The task.</returns>
		internal Task BulkInsertAsync(IEnumerable<PatchDefinitionSourceAccessor> accessors, CancellationToken cancellationToken)
		{
			// The "#" prefix targets the session-scoped temporary table, so CreateTempTableAsync
			// must run first on the same connection, and the connection must stay open between the
			// two calls.
			return BulkInsertAsync("#PatchDefinitionSource", accessors, PatchDefinitionSourceAccessor.CreateBulkCopyColumnMappings, cancellationToken);
		}

		/// <summary>
		/// Runs a SQL batch which creates a temporary table named PatchDefinitionSource which has a structure analagous to the accessor class.
		/// </summary>
    /// <param name="cancellationToken">The cancellation token.</param> 
    /// <returns>The task.</returns>
		internal async Task CreateTempTableAsync(CancellationToken cancellationToken)
		{
			// The command is disposed as soon as the batch completes; the temporary table itself
			// lives on as long as the connection's session does.
			using (SqlCommand cmd = CreateCreateTempTableCommand())
			{
				// Running this twice in one session fails because the temporary table already
				// exists.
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
      // Starts as null so the catch block can tell whether the factory call returned a command
      // before the failure.
      SqlCommand c = null;
      try
      {
        // COLLATE DATABASE_DEFAULT in the query makes the text columns take the current database's
        // collation instead of tempdb's, so later joins against catalog tables compare strings
        // without collation conflicts.
        c = DbCommandFactory.Create(CreateTempTableQuery);
        c.CommandType = CommandType.Text;
			  return c;
      }
      catch (Exception)
      {
        // Disposes the half-configured command only on failure; on success the caller owns it and
        // disposes it with its using block.
        c?.Dispose();
        throw;
      }
		}

	}
}
