using System.Collections.Generic;

using MELRERO.Data.Services.Credentials;

namespace MELRERO.UI.Controllers.Credentials
{
    /// <summary>Container for a list of user credentials as well as the default credential.</summary>
    public sealed class UserCredentialState
    {
        /// <summary>
        /// The list and the default credential are stored as passed, with no null check or copy, so
        /// callers decide whether either may be null.
        /// </summary>
        private readonly IReadOnlyList<EnvelopedCmsUserCredentialItem> _credentials;
        private readonly EnvelopedCmsUserCredential _defaultCredential;

        /// <summary>Creates a new credential state.</summary>
        /// <param name="credentials">Credential list.</param>
        /// <param name="defaultCredential">Default credential.</param>
        internal UserCredentialState(IReadOnlyList<EnvelopedCmsUserCredentialItem> credentials, EnvelopedCmsUserCredential defaultCredential)
        {
            // Whoever builds the state owns the list; later changes to it show through
            // Credentials.
            _credentials = credentials;
            _defaultCredential = defaultCredential;
        }

        /// <summary>Gets the list of credentials.</summary>
        public IReadOnlyList<EnvelopedCmsUserCredentialItem> Credentials { get => _credentials; }

        /// <summary>Gets the default credential.</summary>
        public EnvelopedCmsUserCredential DefaultCredential { get => _defaultCredential; }
    }
}
