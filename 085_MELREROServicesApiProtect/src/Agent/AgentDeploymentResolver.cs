/*
 * Turns discovered machines into agent deploy requests. It walks the resolver's results and
 * records a status on the manager for each machine result: not supported, resolution error, or
 * starting. For each cleanly resolved machine it builds a push-install spec and matching
 * deployment data. The two are linked by the spec's Uid, which is copied into
 * InstallActivationKey. All specs are then written in one committed transaction. Any spec the
 * repository returns as ambiguous gets its status changed, and its request is flagged as not
 * unique.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security;
using System.Threading;
using System.Threading.Tasks;
using MELRERO.BusinessObjects.Configuration;
using MELRERO.BusinessObjects.MachineResolver;
using MELRERO.Core.Diagnostics;
using MELRERO.Core.Security;
using MELRERO.Data;
using MELRERO.Data.Services.Agents;
using MELRERO.Data.Services.Machines;
using MELRERO.Deployment.Protect.Agent;
using MELRERO.Engines;
using MELRERO.Engines.MachineResolver;
using MELRERO.Engines.MachineResolver.VMware;
using MELRERO.Services.Api.Protect.Models;
using MELRERO.Services.Api.Protect.Models.Agent;
using MELRERO.Services.Interfaces.Console.Deployment;

namespace MELRERO.Services.Api.Protect.Agent
{
    using Platform = MELRERO.Data.Services.Machines.Platform;
    using ConnectionMethod = MELRERO.Data.Services.Machines.ConnectionMethod;
    using AgentInstallStatus = MELRERO.Services.Api.Protect.Models.Agent.AgentInstallStatus;
    internal static class AgentDeploymentResolver
    {
        /// <summary>
        /// Records an error status under a fresh Guid with no error detail, because no push-install
        /// spec exists for the machine.
        /// </summary>
        internal static void AddVMwareWorkstationNotSupported(AgentDeploymentManager manager, MachineResolutionResult machineResolutionResult)
        {
            AgentStatus operationStatus = AgentStatus.CreateErrorStatus(
                Guid.NewGuid(), machineResolutionResult.Machine?.MachineName, AgentInstallStatus.VMwareWorkstationNotSupported, null);

            manager.AddAgentOperationStatus(operationStatus);
        }

        internal static async Task<IReadOnlyList<AgentDeployRequest>> ResolveAsync(string connectionString,
            DiscoveryFilterResult machinesToAssess, Guid policyId, string assignedGroup, AgentDeploymentManager manager, CancellationToken cancellationToken)
        {
            List<AgentDeploymentData> agentDeployments = new List<AgentDeploymentData>();
            List<AgentPushInstallSpec> agentPushInstallSpecs = new List<AgentPushInstallSpec>();

            using (Resolver resolver = new Resolver(machinesToAssess.ResolvableMachineGroups,
                TimeSpan.FromSeconds(5), TimeSpan.FromSeconds(MachineRegistryConfigurationSettings.NixScanConnectionTimeout)))
            {
                // Results that are not MachineResolutionResult fall through every branch and are
                // neither reported nor deployed.
                foreach (ResolutionResult result in resolver.Resolve(cancellationToken))
                {
                    if (result is MachineResolutionResult machineResolutionResult)
                    {
                        // This type check runs before the Error check, so a workstation result
                        // that also carries an error is reported as not supported, not as a
                        // resolution error.
                        if(result is VMwareWorkstationResolutionResult)
                        {
                            AddVMwareWorkstationNotSupported(manager, machineResolutionResult);
                        }
                        else if (result.Error != null)
                        {
                            // The status is recorded before tracing, and the machine gets no spec
                            // or deployment data.
                            AddAgentOperationStatus(manager, machineResolutionResult, result);
                            Trace.Out().Error(result.Error, "MachineName '{0}'", machineResolutionResult.Machine?.MachineName);
                        }
                        else
                        {
                            MELRERO.Engines.RealMachine machine = machineResolutionResult.Machine;
                            Platform platform = new Platform(machine.Platform.OSType, machine.Platform.Architecture, machine.Platform.Distribution, machine.Platform.Version);
                            AgentPushInstallSpec agentPushInstallSpec = new AgentPushInstallSpec(machine.MachineName, machine.DomainName, platform, assignedGroup, machine.ConnectionMethod);
                            agentPushInstallSpecs.Add(agentPushInstallSpec);

                            AgentDeploymentData agentDeploymentData = new AgentDeploymentData()
                            {
                                MachineName = machine.MachineName,
                                InstallActivationKey = agentPushInstallSpec.Uid,
                                NameOrAddress = machine.ConnectionMethod == ConnectionMethod.Wmi ? machine.MachineName : machine.NameOrAddress,
                                Platform = machine.Platform
                            };
                            if (machine.Credential != null)
                            {
                                agentDeploymentData.User = machine.Credential.UserName;
                                // The password is copied into a clear-text char array before the
                                // using block disposes the temporary SecureString.
                                using (SecureString secureString = machine.Credential.Password.FromSecureData())
                                    agentDeploymentData.Password = secureString.ToClearTextCharArray();
                            }
                            // The starting status is keyed on the spec Uid, so the later
                            // UpdateAgentOperationStatus call for an ambiguous spec finds this
                            // entry.
                            AddAgentOperationStatus(manager, agentPushInstallSpec);
                            agentDeployments.Add(agentDeploymentData);
                        }
                    }
                }

                // If no machine resolved cleanly, no connection or transaction is opened, and the
                // empty array at the end is returned.
                if (agentDeployments.Count > 0)
                {
                    IReadOnlyList<AgentPushInstallSpec> ambiguousRequests;
                    // All specs are added under one transaction. If AddAsync throws, CommitAsync
                    // is never reached.
                    using (var tx = TransactionFactory.CreateCommittableTransaction())
                    using (var conn = RepositoryFactory.Current.CreateConnection(connectionString))
                    {
                        await conn.OpenAsync(tx, cancellationToken).ConfigureAwait(false);
                        var repository = RepositoryFactory.Current.CreateInstance<IAgentPushInstallRepository>(conn);
                        ambiguousRequests = await repository.AddAsync(agentPushInstallSpecs.ToArray(),
                            policyId, TimeSpan.FromDays(1), cancellationToken)
                                .ConfigureAwait(false);
                        await tx.CommitAsync().ConfigureAwait(false);
                    }

                    // A set gives fast lookups in the projection below. For example, with three
                    // deployments and one ambiguous Uid, all three requests are still returned:
                    // one with isUnique false and two with true.
                    HashSet<Guid> ambiguousRequestSet = new HashSet<Guid>();
                    foreach (var ambiguousRequest in ambiguousRequests)
                    {
                        Trace.Out().Warning("Agent could not be deployed because it could not be uniquely identified by machine name: {0}", ambiguousRequest.MachineName);
                        ambiguousRequestSet.Add(ambiguousRequest.Uid);
                        // Overwrites the starting status that was added for this Uid during the
                        // loop.
                        manager.UpdateAgentOperationStatus(ambiguousRequest.Uid, AgentInstallStatus.InvalidAmbiguousName);
                    }

                    return agentDeployments
                        .Select(item => ToDeployRequest(item, !ambiguousRequestSet.Contains(item.InstallActivationKey)))
                        .ToArray();
                }
            }

            return Array.Empty<AgentDeployRequest>();
        }

        private static void AddAgentOperationStatus(AgentDeploymentManager manager, MachineResolutionResult machineResolutionResult, ResolutionResult resolutionResult)
        {   
            OperationError error;
            // A ResolutionException contributes its error code and localized message, while any
            // other exception contributes only its Message. Callers reach this only when Error is
            // non-null.
            if (resolutionResult.Error is ResolutionException resolutionException)
                error = new OperationError(resolutionException.ErrorCode, resolutionException.ToLocalizedMessage());
            else
                error = new OperationError(resolutionResult.Error.Message);
            AgentStatus operationStatus = AgentStatus.CreateErrorStatus(
                Guid.NewGuid(), machineResolutionResult.Machine?.MachineName, AgentInstallStatus.ResolutionError, error);

            manager.AddAgentOperationStatus(operationStatus);
        }

        private static void AddAgentOperationStatus(AgentDeploymentManager manager, AgentPushInstallSpec agentPushInstallSpec)
        {
            // Uses the spec's Uid as the status key, unlike the error paths, which use a fresh
            // Guid.
            AgentStatus agentStatus = AgentStatus.CreateStartingStatus(agentPushInstallSpec.Uid, agentPushInstallSpec.MachineName);
            manager.AddAgentOperationStatus(agentStatus);
        }

        private static AgentDeployRequest ToDeployRequest(AgentDeploymentData agentDeploymentData, bool isUnique)
        {
            // The machine name is passed separately, even though it is also inside the deployment
            // data.
            return new AgentDeployRequest(agentDeploymentData, isUnique, agentDeploymentData.MachineName);
        }
    }
}
