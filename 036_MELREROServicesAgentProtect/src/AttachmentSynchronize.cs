/*
 * Pulls agent attachments from the cloud in batches, handles recertification requests and
 * certificate updates, and acknowledges each batch on the next fetch. ProcessAttachmentsAsync
 * loops while the cloud keeps returning attachments. Each call to FindAgentAttachmentsAsync sends
 * the IDs handled in the previous round, and ProcessAgentAttachmentsAsync handles the new batch
 * one attachment at a time through ProcessAgentAttachmentAsync. Two counters are reset at the
 * start of each run and then incremented per handled attachment, and the read-only properties
 * expose them.
 */
namespace MELRERO.Services.Agent.Protect
{
    using System;
    using System.Collections.Generic;
    using System.Security.Cryptography.X509Certificates;
    using System.Threading;
    using System.Threading.Tasks;
    using AgentManagement = MELRERO.AgentManagement.v30.Models;
    using MELRERO.Agent.Common;
    using MELRERO.BusinessObjects.Configuration;
    using MELRERO.BusinessObjects.Security;
    using MELRERO.Data;
    using MELRERO.Data.Services.Agents;

    internal sealed class AttachmentSynchronize
    {
        /// <summary>
        /// Counts certificate updates in the latest run, including updates whose agent was not
        /// found.
        /// </summary>
        private int _agentCertificateUpdates;
        private int _agentRecertificationRequests;

        internal int AgentCertificateUpdates
        {
            get
            {
                return this._agentCertificateUpdates;
            }
        }

        internal int AgentRecertificationRequests
        {
            get
            {
                return this._agentRecertificationRequests;
            }
        }

        internal async Task ProcessAttachmentsAsync(CloudSynchronizationClient client, CancellationToken cancellationToken)
        {
            // Resets the counters so the properties reflect only this call.
            this._agentCertificateUpdates = 0;
            this._agentRecertificationRequests = 0;

            var acknowledgedIds = new List<Guid>();
            AgentManagement.AgentAttachment[] agentAttachments;
            do
            {
                cancellationToken.ThrowIfCancellationRequested();
                // Example: the first call sends an empty array and receives attachments A, B and
                // C. The second call sends [A, B, C] and receives none, which ends the loop.
                agentAttachments = await client.FindAgentAttachmentsAsync(STEnvironment.ConsoleId, acknowledgedIds.ToArray(), cancellationToken).ConfigureAwait(false);
                cancellationToken.ThrowIfCancellationRequested();
                // The returned list replaces the previous IDs instead of adding to them, so each
                // fetch acknowledges only the batch before it.
                acknowledgedIds = await this.ProcessAgentAttachmentsAsync(agentAttachments, cancellationToken).ConfigureAwait(false);
            }
            while (agentAttachments.Length != 0);

            cancellationToken.ThrowIfCancellationRequested();

            if (acknowledgedIds.Count > 0)
            {
                await client.FindAgentAttachmentsAsync(STEnvironment.ConsoleId, acknowledgedIds.ToArray(), cancellationToken).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Attachment types other than the two handled here fall through untouched and are not
        /// counted, but the caller still acknowledges their IDs.
        /// </summary>
        private async Task ProcessAgentAttachmentAsync(AgentManagement.AgentAttachment agentAttachment, CancellationToken cancellationToken)
        {
            if (agentAttachment.Attachment.AttachmentType == AgentManagement.AgentAttachmentType.RecertificationRequest)
            {
                // The request data goes to CertificateAuthority to issue a new certificate. That
                // certificate is stored as a new attachment with a fresh GUID and a UTC timestamp,
                // addressed to the requesting agent.
                var agentCertificate = CertificateAuthority.IssueAgentCertificate(agentAttachment.Attachment.Data);
                var attachment = new Attachment(Guid.NewGuid(), AttachmentType.Certificate, agentCertificate, DateTime.UtcNow);

                IAgentAttachmentRepository attachmentRepository = RepositoryFactory.Current.CreateInstance<IAgentAttachmentRepository>();
                await attachmentRepository.AddAsync(new[] { new AgentIdentity(agentAttachment.AgentId) }, attachment, cancellationToken).ConfigureAwait(false);

                this._agentRecertificationRequests++;
            }
            else if (agentAttachment.Attachment.AttachmentType == AgentManagement.AgentAttachmentType.CertificateUpdate)
            {
                AgentServiceStore agentServiceStore = new AgentServiceStore();
                // The certificate is built from the raw attachment bytes and disposed when the
                // method returns, after the store call has completed.
                using var cert = new X509Certificate2(agentAttachment.Attachment.Data);
                var agentCertificateUpdate = new AgentCertificationUpdate(cert, new AgentIdentity(agentAttachment.AgentId));
                try
                {
                    await agentServiceStore.StoreAgentCertificateUpdateAsync(new ConsoleIdentity(STEnvironment.ConsoleId), agentCertificateUpdate, agentAttachment.Attachment.Id, cancellationToken).ConfigureAwait(false);
                }
                catch (NoAgentException)
                {
                    Trace.Out().Warning("The specified agent '{0}' was not found.", agentAttachment.AgentId);
                }

                this._agentCertificateUpdates++;
            }
        }

        /// <summary>
        /// Runs sequentially. An ID is added only after its attachment has been processed without
        /// throwing.
        /// </summary>
        private async Task<List<Guid>> ProcessAgentAttachmentsAsync(IEnumerable<AgentManagement.AgentAttachment> agentAttachments, CancellationToken cancellationToken)
        {
            var acknowledgeAttachments = new List<Guid>();
            foreach (AgentManagement.AgentAttachment agentAttachment in agentAttachments)
            {
                await this.ProcessAgentAttachmentAsync(agentAttachment, cancellationToken).ConfigureAwait(false);
                acknowledgeAttachments.Add(agentAttachment.Attachment.Id);
            }

            return acknowledgeAttachments;
        }
    }
}
