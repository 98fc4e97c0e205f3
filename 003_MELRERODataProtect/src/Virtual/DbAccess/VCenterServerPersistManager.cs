using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Resources;
using System.Threading;
using System.Threading.Tasks;
using MELRERO.Data.DbAccessLayer;

namespace MELRERO.Data.Protect.Virtual.DbAccess
{
	[GeneratedCode("DbalGenerator", "2.19.34506.0")]
	internal sealed class VCenterServerPersistManager : PersistManagerBase
	{
		private const string DeleteDetailsByVCenterIdOwnerSidQuery = "[Virtual].[Hypervisor_DeleteDetailsByVCenterIdOwnerSid]";

		private const string InsertOrUpdateQuery = "[virtual].[VCenterServer_InsertOrUpdate]";

		private const string SelectAllByOwnerSidQuery = "SELECT [id], [name], [port], [version], [certificateThumbprint] FROM [Virtual].[VCenterServer] AS vCenterServer INNER JOIN [Virtual].[VirtualOwnership] AS virtualOwnership ON virtualOwnership.[entityId] = vCenterServer.[id] WHERE virtualOwnership.[usageType] = 1 AND virtualOwnership.[ownerSid] = @pownerSid;";

		private const string SelectByIdIndexCountAndOwnerQuery = "[dbo].[VirtualInfrastructure_SelectByIdIndexCountAndOwner]";

		private const string SelectByNameQuery = "SELECT [id], [name], [port], [version], [certificateThumbprint] FROM [Virtual].[VCenterServer] WHERE [name] = @pname;";

		private const string SelectByNameOwnerSidQuery = "SELECT vCenterServer.[id], vCenterServer.[name], vCenterServer.[port], vCenterServer.[version], vCenterServer.[certificateThumbprint] FROM [Virtual].[VCenterServer] AS vCenterServer INNER JOIN [Virtual].[VirtualOwnership] AS virtualOwnership ON virtualOwnership.[entityId] = vCenterServer.[id] WHERE virtualOwnership.[usageType] = 1 AND vCenterServer.[name] = @pname AND virtualOwnership.[ownerSid] = @pownerSid;";

		private const string SelectVirtualInfrastructureQuery = "SELECT [id], [name], [port], [version], [certificateThumbprint] FROM [Virtual].[VCenterServer] SELECT [id], [name], [port], [vCenterServerId], [ipAddress], [cpuCount], [memoryMB], [totalDiskSpace], [hypervisorVersion], [processorSpeed], [hostSystemName], [isInMaintenanceMode], [version], [certificateThumbprint] FROM [Virtual].[Hypervisor];";

		private const string SelectVirtualInfrastructureByOwnerSidQuery = "SELECT [id], [name], [port], [version], [certificateThumbprint] FROM [Virtual].[VCenterServer] AS vCenterServer INNER JOIN [Virtual].[VirtualOwnership] AS virtualOwnership ON virtualOwnership.[entityId] = vCenterServer.[id] WHERE virtualOwnership.[usageType] = 1 AND virtualOwnership.[ownerSid] = @pownerSid; SELECT [id], [name], [port], [vCenterServerId], [ipAddress], [cpuCount], [memoryMB], [totalDiskSpace], [hypervisorVersion], [processorSpeed], [hostSystemName], [isInMaintenanceMode], [version], [certificateThumbprint] FROM [Virtual].[Hypervisor] AS hypervisor INNER JOIN [Virtual].[VirtualOwnership] AS virtualOwnership ON virtualOwnership.[entityId] = hypervisor.[id] WHERE virtualOwnership.[usageType] = 2 AND [ownerSid] = @pownerSid;";

		internal VCenterServerPersistManager(Connection connection) : base(connection)
		{
		}

		internal async Task DeleteDetailsByVCenterIdOwnerSidAsync(int? vCenterId, byte[] ownerSid, CancellationToken cancellationToken)
		{
			Validation.ValidateParameter(value: ownerSid, paramName: "ownerSid", size: 68);
			using (SqlCommand cmd = CreateDeleteDetailsByVCenterIdOwnerSidCommand(vCenterId, ownerSid))
			{
				await ExecuteNonQueryAsync(cmd, chkRowCount: false, cancellationToken).ConfigureAwait(continueOnCapturedContext: false);
			}
		}

		internal async Task<VCenterServerAccessor> InsertOrUpdateAsync(VCenterServerAccessor accessor, byte[] ownerSid, CancellationToken cancellationToken)
		{
			if (accessor == null)
			{
				throw new ArgumentNullException("accessor");
			}
			Validation.ValidateParameter(value: ownerSid, paramName: "ownerSid", size: 68);
			PrepareInsert(accessor);
			using (SqlCommand cmd = CreateInsertOrUpdateCommand(accessor, ownerSid))
			{
				await ExecuteNonQueryAsync(cmd, chkRowCount: true, cancellationToken).ConfigureAwait(continueOnCapturedContext: false);
				accessor._data.Id = (int)cmd.Parameters["@pid"].Value;
				accessor._data.Version = (byte[])cmd.Parameters["@pversion"].Value;
				PostInsertUpdate(accessor);
				return accessor;
			}
		}

		internal async Task<IList<VCenterServerAccessor>> SelectAllByOwnerSidAsync(byte[] ownerSid, CancellationToken cancellationToken)
		{
			Validation.ValidateParameter(value: ownerSid, paramName: "ownerSid", size: 68);
			using (SqlCommand cmd = CreateSelectAllByOwnerSidCommand(ownerSid))
			{
				return await PopulateListAsync<VCenterServerAccessor>(cmd, cancellationToken).ConfigureAwait(continueOnCapturedContext: false);
			}
		}

		internal async Task<(IList<VCenterServerAccessor> vCenterServerColl, IList<HypervisorAccessor> hypervisorColl)> SelectVirtualInfrastructureByOwnerSidAsync(byte[] ownerSid, CancellationToken cancellationToken)
		{
			Validation.ValidateParameter(value: ownerSid, paramName: "ownerSid", size: 68);
			using (SqlCommand cmd = CreateSelectVirtualInfrastructureByOwnerSidCommand(ownerSid))
			{
				return (await PopulateMultipleResultListAsync<VCenterServerAccessor, HypervisorAccessor>(cmd, cancellationToken).ConfigureAwait(continueOnCapturedContext: false)).ToValueTuple();
			}
		}

		internal async Task<(IList<VCenterServerAccessor> vCenterServerColl, IList<HypervisorAccessor> hypervisorColl)> SelectVirtualInfrastructureAsync(CancellationToken cancellationToken)
		{
			using (SqlCommand cmd = CreateSelectVirtualInfrastructureCommand())
			{
				return (await PopulateMultipleResultListAsync<VCenterServerAccessor, HypervisorAccessor>(cmd, cancellationToken).ConfigureAwait(continueOnCapturedContext: false)).ToValueTuple();
			}
		}

		internal async Task<(IList<VCenterServerAccessor> vCenterServerColl, IList<HypervisorAccessor> hypervisorColl, IList<VirtualImageAccessor> virtualImageColl)> SelectByIdIndexCountAndOwnerAsync(int? hypervisorId, int count, int startIndex, byte[] ownerSid, CancellationToken cancellationToken)
		{
			Validation.ValidateParameter(value: ownerSid, paramName: "ownerSid", size: 68);
			using (SqlCommand cmd = CreateSelectByIdIndexCountAndOwnerCommand(hypervisorId, count, startIndex, ownerSid))
			{
				return (await PopulateMultipleResultListAsync<VCenterServerAccessor, HypervisorAccessor, VirtualImageAccessor>(cmd, cancellationToken).ConfigureAwait(continueOnCapturedContext: false)).ToValueTuple();
			}
		}

		internal VCenterServerAccessor SelectByName(string name)
		{
			using (SqlCommand cmd = CreateSelectByNameCommand(name))
			{
				return PopulateObject<VCenterServerAccessor>(cmd);
			}
		}

		internal VCenterServerAccessor SelectByNameOwnerSid(string name, byte[] ownerSid)
		{
			Validation.ValidateParameter(value: ownerSid, paramName: "ownerSid", size: 68);
			using (SqlCommand cmd = CreateSelectByNameOwnerSidCommand(name, ownerSid))
			{
				return PopulateObject<VCenterServerAccessor>(cmd);
			}
		}

		internal async Task<VCenterServerAccessor> SelectByNameOwnerSidAsync(string name, byte[] ownerSid, CancellationToken cancellationToken)
		{
			Validation.ValidateParameter(value: ownerSid, paramName: "ownerSid", size: 68);
			using (SqlCommand cmd = CreateSelectByNameOwnerSidCommand(name, ownerSid))
			{
				return await PopulateObjectAsync<VCenterServerAccessor>(cmd, cancellationToken).ConfigureAwait(continueOnCapturedContext: false);
			}
		}

		private static SqlCommand CreateDeleteDetailsByVCenterIdOwnerSidCommand(int? vCenterId, byte[] ownerSid)
		{
			SqlCommand sqlCommand = null;
			try
			{
				sqlCommand = DbCommandFactory.Create("[Virtual].[Hypervisor_DeleteDetailsByVCenterIdOwnerSid]");
				sqlCommand.CommandType = CommandType.StoredProcedure;
				sqlCommand.Parameters.Add("@pVCenterId", SqlDbType.Int).Value = (vCenterId.HasValue ? ((object)vCenterId.Value) : DBNull.Value);
				sqlCommand.Parameters.Add("@pOwnerSid", SqlDbType.VarBinary, 68).Value = ownerSid;
				return sqlCommand;
			}
			catch (Exception)
			{
				sqlCommand?.Dispose();
				throw;
			}
		}

		private static SqlCommand CreateInsertOrUpdateCommand(VCenterServerAccessor accessor, byte[] ownerSid)
		{
			SqlCommand sqlCommand = null;
			try
			{
				sqlCommand = DbCommandFactory.Create("[virtual].[VCenterServer_InsertOrUpdate]");
				sqlCommand.CommandType = CommandType.StoredProcedure;
				sqlCommand.Parameters.Add("@pid", SqlDbType.Int).Direction = ParameterDirection.Output;
				sqlCommand.Parameters.Add("@pname", SqlDbType.NVarChar, 256).Value = accessor._data.Name;
				sqlCommand.Parameters.Add("@pport", SqlDbType.Int).Value = accessor._data.Port;
				sqlCommand.Parameters.Add("@pownerSid", SqlDbType.VarBinary, 68).Value = ownerSid;
				sqlCommand.Parameters.Add("@pversion", SqlDbType.Timestamp).Direction = ParameterDirection.Output;
				sqlCommand.Parameters.Add("@pcertificateThumbprint", SqlDbType.VarBinary, 20).Value = ((object)accessor._data.CertificateThumbprint ?? DBNull.Value);
				return sqlCommand;
			}
			catch (Exception)
			{
				sqlCommand?.Dispose();
				throw;
			}
		}

		private static SqlCommand CreateSelectAllByOwnerSidCommand(byte[] ownerSid)
		{
			SqlCommand sqlCommand = null;
			try
			{
				sqlCommand = DbCommandFactory.Create("SELECT [id], [name], [port], [version], [certificateThumbprint] FROM [Virtual].[VCenterServer] AS vCenterServer INNER JOIN [Virtual].[VirtualOwnership] AS virtualOwnership ON virtualOwnership.[entityId] = vCenterServer.[id] WHERE virtualOwnership.[usageType] = 1 AND virtualOwnership.[ownerSid] = @pownerSid;");
				sqlCommand.CommandType = CommandType.Text;
				sqlCommand.Parameters.Add("@pownerSid", SqlDbType.VarBinary, 68).Value = ownerSid;
				return sqlCommand;
			}
			catch (Exception)
			{
				sqlCommand?.Dispose();
				throw;
			}
		}

		private static SqlCommand CreateSelectByNameCommand(string name)
		{
			SqlCommand sqlCommand = null;
			try
			{
				sqlCommand = DbCommandFactory.Create("SELECT [id], [name], [port], [version], [certificateThumbprint] FROM [Virtual].[VCenterServer] WHERE [name] = @pname;");
				sqlCommand.CommandType = CommandType.Text;
				sqlCommand.Parameters.Add("@pname", SqlDbType.NVarChar).Value = name;
				return sqlCommand;
			}
			catch (Exception)
			{
				sqlCommand?.Dispose();
				throw;
			}
		}

		private static SqlCommand CreateSelectByNameOwnerSidCommand(string name, byte[] ownerSid)
		{
			SqlCommand sqlCommand = null;
			try
			{
				sqlCommand = DbCommandFactory.Create("SELECT vCenterServer.[id], vCenterServer.[name], vCenterServer.[port], vCenterServer.[version], vCenterServer.[certificateThumbprint] FROM [Virtual].[VCenterServer] AS vCenterServer INNER JOIN [Virtual].[VirtualOwnership] AS virtualOwnership ON virtualOwnership.[entityId] = vCenterServer.[id] WHERE virtualOwnership.[usageType] = 1 AND vCenterServer.[name] = @pname AND virtualOwnership.[ownerSid] = @pownerSid;");
				sqlCommand.CommandType = CommandType.Text;
				sqlCommand.Parameters.Add("@pname", SqlDbType.NVarChar).Value = name;
				sqlCommand.Parameters.Add("@pownerSid", SqlDbType.VarBinary, 68).Value = ownerSid;
				return sqlCommand;
			}
			catch (Exception)
			{
				sqlCommand?.Dispose();
				throw;
			}
		}

		private static SqlCommand CreateSelectVirtualInfrastructureByOwnerSidCommand(byte[] ownerSid)
		{
			SqlCommand sqlCommand = null;
			try
			{
				sqlCommand = DbCommandFactory.Create("SELECT [id], [name], [port], [version], [certificateThumbprint] FROM [Virtual].[VCenterServer] AS vCenterServer INNER JOIN [Virtual].[VirtualOwnership] AS virtualOwnership ON virtualOwnership.[entityId] = vCenterServer.[id] WHERE virtualOwnership.[usageType] = 1 AND virtualOwnership.[ownerSid] = @pownerSid; SELECT [id], [name], [port], [vCenterServerId], [ipAddress], [cpuCount], [memoryMB], [totalDiskSpace], [hypervisorVersion], [processorSpeed], [hostSystemName], [isInMaintenanceMode], [version], [certificateThumbprint] FROM [Virtual].[Hypervisor] AS hypervisor INNER JOIN [Virtual].[VirtualOwnership] AS virtualOwnership ON virtualOwnership.[entityId] = hypervisor.[id] WHERE virtualOwnership.[usageType] = 2 AND [ownerSid] = @pownerSid;");
				sqlCommand.CommandType = CommandType.Text;
				sqlCommand.Parameters.Add("@pownerSid", SqlDbType.VarBinary, 68).Value = ownerSid;
				return sqlCommand;
			}
			catch (Exception)
			{
				sqlCommand?.Dispose();
				throw;
			}
		}

		private static SqlCommand CreateSelectVirtualInfrastructureCommand()
		{
			SqlCommand sqlCommand = null;
			try
			{
				sqlCommand = DbCommandFactory.Create("SELECT [id], [name], [port], [version], [certificateThumbprint] FROM [Virtual].[VCenterServer] SELECT [id], [name], [port], [vCenterServerId], [ipAddress], [cpuCount], [memoryMB], [totalDiskSpace], [hypervisorVersion], [processorSpeed], [hostSystemName], [isInMaintenanceMode], [version], [certificateThumbprint] FROM [Virtual].[Hypervisor];");
				sqlCommand.CommandType = CommandType.Text;
				return sqlCommand;
			}
			catch (Exception)
			{
				sqlCommand?.Dispose();
				throw;
			}
		}

		private static SqlCommand CreateSelectByIdIndexCountAndOwnerCommand(int? hypervisorId, int count, int startIndex, byte[] ownerSid)
		{
			SqlCommand sqlCommand = null;
			try
			{
				sqlCommand = DbCommandFactory.Create("[dbo].[VirtualInfrastructure_SelectByIdIndexCountAndOwner]");
				sqlCommand.CommandType = CommandType.StoredProcedure;
				sqlCommand.Parameters.Add("@pHypervisorId", SqlDbType.Int).Value = (hypervisorId.HasValue ? ((object)hypervisorId.Value) : DBNull.Value);
				sqlCommand.Parameters.Add("@pCount", SqlDbType.Int).Value = count;
				sqlCommand.Parameters.Add("@pStartIndex", SqlDbType.Int).Value = startIndex;
				sqlCommand.Parameters.Add("@pOwnerSid", SqlDbType.VarBinary, 68).Value = ownerSid;
				return sqlCommand;
			}
			catch (Exception)
			{
				sqlCommand?.Dispose();
				throw;
			}
		}
	}
}
