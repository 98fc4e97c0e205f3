using System;

namespace MELRERO.Services.Api.Protect.Models
{
    /// <summary>
    /// The pair of credentials a discovery filter uses: the administrative one for machine operations and the
    /// container one for reading the container (e.g. AD OU attributes). Null means the default saved credential.
    /// </summary>
    public sealed class CredentialIds
    {
        public CredentialIds()
        {
        }

        internal CredentialIds(Guid? adminCredentialId, Guid? containerCredentialId)
        {
            AdminCredentialId = adminCredentialId;
            ContainerCredentialId = containerCredentialId;
        }

        public Guid? AdminCredentialId { get; set; }

        public Guid? ContainerCredentialId { get; set; }

        /// <summary>
        /// Whether either credential is given.
        /// </summary>
        internal bool HasCredentials() => AdminCredentialId.HasValue || ContainerCredentialId.HasValue;
    }
}
