/*
 * Implements command-line handlers that talk to agents and to the policy repository. Agent
 * commands first resolve a host name to an endpoint through FindAgentAsync, then call an
 * AgentControlManager against that endpoint. Non-critical failures in those calls are wrapped in
 * AgentCommandException. Policy commands use repositories created by RepositoryFactory.Current:
 * one updates stored policy versions, and the other converts a named policy to its runtime form
 * and serializes it to a file with settings that carry the console certificate.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading;
using System.Threading.Tasks;

using MELRERO.Agent.Client;
using MELRERO.Agent.Client.Protect;
using MELRERO.Agent.Client.Protect.Command;
using MELRERO.Agent.Client.Protect.Policy;
using MELRERO.Agent.Common;
using MELRERO.BusinessObjects.Security;
using MELRERO.CA;
using MELRERO.Core;
using MELRERO.Data;
using MELRERO.Data.Protect.Machines;
using MELRERO.Data.Protect.Policies;
using MELRERO.Data.Services.Agents;
using MELRERO.Engines.Policy;
using MELRERO.Management.Cli.Properties;

namespace MELRERO.Management.Cli
{
    using Console = System.Console;

    /// <summary>
    /// Command-line operations on agents and policies.
    /// </summary>
    internal static class AgentOperations
    {
        /// <summary>
        /// Resolves the host and queues an update-engine check-in task on its agent.
        /// CancellationToken.None is used throughout, so the command cannot be cancelled. A missing
        /// endpoint is thrown inside the try, so it goes through the same critical check and
        /// wrapping as any other failure.
        /// </summary>
        internal static async Task AgentCheckInAsync(string host)
        {
            Console.WriteLine(Resources.CommandAgentCheckin);
            
            var agentControlManager = new AgentControlManager();
            try
            {
                AgentEndpoint hostEndpoint = await FindAgentAsync(host, CancellationToken.None)
                    .ConfigureAwait(false);
                if (hostEndpoint == null)
                {
                    throw new InvalidOperationException(Resources.NoAgentOrNotListening);
                }

                // Queue the check-in task
                var taskDescription = new AgentTask(AgentEngineId.UpdateEngine, AgentEngineId.UpdateCheckInOperation, "tasks/3B71457B-43E3-41F9-ABED-C7D44435DC0E.txt");
                await agentControlManager.QueueTaskAsync(hostEndpoint, taskDescription, CancellationToken.None).ConfigureAwait(false);
            }
#pragma warning disable CA1031 // Do not catch general exception types
            catch (Exception fail)
#pragma warning restore CA1031 // Do not catch general exception types
            {
                // Critical exceptions are rethrown with their original stack. All others become an
                // AgentCommandException whose text embeds the original message and which keeps it
                // as the inner exception.
                if (fail.IsCritical())
                {
                    throw;
                }
                throw new AgentCommandException(string.Format(CultureInfo.CurrentCulture, Resources.AgentCheckInFailedFormat_1, fail.Message), fail);
            }
        }
        
        internal static async Task DisplayEngineStatusAsync(string host)
        {
            Console.WriteLine(Resources.CommandEngineStatus);
            // The host is checked before any lookup. Unlike the check-in and status commands,
            // endpoint resolution here sits outside the try, so a missing agent surfaces as an
            // unwrapped InvalidOperationException.
            if (string.IsNullOrEmpty(host))
            {
                throw new InvalidOperationException(Resources.MissingHostName);
            }
            var agentControlManager = new AgentControlManager();
            AgentEndpoint hostEndpoint = await FindAgentAsync(host, CancellationToken.None).ConfigureAwait(false);
            if (hostEndpoint == null)
            {
                throw new InvalidOperationException(Resources.NoAgentOrNotListening);
            }

            AgentStateTmp agent;
            try
            {
                // Find the status of the agent
                agent = await agentControlManager.FindAgentStatusAsync(hostEndpoint, CancellationToken.None)
                    .ConfigureAwait(false);
            }
#pragma warning disable CA1031 // Do not catch general exception types
            catch (Exception fail)
#pragma warning restore CA1031 // Do not catch general exception types
            {
                if (fail.IsCritical())
                {
                    throw;
                }
                throw new AgentCommandException(string.Format(CultureInfo.CurrentCulture, Resources.AgentCheckInFailedFormat_1, fail.Message), fail);
            }

            // Packages are queried one after another, each printed after a blank line. An
            // exception on one package ends the loop, so later packages are not shown.
            foreach (string packageName in agent.InstalledPackages)
            {
                try
                {
                    PackageState scanState = await agentControlManager.FindPackageStatusAsync(hostEndpoint, packageName, CancellationToken.None)
                            .ConfigureAwait(false);
                        
                    Console.WriteLine();
                    PrintPackageStatus(scanState);
                }
#pragma warning disable CA1031 // Do not catch general exception types
                catch (Exception fail)
#pragma warning restore CA1031 // Do not catch general exception types
                {
                    throw new AgentCommandException(string.Format(CultureInfo.CurrentCulture, Resources.AgentCheckInFailedFormat_1, fail.Message), fail);
                }
            }
        }

        /// <summary>
        /// Calls UpdateVersionAsync on the policy repository and prints the returned value through
        /// the upgrade status format.
        /// </summary>
        internal static async Task MarkAllPoliciesAsOldAsync(CancellationToken cancellationToken)
        {
            var policyRepository = RepositoryFactory.Current.CreateInstance<IPolicyRepository>();
            var result = await policyRepository.UpdateVersionAsync(cancellationToken)
                .ConfigureAwait(false);

            Console.WriteLine(Resources.UpgradePolicyStatusFormat_1, result);
        }

        internal static async Task OutputPolicyAsync(string policyName, string outputFile, CancellationToken cancellationToken)
        {
            // The arguments are echoed before they are validated, so the console shows them even
            // when one is missing.
            Console.WriteLine(Resources.CommandOutputPolicy);
            OutputFormat.ShowPolicyName(policyName);
            OutputFormat.ShowFileName(outputFile);

            // Validate the arguments
            if (string.IsNullOrEmpty(policyName))
            {
                throw new ArgumentException(Resources.MissingPolicyName);
            }
            if (string.IsNullOrEmpty(outputFile))
            {
                throw new ArgumentException(Resources.MissingOutputFile);
            }

            // Find the policy in the repository
            var policyRepository = RepositoryFactory.Current.CreateInstance<IPolicyRepository>();
            var policyModel = await policyRepository.FindModelAsync(cancellationToken).ConfigureAwait(false);
            // Names match ordinally and case-insensitively. If several policies differ only in
            // case, the first one in the model is used.
            MELRERO.Data.Protect.Policies.Policy policy = policyModel.Policies.FirstOrDefault(currentPolicy => string.Equals(currentPolicy.Name, policyName, StringComparison.OrdinalIgnoreCase));
            if (policy == null)
            {
                throw new InvalidOperationException(string.Format(
                    CultureInfo.CurrentCulture,
                    Resources.PolicyNotFound_1,
                    policyName));
            }

            // Convert the policy into a runtime policy ready for serialization to the agent
            MELRERO.Engines.Policy.Policy runtimePolicy = await PolicyAdapter.CreateAsync(policy, cancellationToken).ConfigureAwait(false);

            // Write the policy to a file
            using (var stream = new FileStream(outputFile, FileMode.Create, FileAccess.ReadWrite))
            {
                // find the console certificate with private key
                using (var certificate = ConsoleCertificateManager.FindConsoleCertificate(true))
                {
                    // The console certificate goes into legacy-format serialization settings. The
                    // certificate and the output stream are both disposed once WriteTo returns or
                    // throws; the file was created or truncated before this point.
                    var settings = new PolicySerializationSettings(PolicyFormatVersion.Legacy, certificate);
                    PolicySerializer.WriteTo(runtimePolicy, stream, settings);
                }
            }
        }
        
        internal static async Task ReportAgentStatusAsync(string host)
        {
            Console.WriteLine(Resources.CommandAgentStatus);
            if (string.IsNullOrEmpty(host))
            {
                throw new InvalidOperationException(Resources.MissingHostName);
            }

            // Instantiate an agent control manager
            var agentControlManager = new AgentControlManager();

            // Resolving the endpoint and reading the status share one try, so any non-critical
            // failure in either step is reported as an AgentCommandException.
            AgentStateTmp agent;
            try
            {
                AgentEndpoint hostEndpoint = await FindAgentAsync(host, CancellationToken.None)
                    .ConfigureAwait(false);
                if (hostEndpoint == null)
                {
                    throw new InvalidOperationException(Resources.NoAgentOrNotListening);
                }

                // Find the status of the agent
                agent = await agentControlManager.FindAgentStatusAsync(hostEndpoint, CancellationToken.None)
                    .ConfigureAwait(false);
            }
#pragma warning disable CA1031 // Do not catch general exception types
            catch (Exception fail)
#pragma warning restore CA1031 // Do not catch general exception types
            {
                if (fail.IsCritical())
                {
                    throw;
                }
                throw new AgentCommandException(string.Format(CultureInfo.CurrentCulture, Resources.AgentCheckInFailedFormat_1, fail.Message), fail);
            }

            // Report the agent status.
            Console.WriteLine(Resources.AgentStatusVersionFormat_1, agent.Version);
            Console.WriteLine(Resources.AgentStatusTimeFormat_1, agent.ReportedOn);
            // The policy id line is printed only when RunningPolicy is set, and a null LastCheckIn
            // prints the Never resource in place of a time.
            if (agent.RunningPolicy != null)
            {
                Console.WriteLine(Resources.AgentStatusPolicyIdFormat_1, agent.RunningPolicy.PolicyId);
            }
            Console.WriteLine(Resources.AgentStatusAgentIdFormat_1, agent.Identity);
            Console.WriteLine(Resources.AgentStatusConsoleIdFormat_1, agent.ConsoleId);
            if (!agent.LastCheckIn.HasValue)
            {
                Console.WriteLine(Resources.AgentStatusCheckInTimeFormat_1, Resources.Never);
            }
            else
            {
                // The check-in time is converted to local time for display.
                Console.WriteLine(Resources.AgentStatusCheckInTimeFormat_1, agent.LastCheckIn.Value.ToLocalTime());
            }
        }
        
        /// <summary>
        /// Returns null rather than throwing whenever no machine, no agent or no listening port is
        /// found. Each caller turns that null into a NoAgentOrNotListening error.
        /// </summary>
        private static async Task<AgentEndpoint> FindAgentAsync(string host, CancellationToken cancellationToken)
        {
            IUserCertificateManagerAdapter adapter = UserCertificateManagerAdapter.Create();
            var machineService = RepositoryFactory.Current.CreateInstance<IMachineSummaryRepository>();
            // The current user's credential from the certificate adapter is passed to the machine
            // lookup.
            var credential = adapter.GetCurrent();

            var dnsNames = new[] { host };
            // Only the DNS name is searched; the IP address list is left empty.
            var ipAddresses = Enumerable.Empty<IPAddress>();

            IReadOnlyList<MachineSummary> machines = await machineService
                .FindAsync(dnsNames, ipAddresses, credential, cancellationToken)
                .ConfigureAwait(false);

            if (machines.Count == 0)
            {
                return null;
            }

            var agentService = RepositoryFactory.Current.CreateInstance<IAgentRepository>();

            // When several machines match the host name, only the first is used, and likewise only
            // the first agent found for it.
            var managedMachineIds = new[] { machines[0].ManagedMachineId };
            IReadOnlyList<MELRERO.Data.Services.Agents.Agent> agents = await agentService
                .FindAsync(managedMachineIds, cancellationToken)
                .ConfigureAwait(false);

            if (agents.Count == 0)
            {
                return null;
            }

            MELRERO.Data.Services.Agents.Agent firstAgent = agents[0];

            // An agent with no listening port cannot be contacted, so it also yields null.
            if (!firstAgent.ListeningPort.HasValue)
            {
                return null;
            }
            // The host name falls back to MachineName when DnsName is null. For example, a null
            // DnsName, MachineName "pc1" and port 4000 give an endpoint for pc1 on port 4000,
            // tagged with the agent's id.
            return new AgentEndpoint(firstAgent.DnsName ?? firstAgent.MachineName, firstAgent.ListeningPort.Value, firstAgent.AgentId);
        }
        
        /// <summary>
        /// Prints each engine of the package, then the package version, then each additional
        /// property as key: "value", and ends with a blank line. For example, a key Scan with value
        /// ok prints Scan: "ok".
        /// </summary>
        private static void PrintPackageStatus(PackageState s)
        {
            foreach (EngineIdentifier currentEngine in s.Engines)
            {
                if (AgentEngineId.WindowsPatchEngine == currentEngine.Id)
                {
                    Console.WriteLine(Resources.Patch);
                }
                else if (AgentEngineId.AssetEngine == currentEngine.Id)
                {
                    Console.WriteLine(Resources.Patch);
                }
                else
                {
                    // An unrecognised engine prints the Unknown label, its id formatted with the D
                    // specifier and its description, separated by " - " and " = ".
                    Console.WriteLine(string.Format(
                        CultureInfo.CurrentCulture,
                        "{0} - {1:D} = {2}",
                        Resources.Unknown,
                        currentEngine.Id,
                        currentEngine.Description));
                }
            }
            Console.WriteLine(Resources.EngineStatusVersionFormat_1, s.PackageVersion);
            foreach (var additionalProperty in s.AdditionalProperties)
            {
                Console.WriteLine(string.Format(CultureInfo.CurrentCulture, "{0}: \"{1}\"", additionalProperty.Key, additionalProperty.Value));
            }
            Console.WriteLine();
        }
    }
}
