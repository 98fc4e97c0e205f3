// ===============================================================================
// DetectedMachinePowerStatusPersistManager.cs
// Read-Only
//
// Generated on 3/24/2025 4:51:28 PM by DbalGenerator version 2.19.34467.0
//
// IMPORTANT:  Do not modify the code in this file.  Changes will cause file regeneration to fail.
// This file will be overwritten when it is regenerated.
//
// Source: database
// ===============================================================================

using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Threading;
using System.Threading.Tasks;

using MELRERO.Data.DbAccessLayer;

using MELRERO.Data.Protect.Machines.VirtualMachines.DbAccess;
using MELRERO.Data.Protect.Resolution.DbAccess;

namespace MELRERO.Data.Protect.PowerStatus.DbAccess
{
	/// <summary>
	/// Represents a persist manager for database records of the DetectedMachinePowerStatus object.
	/// </summary>
	[GeneratedCode("DbalGenerator", "2.19.34467.0")]
	internal sealed class DetectedMachinePowerStatusPersistManager : PersistManagerBase
	{
		#region Constructors
		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="connection">Connection instance to be used by the persist manager.</param>
		internal DetectedMachinePowerStatusPersistManager(Connection connection) : base(connection) {}
		#endregion

		#region Query Strings
		private const string SelectByScanUidQuery = "DECLARE @scanId INT; SELECT @scanId = [ScanID] FROM [dbo].[Scans] WHERE [ScanGuid] = @pScanUid; SELECT sm.[smachID] AS [scanMachineId], sm.[smachMMKey] AS managedMachineId, sm.[smachName] AS [name], sm.[smachDomainName] AS [domain], sm.[ipAddress] AS ipAddress, sm.[groupName] AS machineGroup, sm.[smachScanDate] AS sampleTime, sm.[virtualMachineId] AS virtualMachineId, sm.[powerState], sm.[smachNotFoundReasonErrorNum] AS errorNumber, sm.[smachNotFoundReason] AS errorMessage, sm.[platformId], platform.[OSType] AS osType, platform.[Architecture] AS architecture, platform.[Distribution] AS distribution, platform.[PlatformVersion] AS platformVersion FROM [dbo].[ScanMachines] AS sm LEFT OUTER JOIN [dbo].[Platform] AS platform ON sm.[platformId] = platform.[Id] WHERE sm.[smachScanID] = @scanId; SELECT DISTINCT vm.[id], vm.[path], vm.[virtualServerId] FROM [dbo].[ScanMachines] AS sm INNER JOIN [dbo].[VirtualMachine] AS vm ON sm.[virtualMachineId] = vm.[id] WHERE sm.[smachScanID] = @scanId; SELECT DISTINCT vs.[id], vs.[name], vs.[port] FROM [dbo].[ScanMachines] AS sm INNER JOIN [dbo].[VirtualMachine] AS vm ON sm.[virtualMachineId] = vm.[id] INNER JOIN [dbo].[VirtualServer] AS vs ON vs.[id] = vm.[virtualServerId] WHERE sm.[smachScanID] = @scanId; SELECT [id], [uid], [code], [created], [discoveryFilterName], [discoveryFilterType], [machineGroupName], [message], [nativeCode], [scanId] FROM [dbo].[ResolutionResult] AS resolutionResult WHERE [scanId] = @scanId;";
		#endregion

		#region Methods

		#region DbRead
		internal async Task<Tuple<IList<DetectedMachinePowerStatusAccessor>, IList<VirtualMachineAccessor>, IList<VirtualServerAccessor>, IList<ResolutionResultAccessor>>> SelectByScanUidAsync(Guid scanUid, CancellationToken cancellationToken)
		{
			using (SqlCommand cmd = CreateSelectByScanUidCommand(scanUid))
			{
				return await this.PopulateMultipleResultListAsync<DetectedMachinePowerStatusAccessor, VirtualMachineAccessor, VirtualServerAccessor, ResolutionResultAccessor>(cmd, cancellationToken).ConfigureAwait(false);
			}
		}
		private static SqlCommand CreateSelectByScanUidCommand(Guid scanUid)
		{
			SqlCommand cmd = null;
			try
			{
				cmd = DbCommandFactory.Create(SelectByScanUidQuery);
				cmd.CommandType = CommandType.Text;
				cmd.Parameters.Add("@pScanUid", SqlDbType.UniqueIdentifier).Value = scanUid; 
				return cmd;
			}
			catch (Exception)
			{
				cmd?.Dispose();
				throw;
			}
		}
		#endregion

		#endregion
	}
}
