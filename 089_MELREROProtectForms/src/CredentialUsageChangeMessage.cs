namespace MELRERO.Protect.Forms
{
    using System.Collections.Generic;
    using MELRERO.Core;
    using MELRERO.Core.Messaging;
    using MELRERO.UI.Controllers.Credentials;

    /// <summary>
    /// Objects in the system that use credentials can raise this message type indicating one or more credentials
    /// got or no longer got used by those objects.
    /// </summary>
    public sealed class CredentialUsageChangeMessage : Message
    {
        /// <summary>
        /// Keeps the caller's collection without copying it, so handlers see the same instance.
        /// </summary>
        private readonly IReadOnlyCollection<CredentialUsageItem> _credentialUsageItems;

        /// <summary>
        /// The constructor.
        /// </summary>
        /// <param name="credentialUsageItems">
        /// Collection of <see cref="CredentialUsageItem"/> objects with update details.
        /// </param>
        public CredentialUsageChangeMessage(IReadOnlyCollection<CredentialUsageItem> credentialUsageItems)
        {
            // Null is rejected. An empty collection is accepted and means no usage changed.
            Argument.NotNull(credentialUsageItems, nameof(credentialUsageItems));
            _credentialUsageItems = credentialUsageItems;
        }

        /// <summary>
        /// Gets a <see cref="IReadOnlyCollection{CredentialUsageItem}"/> with the credential usage updates.
        /// </summary>
        public IReadOnlyCollection<CredentialUsageItem> CredentialUsageItems => _credentialUsageItems;
    }
}
