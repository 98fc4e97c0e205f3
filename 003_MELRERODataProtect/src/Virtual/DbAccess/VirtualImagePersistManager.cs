using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Threading;
using System.Threading.Tasks;
using MELRERO.Data.DbAccessLayer;

namespace MELRERO.Data.Protect.Virtual.DbAccess
{
	[System.CodeDom.Compiler.GeneratedCode(@"DbalGenerator", @"2.19.34467.0")]
	internal sealed class VirtualImagePersistManager : PersistManagerBase
	{
		internal VirtualImagePersistManager(Connection connection) : base(connection)
		{
		}

		internal Task BulkInsertAsync(IEnumerable<VirtualImageAccessor> accessors, CancellationToken cancellationToken)
		{
			return base.BulkInsertAsync<VirtualImageAccessor>("#VirtualImage", accessors, VirtualImageAccessor.CreateBulkCopyColumnMappings, cancellationToken);
		}

		#region Temp table
		private const String CreateTempTableQuery =
@"CREATE TABLE [#VirtualImage] (
	[id] INT IDENTITY(1,1) NOT NULL,
	[name] NVARCHAR(256) COLLATE DATABASE_DEFAULT NOT NULL,
	[inventoryPath] NVARCHAR(1024) COLLATE DATABASE_DEFAULT NOT NULL,
	[hypervisorId] INT NOT NULL,
	[uuid] NVARCHAR(64) COLLATE DATABASE_DEFAULT NOT NULL,
	[vmxPath] NVARCHAR(MAX) COLLATE DATABASE_DEFAULT NOT NULL,
	[numberOfCPUs] INT NULL,
	[memoryMB] INT NULL,
	[totalDiskSpace] BIGINT NULL,
	[osName] NVARCHAR(128)COLLATE DATABASE_DEFAULT NULL,
	[hostname] NVARCHAR(256) COLLATE DATABASE_DEFAULT NULL,
	[lastKnownPowerState] TINYINT NOT NULL,
	[isTemplate] BIT NOT NULL,
	[ipAddress] VARBINARY(16) NULL,
	[toolsVersion] INT NULL,
	[toolsVersionStatus] TINYINT NULL,
	[toolsStatus] TINYINT NULL
)";

		internal async Task CreateTempTableAsync(CancellationToken cancellationToken)
		{
			using (SqlCommand cmd = CreateCreateTempTableCommand())
			{
				await ExecuteNonQueryAsync(cmd, false, cancellationToken).ConfigureAwait(false);
			}
		}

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
				if (cmd != null) cmd.Dispose();
				throw;
			}
		}
		#endregion

		#region MergeByOwnerAndSelect
		private const String MergeByOwnerAndSelectQuery =
@"DECLARE @currentImages TABLE
(
	[id] INT NOT NULL
);

DELETE [Virtual].[VirtualOwnership] WITH (TABLOCKX)
FROM [Virtual].[VirtualOwnership] AS virtualOwnership
INNER JOIN [Virtual].[VirtualImage] AS vi ON virtualOwnership.[entityId] = vi.[id]
INNER JOIN [#VirtualImage] AS targetHv ON targetHv.[hypervisorId] = vi.[hypervisorId]
WHERE virtualOwnership.[usageType] = 3
  AND virtualOwnership.[ownerSid] = @pownerSid;

UPDATE [Virtual].[VirtualImage] WITH (TABLOCKX)
SET [name] = candidate.[name],
	[inventoryPath] = candidate.[inventoryPath],
	[hypervisorId] = candidate.[hypervisorId],
	[uuid] = candidate.[uuid],
	[vmxPath] = candidate.[vmxPath],
	[numberOfCPUs] = candidate.[numberOfCPUs],
	[memoryMB] = candidate.[memoryMB],
	[totalDiskSpace] = candidate.[totalDiskSpace],
	[osName] = candidate.[osName],
	[hostname] = candidate.[hostname],
	[lastKnownPowerState] = candidate.[lastKnownPowerState],
	[isTemplate] = candidate.[isTemplate],
	[ipAddress] = candidate.[ipAddress],
	[toolsVersion] = candidate.[toolsVersion],
	[toolsVersionStatus] = candidate.[toolsVersionStatus],
	[toolsStatus] = candidate.[toolsStatus]
OUTPUT INSERTED.[id]
INTO @currentImages
FROM [Virtual].[VirtualImage] AS existing
INNER JOIN [#VirtualImage] AS candidate
	ON candidate.[hypervisorId] = existing.[hypervisorId]
   AND candidate.[inventoryPath] = existing.[inventoryPath];

INSERT INTO [Virtual].[VirtualImage]
(
	[name],
	[inventoryPath],
	[hypervisorId],
	[uuid],
	[vmxPath],
	[numberOfCPUs],
	[memoryMB],
	[totalDiskSpace],
	[osName],
	[hostname],
	[lastKnownPowerState],
	[isTemplate],
	[ipAddress],
	[toolsVersion],
	[toolsVersionStatus],
	[toolsStatus]
)
OUTPUT INSERTED.[id]
INTO @currentImages
SELECT candidate.[name],
	candidate.[inventoryPath],
	candidate.[hypervisorId],
	candidate.[uuid],
	candidate.[vmxPath],
	candidate.[numberOfCPUs],
	candidate.[memoryMB],
	candidate.[totalDiskSpace],
	candidate.[osName],
	candidate.[hostname],
	candidate.[lastKnownPowerState],
	candidate.[isTemplate],
	candidate.[ipAddress],
	candidate.[toolsVersion],
	candidate.[toolsVersionStatus],
	candidate.[toolsStatus]
FROM [#VirtualImage] AS candidate
LEFT OUTER JOIN [Virtual].[VirtualImage] AS existing
	ON candidate.[hypervisorId] = existing.[hypervisorId]
   AND candidate.[inventoryPath] = existing.[inventoryPath]
WHERE existing.[inventoryPath] IS NULL;

INSERT INTO [Virtual].[VirtualOwnership] ([entityId], [usageType], [ownerSid])
SELECT vi.[id] AS entityId, 3, @pownerSid
FROM [Virtual].[VirtualImage] AS vi
INNER JOIN [#VirtualImage] AS candidate
	ON candidate.[hypervisorId] = vi.[hypervisorId]
   AND candidate.[inventoryPath] = vi.[inventoryPath];

WITH imagesToKeep AS
(
	SELECT vi.[id] AS id
	FROM [Virtual].[VirtualImage] AS vi
	INNER JOIN [Virtual].[VirtualOwnership] AS vo ON vo.[entityId] = vi.[id]
	WHERE vo.[usageType] = 3
)
DELETE [Virtual].[VirtualImage]
FROM [Virtual].[VirtualImage] AS vi
LEFT OUTER JOIN imagesToKeep AS toKeep ON toKeep.[id] = vi.[id]
WHERE toKeep.[id] IS NULL;

SELECT existing.[id],
	existing.[name],
	existing.[inventoryPath],
	existing.[hypervisorId],
	existing.[uuid],
	existing.[vmxPath],
	existing.[numberOfCPUs],
	existing.[memoryMB],
	existing.[totalDiskSpace],
	existing.[osName],
	existing.[hostname],
	existing.[lastKnownPowerState],
	existing.[isTemplate],
	existing.[ipAddress],
	existing.[toolsVersion],
	existing.[toolsVersionStatus],
	existing.[toolsStatus]
FROM [Virtual].[VirtualImage] AS existing
INNER JOIN @currentImages AS currentImage ON currentImage.[id] = existing.[id];";

		internal async Task<IList<VirtualImageAccessor>> MergeByOwnerAndSelectAsync(
			byte[] ownerSid,
			CancellationToken cancellationToken)
		{
			Validation.ValidateParameter(ownerSid, "ownerSid", 68);

			using (SqlCommand cmd = CreateMergeByOwnerAndSelectCommand(ownerSid))
			{
				return await PopulateListAsync<VirtualImageAccessor>(cmd, cancellationToken).ConfigureAwait(false);
			}
		}

		private static SqlCommand CreateMergeByOwnerAndSelectCommand(byte[] ownerSid)
		{
			SqlCommand cmd = null;
			try
			{
				cmd = DbCommandFactory.Create(MergeByOwnerAndSelectQuery);
				cmd.CommandType = CommandType.Text;

				SqlParameter prm;

				prm = cmd.Parameters.Add("@pownerSid", SqlDbType.VarBinary, 68);
				prm.Value = ownerSid;

				return cmd;
			}
			catch (Exception)
			{
				if (cmd != null) cmd.Dispose();
				throw;
			}
		}
		#endregion

		internal async Task MergeAsync(
			IReadOnlyCollection<VirtualImageAccessor> accessors,
			byte[] owner,
			CancellationToken cancellationToken)
		{
			await CreateTempTableAsync(cancellationToken).ConfigureAwait(false);
			await BulkInsertAsync(accessors, cancellationToken).ConfigureAwait(false);
			var merged = await MergeByOwnerAndSelectAsync(owner, cancellationToken).ConfigureAwait(false);

			// Map merged results back to accessors for Id propagation
			var lookup = new Dictionary<VirtualImageNaturalKey, VirtualImageAccessor>();
			foreach (var acc in accessors)
			{
				lookup[new VirtualImageNaturalKey(acc)] = acc;
			}
			foreach (var result in merged)
			{
				lookup[new VirtualImageNaturalKey(result)]._data.Id = result.Id;
			}
		}

		private sealed class VirtualImageNaturalKey : IEquatable<VirtualImageNaturalKey>
		{
			private readonly VirtualImageAccessor _accessor;

			internal VirtualImageNaturalKey(VirtualImageAccessor accessor)
			{
				_accessor = accessor;
			}

			public override bool Equals(object obj) => Equals(obj as VirtualImageNaturalKey);

			public override int GetHashCode() =>
				_accessor.HypervisorId.GetHashCode() ^
				(_accessor.InventoryPath != null ? StringComparer.OrdinalIgnoreCase.GetHashCode(_accessor.InventoryPath) : 0) ^
				(_accessor.Uuid != null ? StringComparer.OrdinalIgnoreCase.GetHashCode(_accessor.Uuid) : 0);

			public bool Equals(VirtualImageNaturalKey other)
			{
				if (ReferenceEquals(this, other)) return true;
				if (other == null) return false;
				return _accessor.HypervisorId == other._accessor.HypervisorId &&
					String.Equals(_accessor.InventoryPath, other._accessor.InventoryPath, StringComparison.OrdinalIgnoreCase) &&
					String.Equals(_accessor.Uuid, other._accessor.Uuid, StringComparison.OrdinalIgnoreCase);
			}
		}
	}
}
