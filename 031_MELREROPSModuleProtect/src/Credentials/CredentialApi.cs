/*
 * Resolves a credential identifier to the stored enveloped credential for the current user. It
 * fetches the credential through a credential facade, then requires exactly one match whose
 * allowed subject key identifiers include the current user certificate's.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using MELRERO.BusinessObjects.Security;
using MELRERO.Data.Services.Credentials;
using MELRERO.PSModule.Protect.Properties;

namespace MELRERO.PSModule.Protect.Credentials
{
    internal static class CredentialApi
    {
        internal static async Task<EnvelopedCmsUserCredential> FindUserCredentialAsync(Guid credentialUid, CancellationToken cancellationToken)
        {
            // An empty identifier means no credential was chosen; callers turn the null result
            // into a null credential instead of failing.
            if (credentialUid == Guid.Empty)
            {
                return null;
            }

            ICredentialFacade credentialFacade = CredentialFacade.Create();

            var credentials = await credentialFacade.FindAsync(new[] { credentialUid }, cancellationToken).ConfigureAwait(false);

            // No match, several matches, or a credential not shared with the current certificate
            // all fail the same way.
            if (credentials.Count != 1 || !credentials[0].AllowedUserSubjectKeyIdentifiers.Contains(credentialFacade.UserCertificateManagerAdapter.GetCurrent().SubjectKeyIdentifier))
            {
                throw new InvalidOperationException(string.Format(CultureInfo.CurrentCulture, Resources.InvalidCredentialUniqueIdentifier_1, credentialUid));
            }

            return credentials[0];
        }
    }
}
