/*
 * Declares the asynchronous storage operations for attachments sent to agents. They cover adding
 * attachments and links, recording acknowledgements, and finding attachments by console or by
 * agent, filtered on whether they were acknowledged.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using MELRERO.Agent.Common;

namespace MELRERO.Data.Services.Agents
{
    public interface IAgentAttachmentRepository : IRepository
    {
        Task AcknowledgeAsync(AgentIdentity agentId, IReadOnlyCollection<Guid> attachmentIds, CancellationToken cancellationToken);

        Task AddAsync(Attachment attachment, CancellationToken cancellationToken);

        /// <summary>
        /// Stores one attachment for a set of agents at once.
        /// </summary>
        Task AddAsync(IReadOnlyCollection<AgentIdentity> agentIdentities, Attachment attachment, CancellationToken cancellationToken);

        Task AddLinkAsync(AgentAttachmentLink link, CancellationToken cancellationToken);

        /// <summary>
        /// Filters by console and attachment types and returns a model, not a flat list like the
        /// agent-based overload.
        /// </summary>
        Task<AgentAttachmentModel> FindAsync(Guid consoleUid, IReadOnlyCollection<AttachmentType> attachmentTypes, bool acknowledged, CancellationToken cancellationToken);

        Task<IReadOnlyList<Attachment>> FindAsync(AgentIdentity agentId, bool acknowledged, CancellationToken cancellationToken);

        /// <summary>The attachment links no agent has acknowledged yet, of every console and type, with their attachments.</summary>
        Task<AgentAttachmentModel> GetAsync(CancellationToken cancellationToken);
    }
}
