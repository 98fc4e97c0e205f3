using System;
using System.Data;
using System.Data.SqlClient;
using MELRERO.Data.DbAccessLayer;
using System.Collections.Generic;
using System.CodeDom.Compiler;
using System.Threading.Tasks;
using System.Threading;


namespace MELRERO.Data.Protect.AssetInventory.Device.DbAccess
{
	[GeneratedCode("DbalGenerator", "2.19.34467.0")]
	internal sealed class AssetValueCommonSelectionPersistManager : PersistManagerBase
	{
		#region Constants

		private const string CreateTempTableQuery = @"
CREATE TABLE [#AssetValueCommonSelection]
(
	[id] INT NOT NULL,
	[uid] UNIQUEIDENTIFIER NOT NULL,
	[valueHash] BINARY(20) NOT NULL,
	[value] NVARCHAR(MAX) COLLATE DATABASE_DEFAULT NULL
)";

		#endregion Constants

		#region Constructors

		internal AssetValueCommonSelectionPersistManager(Connection connection) 
			: base(connection)
		{

		}

		#endregion Constructors

		#region Internal methods

		internal Task BulkInsertAsync(IEnumerable<AssetValueCommonSelectionAccessor> accessors, CancellationToken cancellationToken)
		{
			return base.BulkInsertAsync(@"#AssetValueCommonSelection", accessors, AssetValueCommonSelectionAccessor.CreateBulkCopyColumnMappings, cancellationToken);
		}

		internal async Task CreateTempTableAsync(CancellationToken cancellationToken)
		{
			using (SqlCommand cmd = CreateCreateTempTableCommand())
				await ExecuteNonQueryAsync(cmd, false, cancellationToken)
					.ConfigureAwait(false);
		}

		#endregion Internal methods

		#region Non-public methods

		private static SqlCommand CreateCreateTempTableCommand()
		{
			SqlCommand cmd = null;
			try
			{
				cmd = DbCommandFactory.Create(CreateTempTableQuery);
				cmd.CommandType = CommandType.Text;
				return cmd;
			}
			catch (Exception)
			{
				cmd?.Dispose();
				throw;
			}
		}


		internal static async Task BulkInsertAsync(Connection connection, IEnumerable<AssetValueCommonSelectionAccessor> accessors, CancellationToken cancellationToken)
		{
			var mgr = new AssetValueCommonSelectionPersistManager(connection);
			await mgr.CreateTempTableAsync(cancellationToken).ConfigureAwait(false);
			await mgr.BulkInsertAsync(accessors, cancellationToken).ConfigureAwait(false);
		}


		#endregion Non-public methods
	}
}
