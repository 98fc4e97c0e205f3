/*
 * Runs one full push of this console's delegated policies, agent configurations and console
 * identity to a cloud synchronization service. FullUpdateAsync loads the stored policies that have
 * UseDelegatePolicyUri set and builds agent configurations from them before anything is sent. It
 * then runs four steps in sequence. First it registers the console and saves the endpoint URIs the
 * service returns into the cloud settings. Next it uploads serialized policy blobs and then the
 * list of active policy ids, and finally it uploads agent configurations. Policies and agent
 * configurations are sent in batches of 20, with cancellation checked before each batch.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

using MELRERO.Agent.Common;
using MELRERO.Core.Collections.Generic;
using MELRERO.Data;
using MELRERO.Data.Protect.Policies;
using MELRERO.Data.Services.Agents;
using MELRERO.Data.Services.Configuration;
using common = MELRERO.AgentCommon.v30.Models;
using model = MELRERO.AgentManagement.v30.Models;

namespace MELRERO.Services.Agent.Protect
{
    internal static partial class PolicySynchronize
    {
        /// <summary>
        /// Each step is awaited in order, so an exception from any step stops the pass and the
        /// later steps are not run. The result pairs the number of agents not marked for uninstall
        /// with the number of delegated policies found.
        /// </summary>
        internal static async Task<(int agentCount, int policyCount)> FullUpdateAsync(
                                              CloudSynchronizationClient client,
                                              CloudSupportSettings       cloudSettings,
                                              CancellationToken          cancellationToken)
        {
            var policies = await FindPoliciesAsync(cancellationToken)
                                    .ConfigureAwait( false );

            // Agent configurations are derived from the same filtered policy array that is later
            // uploaded, so both describe one snapshot of the policy store.
            var allAgents = await GetAgentConfigurationsAsync( policies,
                                                               cancellationToken )
                                    .ConfigureAwait( false );

            // Console registration runs first, so the returned endpoint URIs are saved to the
            // cloud settings before any policy or agent data is sent.
            await SyncConsoleAsync( client,
                                    cloudSettings,
                                    cancellationToken )
                    .ConfigureAwait( false );

            await SyncPoliciesAsync( client,
                                     policies,
                                     cancellationToken )
                    .ConfigureAwait( false );

            // The active id list is sent only after every policy blob batch has been uploaded. It
            // holds the ids of all filtered policies in a single call, and the call is still made
            // when the list is empty.
            await UpdateActivePolicyIdsAsync( client,
                                              policies,
                                              cancellationToken )
                    .ConfigureAwait( false );

            await SyncAgentsAsync( client,
                                   allAgents,
                                   cancellationToken )
                    .ConfigureAwait( false );

            // For example, 5 agent configurations with 2 marked Uninstall and 3 delegated policies
            // give (3, 3).
            return (allAgents.Count( a => !a.Uninstall ), policies.Length);
        }

        /// <summary>
        /// Only policies with UseDelegatePolicyUri set are kept. Any other policy is neither
        /// uploaded nor listed as active.
        /// </summary>
        private static async Task<Policy[]> FindPoliciesAsync(CancellationToken cancellationToken)
        {
            var policyRepository = RepositoryFactory.Current.CreateInstance<IPolicyRepository>();
            var policies         = await policyRepository.FindModelAsync( cancellationToken )
                                                         .ConfigureAwait( false );
            return policies.Policies.Where( p => p.UseDelegatePolicyUri ).ToArray();
        }

        /// <summary>
        /// Serializes the given policies one after another, and the output keeps the input order.
        /// An empty input returns an empty array without looking up the console certificate.
        /// </summary>
        private static async Task<model::AgentPolicy[]> GetAgentPoliciesAsync(
                                                            IReadOnlyCollection<Policy> policies,
                                                            CancellationToken           cancellationToken)
        {
            if( policies.Count == 0 )
                return Array.Empty<model::AgentPolicy>();

            // Every blob uploaded by this code uses the v2_1 policy format.
            const MELRERO.Engines.Policy.PolicyFormatVersion POLICY_VERSION = MELRERO.Engines.Policy.PolicyFormatVersion.v2_1;

            var agentPolicies = new List<model::AgentPolicy>( policies.Count );
            // The certificate is looked up once per call, which is once per batch of up to 20
            // policies. It is disposed only after every policy in the batch has been serialized
            // with the shared settings.
            using( var consoleCertificate =  CA.ConsoleCertificateManager.FindConsoleCertificate() )
            {
                var settings = new MELRERO.Engines.Policy.PolicySerializationSettings( POLICY_VERSION,
                                                                               consoleCertificate );

                foreach( var policy in policies )
                {
                    var p = await GetAgentPolicyAsync( policy,
                                                       settings,
                                                       cancellationToken )
                                  .ConfigureAwait( false );
                    agentPolicies.Add( p );
                }
            }

            return agentPolicies.ToArray();
        }

        /// <summary>
        /// Converts the stored policy into the engine's policy object, writes it into a memory
        /// stream and copies the bytes into Blob. Id, Name and Version are copied straight from the
        /// stored policy.
        /// </summary>
        private static async Task<model::AgentPolicy> GetAgentPolicyAsync(
                                                            Policy                            policy,
                                                            MELRERO.Engines.Policy.PolicySerializationSettings settings,
                                                            CancellationToken                 cancellationToken)
        {
            // The 2 KB value is only the initial capacity, and MemoryStream grows if a policy
            // serializes larger.
            using( var stream = new System.IO.MemoryStream( 2 * 1024 ) )
            {
                var policyObject = await global::MELRERO.Agent.Client.Protect.Policy.PolicyAdapter.CreateAsync( policy,
                                                             cancellationToken )
                                            .ConfigureAwait( false );
                MELRERO.Engines.Policy.PolicySerializer.WriteTo( policyObject, 
                                                         stream,
                                                         settings );

                return new model::AgentPolicy
                       {
                               Blob         = stream.ToArray(),
                               Id           = policy.Uid,
                               Name         = policy.Name,
                               Version      = policy.Version
                       };
            }
        }

        /// <summary>
        /// Collects the attachments linked to one agent. Each link whose AgentId matches is
        /// resolved to the first attachment with the same Id. Links whose attachment is absent are
        /// dropped. For example, two links for the agent where one points at a missing uid yield an
        /// array of one.
        /// </summary>
        private static common::Attachment[] GetAttachments(
                                                AgentAttachmentModel agentAttachmentModel,
                                                AgentIdentity        agentIdentity)
        {
            var linkedAttachments = agentAttachmentModel.AgentAttachments
                                                        .Where( link => link.AgentId == agentIdentity )
                                                        .Select( link => agentAttachmentModel.Attachments
                                                                                             .FirstOrDefault( att => att.Id == link.AttachmentUid ) )
                                                        .Where( attachment => attachment != null )
                                                        .Select( attachment => new common::Attachment
                                                                               {
                                                                                       Id             = attachment.Id,
                                                                                       AttachmentType = (int)attachment.AttachmentType,
                                                                                       Data           = attachment.Data,
                                                                                       Created        = attachment.Created
                                                                               } )
                                                        .ToArray();

            // Returns null rather than an empty array when the agent has no resolvable
            // attachments.
            return linkedAttachments.Length > 0 ? linkedAttachments : null;
        }

        private static async Task SyncAgentsAsync(
                                   CloudSynchronizationClient         client,
                                   IEnumerable<model::AgentConfiguration> agentConfigurations,
                                   CancellationToken                  cancellationToken)
        {
            // Batch(20) splits the sequence into groups of at most 20, so 45 configurations become
            // calls of 20, 20 and 5. Cancellation is checked before each call, and the token is
            // also passed into the call itself.
            foreach( var batch in agentConfigurations.Batch( 20 ) )
            {
                cancellationToken.ThrowIfCancellationRequested();
                await client.UpdateAgentConfigurationsAsync( BusinessObjects.Configuration.STEnvironment.ConsoleId, batch.ToArray(), cancellationToken )
                            .ConfigureAwait( false );
            }
        }

        private static async Task SyncConsoleAsync(
                                   CloudSynchronizationClient     client,
                                   CloudSupportSettings      cloudSettings,
                                   CancellationToken              cancellationToken)
        {
            byte[] chainBytes;
            // Builds the console certificate's chain and exports every chain element as one PKCS#7
            // blob, which is sent as the console's certificate chain.
            using( var chain = new System.Security.Cryptography.X509Certificates.X509Chain() )
            {
                using( var cert = CA.ConsoleCertificateManager.FindConsoleCertificate() )
                {
                    // The Build result is discarded, so a chain that fails validation is still
                    // exported with whichever elements were built.
                    _ = chain.Build( cert );
                    var chainCerts = new System.Security.Cryptography.X509Certificates.X509Certificate2Collection();
                    foreach( var chainElement in chain.ChainElements )
                        chainCerts.Add( chainElement.Certificate );

                    chainBytes = chainCerts.Export( System.Security.Cryptography.X509Certificates.X509ContentType.Pkcs7 );
                }
            }

            var consoleIdentityRepository = Data.RepositoryFactory.Current.CreateInstance<Data.Protect.Console.IConsoleIdentityRepository>();
            // The identity is looked up by the configured ConsoleId. Its Uid is used both as the
            // console id in the update call and inside the info payload.
            var consoleIdentity           = await consoleIdentityRepository.FindAsync( BusinessObjects.Configuration.STEnvironment.ConsoleId,
                                                                                       cancellationToken )
                                                                        .ConfigureAwait( false );

            var info = new model::CloudSynchronizationConsoleInfo
                       {
                               // Asset and patch seats are both set to the same deployment
                               // maximum.
                               AssetSeats       = Licensing.Protect.Licensing.DeploymentMaximumSeats,
                               PatchSeats       = Licensing.Protect.Licensing.DeploymentMaximumSeats,
                               CertificateChain = chainBytes,
                               Console          = new model::ConsoleInfo
                                                  {
                                                          Id      = consoleIdentity.Uid,
                                                          Name    = consoleIdentity.Name,
                                                          Version = BusinessObjects.Configuration.STEnvironment.ProductVersion.ToString()
                                                  }
                       };

            // The returned endpoints are keyed by Id. ToDictionary throws ArgumentException if the
            // service returns the same Id twice.
            var endpoints = (await client.UpdateConsoleAsync( consoleIdentity.Uid,
                                                              info,
                                                              cancellationToken )
                                         .ConfigureAwait( false ))
                           .ToDictionary( endpoint => endpoint.Id,
                                          endpoint => endpoint.Uri );

            // GetValueOrDefault yields the value type's default for any endpoint id the service
            // did not return, and that default overwrites the previously stored setting.
            cloudSettings.AgentResultsUri   = endpoints.GetValueOrDefault( ServiceEndpointIds.AgentResults );
            cloudSettings.AgentResultsStsUri = endpoints.GetValueOrDefault( ServiceEndpointIds.AgentResultsSts );

            cloudSettings.AgentSupportUri   = endpoints.GetValueOrDefault( ServiceEndpointIds.AgentSupport );
            cloudSettings.AgentSupportStsUri = endpoints.GetValueOrDefault( ServiceEndpointIds.AgentSupportSts );

            cloudSettings.ConsoleCloudSynchronizationUri    = endpoints.GetValueOrDefault( ServiceEndpointIds.ConsoleCloudSynchronization );
            cloudSettings.ConsoleCloudSynchronizationStsUri = endpoints.GetValueOrDefault( ServiceEndpointIds.ConsoleCloudSynchronizationSts );

            // The settings are persisted only after all six endpoint fields have been assigned. An
            // exception in an earlier line therefore leaves the saved settings unchanged.
            await BusinessObjects.Configuration.STEnvironment.SaveCloudSupportSettingsAsync( cloudSettings,
                                                                                      cancellationToken )
                                          .ConfigureAwait( false );
        }

        private static async Task SyncPoliciesAsync(
                                   CloudSynchronizationClient client,
                                   IEnumerable<Policy> policies,
                                   CancellationToken          cancellationToken)
        {
            // Each batch is serialized and uploaded before the next batch is serialized, so at
            // most 20 policy blobs are held in memory at once.
            foreach( var batch in policies.Batch( 20 ) )
            {
                cancellationToken.ThrowIfCancellationRequested();
                // The batch is materialized into an array because GetAgentPoliciesAsync needs a
                // collection with a Count.
                var policyBatch = await GetAgentPoliciesAsync( batch.ToArray(),
                                                               cancellationToken )
                                       .ConfigureAwait( false );

                await client.UpdateAgentPoliciesAsync( BusinessObjects.Configuration.STEnvironment.ConsoleId,
                                                       policyBatch,
                                                       cancellationToken )
                            .ConfigureAwait( false );
            }
        }

        /// <summary>
        /// This method is not async, so a cancelled token throws directly from the call rather than
        /// returning a faulted task. Awaiting it in FullUpdateAsync surfaces both cases the same
        /// way.
        /// </summary>
        private static Task UpdateActivePolicyIdsAsync(
                                                 CloudSynchronizationClient client,
                                                 IEnumerable<Policy> policies,
                                                 CancellationToken   cancellationToken)
        {
            cancellationToken.ThrowIfCancellationRequested();

            return client.UpdateActiveAgentPolicyIdsAsync( BusinessObjects.Configuration.STEnvironment.ConsoleId,
                                                           policies.Select( policy => policy.Uid ).ToArray(),
                                                           cancellationToken );
        }
    }
}
