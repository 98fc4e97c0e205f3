/*
 * Pulls agent status reports for this console from the cloud synchronization service and writes
 * each one into the agent store. ProcessAgentStatusesAsync with the client keeps requesting until
 * a batch comes back empty, passing each batch to the per-status loop. UpdateAgentStatusAsync maps
 * one AgentStatus to an AgentState and saves it through AgentServiceStore.StoreAgentStateAsync.
 * Statuses for agents with a pending push install, or with no registered agent, are logged and
 * skipped; any other exception ends the run.
 */
namespace MELRERO.Services.Agent.Protect
{
    using MELRERO.Agent.Common;
    using MELRERO.AgentManagement.v30.Models;
    using System;
    using System.Collections.Generic;
    using System.Net;
    using System.Threading;
    using System.Threading.Tasks;

    internal static class AgentStatusSynchronize
    {
        /// <summary>
        /// Returns the number of statuses received across all batches, including skipped ones. An
        /// empty first batch returns 0.
        /// </summary>
        internal static async Task<int> ProcessAgentStatusesAsync(CloudSynchronizationClient client, CancellationToken cancellationToken)
        {
            int statusCount = 0;
            AgentStatus[] response;

            do
            {
                cancellationToken.ThrowIfCancellationRequested();
                response = await client.FindAgentStatusesAsync(BusinessObjects.Configuration.STEnvironment.ConsoleId, cancellationToken).ConfigureAwait(false);
                await ProcessAgentStatusesAsync(response, cancellationToken).ConfigureAwait(false);

                statusCount += response.Length;
            }
            while (response.Length > 0);

            return statusCount;
        }

        private static async Task ProcessAgentStatusesAsync(
            IEnumerable<AgentStatus> statuses,
            CancellationToken cancellationToken)
        {
            foreach (var status in statuses)
            {
                await UpdateAgentStatusAsync(status, cancellationToken).ConfigureAwait(false);
            }
        }

        private static async Task UpdateAgentStatusAsync(
            AgentStatus status,
            CancellationToken cancellationToken)
        {
            // A fresh repository, and further down a fresh AgentServiceStore, is created for each
            // status.
            var pushInstall = Data.RepositoryFactory.Current.CreateInstance<MELRERO.Data.Services.Agents.IAgentPushInstallRepository>();
            var agentId = new AgentIdentity(status.AgentId);

            // The push-install check uses the current UTC time. While a push install is pending,
            // the cloud report is dropped.
            if (await pushInstall.PendingPushInstallExistsAsync(agentId, DateTime.UtcNow, cancellationToken).ConfigureAwait(false))
            {
                Trace.WarningFormat("The agent with agent id '{0}' has a pending push install active. Updates ignored.", status.AgentId);
                return;
            }

            // The credentials, license and policy assignment serial numbers are set to -1, and the
            // address to IPAddress.None. new Version throws on a malformed FrameworkVersion
            // string, which ends the whole run.
            var agentState = new AgentState(
                    agentId,
                    new Version(status.FrameworkVersion),
                    -1,
                    -1,
                    status.CurrentPolicyId,
                    status.CurrentPolicyVersion,
                    -1,
                    status.EngineStatusAll,
                    status.LastCloudCheckIn,
                    status.AcknowledgedAttachments,
                    new MachineInformation(
                        IPAddress.None,
                        status.AgentComputerInfo.Fqdn,
                        status.AgentComputerInfo.DnsDomainName,
                        status.AgentComputerInfo.ComputerName,
                        status.AgentComputerInfo.NetBiosDomainName,
                        new PlatformInfo(
                            status.PlatformInfo.OSName,
                            status.PlatformInfo.Culture,
                            status.PlatformInfo.OSFamily,
                            status.PlatformInfo.SPName,
                            status.PlatformInfo.Version,
                            status.PlatformInfo.PlatformProperties)));

            var store = new AgentServiceStore();

            try
            {
                // StoreAgentStateAsync looks the agent up, loads its assigned policy, acknowledges
                // any reported attachments and saves the state. It throws NoAgentException when
                // the agent id is unknown.
                await store.StoreAgentStateAsync(agentState, cancellationToken).ConfigureAwait(false);
                Trace.VerboseFormat("Updated agent state for agent with id '{0}'.", status.AgentId);
            }
            catch (NoAgentException)
            {
                Trace.WarningFormat(
                    "There is no registered agent matching the agent id '{0}', machine = '{1}'.",
                    status.AgentId,
                    status.AgentComputerInfo.ComputerName);
            }
        }
    }
}
