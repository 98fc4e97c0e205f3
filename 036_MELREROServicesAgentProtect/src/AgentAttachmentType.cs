namespace MELRERO.AgentManagement.v30.Models
{
    /// <summary>
    /// The kinds of attachment agents send to their console through the cloud (<see cref="MELRERO.AgentCommon.v30.Models.Attachment.AttachmentType"/>
    /// carries the number).
    /// </summary>
    public static class AgentAttachmentType
    {
        /// <summary>The agent asks for a new certificate; the data is its certificate request.</summary>
        public const int RecertificationRequest = 1;

        /// <summary>The agent reports the certificate it now uses; the data is the certificate.</summary>
        public const int CertificateUpdate = 2;
    }
}
