/*
 * Turns a UserCredential into a plain Credential by decrypting its stored password, optionally
 * while impersonating a Windows identity. The shorter overloads pass null for the certificate
 * manager, identity or user, leaving the defaults to the decryption call.
 */
namespace MELRERO.BusinessObjects.Security
{
    using System.Security.Principal;
    using MELRERO.Core;
    using MELRERO.Core.Security;
    using MELRERO.Data.Services.Credentials;

    public static class UserCredentialExtensions
    {
        public static Credential ToCredential(this UserCredential userCredential)
        {
            return ToCredential(userCredential, (IUserCertificateManagerAdapter) null, (CredentialUser) null);
        }

        public static Credential ToCredential(this UserCredential userCredential,
            IUserCertificateManagerAdapter certificateManagerAdapter, CredentialUser credentialUser)
        {
            return ToCredential(userCredential, certificateManagerAdapter, null, credentialUser);
        }

        public static Credential ToCredential(this UserCredential userCredential,
            IUserCertificateManagerAdapter certificateManagerAdapter,
            WindowsIdentity runAsIdentity, CredentialUser credentialUser)
        {
            Argument.NotNull(userCredential, "userCredential");

            if (runAsIdentity != null)
            {
                // Impersonation covers both the certificate lookup and the decryption, so both use
                // the given identity's token.
                return WindowsIdentity.RunImpersonated(runAsIdentity.AccessToken,
                    () => new Credential(userCredential.UserName, userCredential.Credential.ToSecureData(certificateManagerAdapter, credentialUser)));
            }

            // Without an identity, decryption runs as the current thread's identity, using the
            // certificate of the supplied or default user.
            return new Credential(userCredential.UserName, userCredential.Credential.ToSecureData(certificateManagerAdapter, credentialUser));
        }

        public static Credential ToCredential(this UserCredential userCredential,
            WindowsIdentity runAsIdentity)
        {
            return ToCredential(userCredential, (IUserCertificateManagerAdapter) null, runAsIdentity, (CredentialUser) null);
        }
    }
}
