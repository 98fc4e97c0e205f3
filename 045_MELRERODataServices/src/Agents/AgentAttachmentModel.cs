/*
 * Gathers an agent's attachment links and the attachments themselves into one snapshot. Both
 * sequences are enumerated and copied into arrays in the constructor, so later changes to the
 * source sequences are not seen. The arrays are exposed only as read-only lists.
 */
using System; using System.Collections.Generic; using System.Linq; using System.Net; using MELRERO.Agent.Common; using MELRERO.Data.Services.Agents.DbAccess;
namespace MELRERO.Data.Services.Agents
{
    public sealed class AgentAttachmentModel
    {
        internal AgentAttachmentModel(IEnumerable<AgentAttachmentAccessor> agentAttachmentAccessors, IEnumerable<AttachmentAccessor> attachmentAccessors)
        {
            _agentAttachment = AgentAttachmentLink.Bind(agentAttachmentAccessors);
            _attachments = Bind(attachmentAccessors);
        }

        public IReadOnlyList<AgentAttachmentLink> AgentAttachments
        {
            get { return _agentAttachment; }
        }

        public IReadOnlyList<Attachment> Attachments
        {
            get { return _attachments; }
        }

        private static Attachment[] Bind(IEnumerable<AttachmentAccessor> accessors)
        {
            // The stored type is cast to AttachmentType without validation.
            return accessors.Select(accessor => new Attachment(accessor.Uid, (AttachmentType)accessor.Type, accessor.AttachmentBlob, accessor.Created)).ToArray();
        }

        private readonly AgentAttachmentLink[] _agentAttachment;
        private readonly Attachment[] _attachments;
    }
}
