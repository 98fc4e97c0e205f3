/*
 * Pulls provisional agent registrations from the cloud in batches and registers each agent
 * locally. Each round posts the ids handled in the previous round, receives the next batch, and
 * for each entry finds its policy, issues a certificate from the request, stores the agent and
 * logs the request. The loop ends when a batch comes back empty. The returned count includes
 * entries skipped for a missing policy or a duplicate attachment.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Threading;
using System.Threading.Tasks;
using MELRERO.Agent.Common;
using MELRERO.AgentManagement.v30.Models;
using MELRERO.BusinessObjects.Configuration;
using MELRERO.BusinessObjects.Security;
using MELRERO.Core;
using MELRERO.Data;
using MELRERO.Data.DbAccessLayer;
using MELRERO.Data.Protect.Policies;
using MELRERO.Data.Services.Agents;

namespace MELRERO.Services.Agent.Protect
{
    /// <summary>
    /// Synchronizes provisional registrations.
    /// </summary>
    static class ProvisionalRegistrationSynchronize
    {
        #region Internal static methods

        /// <summary>
        /// Example: round one sends [] and gets 3 registrations, which yield 3 ids. Round two sends
        /// those 3 ids and gets 0, so the loop ends and the method returns 3.
        /// </summary>
        internal static async Task<int> ProcessProvisionalRegistrationsAsync(CloudSynchronizationClient client, CancellationToken cancellationToken)
        {
            var registrationCount = 0;

            var acknowledged = new List<Guid>();

            var consoleUid = STEnvironment.ConsoleId;

            ProvisionalRegistration[] registrations;
            do
            {
                cancellationToken.ThrowIfCancellationRequested();

                registrations = await client.FindProvisionalRegistrationsAsync(STEnvironment.ConsoleId, acknowledged.ToArray(), cancellationToken)
                    .ConfigureAwait(false);

                // Cancelling here leaves the batch just fetched unregistered, and its ids are
                // never sent.
                cancellationToken.ThrowIfCancellationRequested();

                // Replaces the list instead of appending, so each request carries only the
                // previous batch's ids.
                acknowledged = await RegisterAgentsAsync(consoleUid, registrations, cancellationToken)
                    .ConfigureAwait(false);

                registrationCount += acknowledged.Count;
            }
            while (registrations.Length > 0);

            // Acknowledge the last set of registrations.

            cancellationToken.ThrowIfCancellationRequested();

            if (acknowledged.Count > 0)
            {
                await client.FindProvisionalRegistrationsAsync(STEnvironment.ConsoleId, acknowledged.ToArray(), cancellationToken)
                    .ConfigureAwait(false);
            }

            return registrationCount;
        }

        #endregion
        #region Private static methods

        /// <summary>
        /// A missing policy logs a warning and returns before any certificate is issued.
        /// Certificate issuance sits outside the try, so its failures propagate. Only
        /// DuplicateKeyException from the later steps is caught, traced as a duplicate attachment
        /// uid.
        /// </summary>
        static async Task RegisterAgentAsync(Guid consoleUid, string agentId, byte[] certRequest,
            Guid policyId, Guid attachmentUid, EndPointInformation endPointInformation,
            PlatformInfo platformInfo,
            IReadOnlyDictionary<string, string> additionalProperties, CancellationToken cancellationToken)
        {
            // Select the policy.

            var selectedPolicy = await RepositoryFactory
                .Current.CreateInstance<IPolicyRepository>()
                .FindAsync(policyId, cancellationToken)
                .ConfigureAwait(false);

            if (selectedPolicy == null)
            {
                Trace.Out().Warning("No policy for agent '{0}', policy id '{1}'.",
                    agentId, policyId);

                return;
            }

            // Issue the certificate.

            var issuedCert = CertificateAuthority.IssueAgentCertificate(certRequest);
            try
            {
                var identity = new AgentIdentity(agentId);

                // The attachment uid is the registration request id, so the same request processed
                // twice collides on the same uid.
                var attachment = new Attachment(attachmentUid, AttachmentType.Certificate,
                    issuedCert, DateTime.UtcNow);

                // Register.

                var agents = RepositoryFactory.Current.CreateInstance<IAgentRepository>();

                await agents.RegisterAsync(identity, issuedCert, endPointInformation,
                    PlatformAdapter.ToPlatform(platformInfo), attachment,
                    consoleUid, selectedPolicy.Uid, additionalProperties, cancellationToken)
                    .ConfigureAwait(false);

                await PkiCertificateConfiguration.ApplyNecessaryAttachmentsAsync(identity, cancellationToken)
                    .ConfigureAwait(false);

                // Logging.

                await agents.LogRegistrationRequestAsync(null, IPAddress.None, selectedPolicy.Uid, selectedPolicy.Name,
                    identity, cancellationToken)
                    .ConfigureAwait(false);

                Trace.Out().Information("Registered '{0}', policy '{1}'.", endPointInformation.Fqdn, selectedPolicy.Name);
            }
            catch (DuplicateKeyException)
            {
                Trace.Out().Warning("Duplicate attachment '{0}'.", attachmentUid);
            }
        }

        /// <summary>
        /// Registers entries one by one, in order. Each id is added after its attempt returns,
        /// whether the agent was registered, lacked a policy or hit a duplicate. Any other
        /// exception ends the batch, and the partial list is lost.
        /// </summary>
        static async Task<List<Guid>> RegisterAgentsAsync(Guid consoleUid, IEnumerable<ProvisionalRegistration> registrations, CancellationToken cancellationToken)
        {
            var acknowledged = new List<Guid>();

            foreach (var registration in registrations)
            {
                // No client address is available for cloud registrations, so IPAddress.None is
                // used for the endpoint information here and for the registration log entry.
                await RegisterAgentAsync(consoleUid, registration.AgentId,
                    registration.CertRequest, registration.PolicyId, registration.RegistrationRequestId,
                    new EndPointInformation(IPAddress.None, registration.ComputerNetworkInfo.Fqdn,
                        registration.ComputerNetworkInfo.DnsDomainName, registration.ComputerNetworkInfo.ComputerName,
                        registration.ComputerNetworkInfo.NetBiosDomainName),
                    new PlatformInfo(registration.PlatformInfo.OSName, registration.PlatformInfo.Culture,
                        registration.PlatformInfo.OSFamily, registration.PlatformInfo.SPName, registration.PlatformInfo.Version,
                        registration.PlatformInfo.PlatformProperties),
                    registration.AdditionalProperties,
                    cancellationToken)
                    .ConfigureAwait(false);

                acknowledged.Add(registration.RegistrationRequestId);
            }

            return acknowledged;
        }

        #endregion
    }
}
