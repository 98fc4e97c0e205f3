namespace MELRERO.Data.Services.Agents.DbAccess
{
    using System;
    using System.IO;
    using System.Threading;
    using System.Threading.Tasks;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.SqlClient;
    using System.Data.Sql;
    using System.CodeDom.Compiler;
    using MELRERO.Data.DbAccessLayer;
    using MELRERO.Data.Services.Machines.DbAccess;
    using MELRERO.Data.Services.DbAccess;

    [GeneratedCode("DbalGenerator", "2.19.34521.0")]
    internal sealed class AgentPersistManager : PersistManagerBase
    {
        /// <summary>
        /// Holds the insert object query.
        /// </summary>
        private const string InsertObjectQuery = "INSERT INTO [dbo].[Agent] ( [reportedPolicyId], [reportedPolicyVersion], [reportedPolicyName], [machineId], [certificate], [listeningPort], [listening], [status], [lastCheckIn], [assignedPolicyId], [lastModified], [frameworkVersion], [patchDefinitionVersion], [agentId], [policyAssignmentSerialNumber], [deletedOn], [consoleUid], [patchDefinitionDate], [osName], [osServicePack] ) VALUES ( @preportedPolicyId, @preportedPolicyVersion, @preportedPolicyName, @pmachineId, @pcertificate, @plisteningPort, @plistening, @pstatus, @plastCheckIn, @passignedPolicyId, @plastModified, @pframeworkVersion, @ppatchDefinitionVersion, @pagentId, @ppolicyAssignmentSerialNumber, @pdeletedOn, @pconsoleUid, @ppatchDefinitionDate, @posName, @posServicePack ); SELECT @pid = SCOPE_IDENTITY();";

        /// <summary>
        /// Holds the update certificate by agent id query.
        /// </summary>
        private const string UpdateCertificateByAgentIdQuery = "SET NOCOUNT ON; UPDATE [dbo].[Agent] SET [certificate] = @pcertificate WHERE [agentId] = @pagentId; SET @pupdated = @@ROWCOUNT;";

        /// <summary>
        /// Holds the update timeouts query.
        /// </summary>
        private const string UpdateTimeoutsQuery = "UPDATE [dbo].[Agent] SET [status] = CASE WHEN ([status] = @pOldStatus1 AND [lastModified] < @pTimeoutCutoff1) THEN @pNewStatus1 WHEN ([status] = @pOldStatus2 AND [lastModified] < @pTimeoutCutoff2) THEN @pNewStatus2 ELSE [status] END, [lastModified] = @pLastModified WHERE ([status] = @pOldStatus1 AND [lastModified] < @pTimeoutCutoff1) OR ([status] = @pOldStatus2 AND [lastModified] < @pTimeoutCutoff2)";

        /// <summary>
        /// Holds the update and reconcile agent query.
        /// </summary>
        private const string UpdateAndReconcileAgentQuery = "IF @pagentId IS NOT NULL BEGIN DECLARE @duplicateMachineAgents AS TABLE ( [id] INT NOT NULL ); INSERT INTO @duplicateMachineAgents SELECT [id] FROM [dbo].[Agent] WHERE [id] <> @pid AND [machineId] = @pmachineId; IF EXISTS(SELECT [id] FROM @duplicateMachineAgents) BEGIN DELETE agentAttachment FROM [dbo].[AgentAttachment] AS agentAttachment INNER JOIN @duplicateMachineAgents AS duplicate ON duplicate.[id] = agentAttachment.[agentId]; DELETE targetAgent FROM [dbo].[Agent] AS targetAgent INNER JOIN @duplicateMachineAgents AS duplicate ON duplicate.[id] = targetAgent.[id]; END END; IF NOT EXISTS (SELECT [id] FROM [dbo].[Policy] WHERE [id] = @preportedPolicyId) BEGIN SET @preportedPolicyId = NULL; END UPDATE [dbo].[Agent] SET [reportedPolicyId] = @preportedPolicyId, [reportedPolicyVersion] = @preportedPolicyVersion, [reportedPolicyName] = @preportedPolicyName, [machineId] = @pmachineId, [certificate] = @pcertificate, [listeningPort] = @plisteningPort, [listening] = @plistening, [status] = @pstatus, [lastCheckIn] = @plastCheckIn, [assignedPolicyId] = @passignedPolicyId, [lastModified] = @plastModified, [frameworkVersion] = @pframeworkVersion, [patchDefinitionVersion] = @ppatchDefinitionVersion, [agentId] = @pagentId, [policyAssignmentSerialNumber] = @ppolicyAssignmentSerialNumber, [deletedOn] = @pdeletedOn, [consoleUid] = @pconsoleUid, [patchDefinitionDate] = @ppatchDefinitionDate, [osName] = @posName, [osServicePack] = @posServicePack WHERE [id] = @pid;";

        /// <summary>
        /// Holds the name of the agent delete historical stored procedure.
        /// </summary>
        private const string AgentDeleteHistoricalQuery = "[Services].[AgentDeleteHistorical]";

        /// <summary>
        /// Holds the name of the agent select by agent id stored procedure.
        /// </summary>
        private const string SelectByAgentIdQuery = "[dbo].[Agent_SelectByAgentId]";

        /// <summary>
        /// Holds the agent select by agent id, machine name, and domain query.
        /// </summary>
        private const string SelectByAgentIdMachineNameAndDomainQuery = "SELECT [id], [reportedPolicyId], [reportedPolicyVersion], [reportedPolicyName], [machineId], [certificate], [listeningPort], [listening], [status], [lastCheckIn], [assignedPolicyId], [lastModified], [frameworkVersion], [patchDefinitionVersion], [agentId], [policyAssignmentSerialNumber], [deletedOn], [consoleUid], [patchDefinitionDate], [osName], [osServicePack] FROM [dbo].[Agent] WHERE agent.[agentId] = @pagentId; DECLARE @managedMachineTable AS [dbo].[ManagedMachine] INSERT INTO @managedMachineTable ( [mmKey], [mmName], [mmOSID], [mmSchedulerPort], [mmDeploymentDrive], [mmCustomer], [mmLocation], [mmDescription], [mmAssetTags], [mmCriticality], [mmCustom1], [mmCustom2], [mmCustom3], [name], [domain], [dnsName], [lastPatchScanId], [lastAssetInventoryScanId], [created], [lastUpdated], [rdpPort], [lastKnownIPAddress], [language], [virtualMachineId], [platformId], [nixOSId], [assignedGroup], [connectionMethod] ) SELECT TOP 1 [mmKey], [mmName], [mmOSID], [mmSchedulerPort], [mmDeploymentDrive], [mmCustomer], [mmLocation], [mmDescription], [mmAssetTags], [mmCriticality], [mmCustom1], [mmCustom2], [mmCustom3], [name], [domain], [dnsName], [lastPatchScanId], [lastAssetInventoryScanId], [created], [lastUpdated], [rdpPort], [lastKnownIPAddress], [language], [virtualMachineId], [platformId], [nixOSId], [assignedGroup], [connectionMethod] FROM [dbo].[ManagedMachines] WHERE [name] = @pname AND ( ( @pdomain IS NULL AND [domain] IS NULL ) OR [domain] = @pdomain ); IF NOT EXISTS(SELECT TOP 1 [mmKey] FROM @managedMachineTable) BEGIN INSERT INTO @managedMachineTable ( [mmKey], [mmName], [mmOSID], [mmSchedulerPort], [mmDeploymentDrive], [mmCustomer], [mmLocation], [mmDescription], [mmAssetTags], [mmCriticality], [mmCustom1], [mmCustom2], [mmCustom3], [name], [domain], [dnsName], [lastPatchScanId], [lastAssetInventoryScanId], [created], [lastUpdated], [rdpPort], [lastKnownIPAddress], [language], [virtualMachineId], [platformId], [nixOSId], [assignedGroup], [connectionMethod] ) SELECT TOP 1 [mmKey], [mmName], [mmOSID], [mmSchedulerPort], [mmDeploymentDrive], [mmCustomer], [mmLocation], [mmDescription], [mmAssetTags], [mmCriticality], [mmCustom1], [mmCustom2], [mmCustom3], [name], [domain], [dnsName], [lastPatchScanId], [lastAssetInventoryScanId], [created], [lastUpdated], [rdpPort], [lastKnownIPAddress], [language], [virtualMachineId], [platformId], [nixOSId], [assignedGroup], [connectionMethod] FROM [dbo].[ManagedMachines] WHERE [name] = @pname; END SELECT TOP 1 [mmKey], [mmName], [mmOSID], [mmSchedulerPort], [mmDeploymentDrive], [mmCustomer], [mmLocation], [mmDescription], [mmAssetTags], [mmCriticality], [mmCustom1], [mmCustom2], [mmCustom3], [name], [domain], [dnsName], [lastPatchScanId], [lastAssetInventoryScanId], [created], [lastUpdated], [rdpPort], [lastKnownIPAddress], [language], [virtualMachineId], [platformId], [nixOSId], [assignedGroup], [connectionMethod] FROM @managedMachineTable; SELECT TOP 1 scanMachine.[smachID] FROM [dbo].[ScanMachines] AS scanMachine INNER JOIN @managedMachineTable AS candidate ON candidate.[mmKey] = scanMachine.[smachmmKey];";

        /// <summary>
        /// Holds the name of the agent select by console, listening, name, index and count stored procedure.
        /// </summary>
        private const string SelectByConsoleListeningNameIndexAndCountQuery = "[dbo].[Agent_SelectByConsoleListeningNameIndexAndCount]";

        /// <summary>
        /// Holds the name of the agent select by listening agent stored procedure.
        /// </summary>
        private const string SelectByListeningAgentQuery = "[dbo].[Agent_SelectListeningAgentsByPolicyId]";

        /// <summary>
        /// Holds the name of the agent select by machine and domain name stored procedure.
        /// </summary>
        private const string SelectByMachineAndDomainNameQuery = "[dbo].[Agent_SelectByMachineAndDomainName]";

        /// <summary>
        /// Holds the name of the agent select by machine ids stored procedure.
        /// </summary>
        private const string SelectByMachineIdsQuery = "[dbo].[Agent_SelectByMachineIds]";

        /// <summary>
        /// Holds the name of the agent select by push install stored procedure.
        /// </summary>
        private const string SelectByPushInstallQuery = "[dbo].[Agent_SelectByPushInstall]";

        /// <summary>
        /// Holds the agent select certificate by agent id query.
        /// </summary>
        private const string SelectCertificateByAgentIdQuery = "SELECT [certificate] FROM [dbo].[Agent] WHERE [agentId] = @pAgentId;";

        /// <summary>
        /// Holds the query for counting synchronized agents on a console.
        /// </summary>
        private const string SelectSynchronizedAgentCountForConsoleQuery = "SELECT COUNT(*) FROM [dbo].[Agent] AS agent INNER JOIN [dbo].[Policy] AS policy ON agent.[assignedPolicyId] = policy.id WHERE policy.[useDelegatePolicyUri] = 1 AND agent.[consoleUID] IS NOT NULL AND agent.[consoleUID] = @pConsoleUid;";

        /// <summary>
        /// Initializes a new instance of the <see cref="AgentPersistManager"/> class with the specified connection.
        /// </summary>
        /// <param name="connection">Database connection.</param>
        internal AgentPersistManager(Connection connection)
            : base(connection)
        { 
        }

        /// <summary>
        /// Inserts the object asynchronously.
        /// </summary>
        /// <param name="accessor">The accessor.</param>
        /// <param name="cancellationToken">The cancellation token.</param>
        /// <exception cref="System.ArgumentNullException">accessor</exception>
        internal async Task<AgentAccessor> InsertObjectAsync(AgentAccessor accessor, CancellationToken cancellationToken)
        {
            if (accessor == null)
            {
                throw new ArgumentNullException("accessor");
            }

            PrepareInsert(accessor);

            using (SqlCommand cmd = CreateInsertObjectCommand(accessor))
            {
                await ExecuteNonQueryAsync(cmd, chkRowCount: true, cancellationToken: cancellationToken).ConfigureAwait(false);
                accessor._data.Id = (int)cmd.Parameters["@pid"].Value;
            }

            PostInsertUpdate(accessor);

            return accessor;
        }

        /// <summary>
        /// Creates the insert object command.
        /// </summary>
        /// <param name="accessor">The accessor.</param>
        /// <returns>The SQL command.</returns>
        private static SqlCommand CreateInsertObjectCommand(AgentAccessor accessor)
        {
            SqlCommand c = null;
            try
            {
                c = DbCommandFactory.Create(InsertObjectQuery);
                c.CommandType = CommandType.Text;

                c.Parameters.Add("@pid", SqlDbType.Int).Direction = ParameterDirection.Output;

                // Write properties
                c.Parameters.Add("@preportedPolicyId", SqlDbType.UniqueIdentifier).Value = accessor._data.ReportedPolicyId ?? (object)DBNull.Value;
                c.Parameters.Add("@preportedPolicyVersion", SqlDbType.BigInt).Value = accessor._data.ReportedPolicyVersion ?? (object)DBNull.Value;
                c.Parameters.Add("@preportedPolicyName", SqlDbType.NVarChar, 255).Value = accessor._data.ReportedPolicyName ?? (object)DBNull.Value;
                c.Parameters.Add("@pmachineId", SqlDbType.Int).Value = accessor._data.MachineId ?? (object)DBNull.Value;
                c.Parameters.Add("@pcertificate", SqlDbType.VarBinary, -1).Value = accessor._data.Certificate;
                c.Parameters.Add("@plisteningPort", SqlDbType.Int).Value = accessor._data.ListeningPort ?? (object)DBNull.Value;
                c.Parameters.Add("@plistening", SqlDbType.Bit).Value = accessor._data.Listening;
                c.Parameters.Add("@pstatus", SqlDbType.SmallInt).Value = accessor._data.Status;
                c.Parameters.Add("@plastCheckIn", SqlDbType.DateTime).Value = accessor._data.LastCheckIn ?? (object)DBNull.Value;
                c.Parameters.Add("@passignedPolicyId", SqlDbType.UniqueIdentifier).Value = accessor._data.AssignedPolicyId ?? (object)DBNull.Value;
                c.Parameters.Add("@plastModified", SqlDbType.DateTime).Value = accessor._data.LastModified;
                c.Parameters.Add("@pframeworkVersion", SqlDbType.NVarChar, 23).Value = accessor._data.FrameworkVersion ?? (object)DBNull.Value;
                c.Parameters.Add("@ppatchDefinitionVersion", SqlDbType.NVarChar, 23).Value = accessor._data.PatchDefinitionVersion ?? (object)DBNull.Value;
                c.Parameters.Add("@pagentId", SqlDbType.Binary, 20).Value = accessor._data.AgentId;
                c.Parameters.Add("@ppolicyAssignmentSerialNumber", SqlDbType.BigInt).Value = accessor._data.PolicyAssignmentSerialNumber;
                c.Parameters.Add("@pdeletedOn", SqlDbType.DateTime).Value = accessor._data.DeletedOn ?? (object)DBNull.Value;
                c.Parameters.Add("@pconsoleUid", SqlDbType.UniqueIdentifier).Value = accessor._data.ConsoleUid;
                c.Parameters.Add("@ppatchDefinitionDate", SqlDbType.DateTime).Value = accessor._data.PatchDefinitionDate ?? (object)DBNull.Value;
                c.Parameters.Add("@posName", SqlDbType.NVarChar, 255).Value = accessor._data.OsName ?? (object)DBNull.Value;
                c.Parameters.Add("@posServicePack", SqlDbType.NVarChar, 50).Value = accessor._data.OsServicePack ?? (object)DBNull.Value;

                return c;
            }
            catch (Exception)
            {
                if (c != null)
                {
                    c.Dispose();
                }

                throw;
            }
        }

        /// <summary>
        /// Updates the certificate of the agent with the given agent id asynchronously.
        /// </summary>
        /// <param name="agentId">Agent Id.</param>
        /// <param name="certificate">New Certificate value.</param>
        /// <param name="cancellationToken">The cancellation token.</param>
        internal async Task<bool> UpdateCertificateByAgentIdAsync(byte[] agentId, byte[] certificate, CancellationToken cancellationToken)
        {
            // Validate parameters
            Validation.ValidateParameter(agentId, "agentId", 20);

            using (SqlCommand cmd = CreateUpdateCertificateByAgentIdCommand(agentId, certificate))
            {
                await ExecuteNonQueryAsync(cmd, chkRowCount: false, cancellationToken: cancellationToken).ConfigureAwait(false);
                return (bool)cmd.Parameters["@pupdated"].Value;
            }
        }

        /// <summary>
        /// Creates the update certificate by agent id command.
        /// </summary>
        /// <param name="agentId">Agent Id.</param>
        /// <param name="certificate">New Certificate value.</param>
        /// <returns>The SQL command.</returns>
        private static SqlCommand CreateUpdateCertificateByAgentIdCommand(byte[] agentId, byte[] certificate)
        {
            SqlCommand c = null;
            try
            {
                c = DbCommandFactory.Create(UpdateCertificateByAgentIdQuery);
                c.CommandType = CommandType.Text;

                // Write parameters
                c.Parameters.Add("@pagentId", SqlDbType.Binary, 20).Value = agentId;
                c.Parameters.Add("@pcertificate", SqlDbType.VarBinary, -1).Value = certificate;

                c.Parameters.Add("@pupdated", SqlDbType.Bit).Direction = ParameterDirection.Output;

                return c;
            }
            catch (Exception)
            {
                if (c != null)
                {
                    c.Dispose();
                }

                throw;
            }
        }

        /// <summary>
        /// Updates the timeouts asynchronously.
        /// </summary>
        /// <param name="timeoutCutoff1">The timeout cutoff1.</param>
        /// <param name="oldStatus1">The old status1.</param>
        /// <param name="newStatus1">The new status1.</param>
        /// <param name="timeoutCutoff2">The timeout cutoff2.</param>
        /// <param name="oldStatus2">The old status2.</param>
        /// <param name="newStatus2">The new status2.</param>
        /// <param name="lastModified">The last modified.</param>
        /// <param name="cancellationToken">The cancellation token.</param>
        internal async Task UpdateTimeoutsAsync(DateTime timeoutCutoff1, short oldStatus1, short newStatus1, DateTime timeoutCutoff2, short oldStatus2, short newStatus2, DateTime lastModified, CancellationToken cancellationToken)
        {
            using (SqlCommand cmd = CreateUpdateTimeoutsCommand(timeoutCutoff1, oldStatus1, newStatus1, timeoutCutoff2, oldStatus2, newStatus2, lastModified))
            {
                await ExecuteNonQueryAsync(cmd, chkRowCount: false, cancellationToken: cancellationToken).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Creates the update timeouts command.
        /// </summary>
        /// <param name="timeoutCutoff1">The timeout cutoff1.</param>
        /// <param name="oldStatus1">The old status1.</param>
        /// <param name="newStatus1">The new status1.</param>
        /// <param name="timeoutCutoff2">The timeout cutoff2.</param>
        /// <param name="oldStatus2">The old status2.</param>
        /// <param name="newStatus2">The new status2.</param>
        /// <param name="lastModified">The last modified.</param>
        /// <returns>The SQL command.</returns>
        private static SqlCommand CreateUpdateTimeoutsCommand(DateTime timeoutCutoff1, short oldStatus1, short newStatus1, DateTime timeoutCutoff2, short oldStatus2, short newStatus2, DateTime lastModified)
        {
            SqlCommand c = null;
            try
            {
                c = DbCommandFactory.Create(UpdateTimeoutsQuery);
                c.CommandType = CommandType.Text;
                c.Parameters.Add("@pTimeoutCutoff1", SqlDbType.DateTime).Value = timeoutCutoff1;
                c.Parameters.Add("@pOldStatus1", SqlDbType.SmallInt).Value = oldStatus1;
                c.Parameters.Add("@pNewStatus1", SqlDbType.SmallInt).Value = newStatus1;
                c.Parameters.Add("@pTimeoutCutoff2", SqlDbType.DateTime).Value = timeoutCutoff2;
                c.Parameters.Add("@pOldStatus2", SqlDbType.SmallInt).Value = oldStatus2;
                c.Parameters.Add("@pNewStatus2", SqlDbType.SmallInt).Value = newStatus2;
                c.Parameters.Add("@pLastModified", SqlDbType.DateTime).Value = lastModified;
                return c;
            }
            catch (Exception)
            {
                if (c != null)
                {
                    c.Dispose();
                }

                throw;
            }
        }

        /// <summary>
        /// Updates an object asynchronously.  Removes any other agent registered for the same machine.
        /// </summary> 
        /// <param name="accessor">The accessor.</param>
        /// <param name="cancellationToken">The cancellation token.</param>
        /// <exception cref="System.ArgumentNullException">accessor</exception>
        internal async Task UpdateAndReconcileAgentAsync(AgentAccessor accessor, CancellationToken cancellationToken)
        {
            if (accessor == null)
            {
                throw new ArgumentNullException("accessor");
            }

            PrepareInsert(accessor);

            using (SqlCommand cmd = CreateUpdateAndReconcileAgentCommand(accessor))
            {
                await ExecuteNonQueryAsync(cmd, chkRowCount: true, cancellationToken: cancellationToken).ConfigureAwait(false);
                PostInsertUpdate(accessor);
            }
        }

        /// <summary>
        /// Creates the update and reconcile agent command.
        /// </summary>
        /// <param name="accessor">The accessor.</param>
        /// <returns>The SQL command.</returns>
        private static SqlCommand CreateUpdateAndReconcileAgentCommand(AgentAccessor accessor)
        {
            SqlCommand c = null;
            try
            {
                c = DbCommandFactory.Create(UpdateAndReconcileAgentQuery);
                c.CommandType = CommandType.Text;

                // Write the id so the query knows which row to update
                c.Parameters.Add("@pid", SqlDbType.Int).Value = accessor._data.Id;

                // Write properties
                c.Parameters.Add("@preportedPolicyId", SqlDbType.UniqueIdentifier).Value = accessor._data.ReportedPolicyId ?? (object)DBNull.Value;
                c.Parameters.Add("@preportedPolicyVersion", SqlDbType.BigInt).Value = accessor._data.ReportedPolicyVersion ?? (object)DBNull.Value;
                c.Parameters.Add("@preportedPolicyName", SqlDbType.NVarChar, 255).Value = accessor._data.ReportedPolicyName ?? (object)DBNull.Value;
                c.Parameters.Add("@pmachineId", SqlDbType.Int).Value = accessor._data.MachineId ?? (object)DBNull.Value;
                c.Parameters.Add("@pcertificate", SqlDbType.VarBinary, -1).Value = accessor._data.Certificate ?? (object)DBNull.Value;
                c.Parameters.Add("@plisteningPort", SqlDbType.Int).Value = accessor._data.ListeningPort ?? (object)DBNull.Value;
                c.Parameters.Add("@plistening", SqlDbType.Bit).Value = accessor._data.Listening;
                c.Parameters.Add("@pstatus", SqlDbType.SmallInt).Value = accessor._data.Status;
                c.Parameters.Add("@plastCheckIn", SqlDbType.DateTime).Value = accessor._data.LastCheckIn ?? (object)DBNull.Value;
                c.Parameters.Add("@passignedPolicyId", SqlDbType.UniqueIdentifier).Value = accessor._data.AssignedPolicyId ?? (object)DBNull.Value;
                c.Parameters.Add("@plastModified", SqlDbType.DateTime).Value = accessor._data.LastModified;
                c.Parameters.Add("@pframeworkVersion", SqlDbType.NVarChar, 23).Value = accessor._data.FrameworkVersion ?? (object)DBNull.Value;
                c.Parameters.Add("@ppatchDefinitionVersion", SqlDbType.NVarChar, 23).Value = accessor._data.PatchDefinitionVersion ?? (object)DBNull.Value;
                c.Parameters.Add("@pagentId", SqlDbType.Binary, 20).Value = accessor._data.AgentId ?? (object)DBNull.Value;
                c.Parameters.Add("@ppolicyAssignmentSerialNumber", SqlDbType.BigInt).Value = accessor._data.PolicyAssignmentSerialNumber;
                c.Parameters.Add("@pdeletedOn", SqlDbType.DateTime).Value = accessor._data.DeletedOn ?? (object)DBNull.Value;
                c.Parameters.Add("@pconsoleUid", SqlDbType.UniqueIdentifier).Value = accessor._data.ConsoleUid;
                c.Parameters.Add("@ppatchDefinitionDate", SqlDbType.DateTime).Value = accessor._data.PatchDefinitionDate ?? (object)DBNull.Value;
                c.Parameters.Add("@posName", SqlDbType.NVarChar, 255).Value = accessor._data.OsName ?? (object)DBNull.Value;
                c.Parameters.Add("@posServicePack", SqlDbType.NVarChar, 50).Value = accessor._data.OsServicePack ?? (object)DBNull.Value;

                return c;
            }
            catch (Exception)
            {
                if (c != null)
                {
                    c.Dispose();
                }

                throw;
            }
        }

        /// <summary>
        /// Deletes the historical agents over a provided time limit.
        /// </summary>
        /// <param name="currentDate">The current date time of the database server.</param>
        /// <param name="cutoffDate">The cutoff date for delete.</param>
        /// <param name="certificateCuttoffDate">The certificate cuttoffs date.</param>
        /// <param name="cancellationToken">The cancellation token.</param>
        internal async Task AgentDeleteHistoricalAsync(DateTime currentDate, DateTime cutoffDate, DateTime certificateCuttoffDate, CancellationToken cancellationToken)
        {
            using (SqlCommand cmd = CreateAgentDeleteHistoricalCommand(currentDate, cutoffDate, certificateCuttoffDate))
            {
                await ExecuteNonQueryAsync(cmd, chkRowCount: false, cancellationToken: cancellationToken).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Creates the agent delete historical command.
        /// </summary>
        /// <param name="currentDate">The current date time of the database server.</param>
        /// <param name="cutoffDate">The cutoff date for delete.</param>
        /// <param name="certificateCuttoffDate">The certificate cuttoffs date.</param>
        /// <returns>The SQL command.</returns>
        private static SqlCommand CreateAgentDeleteHistoricalCommand(DateTime currentDate, DateTime cutoffDate, DateTime certificateCuttoffDate)
        {
            SqlCommand c = null;
            try
            {
                c = DbCommandFactory.Create(AgentDeleteHistoricalQuery);
                c.CommandType = CommandType.StoredProcedure;

                c.Parameters.Add("@pCurrentDate", SqlDbType.DateTime).Value = currentDate;
                c.Parameters.Add("@pCutoffDate", SqlDbType.DateTime).Value = cutoffDate;
                c.Parameters.Add("@pCertificateCuttoffDate", SqlDbType.DateTime).Value = certificateCuttoffDate;

                return c;
            }
            catch (Exception)
            {
                if (c != null)
                {
                    c.Dispose();
                }

                throw;
            }
        }

        /// <summary>
        /// Selects objects by agent id with optional population of child table data asynchronously.
        /// </summary> 
        /// <param name="agentId">Agent Id.</param>
        /// <param name="cancellationToken">The cancellation token.</param>
        /// <returns>The result of the populate multiple command.</returns>
        internal async Task<(IList<AgentAccessor> agents, IList<ManagedMachinesAccessor> machines, IList<PlatformAccessor> platforms)> SelectByAgentIdAsync(byte[] agentId, CancellationToken cancellationToken)
        {
            // Validate parameters
            Validation.ValidateParameter(agentId, "agentId", 20);

            using (SqlCommand cmd = CreateSelectByAgentIdCommand(agentId))
            {
                return (await PopulateMultipleResultListAsync<AgentAccessor, ManagedMachinesAccessor, PlatformAccessor>(cmd, cancellationToken).ConfigureAwait(false)).ToValueTuple();
            }
        }

        /// <summary>
        /// Creates the select by agent id command.
        /// </summary>
        /// <param name="agentId">Agent Id.</param>
        /// <returns>The SQL command.</returns>
        private static SqlCommand CreateSelectByAgentIdCommand(byte[] agentId)
        {
            SqlCommand c = null;
            try
            {
                c = DbCommandFactory.Create(SelectByAgentIdQuery);
                c.CommandType = CommandType.StoredProcedure;
                c.Parameters.Add("@pagentId", SqlDbType.Binary, 20).Value = agentId;
                return c;
            }
            catch (Exception)
            {
                if (c != null)
                {
                    c.Dispose();
                }

                throw;
            }
        }

        /// <summary>
        /// Selects objects by agent id, machine name, and domain with optional population of child table data asynchronously.
        /// </summary> 
        /// <param name="agentId">Agent Id.</param>
        /// <param name="name">The name.</param>
        /// <param name="domain">The domain.</param>
        /// <param name="cancellationToken">The cancellation token.</param>
        /// <returns>The result of the populate multiple command.</returns>
        internal async Task<(IList<AgentAccessor> agents, IList<ManagedMachinesAccessor> machines, IList<IdSelectionAccessor> scanMachineIds)> SelectByAgentIdMachineNameAndDomainAsync(byte[] agentId, string name, string domain, CancellationToken cancellationToken)
        {
            // Validate parameters
            Validation.ValidateNullableParameter(agentId, "agentId", 20);
            Validation.ValidateParameter(name, "name", 255);
            Validation.ValidateNullableParameter(domain, "domain", 255);

            using (SqlCommand cmd = CreateSelectByAgentIdMachineNameAndDomainCommand(agentId, name, domain))
            {
                return (await PopulateMultipleResultListAsync<AgentAccessor, ManagedMachinesAccessor, IdSelectionAccessor>(cmd, cancellationToken).ConfigureAwait(false)).ToValueTuple();
            }
        }

        /// <summary>
        /// Creates the select by agent id, machine name, and domain command.
        /// </summary>
        /// <param name="agentId">Agent Id.</param>
        /// <param name="name">The name.</param>
        /// <param name="domain">The domain.</param>
        /// <returns>The SQL command.</returns>
        private static SqlCommand CreateSelectByAgentIdMachineNameAndDomainCommand(byte[] agentId, string name, string domain)
        {
            SqlCommand c = null;
            try
            {
                c = DbCommandFactory.Create(SelectByAgentIdMachineNameAndDomainQuery);
                c.CommandType = CommandType.Text;

                c.Parameters.Add("@pagentId", SqlDbType.Binary, 20).Value = (object)agentId ?? DBNull.Value;
                c.Parameters.Add("@pname", SqlDbType.NVarChar, 255).Value = name;
                c.Parameters.Add("@pdomain", SqlDbType.NVarChar, 255).Value = domain ?? (object)DBNull.Value;
                return c;
            }
            catch (Exception)
            {
                if (c != null)
                {
                    c.Dispose();
                }

                throw;
            }
        }

        /// <summary>
        /// Selects objects by console listening, name, index, and count with optional population of child table data asynchronously.
        /// </summary> 
        /// <param name="count">Count.</param>
        /// <param name="indexId">The index id.</param>
        /// <param name="listening">The listening.</param>
        /// <param name="consoleUid">The console UID.</param>
        /// <param name="name">The name.</param>
        /// <param name="cancellationToken">The cancellation token.</param>
        /// <returns>The result of the populate multiple command.</returns>
        internal async Task<(IList<AgentAccessor> agents, IList<ManagedMachinesAccessor> machines, IList<PlatformAccessor> platforms)> SelectByConsoleListeningNameIndexAndCountAsync(int count, int? indexId, bool? listening, Guid consoleUid, string name, CancellationToken cancellationToken)
        {
            // Validate parameters
            Validation.ValidateNullableParameter(name, "name", 4000);

            using (SqlCommand cmd = CreateSelectByConsoleListeningNameIndexAndCountCommand(count, indexId, listening, consoleUid, name))
            {
                return (await PopulateMultipleResultListAsync<AgentAccessor, ManagedMachinesAccessor, PlatformAccessor>(cmd, cancellationToken).ConfigureAwait(false)).ToValueTuple();
            }
        }

        /// <summary>
        /// Creates the select by console listening, name, index, and count command.
        /// </summary>
        /// <param name="count">Count.</param>
        /// <param name="indexId">The index id.</param>
        /// <param name="listening">The listening.</param>
        /// <param name="consoleUid">The console UID.</param>
        /// <param name="name">The name.</param>
        /// <returns>The SQL command.</returns>
        private static SqlCommand CreateSelectByConsoleListeningNameIndexAndCountCommand(int count, int? indexId, bool? listening, Guid consoleUid, string name)
        {
            SqlCommand c = null;
            try
            {
                c = DbCommandFactory.Create(SelectByConsoleListeningNameIndexAndCountQuery);
                c.CommandType = CommandType.StoredProcedure;
                c.Parameters.Add("@pCount", SqlDbType.Int).Value = count;
                c.Parameters.Add("@pIndexId", SqlDbType.Int).Value = indexId ?? (object)DBNull.Value;
                c.Parameters.Add("@pListening", SqlDbType.Bit).Value = listening ?? (object)DBNull.Value;
                c.Parameters.Add("@pConsoleUid", SqlDbType.UniqueIdentifier).Value = consoleUid;
                c.Parameters.Add("@pName", SqlDbType.NVarChar, 4000).Value = name ?? (object)DBNull.Value;
                return c;
            }
            catch (Exception)
            {
                if (c != null)
                {
                    c.Dispose();
                }

                throw;
            }
        }

        /// <summary>
        /// Selects objects by listening agent with optional population of child table data asynchronously.
        /// </summary> 
        /// <param name="assignedPolicyId">The assigned policy id.</param>
        /// <param name="cancellationToken">The cancellation token.</param>
        /// <returns>The result of the populate multiple command.</returns>
        internal async Task<(IList<AgentAccessor> agents, IList<ManagedMachinesAccessor> machines, IList<PlatformAccessor> platforms)> SelectByListeningAgentAsync(Guid assignedPolicyId, CancellationToken cancellationToken)
        {
            using (SqlCommand cmd = CreateSelectByListeningAgentCommand(assignedPolicyId))
            {
                return (await PopulateMultipleResultListAsync<AgentAccessor, ManagedMachinesAccessor, PlatformAccessor>(cmd, cancellationToken).ConfigureAwait(false)).ToValueTuple();
            }
        }

        /// <summary>
        /// Creates the select by listening agent command.
        /// </summary>
        /// <param name="assignedPolicyId">The assigned policy id.</param>
        /// <returns>The SQL command.</returns>
        private static SqlCommand CreateSelectByListeningAgentCommand(Guid assignedPolicyId)
        {
            SqlCommand c = null;
            try
            {
                c = DbCommandFactory.Create(SelectByListeningAgentQuery);
                c.CommandType = CommandType.StoredProcedure;
                c.Parameters.Add("@pAssignedPolicyId", SqlDbType.UniqueIdentifier).Value = assignedPolicyId;
                return c;
            }
            catch (Exception)
            {
                if (c != null)
                {
                    c.Dispose();
                }

                throw;
            }
        }

        /// <summary>
        /// Selects objects by machine and domain name with optional population of child table data asynchronously.
        /// </summary> 
        /// <param name="machineName">Machine name.</param>
        /// <param name="domain">The domain.</param>
        /// <param name="cancellationToken">The cancellation token.</param>
        /// <returns>The result of the populate multiple command.</returns>
        internal async Task<(IList<AgentAccessor> agents, IList<ManagedMachinesAccessor> machines, IList<PlatformAccessor> platforms)> SelectByMachineAndDomainNameAsync(string machineName, string domain, CancellationToken cancellationToken)
        {
            // Validate parameters
            Validation.ValidateParameter(machineName, "machineName", 255);
            Validation.ValidateNullableParameter(domain, "domain", 255);

            using (SqlCommand cmd = CreateSelectByMachineAndDomainNameCommand(machineName, domain))
            {
                return (await PopulateMultipleResultListAsync<AgentAccessor, ManagedMachinesAccessor, PlatformAccessor>(cmd, cancellationToken).ConfigureAwait(false)).ToValueTuple();
            }
        }

        /// <summary>
        /// Creates the select by machine and domain name command.
        /// </summary>
        /// <param name="machineName">Machine name.</param>
        /// <param name="domain">The domain.</param>
        /// <returns>The SQL command.</returns>
        private static SqlCommand CreateSelectByMachineAndDomainNameCommand(string machineName, string domain)
        {
            SqlCommand c = null;
            try
            {
                c = DbCommandFactory.Create(SelectByMachineAndDomainNameQuery);
                c.CommandType = CommandType.StoredProcedure;
                c.Parameters.Add("@pMachineName", SqlDbType.NVarChar, 255).Value = machineName;
                c.Parameters.Add("@pDomain", SqlDbType.NVarChar, 255).Value = domain ?? (object)DBNull.Value;
                return c;
            }
            catch (Exception)
            {
                if (c != null)
                {
                    c.Dispose();
                }

                throw;
            }
        }

        /// <summary>
        /// Selects objects by machine ids with optional population of child table data asynchronously.
        /// </summary> 
        /// <param name="machineIds">Machine ids.</param>
        /// <param name="cancellationToken">The cancellation token.</param>
        /// <exception cref="System.ArgumentNullException">machineIds</exception>
        /// <returns>The result of the populate multiple command.</returns>
        internal async Task<(IList<AgentAccessor> agents, IList<ManagedMachinesAccessor> machines, IList<PlatformAccessor> platforms)> SelectByMachineIdsAsync(IdCollection machineIds, CancellationToken cancellationToken)
        {
            if (machineIds == null)
            {
                throw new ArgumentNullException("machineIds");
            }

            using (SqlCommand cmd = CreateSelectByMachineIdsCommand(machineIds))
            {
                return (await PopulateMultipleResultListAsync<AgentAccessor, ManagedMachinesAccessor, PlatformAccessor>(cmd, cancellationToken).ConfigureAwait(false)).ToValueTuple();
            }
        }

        /// <summary>
        /// Creates the select by machine ids command.
        /// </summary>
        /// <param name="machineIds">Machine ids.</param>
        /// <returns>The SQL command.</returns>
        private static SqlCommand CreateSelectByMachineIdsCommand(IdCollection machineIds)
        {
            SqlCommand c = null;
            try
            {
                c = DbCommandFactory.Create(SelectByMachineIdsQuery);
                c.CommandType = CommandType.StoredProcedure;

                // Parameter pMachineIds is an IncludeIdTable parameter
                SqlParameter p = new SqlParameter("@pMachineIds", SqlDbType.Structured);
                p.TypeName = "[dbo].[IdSelection]";
                p.Value = machineIds;
                c.Parameters.Add(p);
                return c;
            }
            catch (Exception)
            {
                if (c != null)
                {
                    c.Dispose();
                }

                throw;
            }
        }

        /// <summary>
        /// Selects objects by push install with optional population of child table data asynchronously.
        /// </summary> 
        /// <param name="installPackageCookie">The install package cookie.</param>
        /// <param name="cancellationToken">The cancellation token.</param>
        /// <returns>The result of the populate multiple command.</returns>
        internal async Task<(IList<AgentAccessor> agents, IList<ManagedMachinesAccessor> machines, IList<PlatformAccessor> platforms, IList<AgentPushInstallAccessor> downloadAndInstallStatus)> SelectByPushInstallAsync(Guid installPackageCookie, CancellationToken cancellationToken)
        {
            using (SqlCommand cmd = CreateSelectByPushInstallCommand(installPackageCookie))
            {
                return (await PopulateMultipleResultListAsync<AgentAccessor, ManagedMachinesAccessor, PlatformAccessor, AgentPushInstallAccessor>(cmd, cancellationToken).ConfigureAwait(false)).ToValueTuple();
            }
        }

        /// <summary>
        /// Creates the select by push install command.
        /// </summary>
        /// <param name="installPackageCookie">The install package cookie.</param>
        /// <returns>The SQL command.</returns>
        private static SqlCommand CreateSelectByPushInstallCommand(Guid installPackageCookie)
        {
            SqlCommand c = null;
            try
            {
                c = DbCommandFactory.Create(SelectByPushInstallQuery);
                c.CommandType = CommandType.StoredProcedure;
                c.Parameters.Add("@pinstallPackageCookie", SqlDbType.UniqueIdentifier).Value = installPackageCookie;
                return c;
            }
            catch (Exception)
            {
                if (c != null)
                {
                    c.Dispose();
                }

                throw;
            }
        }

        /// <summary>
        /// Selects the certificate by agent id.
        /// </summary>
        /// <param name="agentId">The agent id.</param>
        /// <param name="cancellationToken">The cancellation token.</param>
        internal async Task<byte[]> SelectCertificateByAgentIdAsync(byte[] agentId, CancellationToken cancellationToken)
        {
            // Validate parameters
            Validation.ValidateParameter(agentId, "agentId", 20);

            using (SqlCommand cmd = CreateSelectCertificateByAgentIdCommand(agentId))
            {
                return (byte[])await base.ExecuteScalarAsync(cmd, cancellationToken).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Creates the select certificate by agent id command.
        /// </summary>
        /// <param name="agentId">The agent id.</param>
        /// <returns>The SQL command.</returns>
        private static SqlCommand CreateSelectCertificateByAgentIdCommand(byte[] agentId)
        {
            SqlCommand c = null;
            try
            {
                c = DbCommandFactory.Create(SelectCertificateByAgentIdQuery);
                c.CommandType = CommandType.Text;

                c.Parameters.Add("@pAgentId", SqlDbType.Binary, 20).Value = agentId;

                return c;
            }
            catch (Exception)
            {
                if (c != null)
                {
                    c.Dispose();
                }

                throw;
            }
        }

        /// <summary>
        /// Selects the count of synchronized agents for a console asynchronously.
        /// </summary>
        /// <param name="consoleUid">The console UID.</param>
        /// <param name="cancellationToken">The cancellation token.</param>
        internal async Task<int> SelectSynchronizedAgentCountForConsoleAsync(Guid consoleUid, CancellationToken cancellationToken)
        {
            using (SqlCommand cmd = CreateSelectSynchronizedAgentCountForConsoleCommand(consoleUid))
            {
                return (int)await base.ExecuteScalarAsync(cmd, cancellationToken).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Creates the select synchronized agent count for console command.
        /// </summary>
        /// <param name="consoleUid">The console UID.</param>
        /// <returns>The SQL command.</returns>
        private static SqlCommand CreateSelectSynchronizedAgentCountForConsoleCommand(Guid consoleUid)
        {
            SqlCommand c = null;
            try
            {
                c = DbCommandFactory.Create(SelectSynchronizedAgentCountForConsoleQuery);
                c.CommandType = CommandType.Text;

                c.Parameters.Add("@pConsoleUid", SqlDbType.UniqueIdentifier).Value = consoleUid;

                return c;
            }
            catch (Exception)
            {
                if (c != null)
                {
                    c.Dispose();
                }

                throw;
            }
        }
    }
}
