using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Threading;
using System.Threading.Tasks;
using MELRERO.Data.DbAccessLayer;

namespace MELRERO.Data.Protect.Virtual.DbAccess
{
	/// <summary>
	/// This class provides functionality to manage persist operations
	/// for Hypervisor table.
	/// </summary>
	[GeneratedCode("DbalGenerator", "2.19.34506.0")]
	internal sealed class HypervisorPersistManager : PersistManagerBase
	{
		private const string DeleteDetailsQuery = "EXECUTE [Virtual].[DeleteHypervisor] @pid, @pownerSid;";
		private const string InsertOrUpdateQuery = "[virtual].[Hypervisor_InsertOrUpdate]";
		private const string DeleteHistoricalVirtualDataQuery = "[Virtual].[DeleteHistorical]";
		private const string SelectByNameOwnerSidQuery = "SELECT hypervisor.[id], hypervisor.[name], hypervisor.[port], hypervisor.[vCenterServerId], hypervisor.[ipAddress], hypervisor.[cpuCount], hypervisor.[memoryMB], hypervisor.[totalDiskSpace], hypervisor.[hypervisorVersion], hypervisor.[processorSpeed], hypervisor.[hostSystemName], hypervisor.[isInMaintenanceMode], hypervisor.[version], hypervisor.[certificateThumbprint] FROM [Virtual].[Hypervisor] AS hypervisor INNER JOIN [Virtual].[VirtualOwnership] AS virtualOwnership ON virtualOwnership.[entityId] = hypervisor.[id] WHERE hypervisor.[name] = @pname AND virtualOwnership.[usageType] = 2 AND virtualOwnership.[ownerSid] = @pownerSid;";

		internal HypervisorPersistManager(Connection connection)
			: base(connection)
		{
		}

		internal async Task DeleteDetailsAsync(int id, byte[] ownerSid, CancellationToken cancellationToken)
		{
			Validation.ValidateParameter(ownerSid, "ownerSid", 68);

			using (SqlCommand cmd = CreateDeleteDetailsCommand(id, ownerSid))
			{
				await ExecuteNonQueryAsync(cmd, true, cancellationToken).ConfigureAwait(false);
			}
		}
		
		internal async Task<HypervisorAccessor> InsertOrUpdateAsync(HypervisorAccessor accessor, byte[] ownerSid, CancellationToken cancellationToken)
		{
			if (accessor == null)
			{
				throw new ArgumentNullException("accessor");
			}
			Validation.ValidateParameter(ownerSid, "ownerSid", 68);

			PrepareInsert(accessor);
			using (SqlCommand cmd = CreateInsertOrUpdateCommand(accessor, ownerSid))
			{
				await ExecuteNonQueryAsync(cmd, true, cancellationToken).ConfigureAwait(false);
				accessor._data.Id = (int)(cmd.Parameters["@pid"].Value);
				accessor._data.Version = (byte[])cmd.Parameters["@pversion"].Value;

				PostInsertUpdate(accessor);
				return accessor;
			}
		}

		//Delete logic is handled by sp.
		internal async Task<(int DeletedDeployment, int FailedToDeleteDeployment, int DeletedResult, int FailedToDeleteResult)> DeleteHistoricalVirtualDataAsync(DateTime cutOffDate, int batchSize, CancellationToken cancellationToken)
		{
			using (SqlCommand cmd = CreateDeleteHistoricalVirtualDataCommand(cutOffDate, batchSize))
			{
				await ExecuteNonQueryAsync(cmd, false, cancellationToken).ConfigureAwait(false);
				var deletedDeployment = (int)cmd.Parameters["@pDeletedDeployment"].Value;
				var failedToDeleteDeployment = (int)cmd.Parameters["@pFailedToDeleteDeployment"].Value;
				var deletedResult = (int)cmd.Parameters["@pDeletedResult"].Value;
				var failedToDeleteResult = (int)cmd.Parameters["@pFailedToDeleteResult"].Value;

				return (deletedDeployment, failedToDeleteDeployment, deletedResult, failedToDeleteResult);
			}
		}

		internal async Task<HypervisorAccessor> SelectByNameOwnerSidAsync(string name, byte[] ownerSid, CancellationToken cancellationToken)
		{
			Validation.ValidateParameter(ownerSid, "ownerSid", 68);

			using (SqlCommand cmd = CreateSelectByNameOwnerSidCommand(name, ownerSid))
			{
				return await PopulateObjectAsync<HypervisorAccessor>(cmd, cancellationToken).ConfigureAwait(false);
			}
		}

		#region Create Database Command Methods

		private static SqlCommand CreateDeleteDetailsCommand(int id, byte[] ownerSid)
		{
			SqlCommand cmd = null;
			try
			{
				cmd = DbCommandFactory.Create(DeleteDetailsQuery);

				cmd.CommandType = CommandType.Text;

				cmd.Parameters.Add("@pid", SqlDbType.Int).Value = id;
				cmd.Parameters.Add("@pownerSid", SqlDbType.VarBinary, 68).Value = ownerSid;

				return cmd;
			}
			catch (Exception)
			{
				cmd?.Dispose();
				throw;
			}
		}

		private static SqlCommand CreateInsertOrUpdateCommand(HypervisorAccessor accessor, byte[] ownerSid)
		{
			SqlCommand cmd = null;
			try
			{
				cmd = DbCommandFactory.Create(InsertOrUpdateQuery);

				cmd.CommandType = CommandType.StoredProcedure;

				cmd.Parameters.Add("@pid", SqlDbType.Int).Direction = ParameterDirection.Output;
				cmd.Parameters.Add("@pname", SqlDbType.NVarChar, 256).Value = accessor._data.Name;
				cmd.Parameters.Add("@pport", SqlDbType.Int).Value = accessor._data.Port;
				cmd.Parameters.Add("@pvCenterServerId", SqlDbType.Int).Value = accessor._data.VCenterServerId.HasValue ? (object)accessor._data.VCenterServerId.GetValueOrDefault() : DBNull.Value;
				cmd.Parameters.Add("@pipAddress", SqlDbType.VarBinary, 16).Value = (object)accessor._data.IpAddress ?? DBNull.Value;
				cmd.Parameters.Add("@pcpuCount", SqlDbType.Int).Value = accessor._data.CpuCount.HasValue ? (object)accessor._data.CpuCount.GetValueOrDefault() : DBNull.Value;
				cmd.Parameters.Add("@pmemoryMB", SqlDbType.Int).Value = accessor._data.MemoryMB.HasValue ? (object)accessor._data.MemoryMB.GetValueOrDefault() : DBNull.Value;
				cmd.Parameters.Add("@ptotalDiskSpace", SqlDbType.BigInt).Value = accessor._data.TotalDiskSpace.HasValue ? (object)accessor._data.TotalDiskSpace.GetValueOrDefault() : DBNull.Value;
				cmd.Parameters.Add("@phypervisorVersion", SqlDbType.NVarChar, 50).Value = (object)accessor._data.HypervisorVersion ?? DBNull.Value;
				cmd.Parameters.Add("@pprocessorSpeed", SqlDbType.Int).Value = accessor._data.ProcessorSpeed.HasValue ? (object)accessor._data.ProcessorSpeed.GetValueOrDefault() : DBNull.Value;
				cmd.Parameters.Add("@phostSystemName", SqlDbType.NVarChar, 256).Value = accessor._data.HostSystemName;
				cmd.Parameters.Add("@pversion", SqlDbType.Timestamp).Direction = ParameterDirection.Output;
				cmd.Parameters.Add("@pisInMaintenanceMode", SqlDbType.Bit).Value = accessor._data.IsInMaintenanceMode;
				cmd.Parameters.Add("@pcertificateThumbprint", SqlDbType.VarBinary, 20).Value = (object)accessor._data.CertificateThumbprint ?? DBNull.Value;
				cmd.Parameters.Add("@pownerSid", SqlDbType.VarBinary, 68).Value = ownerSid;

				return cmd;
			}
			catch (Exception)
			{
				cmd?.Dispose();
				throw;
			}
		}

		private static SqlCommand CreateDeleteHistoricalVirtualDataCommand(DateTime cutOffDate, int batchSize)
		{
			SqlCommand cmd = null;
			try
			{
				cmd = DbCommandFactory.Create(DeleteHistoricalVirtualDataQuery);

				cmd.CommandType = CommandType.StoredProcedure;

				cmd.Parameters.Add("@pCutOffDate", SqlDbType.DateTime).Value = cutOffDate;
				cmd.Parameters.Add("@pBatchSize", SqlDbType.Int).Value = batchSize;
				cmd.Parameters.Add("@pDeletedDeployment", SqlDbType.Int).Direction = ParameterDirection.Output;
				cmd.Parameters.Add("@pFailedToDeleteDeployment", SqlDbType.Int).Direction = ParameterDirection.Output;
				cmd.Parameters.Add("@pDeletedResult", SqlDbType.Int).Direction = ParameterDirection.Output;
				cmd.Parameters.Add("@pFailedToDeleteResult", SqlDbType.Int).Direction = ParameterDirection.Output;

				return cmd;
			}
			catch (Exception)
			{
				cmd?.Dispose();
				throw;
			}
		}

		private static SqlCommand CreateSelectByNameOwnerSidCommand(string name, byte[] ownerSid)
		{
			SqlCommand cmd = null;
			try
			{
				cmd = DbCommandFactory.Create(SelectByNameOwnerSidQuery);

				cmd.CommandType = CommandType.Text;

				cmd.Parameters.Add("@pname", SqlDbType.NVarChar).Value = name;
				cmd.Parameters.Add("@pownerSid", SqlDbType.VarBinary, 68).Value = ownerSid;

				return cmd;
			}
			catch (Exception)
			{
				cmd?.Dispose();
				throw;
			}
		}

		#endregion
	}
}
