using System.Collections.Generic;
using System.Linq;
using MELRERO.Core;
using MELRERO.Data.Services.Credentials;

namespace MELRERO.UI.Controllers.Credentials
{
    /// <summary>
    /// Holds the state when sharing or unsharing credentials.
    /// </summary>
    public sealed class ShareCredentialsInputState
    {
        #region Fields

        readonly IReadOnlyList<CredentialUser> _allowedUsers;
        readonly EnvelopedCmsUserCredentialItem _credential;

        #endregion

        #region Constructors

        /// <summary>
        /// Constructs a new instance of <see cref="ShareCredentialsInputState"/>.
        /// </summary>
        /// <param name="credential">The credential to share.</param>
        public ShareCredentialsInputState(EnvelopedCmsUserCredentialItem credential)
        {
            Argument.NotNull(credential, nameof(credential));

            _credential = credential;
            // Snapshot taken once at construction; later changes to the credential's allowed users
            // are not reflected.
            _allowedUsers = credential.UserCredential.AllowedUserSubjectKeyIdentifiers.Select(ski => new CredentialUser(ski)).ToArray();
        }
        #endregion

        #region Properties

        /// <summary>
        /// Gets the users that currently have access to this credential.
        /// </summary>
        public IReadOnlyList<CredentialUser> AllowedUsers => _allowedUsers;

        /// <summary>
        /// Gets the credential.
        /// </summary>
        public EnvelopedCmsCredential Credential => _credential.UserCredential.Credential;

        /// <summary>
        /// Gets the name of the credential.
        /// </summary>
        public string CredentialName => _credential.Name;

        /// <summary>
        /// Gets the ID of the credential.
        /// </summary>
        public System.Guid Id => _credential.Id;

        /// <summary>
        /// Gets whether the credential is shared with the service.
        /// </summary>
        public bool IsSharedWithService => _credential.IsSharedWithService;

        #endregion
    }
}
