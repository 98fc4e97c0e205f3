namespace MELRERO.Data.Protect.Policies.DbAccess
{
	using System;
	using System.CodeDom.Compiler;
	using System.Threading;
	using System.Threading.Tasks;
	using System.Data;
	using System.Diagnostics.CodeAnalysis;
	using System.Collections.Generic;
	using System.Data.SqlClient;
	using MELRERO.Data.Services;
	using MELRERO.Data.DbAccessLayer;
#nullable disable

	/// <summary>
	/// This class implements the Data Access Layer for the <c>PolicyAccessor</c> class and manages the persistent storage 
	/// in the <c>Policy</c> table.
	/// </summary>
	[GeneratedCode("DbalGenerator", "2.19.34521.0")]
	internal sealed class PolicyPersistManager : PersistManagerBase
	{
		#region Constructors
		internal PolicyPersistManager(Connection connection) : base(connection)
		{
		}
		#endregion
		#region Public methods for writing to persistent storage

		internal void InsertObject(PolicyAccessor accessor) 
		{
			if ( accessor == null ) 
			{
				throw new ArgumentNullException("accessor");
			}
			PrepareInsert(accessor);
			using (SqlCommand cmd = CreateInsertObjectCommand(accessor)) 
			{
				ExecuteNonQuery(cmd, true);
				accessor._data.Version = (byte[]) cmd.Parameters["@pversion"].Value;
			}
			PostInsertUpdate(accessor);
		}

		internal void UpdateObject(PolicyKey key, PolicyAccessor accessor) 
		{
			if ( key == null ) 
			{
				throw new ArgumentNullException("key");
			}
			if ( accessor == null ) 
			{
				throw new ArgumentNullException("accessor");
			}
			using (SqlCommand cmd = CreateUpdateObjectCommand(key, accessor)) 
			{
				ExecuteNonQuery(cmd, true);
				accessor._data.Version = (byte[]) cmd.Parameters["@pversion"].Value;
			}
			PostInsertUpdate(accessor);
		}


		internal void DeleteObject(PolicyKey key) 
		{
			if ( key == null ) 
			{
				throw new ArgumentNullException("key");
			}
			using (SqlCommand cmd = CreateDeleteObjectCommand(key)) 
			{
				ExecuteNonQuery(cmd, true);
			}
		}
		#endregion

		#region Methods to Create Sql Commands
		const string TableName = "[dbo].[Policy]";
		static readonly string[] _keyNames = new string[] { "id" };
		static readonly string[] _columnNames = new string[] { "name", "version", "useDelegatePolicyUri", "credentialSerialNumber", "loggingLevel", "maxLogSize", "displayIcon", "allowManualScanning", "allowManualStop", "engineDownloadChoice", "engineDistributionServerId", "checkinChoice", "checkinMinutes", "checkinDays", "checkinTime", "checkinRandomMinutes", "listeningPort", "useVendorAsBackup", "acConfigurationId", "acConfigurationVersionId", "previousACConfigurationVersionId", "serverAgentRebootOptionsId", "workstationAgentRebootOptionsId" };

		const string InsertObjectQuery = "DECLARE @t TABLE(ver [binary](8)); INSERT INTO [dbo].[Policy] ( [id], [name], [useDelegatePolicyUri], [credentialSerialNumber], [loggingLevel], [maxLogSize], [displayIcon], [allowManualScanning], [allowManualStop], [engineDownloadChoice], [engineDistributionServerId], [checkinChoice], [checkinMinutes], [checkinDays], [checkinTime], [checkinRandomMinutes], [listeningPort], [useVendorAsBackup], [acConfigurationId], [acConfigurationVersionId], [previousACConfigurationVersionId], [serverAgentRebootOptionsId], [workstationAgentRebootOptionsId] ) OUTPUT INSERTED.[version] INTO @t VALUES ( @pid, @pname, @puseDelegatePolicyUri, @pcredentialSerialNumber, @ploggingLevel, @pmaxLogSize, @pdisplayIcon, @pallowManualScanning, @pallowManualStop, @pengineDownloadChoice, @pengineDistributionServerId, @pcheckinChoice, @pcheckinMinutes, @pcheckinDays, @pcheckinTime, @pcheckinRandomMinutes, @plisteningPort, @puseVendorAsBackup, @pacConfigurationId, @pacConfigurationVersionId, @ppreviousACConfigurationVersionId, @pserverAgentRebootOptionsId, @pworkstationAgentRebootOptionsId ); SELECT @pversion = ver FROM @t";
		const string DeleteObjectQuery = "UPDATE [dbo].[Agent] SET [assignedPolicyId] = NULL WHERE [assignedPolicyId] = @pid AND [status] <> 20 AND [status] <> 22 AND [status] <> 25 AND [status] <> 27; UPDATE [dbo].[Agent] SET [reportedPolicyId] = NULL WHERE [reportedPolicyId] = @pid; UPDATE [dbo].[AgentPushInstall] SET [assignedPolicyId] = NULL WHERE [assignedPolicyId] = @pid; DELETE FROM [dbo].[TaskPolicyPart] WHERE [taskId] IN ( SELECT task.[id] FROM [dbo].[Task] AS task INNER JOIN [dbo].[Policy] ON task.[policyId] = @pid ); DELETE FROM [dbo].[Task] WHERE [policyId] = @pid; DELETE FROM [dbo].[Policy] WHERE [id] = @pid;";
		const string SelectByUidsQuery = "[dbo].[Policy_SelectByUids]";
		const string SelectAffectedPoliciesByDistributionServerIdsQuery = "[Policy_SelectAffectedPoliciesByDistributionServerIds]";
		const string SelectAffectedPoliciesByDistributionServerIdQuery = "SELECT [id], [name], [version], [useDelegatePolicyUri], [credentialSerialNumber], [loggingLevel], [maxLogSize], [displayIcon], [allowManualScanning], [allowManualStop], [engineDownloadChoice], [engineDistributionServerId], [checkinChoice], [checkinMinutes], [checkinDays], [checkinTime], [checkinRandomMinutes], [listeningPort], [useVendorAsBackup], [acConfigurationId], [acConfigurationVersionId], [previousACConfigurationVersionId], [serverAgentRebootOptionsId], [workstationAgentRebootOptionsId] FROM [dbo].[Policy] WHERE [engineDistributionServerId] = @pdistributionServerId UNION SELECT policy.[id], policy.[name], policy.[version], policy.[useDelegatePolicyUri], policy.[credentialSerialNumber], policy.[loggingLevel], policy.[maxLogSize], policy.[displayIcon], policy.[allowManualScanning], policy.[allowManualStop], policy.[engineDownloadChoice], policy.[engineDistributionServerId], policy.[checkinChoice], policy.[checkinMinutes], policy.[checkinDays], policy.[checkinTime], policy.[checkinRandomMinutes], policy.[listeningPort], policy.[useVendorAsBackup], policy.[acConfigurationId], policy.[acConfigurationVersionId], policy.[previousACConfigurationVersionId], policy.[serverAgentRebootOptionsId], policy.[workstationAgentRebootOptionsId] FROM [dbo].[Policy] AS policy CROSS JOIN [dbo].[RelayServer] AS relayServer INNER JOIN [dbo].[RelayIPRange] AS ipRange ON ipRange.[primaryServerID] = relayServer.[relayID] OR ipRange.[backupServerID] = relayServer.[relayID] WHERE policy.[engineDownloadChoice] = 1 AND relayServer.[relayID] = @pdistributionServerId";
		const string SelectPoliciesByEngineDownloadChoiceQuery = "SELECT [id], [name], [version], [useDelegatePolicyUri], [credentialSerialNumber], [loggingLevel], [maxLogSize], [displayIcon], [allowManualScanning], [allowManualStop], [engineDownloadChoice], [engineDistributionServerId], [checkinChoice], [checkinMinutes], [checkinDays], [checkinTime], [checkinRandomMinutes], [listeningPort], [useVendorAsBackup], [acConfigurationId], [acConfigurationVersionId], [previousACConfigurationVersionId], [serverAgentRebootOptionsId], [workstationAgentRebootOptionsId] FROM [dbo].[Policy] WHERE [engineDownloadChoice] = @pEngineDownloadChoice;";
		const string SelectAllQuery = "SELECT [id], [name], [version], [useDelegatePolicyUri], [credentialSerialNumber], [loggingLevel], [maxLogSize], [displayIcon], [allowManualScanning], [allowManualStop], [engineDownloadChoice], [engineDistributionServerId], [checkinChoice], [checkinMinutes], [checkinDays], [checkinTime], [checkinRandomMinutes], [listeningPort], [useVendorAsBackup], [acConfigurationId], [acConfigurationVersionId], [previousACConfigurationVersionId], [serverAgentRebootOptionsId], [workstationAgentRebootOptionsId] FROM [dbo].[Policy]";
		const string SelectAffectedPoliciesByPatchScanConfigurationQuery = "SELECT DISTINCT policy.[id], policy.[name], policy.[version], policy.[useDelegatePolicyUri], policy.[credentialSerialNumber], policy.[loggingLevel], policy.[maxLogSize], policy.[displayIcon], policy.[allowManualScanning], policy.[allowManualStop], policy.[engineDownloadChoice], policy.[engineDistributionServerId], policy.[checkinChoice], policy.[checkinMinutes], policy.[checkinDays], policy.[checkinTime], policy.[checkinRandomMinutes], policy.[listeningPort], policy.[useVendorAsBackup], policy.[acConfigurationId], policy.[acConfigurationVersionId], policy.[previousACConfigurationVersionId], policy.[serverAgentRebootOptionsId], policy.[workstationAgentRebootOptionsId] FROM [dbo].[Policy] AS policy INNER JOIN [dbo].[Task] AS task ON task.[policyId] = policy.[id] INNER JOIN [dbo].[TaskPolicyPart] AS tpp ON task.[id] = tpp.[taskId] INNER JOIN [Nix].[PatchScanConfiguration] AS scanConfiguration ON scanConfiguration.[PartId] = tpp.[partId] WHERE scanConfiguration.[Id] = @pScanConfigurationId;"; 
		const string SelectAffectedPoliciesByPatchDeploymentConfigurationQuery = "SELECT DISTINCT policy.[id], policy.[name], policy.[version], policy.[useDelegatePolicyUri], policy.[credentialSerialNumber], policy.[loggingLevel], policy.[maxLogSize], policy.[displayIcon], policy.[allowManualScanning], policy.[allowManualStop], policy.[engineDownloadChoice], policy.[engineDistributionServerId], policy.[checkinChoice], policy.[checkinMinutes], policy.[checkinDays], policy.[checkinTime], policy.[checkinRandomMinutes], policy.[listeningPort], policy.[useVendorAsBackup], policy.[acConfigurationId], policy.[acConfigurationVersionId], policy.[previousACConfigurationVersionId], policy.[serverAgentRebootOptionsId], policy.[workstationAgentRebootOptionsId] FROM [dbo].[Policy] AS policy INNER JOIN [dbo].[Task] AS task ON task.[policyId] = policy.[id] INNER JOIN [dbo].[TaskPolicyPart] AS tpp ON task.[id] = tpp.[taskId] INNER JOIN [Nix].[PatchDeploymentConfiguration] AS deployConfiguration ON deployConfiguration.[PartId] = tpp.[partId] WHERE deployConfiguration.[Id] = @pDeploymentConfigurationId;"; 
		const string SelectAffectedPoliciesByDeploymentTemplateQuery = "SELECT DISTINCT policy.[id], policy.[name], policy.[version], policy.[useDelegatePolicyUri], policy.[credentialSerialNumber], policy.[loggingLevel], policy.[maxLogSize], policy.[displayIcon], policy.[allowManualScanning], policy.[allowManualStop], policy.[engineDownloadChoice], policy.[engineDistributionServerId], policy.[checkinChoice], policy.[checkinMinutes], policy.[checkinDays], policy.[checkinTime], policy.[checkinRandomMinutes], policy.[listeningPort], policy.[useVendorAsBackup], policy.[acConfigurationId], policy.[acConfigurationVersionId], policy.[previousACConfigurationVersionId], policy.[serverAgentRebootOptionsId], policy.[workstationAgentRebootOptionsId] FROM [dbo].[Policy] AS policy INNER JOIN [dbo].[Task] AS task ON task.[policyId] = policy.[id] INNER JOIN [dbo].[TaskPolicyPart] AS tpp ON task.[id] = tpp.[taskId] INNER JOIN [dbo].[DeployTemplates] AS deployTemplate ON deployTemplate.[partId] = tpp.[partId] WHERE deployTemplate.[deploytID] = @ptemplateId;"; 
		const string SelectAffectedPoliciesByScanTemplateQuery = "SELECT DISTINCT policy.[id], policy.[name], policy.[version], policy.[useDelegatePolicyUri], policy.[credentialSerialNumber], policy.[loggingLevel], policy.[maxLogSize], policy.[displayIcon], policy.[allowManualScanning], policy.[allowManualStop], policy.[engineDownloadChoice], policy.[engineDistributionServerId], policy.[checkinChoice], policy.[checkinMinutes], policy.[checkinDays], policy.[checkinTime], policy.[checkinRandomMinutes], policy.[listeningPort], policy.[useVendorAsBackup], policy.[acConfigurationId], policy.[acConfigurationVersionId], policy.[previousACConfigurationVersionId], policy.[serverAgentRebootOptionsId], policy.[workstationAgentRebootOptionsId] FROM [dbo].[Policy] AS policy INNER JOIN [dbo].[Task] AS task ON task.[policyId] = policy.[id] INNER JOIN [dbo].[TaskPolicyPart] AS tpp ON task.[id] = tpp.[taskId] INNER JOIN [dbo].[ScanTemplates] AS scanTemplate ON scanTemplate.[partId] = tpp.[partId] WHERE scanTemplate.[scantID] = @ptemplateId"; 
		const string SelectAffectedPoliciesByAssetScanTemplateQuery = "SELECT DISTINCT policy.[id], policy.[name], policy.[version], policy.[useDelegatePolicyUri], policy.[credentialSerialNumber], policy.[loggingLevel], policy.[maxLogSize], policy.[displayIcon], policy.[allowManualScanning], policy.[allowManualStop], policy.[engineDownloadChoice], policy.[engineDistributionServerId], policy.[checkinChoice], policy.[checkinMinutes], policy.[checkinDays], policy.[checkinTime], policy.[checkinRandomMinutes], policy.[listeningPort], policy.[useVendorAsBackup], policy.[acConfigurationId], policy.[acConfigurationVersionId], policy.[previousACConfigurationVersionId], policy.[serverAgentRebootOptionsId], policy.[workstationAgentRebootOptionsId] FROM [dbo].[Policy] AS policy INNER JOIN [dbo].[Task] AS task ON task.[policyId] = policy.[id] INNER JOIN [dbo].[TaskPolicyPart] AS tpp ON task.[id] = tpp.[taskId] INNER JOIN [dbo].[AssetScanTemplates] AS ast ON ast.[partId] = tpp.[partId] WHERE ast.[id] = @ptemplateId;"; 
		const string SelectAffectedPoliciesByPowerStateTemplateQuery = "SELECT DISTINCT policy.[id], policy.[name], policy.[version], policy.[useDelegatePolicyUri], policy.[credentialSerialNumber], policy.[loggingLevel], policy.[maxLogSize], policy.[displayIcon], policy.[allowManualScanning], policy.[allowManualStop], policy.[engineDownloadChoice], policy.[engineDistributionServerId], policy.[checkinChoice], policy.[checkinMinutes], policy.[checkinDays], policy.[checkinTime], policy.[checkinRandomMinutes], policy.[listeningPort], policy.[useVendorAsBackup], policy.[acConfigurationId], policy.[acConfigurationVersionId], policy.[previousACConfigurationVersionId], policy.[serverAgentRebootOptionsId], policy.[workstationAgentRebootOptionsId] FROM [dbo].[Policy] AS policy INNER JOIN [dbo].[Task] AS task ON task.[policyId] = policy.[id] INNER JOIN [dbo].[TaskPolicyPart] AS tpp ON task.[id] = tpp.[taskId] INNER JOIN [dbo].[RebootOptionsPart] AS rop ON rop.[partId] = tpp.[partId] WHERE rop.[id] = @pid";
		const string SelectAllAffectedPoliciesByACConfigByIdQuery = "SELECT DISTINCT affected.[id], affected.[name], affected.[version], affected.[useDelegatePolicyUri], affected.[credentialSerialNumber], affected.[loggingLevel], affected.[maxLogSize], affected.[displayIcon], affected.[allowManualScanning], affected.[allowManualStop], affected.[engineDownloadChoice], affected.[engineDistributionServerId], affected.[checkinChoice], affected.[checkinMinutes], affected.[checkinDays], affected.[checkinTime], affected.[checkinRandomMinutes], affected.[listeningPort], affected.[useVendorAsBackup], affected.[acConfigurationId], affected.[acConfigurationVersionId], affected.[previousACConfigurationVersionId], affected.[serverAgentRebootOptionsId], affected.[workstationAgentRebootOptionsId] FROM [dbo].[Policy] AS affected INNER JOIN [ApplicationControl].[ACConfiguration] AS acConfig ON acConfig.[Uid] = affected.[acConfigurationId] WHERE acConfig.[Uid] = @pid";
		const string SelectAffectedPoliciesByACConfigByIdQuery = "SELECT DISTINCT affected.[id], affected.[name], affected.[version], affected.[useDelegatePolicyUri], affected.[credentialSerialNumber], affected.[loggingLevel], affected.[maxLogSize], affected.[displayIcon], affected.[allowManualScanning], affected.[allowManualStop], affected.[engineDownloadChoice], affected.[engineDistributionServerId], affected.[checkinChoice], affected.[checkinMinutes], affected.[checkinDays], affected.[checkinTime], affected.[checkinRandomMinutes], affected.[listeningPort], affected.[useVendorAsBackup], affected.[acConfigurationId], affected.[acConfigurationVersionId], affected.[previousACConfigurationVersionId], affected.[serverAgentRebootOptionsId], affected.[workstationAgentRebootOptionsId] FROM [dbo].[Policy] AS affected INNER JOIN [ApplicationControl].[ACConfiguration] AS acConfig ON acConfig.[Uid] = affected.[acConfigurationId] WHERE acConfig.[Uid] = @pid AND affected.[acConfigurationVersionId] IS NULL";
		const string SelectAllPoliciesReferencedByACConfigurationVersionQuery = "[dbo].[Policy_SelectAllPoliciesReferencedByACConfigurationVersion]";
		const string SelectAffectedPoliciesByNixPatchGroupQuery = "SELECT DISTINCT policy.[id], policy.[name], policy.[version], policy.[useDelegatePolicyUri], policy.[credentialSerialNumber], policy.[loggingLevel], policy.[maxLogSize], policy.[displayIcon], policy.[allowManualScanning], policy.[allowManualStop], policy.[engineDownloadChoice], policy.[engineDistributionServerId], policy.[checkinChoice], policy.[checkinMinutes], policy.[checkinDays], policy.[checkinTime], policy.[checkinRandomMinutes], policy.[listeningPort], policy.[useVendorAsBackup], policy.[acConfigurationId], policy.[acConfigurationVersionId], policy.[previousACConfigurationVersionId], policy.[serverAgentRebootOptionsId], policy.[workstationAgentRebootOptionsId] FROM [dbo].[Policy] AS policy INNER JOIN [dbo].[Task] AS task ON task.[policyId] = policy.[id] INNER JOIN [dbo].[TaskPolicyPart] AS tpp ON task.[id] = tpp.[taskId] INNER JOIN [Nix].[PatchScanConfiguration] AS scanConfiguration ON scanConfiguration.[PartId] = tpp.[partId] INNER JOIN [Nix].[PatchScanConfigurationPatchGroup] AS pscpg ON scanConfiguration.[Id] = pscpg.[PatchScanConfigurationId] WHERE pscpg.[PatchGroupId] = @pPatchGroupId UNION SELECT DISTINCT policy.[id], policy.[name], policy.[version], policy.[useDelegatePolicyUri], policy.[credentialSerialNumber], policy.[loggingLevel], policy.[maxLogSize], policy.[displayIcon], policy.[allowManualScanning], policy.[allowManualStop], policy.[engineDownloadChoice], policy.[engineDistributionServerId], policy.[checkinChoice], policy.[checkinMinutes], policy.[checkinDays], policy.[checkinTime], policy.[checkinRandomMinutes], policy.[listeningPort], policy.[useVendorAsBackup], policy.[acConfigurationId], policy.[acConfigurationVersionId], policy.[previousACConfigurationVersionId], policy.[serverAgentRebootOptionsId], policy.[workstationAgentRebootOptionsId] FROM [dbo].[Policy] AS policy INNER JOIN [dbo].[Task] AS task ON task.[policyId] = policy.[id] INNER JOIN [dbo].[TaskPolicyPart] AS tpp ON task.[id] = tpp.[taskId] INNER JOIN [Nix].[PatchDeploymentConfiguration] AS deployConfiguration ON deployConfiguration.[PartId] = tpp.[partId] INNER JOIN [Nix].[PatchDeploymentConfigurationPatchGroup] AS pdcpg ON deployConfiguration.[Id] = pdcpg.[PatchDeploymentConfigurationId] WHERE pdcpg.[PatchGroupId] = @pPatchGroupId;";
		const string SelectAffectedPoliciesByPatchGroupQuery = "SELECT DISTINCT policy.[id], policy.[name], policy.[version], policy.[useDelegatePolicyUri], policy.[credentialSerialNumber], policy.[loggingLevel], policy.[maxLogSize], policy.[displayIcon], policy.[allowManualScanning], policy.[allowManualStop], policy.[engineDownloadChoice], policy.[engineDistributionServerId], policy.[checkinChoice], policy.[checkinMinutes], policy.[checkinDays], policy.[checkinTime], policy.[checkinRandomMinutes], policy.[listeningPort], policy.[useVendorAsBackup], policy.[acConfigurationId], policy.[acConfigurationVersionId], policy.[previousACConfigurationVersionId], policy.[serverAgentRebootOptionsId], policy.[workstationAgentRebootOptionsId] FROM [dbo].[Policy] AS policy INNER JOIN [dbo].[Task] AS task ON task.[policyId] = policy.[id] INNER JOIN [dbo].[TaskPolicyPart] AS tpp ON task.[id] = tpp.[taskId] INNER JOIN [dbo].[ApprovedPatchPart] AS app ON app.[partId] = tpp.[partId] WHERE app.[patchGroupId] = @ppgrpKey UNION SELECT DISTINCT policy.[id], policy.[name], policy.[version], policy.[useDelegatePolicyUri], policy.[credentialSerialNumber], policy.[loggingLevel], policy.[maxLogSize], policy.[displayIcon], policy.[allowManualScanning], policy.[allowManualStop], policy.[engineDownloadChoice], policy.[engineDistributionServerId], policy.[checkinChoice], policy.[checkinMinutes], policy.[checkinDays], policy.[checkinTime], policy.[checkinRandomMinutes], policy.[listeningPort], policy.[useVendorAsBackup], policy.[acConfigurationId], policy.[acConfigurationVersionId], policy.[previousACConfigurationVersionId], policy.[serverAgentRebootOptionsId], policy.[workstationAgentRebootOptionsId] FROM [dbo].[Policy] AS policy INNER JOIN [dbo].[Task] AS task ON task.[policyId] = policy.[id] INNER JOIN [dbo].[TaskPolicyPart] AS tpp ON task.[id] = tpp.[taskId] INNER JOIN [dbo].[ScanTemplates] AS template ON template.[partId] = tpp.[partId] INNER JOIN [dbo].[LinkTemplatePatchGroups] AS stpg ON stpg.[tpscantID] = template.[scantID] INNER JOIN [dbo].[PatchGroup] AS pg ON pg.[pgrpKey] = stpg.[tppgrpID] WHERE pg.[pgrpKey] = @ppgrpKey";
		const string SelectAffectedPoliciesByServicePackGroupQuery = "SELECT DISTINCT policy.[id], policy.[name], policy.[version], policy.[useDelegatePolicyUri], policy.[credentialSerialNumber], policy.[loggingLevel], policy.[maxLogSize], policy.[displayIcon], policy.[allowManualScanning], policy.[allowManualStop], policy.[engineDownloadChoice], policy.[engineDistributionServerId], policy.[checkinChoice], policy.[checkinMinutes], policy.[checkinDays], policy.[checkinTime], policy.[checkinRandomMinutes], policy.[listeningPort], policy.[useVendorAsBackup], policy.[acConfigurationId], policy.[acConfigurationVersionId], policy.[previousACConfigurationVersionId], policy.[serverAgentRebootOptionsId], policy.[workstationAgentRebootOptionsId] FROM [dbo].[Policy] AS policy INNER JOIN [dbo].[Task] ON [Task].[policyId] = policy.[id] INNER JOIN [dbo].[TaskPolicyPart] AS tpp ON [Task].[id] = tpp.[taskId] INNER JOIN [dbo].[ApprovedServicePackPart] AS aspp ON aspp.[partId] = tpp.[partId] WHERE aspp.[servicePackGroupId] = @pservicePackGroupKey";
		const string SelectAllPolicyInfoQuery = "[dbo].[Policy_SelectAllPolicyInfo]";
		const string SelectPolicyInfoByIdQuery = "[dbo].[Policy_SelectPolicyInfoById]";
		const string SelectAssignedPolicyIdByAgentIdQuery = "SELECT [assignedPolicyId] FROM [dbo].[Agent] WHERE agent.[agentId] = @pagentId";
		const string SelectAssignedPolicyIdByDnsNameQuery = "SELECT TOP 1 agent.[assignedPolicyId] FROM [dbo].[Agent] AS agent INNER JOIN [dbo].[ManagedMachines] AS machine ON machine.[mmKey] = agent.[machineId] WHERE machine.[dnsName] = @pdnsName";
		const string UpdateVersionOfAllPoliciesQuery = "UPDATE [dbo].[Policy] SET [useDelegatePolicyUri] = [useDelegatePolicyUri]; SELECT @@ROWCOUNT;";
		const string SelectByNameQuery = "SELECT [id], [name], [version], [useDelegatePolicyUri], [credentialSerialNumber], [loggingLevel], [maxLogSize], [displayIcon], [allowManualScanning], [allowManualStop], [engineDownloadChoice], [engineDistributionServerId], [checkinChoice], [checkinMinutes], [checkinDays], [checkinTime], [checkinRandomMinutes], [listeningPort], [useVendorAsBackup], [acConfigurationId], [acConfigurationVersionId], [previousACConfigurationVersionId], [serverAgentRebootOptionsId], [workstationAgentRebootOptionsId] FROM [dbo].[Policy] WHERE [name] = @pname";

		static SqlCommand CreateInsertObjectCommand( PolicyAccessor accessor ) 
		{
			SqlCommand cmd = null;
			try 
			{
				cmd = DbCommandFactory.Create(InsertObjectQuery);
				cmd.CommandType = CommandType.Text;
				cmd.Parameters.Add("@pid", SqlDbType.UniqueIdentifier).Value = accessor._data.Id;
				cmd.Parameters.Add("@pname", SqlDbType.NVarChar, 256).Value = accessor._data.Name;
				cmd.Parameters.Add("@pversion", SqlDbType.Timestamp).Direction = ParameterDirection.Output;
				cmd.Parameters.Add("@puseDelegatePolicyUri", SqlDbType.Bit).Value = accessor._data.UseDelegatePolicyUri;
				cmd.Parameters.Add("@pcredentialSerialNumber", SqlDbType.BigInt).Value = accessor._data.CredentialSerialNumber;
				cmd.Parameters.Add("@ploggingLevel", SqlDbType.SmallInt).Value = accessor._data.LoggingLevel;
				cmd.Parameters.Add("@pmaxLogSize", SqlDbType.Int).Value = accessor._data.MaxLogSize;
				cmd.Parameters.Add("@pdisplayIcon", SqlDbType.Bit).Value = accessor._data.DisplayIcon;
				cmd.Parameters.Add("@pallowManualScanning", SqlDbType.Bit).Value = accessor._data.AllowManualScanning;
				cmd.Parameters.Add("@pallowManualStop", SqlDbType.Bit).Value = accessor._data.AllowManualStop;
				cmd.Parameters.Add("@pengineDownloadChoice", SqlDbType.SmallInt).Value = accessor._data.EngineDownloadChoice;
				cmd.Parameters.Add("@pengineDistributionServerId", SqlDbType.Int).Value = accessor._data.EngineDistributionServerId.HasValue ? accessor._data.EngineDistributionServerId : (object) DBNull.Value;
				cmd.Parameters.Add("@pcheckinChoice", SqlDbType.SmallInt).Value = accessor._data.CheckinChoice;
				cmd.Parameters.Add("@pcheckinMinutes", SqlDbType.Int).Value = accessor._data.CheckinMinutes.HasValue ? accessor._data.CheckinMinutes : (object) DBNull.Value;
				cmd.Parameters.Add("@pcheckinDays", SqlDbType.Int).Value = accessor._data.CheckinDays.HasValue ? accessor._data.CheckinDays : (object) DBNull.Value;
				cmd.Parameters.Add("@pcheckinTime", SqlDbType.DateTime).Value = accessor._data.CheckinTime.HasValue ? accessor._data.CheckinTime : (object) DBNull.Value;
				cmd.Parameters.Add("@pcheckinRandomMinutes", SqlDbType.Int).Value = accessor._data.CheckinRandomMinutes.HasValue ? accessor._data.CheckinRandomMinutes : (object) DBNull.Value;
				cmd.Parameters.Add("@plisteningPort", SqlDbType.Int).Value = accessor._data.ListeningPort.HasValue ? accessor._data.ListeningPort : (object) DBNull.Value;
				cmd.Parameters.Add("@puseVendorAsBackup", SqlDbType.Bit).Value = accessor._data.UseVendorAsBackup;
				cmd.Parameters.Add("@pacConfigurationId", SqlDbType.UniqueIdentifier).Value = accessor._data.AcConfigurationId.HasValue ? accessor._data.AcConfigurationId : (object) DBNull.Value;
				cmd.Parameters.Add("@pacConfigurationVersionId", SqlDbType.Int).Value = accessor._data.AcConfigurationVersionId.HasValue ? accessor._data.AcConfigurationVersionId : (object) DBNull.Value;
				cmd.Parameters.Add("@ppreviousACConfigurationVersionId", SqlDbType.Int).Value = accessor._data.PreviousACConfigurationVersionId.HasValue ? accessor._data.PreviousACConfigurationVersionId : (object) DBNull.Value;
				cmd.Parameters.Add("@pserverAgentRebootOptionsId", SqlDbType.UniqueIdentifier).Value = accessor._data.ServerAgentRebootOptionsId.HasValue ? accessor._data.ServerAgentRebootOptionsId : (object) DBNull.Value;
				cmd.Parameters.Add("@pworkstationAgentRebootOptionsId", SqlDbType.UniqueIdentifier).Value = accessor._data.WorkstationAgentRebootOptionsId.HasValue ? accessor._data.WorkstationAgentRebootOptionsId : (object) DBNull.Value;
				return cmd;
			}
			catch (Exception)
			{
				if (cmd != null)
				{
					cmd.Dispose();
				}
				throw;
			}
		}
		
		static SqlCommand CreateUpdateObjectCommand( PolicyKey key, PolicyAccessor accessor) 
		{
			SqlCommand cmd = null;
			try 
			{
				cmd = DbCommandFactory.Create(ConstructUpdateSql(accessor, TableName, _keyNames, _columnNames, 2));
				cmd.CommandType = CommandType.Text;
				if (accessor.IsNameModified())
					cmd.Parameters.Add("@pname", SqlDbType.NVarChar, 256).Value = accessor._data.Name;
				if (accessor.IsUseDelegatePolicyUriModified())
					cmd.Parameters.Add("@puseDelegatePolicyUri", SqlDbType.Bit).Value = accessor._data.UseDelegatePolicyUri;
				if (accessor.IsCredentialSerialNumberModified())
					cmd.Parameters.Add("@pcredentialSerialNumber", SqlDbType.BigInt).Value = accessor._data.CredentialSerialNumber;
				if (accessor.IsLoggingLevelModified())
					cmd.Parameters.Add("@ploggingLevel", SqlDbType.SmallInt).Value = accessor._data.LoggingLevel;
				if (accessor.IsMaxLogSizeModified())
					cmd.Parameters.Add("@pmaxLogSize", SqlDbType.Int).Value = accessor._data.MaxLogSize;
				if (accessor.IsDisplayIconModified())
					cmd.Parameters.Add("@pdisplayIcon", SqlDbType.Bit).Value = accessor._data.DisplayIcon;
				if (accessor.IsAllowManualScanningModified())
					cmd.Parameters.Add("@pallowManualScanning", SqlDbType.Bit).Value = accessor._data.AllowManualScanning;
				if (accessor.IsAllowManualStopModified())
					cmd.Parameters.Add("@pallowManualStop", SqlDbType.Bit).Value = accessor._data.AllowManualStop;
				if (accessor.IsEngineDownloadChoiceModified())
					cmd.Parameters.Add("@pengineDownloadChoice", SqlDbType.SmallInt).Value = accessor._data.EngineDownloadChoice;
				if (accessor.IsEngineDistributionServerIdModified())
					cmd.Parameters.Add("@pengineDistributionServerId", SqlDbType.Int).Value = accessor._data.EngineDistributionServerId.HasValue ? accessor._data.EngineDistributionServerId : (object) DBNull.Value;
				if (accessor.IsCheckinChoiceModified())
					cmd.Parameters.Add("@pcheckinChoice", SqlDbType.SmallInt).Value = accessor._data.CheckinChoice;
				if (accessor.IsCheckinMinutesModified())
					cmd.Parameters.Add("@pcheckinMinutes", SqlDbType.Int).Value = accessor._data.CheckinMinutes.HasValue ? accessor._data.CheckinMinutes : (object) DBNull.Value;
				if (accessor.IsCheckinDaysModified())
					cmd.Parameters.Add("@pcheckinDays", SqlDbType.Int).Value = accessor._data.CheckinDays.HasValue ? accessor._data.CheckinDays : (object) DBNull.Value;
				if (accessor.IsCheckinTimeModified())
					cmd.Parameters.Add("@pcheckinTime", SqlDbType.DateTime).Value = accessor._data.CheckinTime.HasValue ? accessor._data.CheckinTime : (object) DBNull.Value;
				if (accessor.IsCheckinRandomMinutesModified())
					cmd.Parameters.Add("@pcheckinRandomMinutes", SqlDbType.Int).Value = accessor._data.CheckinRandomMinutes.HasValue ? accessor._data.CheckinRandomMinutes : (object) DBNull.Value;
				if (accessor.IsListeningPortModified())
					cmd.Parameters.Add("@plisteningPort", SqlDbType.Int).Value = accessor._data.ListeningPort.HasValue ? accessor._data.ListeningPort : (object) DBNull.Value;
				if (accessor.IsUseVendorAsBackupModified())
					cmd.Parameters.Add("@puseVendorAsBackup", SqlDbType.Bit).Value = accessor._data.UseVendorAsBackup;
				if (accessor.IsAcConfigurationIdModified())
					cmd.Parameters.Add("@pacConfigurationId", SqlDbType.UniqueIdentifier).Value = accessor._data.AcConfigurationId.HasValue ? accessor._data.AcConfigurationId : (object) DBNull.Value;
				if (accessor.IsAcConfigurationVersionIdModified())
					cmd.Parameters.Add("@pacConfigurationVersionId", SqlDbType.Int).Value = accessor._data.AcConfigurationVersionId.HasValue ? accessor._data.AcConfigurationVersionId : (object) DBNull.Value;
				if (accessor.IsPreviousACConfigurationVersionIdModified())
					cmd.Parameters.Add("@ppreviousACConfigurationVersionId", SqlDbType.Int).Value = accessor._data.PreviousACConfigurationVersionId.HasValue ? accessor._data.PreviousACConfigurationVersionId : (object) DBNull.Value;
				if (accessor.IsServerAgentRebootOptionsIdModified())
					cmd.Parameters.Add("@pserverAgentRebootOptionsId", SqlDbType.UniqueIdentifier).Value = accessor._data.ServerAgentRebootOptionsId.HasValue ? accessor._data.ServerAgentRebootOptionsId : (object) DBNull.Value;
				if (accessor.IsWorkstationAgentRebootOptionsIdModified())
					cmd.Parameters.Add("@pworkstationAgentRebootOptionsId", SqlDbType.UniqueIdentifier).Value = accessor._data.WorkstationAgentRebootOptionsId.HasValue ? accessor._data.WorkstationAgentRebootOptionsId : (object) DBNull.Value;
				cmd.Parameters.Add("@pid", SqlDbType.UniqueIdentifier).Value = key.Id;
				cmd.Parameters.Add(new SqlParameter("@pversion", SqlDbType.Timestamp){ Direction = ParameterDirection.InputOutput }).Value = accessor._data.Version;
				return cmd;
			}
			catch (Exception)
			{
				if (cmd != null)
				{
					cmd.Dispose();
				}
				throw;
			}
		}
		
		
		static SqlCommand CreateDeleteObjectCommand(PolicyKey key ) 
		{
			SqlCommand cmd = null;
			try 
			{
				cmd = DbCommandFactory.Create(DeleteObjectQuery);
				cmd.CommandType = CommandType.Text;
				cmd.Parameters.Add("@pid", SqlDbType.UniqueIdentifier).Value = key.Id;
				return cmd;
			}
			catch (Exception)
			{
				if (cmd != null)
				{
					cmd.Dispose();
				}
				throw;
			}
		}
		internal IList<PolicyAccessor> SelectAffectedPoliciesByDistributionServerId(Int32 distributionServerId)
		{

			using (SqlCommand cmd = CreateSelectAffectedPoliciesByDistributionServerIdCommand(distributionServerId))
			{
				return PopulateList<PolicyAccessor>(cmd);
			}

		}
		internal IList<PolicyAccessor> SelectPoliciesByEngineDownloadChoice(Int16 engineDownloadChoice)
		{

			using (SqlCommand cmd = CreateSelectPoliciesByEngineDownloadChoiceCommand(engineDownloadChoice))
			{
				return PopulateList<PolicyAccessor>(cmd);
			}

		}

		internal async Task<IList<PolicyAccessor>> SelectByUidsAsync(UidCollection uidSelection, CancellationToken cancellationToken)
		{
			if ( uidSelection == null ) 
			{
				throw new ArgumentNullException("uidSelection");
			}
			using (SqlCommand cmd = CreateSelectByUidsCommand(uidSelection))
			{
				return await PopulateListAsync<PolicyAccessor>(cmd, cancellationToken).ConfigureAwait(false);
			}
		}

		internal async Task<IList<PolicyAccessor>> SelectAffectedPoliciesByDistributionServerIdsAsync(IdCollection distributionServerIds, CancellationToken cancellationToken)
		{
			if ( distributionServerIds == null ) 
			{
				throw new ArgumentNullException("distributionServerIds");
			}
			using (SqlCommand cmd = CreateSelectAffectedPoliciesByDistributionServerIdsCommand(distributionServerIds))
			{
				return await PopulateListAsync<PolicyAccessor>(cmd, cancellationToken).ConfigureAwait(false);
			}
		}
		internal async Task<IList<PolicyAccessor>> SelectAllAsync(CancellationToken cancellationToken)
		{
			using (SqlCommand cmd = CreateSelectAllCommand())
			{
				return await PopulateListAsync<PolicyAccessor>(cmd, cancellationToken).ConfigureAwait(false);
			}
		}

		internal async Task<IList<PolicyAccessor>> SelectAffectedPoliciesByPatchScanConfigurationAsync(Int32 scanConfigurationId, CancellationToken cancellationToken)
		{

			using (SqlCommand cmd = CreateSelectAffectedPoliciesByPatchScanConfigurationCommand(scanConfigurationId))
			{
				return await PopulateListAsync<PolicyAccessor>(cmd, cancellationToken).ConfigureAwait(false);
			}

		}

		internal async Task<IList<PolicyAccessor>> SelectAffectedPoliciesByPatchDeploymentConfigurationAsync(Int32 deploymentConfigurationId, CancellationToken cancellationToken)
		{

			using (SqlCommand cmd = CreateSelectAffectedPoliciesByPatchDeploymentConfigurationCommand(deploymentConfigurationId))
			{
				return await PopulateListAsync<PolicyAccessor>(cmd, cancellationToken).ConfigureAwait(false);
			}

		}

		internal async Task<IList<PolicyAccessor>> SelectAffectedPoliciesByDeploymentTemplateAsync(Int32 templateId, CancellationToken cancellationToken)
		{

			using (SqlCommand cmd = CreateSelectAffectedPoliciesByDeploymentTemplateCommand(templateId))
			{
				return await PopulateListAsync<PolicyAccessor>(cmd, cancellationToken).ConfigureAwait(false);
			}

		}

		internal async Task<IList<PolicyAccessor>> SelectAffectedPoliciesByScanTemplateAsync(Int32 templateId, CancellationToken cancellationToken)
		{

			using (SqlCommand cmd = CreateSelectAffectedPoliciesByScanTemplateCommand(templateId))
			{
				return await PopulateListAsync<PolicyAccessor>(cmd, cancellationToken).ConfigureAwait(false);
			}

		}

		internal async Task<IList<PolicyAccessor>> SelectAffectedPoliciesByAssetScanTemplateAsync(Int32 templateId, CancellationToken cancellationToken)
		{

			using (SqlCommand cmd = CreateSelectAffectedPoliciesByAssetScanTemplateCommand(templateId))
			{
				return await PopulateListAsync<PolicyAccessor>(cmd, cancellationToken).ConfigureAwait(false);
			}

		}

		internal async Task<IList<PolicyAccessor>> SelectAffectedPoliciesByPowerStateTemplateAsync(Int32 id, CancellationToken cancellationToken)
		{

			using (SqlCommand cmd = CreateSelectAffectedPoliciesByPowerStateTemplateCommand(id))
			{
				return await PopulateListAsync<PolicyAccessor>(cmd, cancellationToken).ConfigureAwait(false);
			}

		}

		internal async Task<IList<PolicyAccessor>> SelectAllAffectedPoliciesByACConfigByIdAsync(Guid id, CancellationToken cancellationToken)
		{

			using (SqlCommand cmd = CreateSelectAllAffectedPoliciesByACConfigByIdCommand(id))
			{
				return await PopulateListAsync<PolicyAccessor>(cmd, cancellationToken).ConfigureAwait(false);
			}

		}

		internal async Task<IList<PolicyAccessor>> SelectAffectedPoliciesByACConfigByIdAsync(Guid id, CancellationToken cancellationToken)
		{

			using (SqlCommand cmd = CreateSelectAffectedPoliciesByACConfigByIdCommand(id))
			{
				return await PopulateListAsync<PolicyAccessor>(cmd, cancellationToken).ConfigureAwait(false);
			}

		}

		internal async Task<IList<PolicyAccessor>> SelectAllPoliciesReferencedByACConfigurationVersionAsync(Guid aCConfigurationId, Int32 aCConfigurationVersion, Boolean usePreviousVersionId, CancellationToken cancellationToken)
		{

			using (SqlCommand cmd = CreateSelectAllPoliciesReferencedByACConfigurationVersionCommand(aCConfigurationId, aCConfigurationVersion, usePreviousVersionId))
			{
				return await PopulateListAsync<PolicyAccessor>(cmd, cancellationToken).ConfigureAwait(false);
			}

		}

		internal async Task<IList<PolicyAccessor>> SelectAffectedPoliciesByNixPatchGroupAsync(Int32 patchGroupId, CancellationToken cancellationToken)
		{

			using (SqlCommand cmd = CreateSelectAffectedPoliciesByNixPatchGroupCommand(patchGroupId))
			{
				return await PopulateListAsync<PolicyAccessor>(cmd, cancellationToken).ConfigureAwait(false);
			}

		}

		internal async Task<IList<PolicyAccessor>> SelectAffectedPoliciesByPatchGroupAsync(Int32 pgrpKey, CancellationToken cancellationToken)
		{

			using (SqlCommand cmd = CreateSelectAffectedPoliciesByPatchGroupCommand(pgrpKey))
			{
				return await PopulateListAsync<PolicyAccessor>(cmd, cancellationToken).ConfigureAwait(false);
			}

		}

		internal async Task<IList<PolicyAccessor>> SelectAffectedPoliciesByServicePackGroupAsync(Int32 servicePackGroupKey, CancellationToken cancellationToken)
		{

			using (SqlCommand cmd = CreateSelectAffectedPoliciesByServicePackGroupCommand(servicePackGroupKey))
			{
				return await PopulateListAsync<PolicyAccessor>(cmd, cancellationToken).ConfigureAwait(false);
			}

		}

		internal async Task<(IList<PolicyAccessor> PolicyAccessors, IList<TaskAccessor> TaskAccessors, IList<PolicyPartAccessor> PolicyPartAccessors, IList<TaskPolicyPartAccessor> TaskPolicyPartAccessors, IList<RebootOptionsPartAccessor> RebootOptionsPartAccessors)> SelectAllPolicyInfoAsync(CancellationToken cancellationToken)
		{

			using (SqlCommand cmd = CreateSelectAllPolicyInfoCommand())
			{
				return (await PopulateMultipleResultListAsync<PolicyAccessor, TaskAccessor, PolicyPartAccessor, TaskPolicyPartAccessor, RebootOptionsPartAccessor>(cmd, cancellationToken).ConfigureAwait(false)).ToValueTuple();
			}

		}

		internal async Task<(IList<PolicyAccessor> PolicyAccessors, IList<TaskAccessor> TaskAccessors, IList<PolicyPartAccessor> PolicyPartAccessors, IList<TaskPolicyPartAccessor> TaskPolicyPartAccessors, IList<RebootOptionsPartAccessor> RebootOptionsPartAccessors)> SelectPolicyInfoByIdAsync(Guid id, CancellationToken cancellationToken)
		{

			using (SqlCommand cmd = CreateSelectPolicyInfoByIdCommand(id))
			{
				return (await PopulateMultipleResultListAsync<PolicyAccessor, TaskAccessor, PolicyPartAccessor, TaskPolicyPartAccessor, RebootOptionsPartAccessor>(cmd, cancellationToken).ConfigureAwait(false)).ToValueTuple();
			}

		}

		internal async Task<Guid?> SelectAssignedPolicyIdByAgentIdAsync(Byte[] agentId, CancellationToken cancellationToken)
		{
			Validation.ValidateParameter(agentId, nameof(agentId), 20);

			using (SqlCommand cmd = CreateSelectAssignedPolicyIdByAgentIdCommand(agentId))
			{
				object result = await ExecuteScalarAsync(cmd, cancellationToken).ConfigureAwait(false);
				return (result is DBNull) ? (Guid?) null : (Guid?) result;
			}

		}

		internal async Task<Guid?> SelectAssignedPolicyIdByDnsNameAsync(String dnsName, CancellationToken cancellationToken)
		{
			Validation.ValidateParameter(dnsName, nameof(dnsName), 255);

			using (SqlCommand cmd = CreateSelectAssignedPolicyIdByDnsNameCommand(dnsName))
			{
				object result = await ExecuteScalarAsync(cmd, cancellationToken).ConfigureAwait(false);
				return (result is DBNull) ? (Guid?) null : (Guid?) result;
			}

		}

		internal async Task<int> UpdateVersionOfAllPoliciesAsync(CancellationToken cancellationToken)
		{

			using (SqlCommand cmd = CreateUpdateVersionOfAllPoliciesCommand())
			{
				return (int) await ExecuteScalarAsync(cmd, cancellationToken).ConfigureAwait(false);
			}

		}

		internal async Task<PolicyAccessor> SelectByNameAsync(String name, CancellationToken cancellationToken)
		{
			Validation.ValidateParameter(name, nameof(name), 255);

			using (SqlCommand cmd = CreateSelectByNameCommand(name))
			{
				return await PopulateObjectAsync<PolicyAccessor>(cmd, cancellationToken).ConfigureAwait(false);
			}

		}
		static SqlCommand CreateSelectByUidsCommand(UidCollection uidSelection)
		{
			SqlCommand cmd = null;
			try
			{
				cmd = DbCommandFactory.Create(SelectByUidsQuery);
				cmd.CommandType = CommandType.StoredProcedure;
				cmd.Parameters.Add(new SqlParameter("@pUidSelection", SqlDbType.Structured){ TypeName = "[dbo].[UidSelection]" }).Value = uidSelection;
				return cmd;
			}
			catch (Exception)
			{
				if (cmd != null)
				{
					cmd.Dispose();
				}
				throw;
			}
		}

		static SqlCommand CreateSelectAffectedPoliciesByDistributionServerIdsCommand(IdCollection distributionServerIds)
		{
			SqlCommand cmd = null;
			try
			{
				cmd = DbCommandFactory.Create(SelectAffectedPoliciesByDistributionServerIdsQuery);
				cmd.CommandType = CommandType.StoredProcedure;
				cmd.Parameters.Add(new SqlParameter("@pDistributionServerIds", SqlDbType.Structured){ TypeName = "[dbo].[IdSelection]" }).Value = distributionServerIds;
				return cmd;
			}
			catch (Exception)
			{
				if (cmd != null)
				{
					cmd.Dispose();
				}
				throw;
			}
		}

		static SqlCommand CreateSelectAffectedPoliciesByDistributionServerIdCommand(Int32 distributionServerId)
		{
			SqlCommand cmd = null;
			try
			{
				cmd = DbCommandFactory.Create(SelectAffectedPoliciesByDistributionServerIdQuery);
				cmd.CommandType = CommandType.Text;
				cmd.Parameters.Add("@pdistributionServerId", SqlDbType.Int).Value = distributionServerId;
				return cmd;
			}
			catch (Exception)
			{
				if (cmd != null)
				{
					cmd.Dispose();
				}
				throw;
			}
		}
		static SqlCommand CreateSelectPoliciesByEngineDownloadChoiceCommand(Int16 engineDownloadChoice)
		{
			SqlCommand cmd = null;
			try
			{
				cmd = DbCommandFactory.Create(SelectPoliciesByEngineDownloadChoiceQuery);
				cmd.CommandType = CommandType.Text;
				cmd.Parameters.Add("@pEngineDownloadChoice", SqlDbType.SmallInt).Value = engineDownloadChoice;
				return cmd;
			}
			catch (Exception)
			{
				if (cmd != null)
				{
					cmd.Dispose();
				}
				throw;
			}
		}
		static SqlCommand CreateSelectAllCommand()
		{
			SqlCommand cmd = null;
			try
			{
				cmd = DbCommandFactory.Create(SelectAllQuery);
				cmd.CommandType = CommandType.Text;
				return cmd;
			}
			catch (Exception)
			{
				if (cmd != null)
				{
					cmd.Dispose();
				}
				throw;
			}
		}

		static SqlCommand CreateSelectAffectedPoliciesByPatchScanConfigurationCommand( Int32 scanConfigurationId)
		{
			SqlCommand cmd = null;
			try
			{
				cmd = DbCommandFactory.Create(SelectAffectedPoliciesByPatchScanConfigurationQuery);
				cmd.CommandType = CommandType.Text;
				cmd.Parameters.Add("@pScanConfigurationId", SqlDbType.Int).Value = scanConfigurationId;
				return cmd;
			}
			catch (Exception)
			{
				if (cmd != null)
				{
					cmd.Dispose();
				}
				throw;
			}
		}

		static SqlCommand CreateSelectAffectedPoliciesByPatchDeploymentConfigurationCommand( Int32 deploymentConfigurationId)
		{
			SqlCommand cmd = null;
			try
			{
				cmd = DbCommandFactory.Create(SelectAffectedPoliciesByPatchDeploymentConfigurationQuery);
				cmd.CommandType = CommandType.Text;
				cmd.Parameters.Add("@pDeploymentConfigurationId", SqlDbType.Int).Value = deploymentConfigurationId;
				return cmd;
			}
			catch (Exception)
			{
				if (cmd != null)
				{
					cmd.Dispose();
				}
				throw;
			}
		}

		static SqlCommand CreateSelectAffectedPoliciesByDeploymentTemplateCommand( Int32 templateId)
		{
			SqlCommand cmd = null;
			try
			{
				cmd = DbCommandFactory.Create(SelectAffectedPoliciesByDeploymentTemplateQuery);
				cmd.CommandType = CommandType.Text;
				cmd.Parameters.Add("@ptemplateId", SqlDbType.Int).Value = templateId;
				return cmd;
			}
			catch (Exception)
			{
				if (cmd != null)
				{
					cmd.Dispose();
				}
				throw;
			}
		}

		static SqlCommand CreateSelectAffectedPoliciesByScanTemplateCommand( Int32 templateId)
		{
			SqlCommand cmd = null;
			try
			{
				cmd = DbCommandFactory.Create(SelectAffectedPoliciesByScanTemplateQuery);
				cmd.CommandType = CommandType.Text;
				cmd.Parameters.Add("@ptemplateId", SqlDbType.Int).Value = templateId;
				return cmd;
			}
			catch (Exception)
			{
				if (cmd != null)
				{
					cmd.Dispose();
				}
				throw;
			}
		}

		static SqlCommand CreateSelectAffectedPoliciesByAssetScanTemplateCommand( Int32 templateId)
		{
			SqlCommand cmd = null;
			try
			{
				cmd = DbCommandFactory.Create(SelectAffectedPoliciesByAssetScanTemplateQuery);
				cmd.CommandType = CommandType.Text;
				cmd.Parameters.Add("@ptemplateId", SqlDbType.Int).Value = templateId;
				return cmd;
			}
			catch (Exception)
			{
				if (cmd != null)
				{
					cmd.Dispose();
				}
				throw;
			}
		}

		static SqlCommand CreateSelectAffectedPoliciesByPowerStateTemplateCommand( Int32 id)
		{
			SqlCommand cmd = null;
			try
			{
				cmd = DbCommandFactory.Create(SelectAffectedPoliciesByPowerStateTemplateQuery);
				cmd.CommandType = CommandType.Text;
				cmd.Parameters.Add("@pid", SqlDbType.Int).Value = id;
				return cmd;
			}
			catch (Exception)
			{
				if (cmd != null)
				{
					cmd.Dispose();
				}
				throw;
			}
		}

		static SqlCommand CreateSelectAllAffectedPoliciesByACConfigByIdCommand( Guid id)
		{
			SqlCommand cmd = null;
			try
			{
				cmd = DbCommandFactory.Create(SelectAllAffectedPoliciesByACConfigByIdQuery);
				cmd.CommandType = CommandType.Text;
				cmd.Parameters.Add("@pid", SqlDbType.UniqueIdentifier).Value = id;
				return cmd;
			}
			catch (Exception)
			{
				if (cmd != null)
				{
					cmd.Dispose();
				}
				throw;
			}
		}

		static SqlCommand CreateSelectAffectedPoliciesByACConfigByIdCommand( Guid id)
		{
			SqlCommand cmd = null;
			try
			{
				cmd = DbCommandFactory.Create(SelectAffectedPoliciesByACConfigByIdQuery);
				cmd.CommandType = CommandType.Text;
				cmd.Parameters.Add("@pid", SqlDbType.UniqueIdentifier).Value = id;
				return cmd;
			}
			catch (Exception)
			{
				if (cmd != null)
				{
					cmd.Dispose();
				}
				throw;
			}
		}

		static SqlCommand CreateSelectAllPoliciesReferencedByACConfigurationVersionCommand( Guid aCConfigurationId, Int32 aCConfigurationVersion, Boolean usePreviousVersionId)
		{
			SqlCommand cmd = null;
			try
			{
				cmd = DbCommandFactory.Create(SelectAllPoliciesReferencedByACConfigurationVersionQuery);
				cmd.CommandType = CommandType.StoredProcedure;
				cmd.Parameters.Add("@pACConfigurationId", SqlDbType.UniqueIdentifier).Value = aCConfigurationId;
				cmd.Parameters.Add("@pACConfigurationVersion", SqlDbType.Int).Value = aCConfigurationVersion;
				cmd.Parameters.Add("@pUsePreviousVersionId", SqlDbType.Bit).Value = usePreviousVersionId;
				return cmd;
			}
			catch (Exception)
			{
				if (cmd != null)
				{
					cmd.Dispose();
				}
				throw;
			}
		}

		static SqlCommand CreateSelectAffectedPoliciesByNixPatchGroupCommand( Int32 patchGroupId)
		{
			SqlCommand cmd = null;
			try
			{
				cmd = DbCommandFactory.Create(SelectAffectedPoliciesByNixPatchGroupQuery);
				cmd.CommandType = CommandType.Text;
				cmd.Parameters.Add("@pPatchGroupId", SqlDbType.Int).Value = patchGroupId;
				return cmd;
			}
			catch (Exception)
			{
				if (cmd != null)
				{
					cmd.Dispose();
				}
				throw;
			}
		}

		static SqlCommand CreateSelectAffectedPoliciesByPatchGroupCommand( Int32 pgrpKey)
		{
			SqlCommand cmd = null;
			try
			{
				cmd = DbCommandFactory.Create(SelectAffectedPoliciesByPatchGroupQuery);
				cmd.CommandType = CommandType.Text;
				cmd.Parameters.Add("@ppgrpKey", SqlDbType.Int).Value = pgrpKey;
				return cmd;
			}
			catch (Exception)
			{
				if (cmd != null)
				{
					cmd.Dispose();
				}
				throw;
			}
		}

		static SqlCommand CreateSelectAffectedPoliciesByServicePackGroupCommand( Int32 servicePackGroupKey)
		{
			SqlCommand cmd = null;
			try
			{
				cmd = DbCommandFactory.Create(SelectAffectedPoliciesByServicePackGroupQuery);
				cmd.CommandType = CommandType.Text;
				cmd.Parameters.Add("@pservicePackGroupKey", SqlDbType.Int).Value = servicePackGroupKey;
				return cmd;
			}
			catch (Exception)
			{
				if (cmd != null)
				{
					cmd.Dispose();
				}
				throw;
			}
		}

		static SqlCommand CreateSelectAssignedPolicyIdByAgentIdCommand( Byte[] agentId)
		{
			SqlCommand cmd = null;
			try
			{
				cmd = DbCommandFactory.Create(SelectAssignedPolicyIdByAgentIdQuery);
				cmd.CommandType = CommandType.Text;
				cmd.Parameters.Add("@pagentId", SqlDbType.Binary, 20).Value = agentId;
				return cmd;
			}
			catch (Exception)
			{
				if (cmd != null)
				{
					cmd.Dispose();
				}
				throw;
			}
		}

		static SqlCommand CreateSelectAssignedPolicyIdByDnsNameCommand( String dnsName)
		{
			SqlCommand cmd = null;
			try
			{
				cmd = DbCommandFactory.Create(SelectAssignedPolicyIdByDnsNameQuery);
				cmd.CommandType = CommandType.Text;
				cmd.Parameters.Add("@pdnsName", SqlDbType.NVarChar, 255).Value = dnsName;
				return cmd;
			}
			catch (Exception)
			{
				if (cmd != null)
				{
					cmd.Dispose();
				}
				throw;
			}
		}

		static SqlCommand CreateUpdateVersionOfAllPoliciesCommand()
		{
			SqlCommand cmd = null;
			try
			{
				cmd = DbCommandFactory.Create(UpdateVersionOfAllPoliciesQuery);
				cmd.CommandType = CommandType.Text;
				return cmd;
			}
			catch (Exception)
			{
				if (cmd != null)
				{
					cmd.Dispose();
				}
				throw;
			}
		}

		static SqlCommand CreateSelectByNameCommand( String name)
		{
			SqlCommand cmd = null;
			try
			{
				cmd = DbCommandFactory.Create(SelectByNameQuery);
				cmd.CommandType = CommandType.Text;
				cmd.Parameters.Add("@pname", SqlDbType.NVarChar, 255).Value = name;
				return cmd;
			}
			catch (Exception)
			{
				if (cmd != null)
				{
					cmd.Dispose();
				}
				throw;
			}
		}
		static SqlCommand CreateSelectAllPolicyInfoCommand()
		{
			SqlCommand cmd = null;
			try
			{
				cmd = DbCommandFactory.Create(SelectAllPolicyInfoQuery);
				cmd.CommandType = CommandType.StoredProcedure;
				return cmd;
			}
			catch (Exception)
			{
				if (cmd != null)
				{
					cmd.Dispose();
				}
				throw;
			}
		}

		static SqlCommand CreateSelectPolicyInfoByIdCommand( Guid id)
		{
			SqlCommand cmd = null;
			try
			{
				cmd = DbCommandFactory.Create(SelectPolicyInfoByIdQuery);
				cmd.CommandType = CommandType.StoredProcedure;
				cmd.Parameters.Add("@pId", SqlDbType.UniqueIdentifier).Value = id;
				return cmd;
			}
			catch (Exception)
			{
				if (cmd != null)
				{
					cmd.Dispose();
				}
				throw;
			}
		}
		#endregion
	}
}
