using System;

namespace MELRERO.Agent.Common
{
    /// <summary>The kinds of attachment a console queues for its agents. Sent as its number: keep the values.</summary>
    public enum AttachmentType
    {
        Unknown = 0,
        Certificate = 1,
        CertificateControl = 2,
    }

    /// <summary>A blob queued for agents, acknowledged by its id once an agent took it.</summary>
    public sealed class Attachment
    {
        private readonly byte[] _data;

        public Attachment(Guid id, AttachmentType attachmentType, byte[] data, DateTime created)
        {
            Id = id;
            AttachmentType = attachmentType;
            _data = data;
            Created = created;
        }

        public Guid Id { get; }

        public AttachmentType AttachmentType { get; }

        public byte[] Data => _data;

        /// <summary>The attachment's bytes, as stored.</summary>
        public byte[] GetData() => _data;

        public DateTime Created { get; }
    }
}
