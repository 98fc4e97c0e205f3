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
	/// Creates and fills the temporary table of product definitions, including end-of-life data.
	/// The columns must match the mappings built by ProductDefinitionSourceAccessor, and every row
	/// needs uid and isCustom, since those columns are NOT NULL.
	/// </summary>
	[SuppressMessage("Microsoft.Performance", "CA1812:AvoidUninstantiatedInternalClasses", Justification = "Instantiated through reflection")]
	[SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Accepted in Architecture Committee review.")]
	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("DbalGenerator", "2.19.34467.0")]
	internal sealed class ProductDefinitionSourcePersistManager : PersistManagerBase
	{
    /// <summary>
    /// The query used to create the temporary table
    /// </summary>
		private const string CreateTempTableQuery = 
      "CREATE TABLE [#ProductDefinitionSource] ( " + 
      "[endOfLife] DATETIME NULL, " + 
      "[endOfLifeUrl] NVARCHAR(4000) COLLATE DATABASE_DEFAULT NULL, " + 
      "[isCustom] BIT NOT NULL, " + 
      "[lastRevisedOn] DATETIME NULL, " + 
      "[name] NVARCHAR(255) COLLATE DATABASE_DEFAULT NULL, " + 
      "[vendorId] INT NULL, " + 
      "[uid] UNIQUEIDENTIFIER NOT NULL, " + 
      ")";


		/// <summary>
		/// Initializes a new instance of the <see cref="ProductDefinitionSourcePersistManager"/> class.
		/// </summary>
    /// <param name="connection">The database connection.</param>
		internal ProductDefinitionSourcePersistManager(Connection connection)
			: base(connection)
		{
		}
		/// <summary>
		/// Inserts a batch of ProductDefinitionSource accessors into the target table in SQL Server.
		/// </summary>
    /// <param name="cancellationToken">The cancellation token.</param> 
    /// <param name="accessors">The accessors.</param>
    /// <returns>The task.</returns>
		internal Task BulkInsertAsync(IEnumerable<ProductDefinitionSourceAccessor> accessors, CancellationToken cancellationToken)
		{
			// This loads into the temporary table, which exists only on the connection where
			// CreateTempTableAsync has already run.
			return BulkInsertAsync("#ProductDefinitionSource", accessors, ProductDefinitionSourceAccessor.CreateBulkCopyColumnMappings, cancellationToken);
		}

		/// <summary>
		/// Runs a SQL batch which creates a temporary table named ProductDefinitionSource which has a structure analagous to the accessor class.
		/// </summary>
    /// <param name="cancellationToken">The cancellation token.</param> 
    /// <returns>The task.</returns>
		internal async Task CreateTempTableAsync(CancellationToken cancellationToken)
		{
			// The command is short-lived, while the table it creates lasts until the session ends.
			using (SqlCommand cmd = CreateCreateTempTableCommand())
			{
				// A second call in the same session fails because the temporary table already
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
      // Null until creation succeeds, so the catch block disposes only a command that actually
      // exists.
      SqlCommand c = null;
      try
      {
        // The COLLATE DATABASE_DEFAULT clauses keep string comparisons against catalog tables free
        // of collation conflicts with tempdb.
        c = DbCommandFactory.Create(CreateTempTableQuery);
        c.CommandType = CommandType.Text;
			  return c;
      }
      catch (Exception)
      {
        // Disposes the command only on failure; on success ownership passes to the caller.
        c?.Dispose();
        throw;
      }
		}

	}
}
