/*
 * Links one agent to one attachment and tracks whether the agent has acknowledged it. The public
 * constructor builds a fresh, unacknowledged record keyed by the identity's digest, while links
 * read from storage arrive through Bind. AgentId rebuilds an identity from that stored digest each
 * time it is read.
 */
using System; using System.Linq; using System.Net; using MELRERO.Agent.Common; using MELRERO.Data.Services.Agents.DbAccess;
namespace MELRERO.Data.Services.Agents
{
    public sealed class AgentAttachmentLink
    {
        /// <summary>
        /// A link loaded from the data layer keeps its stored acknowledged state; only a new link
        /// starts unacknowledged.
        /// </summary>
        internal AgentAttachmentLink(AgentAttachmentAccessor accessor)
        {
            _accessor = accessor;
        }

        public AgentAttachmentLink(AgentIdentity agentIdentity, Guid attachmentUid)
            : this(new AgentAttachmentAccessor())
        {
            _accessor.Acknowledged = false;
            // Only the digest is stored; AgentId turns it back into an identity.
            _accessor.AgentId = agentIdentity.GetDigest();
            _accessor.AttachmentUid = attachmentUid;
        }

        public AgentIdentity AgentId
        {
            get { return new AgentIdentity(_accessor.AgentId); }
        }

        public Guid AttachmentUid
        {
            get { return _accessor.AttachmentUid; }
        }

        public bool Acknowledged
        {
            get { return _accessor.Acknowledged; }
        }

        /// <summary>
        /// Enumerates the sequence eagerly, so an empty input gives an empty array.
        /// </summary>
        internal static AgentAttachmentLink[] Bind(System.Collections.Generic.IEnumerable<AgentAttachmentAccessor> accessors)
        {
            return accessors.Select(acc => new AgentAttachmentLink(acc)).ToArray();
        }

        private readonly AgentAttachmentAccessor _accessor;
    }
}
