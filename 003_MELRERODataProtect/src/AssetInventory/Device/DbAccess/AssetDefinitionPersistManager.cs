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
	internal sealed class AssetDefinitionPersistManager : PersistManagerBase
	{
		#region Constants

		private const string CreateTempTableQuery = @"
CREATE TABLE [#AssetDefinition]
(
	[id] INT NOT NULL,
	[class] NVARCHAR(100) COLLATE DATABASE_DEFAULT NOT NULL,
	[name] NVARCHAR(100) COLLATE DATABASE_DEFAULT NOT NULL,
	[type] TINYINT NOT NULL,
	[orderIndex] SMALLINT NOT NULL
)";
		private const string BulkMergeAndSelectQuery = @"
INSERT INTO [dbo].[AssetDefinition]
(
	[class],
	[name],
	[type],
	[orderIndex]
)
SELECT
	candidate.[class],
	candidate.[name],
	candidate.[type],
	candidate.[orderIndex]
FROM
	[#AssetDefinition] AS candidate
LEFT OUTER JOIN
	[dbo].[AssetDefinition] AS existing
ON
		existing.[class] = candidate.[class]
	AND
		existing.[name] = candidate.[name]
	AND
		existing.[type] = candidate.[type]
WHERE existing.[id] IS NULL;

SELECT
	definition.[id],
	definition.[class],
	definition.[name],
	definition.[type],
	candidate.[orderIndex]
FROM
	[dbo].[AssetDefinition] AS definition
INNER JOIN
	[#AssetDefinition] AS candidate
ON
		candidate.[class] = definition.[class]
	AND
		candidate.[name] = definition.[name]
	AND
		candidate.[type] = definition.[type]
";

		#endregion Constants

		#region External methods

		internal async Task<IList<AssetDefinitionAccessor>> BulkMergeAsync(
			IEnumerable<AssetDefinitionAccessor> candidateDefinitions,
			CancellationToken cancellationToken
		)
		{
			await CreateTempTableAsync(cancellationToken).ConfigureAwait(false);
			await BulkInsertAsync(candidateDefinitions, cancellationToken).ConfigureAwait(false);
			return await BulkMergeAndSelectAsync(cancellationToken).ConfigureAwait(false);
		}

		#endregion External methods

		#region Constructors

		internal AssetDefinitionPersistManager(Connection connection) 
			: base(connection)
		{

		}

		#endregion Constructors

		#region Internal methods

		internal Task BulkInsertAsync(IEnumerable<AssetDefinitionAccessor> accessors, CancellationToken cancellationToken)
		{
			return base.BulkInsertAsync(@"#AssetDefinition", accessors, AssetDefinitionAccessor.CreateBulkCopyColumnMappings, cancellationToken);
		}

		internal async Task CreateTempTableAsync(CancellationToken cancellationToken)
		{
			using (SqlCommand cmd = CreateCreateTempTableCommand())
				await ExecuteNonQueryAsync(cmd, false, cancellationToken)
					.ConfigureAwait(false);
		}

		internal async Task<IList<AssetDefinitionAccessor>> BulkMergeAndSelectAsync(CancellationToken cancellationToken)
		{
			using (SqlCommand cmd = CreateBulkMergeAndSelectCommand())
				return await PopulateListAsync<AssetDefinitionAccessor>(cmd, cancellationToken)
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

		private static SqlCommand CreateBulkMergeAndSelectCommand()
		{
			SqlCommand cmd = null;
			try
			{
				cmd = DbCommandFactory.Create(BulkMergeAndSelectQuery);
				cmd.CommandType = CommandType.Text;
				return cmd;
			}
			catch (Exception)
			{
				cmd?.Dispose();
				throw;
			}
		}

		#endregion Non-public methods
	}
}
