using System;
using System.Data;
using System.Data.SqlClient;
using MELRERO.Data.DbAccessLayer;
using System.Collections.Generic;
using System.CodeDom.Compiler;
using System.Threading;
using System.Threading.Tasks;
using System.Linq;
using MELRERO.Data.Protect.Scans.DbAccess;


namespace MELRERO.Data.Protect.AssetInventory.Device.DbAccess
{
	[GeneratedCode("DbalGenerator", "2.19.34467.0")]
	internal sealed class AssetValuePersistManager : PersistManagerBase
	{
		#region Constants

		/* Use
		 *   INSERT...OUTPUT...
		 *   instead of
		 *   BULK MERGE...
		 * when all the CHANGES become part of the DATABASE.
		 */
		private const string BulkMergeAndSelectQuery = @"
INSERT INTO [dbo].[AssetValueCommon]
(
	[valueHash],
	[value]
)
SELECT
	candidate.[valueHash],
	candidate.[value] AS [value]
FROM
	[#AssetValueCommonSelection] AS candidate
LEFT OUTER JOIN
	[dbo].[AssetValueCommon] AS existing
ON
		existing.[valueHash] = candidate.[valueHash]
	AND
		existing.[value] = candidate.[value]
WHERE
	existing.[id] IS NULL
AND
	candidate.[value] IS NOT NULL;

UPDATE candidate
	SET candidate.[id] = existing.[id]
FROM
	[#AssetValueCommonSelection] AS candidate
INNER JOIN
	[dbo].[AssetValueCommon] AS existing
ON
		existing.[valueHash] = candidate.[valueHash]
	AND
		existing.[value] = candidate.[value];

INSERT INTO [dbo].[AssetValue]
(
	[scanMachineId],
	[assetDefinitionId],
	[instance],
	[value],
	[assetValueCommonId]
)
OUTPUT
	INSERTED.[id],
	INSERTED.[scanMachineId],
	INSERTED.[assetDefinitionId],
	INSERTED.[instance],
	NULL AS [value],
	NULL AS [assetValueCommonId]
SELECT
	assetValueSelection.[scanMachineId],
	assetValueSelection.[assetDefinitionId],
	assetValueSelection.[instance],
	assetValueSelection.[value],
	common.[id] AS [assetValueCommonId]
FROM
	[#AssetValueSelection] AS assetValueSelection
LEFT OUTER JOIN
	[#AssetValueCommonSelection] AS common
ON
	common.[uid] = assetValueSelection.[assetValueCommonUid];

DROP TABLE [#AssetValueCommonSelection];
DROP TABLE [#AssetValueSelection];
";
		private const string SelectByScanMachineIdsQuery = @"
SELECT DISTINCT
	definition.[id],
	definition.[class],
	definition.[name],
	definition.[type],
	definition.[orderIndex]
FROM
	[dbo].[AssetDefinition] AS definition
INNER JOIN
	[dbo].[AssetValue] AS asset
ON
	asset.[assetDefinitionId] = definition.[id]
INNER JOIN
	@pids AS selectedScanMachines
ON
	asset.[scanMachineId] = selectedScanMachines.[Id];

SELECT
	asset.[id],
	asset.[scanMachineId],
	asset.[assetDefinitionId],
	asset.[instance],
	asset.[value],
	common.[value] AS commonValue
FROM
	[dbo].[AssetValue] AS asset
INNER JOIN
	@pids AS selectedScanMachines
ON
	asset.[scanMachineId] = selectedScanMachines.[Id]
LEFT OUTER JOIN
	[dbo].[AssetValueCommon] AS common
ON
	common.[id] = asset.[assetValueCommonId];

SELECT
	assetList.[assetValueId],
	assetList.[ordinal],
	assetList.[value]
FROM
	[dbo].[AssetValueList] AS assetList
INNER JOIN
	[dbo].[AssetValue] AS asset
ON
	assetList.[assetValueId] = asset.[id]
INNER JOIN
	@pids AS selectedScanMachines
ON
	asset.[scanMachineId] = selectedScanMachines.[Id];
";
		private const string SelectByMachineIdQuery = @"
SELECT DISTINCT
	definition.[id],
	definition.[class],
	definition.[name],
	definition.[type],
	definition.[orderIndex]
FROM
	[dbo].[AssetDefinition] AS definition
INNER JOIN
	[dbo].[AssetValue] AS asset
ON
	asset.[assetDefinitionId] = definition.[id]

INNER JOIN
	[dbo].[ScanMachines] AS sm
ON
	sm.[smachID] = asset.[scanMachineId]
INNER JOIN
	[dbo].[ManagedMachines] AS machine
ON
	machine.[mmKey] = sm.[smachmmKey]
AND
	machine.[lastAssetInventoryScanId] = sm.[smachScanID]

WHERE
	definition.[class] = @pClassName
AND
	machine.[mmKey] = @pMachineId;

SELECT
	asset.[id],
	asset.[scanMachineId],
	asset.[assetDefinitionId],
	asset.[instance],
	asset.[value],
	common.[value] AS commonValue
FROM
	[dbo].[AssetValue] AS asset
INNER JOIN
	[dbo].[ScanMachines] AS sm
ON
	sm.[smachID] = asset.[scanMachineId]
INNER JOIN
	[dbo].[ManagedMachines] AS machine
ON
	machine.[mmKey] = sm.[smachmmKey]
AND
	machine.[lastAssetInventoryScanId] = sm.[smachScanID]
INNER JOIN
	[dbo].[AssetDefinition] AS definition
ON
	definition.[id] = asset.[assetDefinitionId]
LEFT OUTER JOIN
	[dbo].[AssetValueCommon] AS common
ON
	common.[id] = asset.[assetValueCommonId]

WHERE
	definition.[class] = @pClassName
AND
	machine.[mmKey] = @pMachineId;

SELECT
	assetList.[assetValueId],
	assetList.[ordinal],
	assetList.[value]
FROM
	[dbo].[AssetValueList] AS assetList
INNER JOIN
	[dbo].[AssetValue] AS asset
ON
	assetList.[assetValueId] = asset.[id]
INNER JOIN
	[dbo].[ScanMachines] AS sm
ON
	sm.[smachID] = asset.[scanMachineId]
INNER JOIN
	[dbo].[ManagedMachines] AS machine
ON
	machine.[mmKey] = sm.[smachmmKey]
AND
	machine.[lastAssetInventoryScanId] = sm.[smachScanID]
INNER JOIN
	[dbo].[AssetDefinition] AS definition
ON
	definition.[id] = asset.[assetDefinitionId]
LEFT OUTER JOIN
	[dbo].[AssetValueCommon] AS common
ON
	common.[id] = asset.[assetValueCommonId]

WHERE
	definition.[class] = @pClassName
AND
	machine.[mmKey] = @pMachineId;
";
		private const string SelectByMachineIdsClassNameQuery = @"
SELECT DISTINCT
	sm.[smachID] AS id,
	machine.[mmKey] AS machineId,
	sm.[smachScanID] AS scanId
FROM
	[dbo].[ScanMachines] AS sm
INNER JOIN
	[dbo].[ManagedMachines] AS machine
ON
	machine.[mmKey] = sm.[smachmmKey]
AND
	machine.[lastAssetInventoryScanId] = sm.[smachScanID]
INNER JOIN
	@pids AS selectedMachines
ON
	machine.[mmKey] = selectedMachines.[Id]
INNER JOIN
	[dbo].[AssetValue] AS asset
ON
	asset.[scanMachineId] = sm.[smachID]
INNER JOIN
	[dbo].[AssetDefinition] AS definition
ON
	asset.[assetDefinitionId] = definition.[id]
WHERE
	definition.[class] = @pClassName;

SELECT DISTINCT
	definition.[id],
	definition.[class],
	definition.[name],
	definition.[type],
	definition.[orderIndex]
FROM
	[dbo].[AssetDefinition] AS definition
INNER JOIN
	[dbo].[AssetValue] AS asset
ON
	asset.[assetDefinitionId] = definition.[id]

INNER JOIN
	[dbo].[ScanMachines] AS sm
ON
	sm.[smachID] = asset.[scanMachineId]
INNER JOIN
	[dbo].[ManagedMachines] AS machine
ON
	machine.[mmKey] = sm.[smachmmKey]
AND
	machine.[lastAssetInventoryScanId] = sm.[smachScanID]
INNER JOIN
	@pids AS selectedMachines
ON
	machine.[mmKey] = selectedMachines.[Id]

WHERE
	definition.[class] = @pClassName;

SELECT
	asset.[id],
	asset.[scanMachineId],
	asset.[assetDefinitionId],
	asset.[instance],
	asset.[value],
	common.[value] AS commonValue
FROM
	[dbo].[AssetValue] AS asset
INNER JOIN
	[dbo].[ScanMachines] AS sm
ON
	sm.[smachID] = asset.[scanMachineId]
INNER JOIN
	[dbo].[ManagedMachines] AS machine
ON
	machine.[mmKey] = sm.[smachmmKey]
AND
	machine.[lastAssetInventoryScanId] = sm.[smachScanID]
INNER JOIN
	@pids AS selectedMachines
ON
	machine.[mmKey] = selectedMachines.[Id]
INNER JOIN
	[dbo].[AssetDefinition] AS definition
ON
	definition.[id] = asset.[assetDefinitionId]
LEFT OUTER JOIN
	[dbo].[AssetValueCommon] AS common
ON
	common.[id] = asset.[assetValueCommonId]

WHERE
	definition.[class] = @pClassName;

SELECT
	assetList.[assetValueId],
	assetList.[ordinal],
	assetList.[value]
FROM
	[dbo].[AssetValueList] AS assetList
INNER JOIN
	[dbo].[AssetValue] AS asset
ON
	assetList.[assetValueId] = asset.[id]
INNER JOIN
	[dbo].[ScanMachines] AS sm
ON
	sm.[smachID] = asset.[scanMachineId]
INNER JOIN
	[dbo].[ManagedMachines] AS machine
ON
	machine.[mmKey] = sm.[smachmmKey]
AND
	machine.[lastAssetInventoryScanId] = sm.[smachScanID]
INNER JOIN
	@pids AS selectedMachines
ON
	machine.[mmKey] = selectedMachines.[Id]
INNER JOIN
	[dbo].[AssetDefinition] AS definition
ON
	definition.[id] = asset.[assetDefinitionId]
WHERE
	definition.[class] = @pClassName;
";
		// Constant value passed to CommandTimeout property
		private const int MaxTimeout = 180;

		#endregion Constants

		#region Constructors

		internal AssetValuePersistManager(Connection connection) 
			: base(connection)
		{

		}

		#endregion Constructors

		#region Internal methods

		internal async Task<IList<AssetValueAccessor>> BulkMergeAndSelectAsync(CancellationToken cancellationToken)
		{
			using (SqlCommand cmd = CreateBulkMergeAndSelectCommand())
				return await PopulateListAsync<AssetValueAccessor>(cmd, cancellationToken)
					.ConfigureAwait(false);
		}

		internal async Task<Tuple<IList<AssetDefinitionAccessor>, IList<AssetValueAccessor>, IList<AssetValueListAccessor>>>
			SelectByMachineIdAsync(string className, int machineId, CancellationToken cancellationToken)
		{
			Validation.ValidateParameter(className, nameof(className), 100);

			using (SqlCommand cmd = CreateSelectByMachineIdCommand(className, machineId))
				return await PopulateMultipleResultListAsync<AssetDefinitionAccessor, AssetValueAccessor, AssetValueListAccessor>(cmd, cancellationToken)
					.ConfigureAwait(false);
		}

		#endregion Internal methods

		#region Non-public methods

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

		private static SqlCommand CreateSelectByScanMachineIdsCommand(IdCollection ids)
		{
			SqlCommand cmd = null;
			try
			{
				cmd = DbCommandFactory.Create(SelectByScanMachineIdsQuery);
				cmd.CommandType = CommandType.Text;
				cmd.Parameters.Add(
					new SqlParameter("@pids", SqlDbType.Structured)
					{ TypeName = @"[dbo].[IdSelection]" }).Value = ids;
				return cmd;
			}
			catch (Exception)
			{
				cmd?.Dispose();
				throw;
			}
		}

		private static SqlCommand CreateSelectByMachineIdCommand(string className, int machineId)
		{
			SqlCommand cmd = null;
			try
			{
				cmd = DbCommandFactory.Create(SelectByMachineIdQuery);
				cmd.CommandType = CommandType.Text;
				cmd.Parameters.Add("@pClassName", SqlDbType.NVarChar, 100).Value = className;
				cmd.Parameters.Add("@pMachineId", SqlDbType.Int).Value = machineId;
				return cmd;
			}
			catch (Exception)
			{
				cmd?.Dispose();
				throw;
			}

		}

		private static SqlCommand CreateSelectByMachineIdsClassNameCommand(IdCollection ids, string className)
		{
			SqlCommand cmd = null;
			try
			{
				cmd = DbCommandFactory.Create(SelectByMachineIdsClassNameQuery);
				cmd.CommandType = CommandType.Text;
				cmd.Parameters.Add(
					new SqlParameter("@pids", SqlDbType.Structured)
					{ TypeName = @"[dbo].[IdSelection]" }).Value = ids;
				cmd.Parameters.Add("@pClassName", SqlDbType.NVarChar, 128).Value = className;
				return cmd;
			}
			catch (Exception)
			{
				cmd?.Dispose();
				throw;
			}
		}


		internal async Task<IList<AssetValueAccessor>> BulkMergeAsync(
			Connection connection,
			IEnumerable<AssetValueAccessor> candidateValues,
			CancellationToken cancellationToken
		)
		{
			var filteredAssetValues = AssetValueCommonSelection.Bind(candidateValues);
			await AssetValueCommonSelectionPersistManager.BulkInsertAsync(connection,
				filteredAssetValues.Item1.Select(acc => acc.Accessor), cancellationToken).ConfigureAwait(false);
			await AssetValueSelectionPersistManager.BulkInsertAsync(connection,
				filteredAssetValues.Item2, cancellationToken).ConfigureAwait(false);
			return await BulkMergeAndSelectAsync(cancellationToken).ConfigureAwait(false);
		}


		internal async Task<Tuple<IList<ScanMachineSelectionAccessor>, IList<AssetDefinitionAccessor>, IList<AssetValueAccessor>, IList<AssetValueListAccessor>>> SelectByMachineIdsClassNameAsync(IdCollection ids, string className, CancellationToken cancellationToken)
		{
			Validation.ValidateParameter(className, nameof(className), 128);
			MELRERO.Core.Argument.NotNull(ids, nameof(ids));

			using (SqlCommand cmd = CreateSelectByMachineIdsClassNameCommand(ids, className))
			{
				cmd.CommandTimeout = Math.Max(cmd.CommandTimeout, MaxTimeout);
				return await PopulateMultipleResultListAsync<ScanMachineSelectionAccessor, AssetDefinitionAccessor, AssetValueAccessor, AssetValueListAccessor>(cmd, cancellationToken)
					.ConfigureAwait(false);
			}
		}

		internal async Task<Tuple<IList<AssetDefinitionAccessor>, IList<AssetValueAccessor>, IList<AssetValueListAccessor>>> SelectByScanMachineIdsAsync(IdCollection ids, CancellationToken cancellationToken)
		{
			MELRERO.Core.Argument.NotNull(ids, nameof(ids));

			using (SqlCommand cmd = CreateSelectByScanMachineIdsCommand(ids))
			{
				cmd.CommandTimeout = Math.Max(cmd.CommandTimeout, MaxTimeout);
				return await PopulateMultipleResultListAsync<AssetDefinitionAccessor, AssetValueAccessor, AssetValueListAccessor>(cmd, cancellationToken)
					.ConfigureAwait(false);
			}
		}


		#endregion Non-public methods
	}
}
