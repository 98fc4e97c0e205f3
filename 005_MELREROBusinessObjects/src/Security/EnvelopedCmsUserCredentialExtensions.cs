/*
 * Extension methods over stored user credentials: access checks against the allowed subject key
 * identifiers and the owner, classification of a user's access, and decryption into a Credential
 * or SecureData. Every ToCredential and ToSecureData overload ends in the EnvelopedCmsCredential
 * ToSecureData. That method supplies a default certificate manager and the current user when none
 * is given, finds that user's certificate by subject key identifier and decrypts the password with
 * it. ToCredential can run this decryption while impersonating a Windows identity.
 */
namespace MELRERO.BusinessObjects.Security
{
    using System;
    using System.Linq;
    using System.Security.Principal;
    using MELRERO.Core;
    using MELRERO.Core.Security;
    using MELRERO.Core.Security.Cryptography;
    using MELRERO.Data.Services.Credentials;
    using MELRERO.Security;

    public static class EnvelopedCmsUserCredentialExtensions
    {
        public static bool AccessGrantedTo(
            this EnvelopedCmsUserCredential envelopedCmsUserCredential,
            CredentialUser credentialUser)
        {
            Argument.NotNull(envelopedCmsUserCredential, "envelopedCmsUserCredential");
            Argument.NotNull(credentialUser, "credentialUser");

            // Case-insensitive match of the user's subject key identifier against the allowed
            // list; an empty list grants access to no one.
            return envelopedCmsUserCredential.AllowedUserSubjectKeyIdentifiers.Any(
                x => string.Equals(credentialUser.SubjectKeyIdentifier, x, StringComparison.OrdinalIgnoreCase));
        }

        public static bool IsOwnedByCurrentUser(this EnvelopedCmsUserCredential envelopedCmsUserCredential)
        {
            Argument.NotNull(envelopedCmsUserCredential, "envelopedCmsUserCredential");
            // Uses CredentialOwner's == operator against the owner context of the current caller.
            return envelopedCmsUserCredential.Owner == CredentialOwnerContext.GetCurrent();
        }

        public static UserCredentialAccessType ToAccessType(
            this EnvelopedCmsUserCredential envelopedCmsCredential, CredentialUser credentialUser)
        {
            Argument.NotNull(envelopedCmsCredential, "envelopedCmsCredential");
            Argument.NotNull(credentialUser, "credentialUser");

            // The adapter holds the LocalSystem SID text only for the console certificate; a user
            // with no matching certificate yields null and therefore Unknown.
            CredentialUserAdapter user = CredentialUserAdapter.Build(credentialUser);

            var sid = user.SecurityIdentifier != null
                ? new SecurityIdentifier(user.SecurityIdentifier)
                : null;

            if (sid == null)
            {
                return UserCredentialAccessType.Unknown;
            }

            // The owner test runs first, so an owner whose SID is LocalSystem is reported as
            // CurrentUser rather than Service.
            if (sid.Equals(envelopedCmsCredential.Owner.User))
            {
                return UserCredentialAccessType.CurrentUser;
            }

            if (sid.Equals(CredentialUserAdapter.ServiceSid))
            {
                return UserCredentialAccessType.Service;
            }

            return UserCredentialAccessType.OtherUser;
        }

        public static Credential ToCredential(this EnvelopedCmsUserCredential envelopedCmsUserCredential,
            CredentialUser credentialUser)
        {
            // The casts select the intended overload when passing null arguments.
            return ToCredential(envelopedCmsUserCredential, (IUserCertificateManagerAdapter) null, credentialUser);
        }

        public static Credential ToCredential(this EnvelopedCmsUserCredential envelopedCmsUserCredential,
            WindowsIdentity runAsIdentity)
        {
            return ToCredential(envelopedCmsUserCredential, (IUserCertificateManagerAdapter) null, runAsIdentity,
                (CredentialUser) null);
        }

        public static Credential ToCredential(this EnvelopedCmsUserCredential envelopedCmsUserCredential)
        {
            return ToCredential(envelopedCmsUserCredential, (IUserCertificateManagerAdapter) null, (CredentialUser) null);
        }

        public static Credential ToCredential(this EnvelopedCmsUserCredential envelopedCmsUserCredential,
            IUserCertificateManagerAdapter certificateManagerAdapter, CredentialUser credentialUser)
        {
            return ToCredential(envelopedCmsUserCredential, certificateManagerAdapter, null, credentialUser);
        }

        public static Credential ToCredential(this EnvelopedCmsUserCredential envelopedCmsUserCredential,
            IUserCertificateManagerAdapter certificateManagerAdapter, WindowsIdentity runAsIdentity,
            CredentialUser credentialUser)
        {
            Argument.NotNull(envelopedCmsUserCredential, "envelopedCmsUserCredential");

            if (runAsIdentity != null)
            {
                // Decryption runs under the given identity's token, so the certificate lookup and
                // private-key use happen as that identity.
                return WindowsIdentity.RunImpersonated(runAsIdentity.AccessToken,
                    () => new Credential(envelopedCmsUserCredential.UserName,
                        envelopedCmsUserCredential.Credential.ToSecureData(certificateManagerAdapter, credentialUser)));
            }

            return new Credential(envelopedCmsUserCredential.UserName,
                envelopedCmsUserCredential.Credential.ToSecureData(certificateManagerAdapter, credentialUser));
        }

        public static SecureData ToSecureData(this EnvelopedCmsUserCredential envelopedCmsCredential,
            IUserCertificateManagerAdapter certificateManagerAdapter, CredentialUser credentialUser)
        {
            Argument.NotNull(envelopedCmsCredential, "envelopedCmsCredential");
            return envelopedCmsCredential.Credential.ToSecureData(certificateManagerAdapter, credentialUser);
        }

        public static SecureData ToSecureData(this EnvelopedCmsUserCredential envelopedCmsCredential)
        {
            Argument.NotNull(envelopedCmsCredential, "envelopedCmsCredential");
            return envelopedCmsCredential.Credential.ToSecureData(null, null);
        }

        public static SecureData ToSecureData(this EnvelopedCmsUserCredential envelopedCmsCredential,
            IUserCertificateManagerAdapter certificateManagerAdapter)
        {
            Argument.NotNull(envelopedCmsCredential, "envelopedCmsCredential");
            return envelopedCmsCredential.Credential.ToSecureData(certificateManagerAdapter, null);
        }

        public static SecureData ToSecureData(this EnvelopedCmsCredential envelopedCmsCredential,
            IUserCertificateManagerAdapter certificateManagerAdapter, CredentialUser credentialUser)
        {
            Argument.NotNull(envelopedCmsCredential, "envelopedCmsCredential");

            // A default manager is created when none is given, and the manager's current user is
            // used when no user is given; for example, ToSecureData() with no arguments decrypts
            // with the certificate of whoever the manager reports as current.
            var manager = certificateManagerAdapter ?? UserCertificateManagerAdapter.Create();

            var user = credentialUser ?? manager.GetCurrent();

            // The certificate is disposed once the password has been decrypted into SecureData.
            using (var certificate = manager.Find(user.SubjectKeyIdentifier))
            {
                return envelopedCmsCredential.GetEncryptedPassword().ToSecureData(certificate);
            }
        }
    }
}
