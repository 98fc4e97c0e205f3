using System.Collections.Generic;
using System.Linq;
using System.Security.Principal;
using MELRERO.Data.Services.Credentials;

namespace MELRERO.Services.Api.Protect
{
    public sealed partial class CredentialsController
    {
        /// <summary>
        /// The credential users of the named Windows accounts (DOMAIN\user or user@domain). An account that does
        /// not exist throws IdentityNotMappedException, a <see cref="System.SystemException"/>, so the caller
        /// rejects the whole request.
        /// </summary>
        private CredentialUser[] LookupUsersByUsername(IEnumerable<string> userNames)
        {
            return userNames
                .Select(userName => (SecurityIdentifier)new NTAccount(userName).Translate(typeof(SecurityIdentifier)))
                .Select(sid => _credentialFacade.UserCertificateManagerAdapter.GetFor(sid))
                .ToArray();
        }
    }
}
