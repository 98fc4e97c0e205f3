/*
 * Builds the per-agent configuration array the cloud synchronization sends, from the agents and
 * certificate attachments stored for the current console. Agents and attachments are each loaded
 * once, and the delegated policies are indexed by id. Each agent that is not deleted then becomes
 * one entry: an uninstall entry when its policy cannot be found, or a full entry built from the
 * state UpdateAgentState computes for it. ToModel converts each credential set into the wire
 * model.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

using MELRERO.Agent.Common;
using MELRERO.Data;
using MELRERO.Data.Protect.Policies;
using MELRERO.Data.Services.Agents;
using common = MELRERO.AgentCommon.v30.Models;
using model = MELRERO.AgentManagement.v30.Models;

namespace MELRERO.Services.Agent.Protect
{
    internal static partial class PolicySynchronize
    {
        /// <summary>
        /// Builds the configuration of every agent of this console for the cloud: agents whose assigned
        /// policy is not among the delegated policies are sent marked for uninstall; the others get their
        /// policy id and version, license, credentials and pending attachments.
        /// </summary>
        private static async Task<model::AgentConfiguration[]> GetAgentConfigurationsAsync(
                                                                   IReadOnlyCollection<Policy> policies,
                                                                   CancellationToken           cancellationToken)
        {
            var consoleId            = BusinessObjects.Configuration.STEnvironment.ConsoleId;
            var agentRepository      = RepositoryFactory.Current.CreateInstance<IAgentRepository>();
            var attachmentRepository = RepositoryFactory.Current.CreateInstance<IAgentAttachmentRepository>();

            // Agents of other consoles are never read, so the result only describes agents owned
            // by this console.
            var agents = await agentRepository.FindAsync( consoleId, cancellationToken )
                                              .ConfigureAwait( false );
            // The attachment list for the whole console is loaded once, not per agent, and every
            // agent entry gets its share of this one list.
            var attachments = await attachmentRepository.FindAsync( consoleId,
                                                                    new[] { AttachmentType.Certificate, AttachmentType.CertificateControl },
                                                                    false,
                                                                    cancellationToken )
                                                        .ConfigureAwait( false );
            // ToDictionary throws if two delegated policies share a Uid, so the caller must pass
            // distinct policies.
            var policiesById = policies.ToDictionary( policy => policy.Uid );

            // Sized for all agents, including deleted ones that are skipped below, so the list
            // never has to grow.
            var configurations = new List<model::AgentConfiguration>( agents.Count );
            // Agents with a DeletedOn date get no entry at all, not even an uninstall one.
            foreach( var agent in agents.Where( a => a.DeletedOn == null ) )
            {
                // Checked once per agent, so cancellation can stop the loop between agents.
                cancellationToken.ThrowIfCancellationRequested();

                Policy policy = null;
                // An agent without an assigned policy keeps policy null and falls into the
                // uninstall branch, as does one whose policy id is missing from the delegated set.
                if( agent.AssignedPolicyId.HasValue )
                    policiesById.TryGetValue( agent.AssignedPolicyId.Value, out policy );

                if( policy == null )
                {
                    // The uninstall entry takes its certificate and serial number from the stored
                    // agent itself. Credentials, license and attachments stay unset.
                    configurations.Add( new model::AgentConfiguration
                                        {
                                                AgentId                      = agent.AgentId.ToString(),
                                                AgentCertificate             = agent.GetCertificateBytes(),
                                                PolicyAssignmentSerialNumber = agent.PolicyAssignmentSerialNumber,
                                                Uninstall                    = true
                                        } );
                    continue;
                }

                // The state is computed with no incoming attachments. This entry's certificate,
                // license, credentials and serial numbers all come from that result rather than
                // from the stored agent.
                var configuration = await new UpdateAgentState( agent ).GetAgentStateAsync( policy,
                                                                                              Array.Empty<Attachment>(),
                                                                                              cancellationToken )
                                                                         .ConfigureAwait( false );

                configurations.Add( new model::AgentConfiguration
                                    {
                                            // When the attachment query returned null, Attachments
                                            // stays null instead of becoming an empty array.
                                            AgentId                      = agent.AgentId.ToString(),
                                            AgentCertificate             = configuration.GetCertificate(),
                                            Attachments                  = attachments == null ? null : GetAttachments( attachments, agent.AgentId ),
                                            Credentials                  = configuration.Credentials.Select( ToModel ).ToArray(),
                                            CredentialsSerialNumber      = configuration.CredentialsSerialNumber,
                                            License                      = configuration.GetLicenseBlob(),
                                            LicenseSerialNumber          = configuration.LicenseSerialNumber,
                                            PolicyAssignmentSerialNumber = configuration.PolicyAssignmentSerialNumber,
                                            PolicyId                     = policy.Uid,
                                            PolicyVersion                = policy.Version,
                                            Uninstall                    = false
                                    } );
            }

            // When the console has no agents, or all are deleted, the result is an empty array,
            // never null.
            return configurations.ToArray();
        }

        /// <summary>
        /// Field-by-field copy of one credential set into the shared wire model; the entity id is
        /// kept with its encrypted parts.
        /// </summary>
        private static common::EncryptedCredentials ToModel(MELRERO.Engines.Crypto.EncryptedCredentials credentials)
        {
            return new common::EncryptedCredentials
                   {
                           EncryptedKey      = credentials.GetEncryptedKey(),
                           EncryptedPassword = credentials.GetEncryptedPassword(),
                           EncryptedUserName = credentials.GetEncryptedUserName(),
                           EntityId          = credentials.Id,
                           PasswordIV        = credentials.GetPasswordIV(),
                           UserNameIV        = credentials.GetUserNameIV()
                   };
        }
    }
}
