/*
 * Extension methods that move a Credential between plain form and enveloped CMS form for one
 * recipient certificate. One encrypts the password to the recipient, while the other two decrypt
 * it with the recipient's private key. The user-level variant adds trace lines around the call it
 * delegates to.
 */
namespace MELRERO.BusinessObjects.Security
{
    using Trace = MELRERO.BusinessObjects.Trace;
    using System;
    using System.Security.Cryptography.X509Certificates;
    using MELRERO.Core;
    using MELRERO.Core.Security;
    using MELRERO.Core.Security.Cryptography;
    using MELRERO.Data.Services.Credentials;
    using MELRERO.Security;

    public static class EncryptedCredentialAdapter
    {
        public static Credential DecryptToCredential(
            this EnvelopedCmsUserCredential encryptedCredential, X509Certificate2 recipient)
        {
            Argument.NotNull(encryptedCredential, "encryptedCredential");

            // Logged before decryption so the attempt is recorded even when decryption throws; the
            // information line below is written only if it returns.
            Trace.Out().Verbose("'{0}' ({1} - SKI:{2}) is attempting to decrypt credential '{3}' - owned by: {4}",
                Environment.UserName,
                EnvironmentExtensions.GetUserSid(),
                recipient.GetSubjectKeyIdentifier(),
                encryptedCredential.Name,
                encryptedCredential.Owner.User);

            Credential value = encryptedCredential.Credential.DecryptToCredential(recipient);

            Trace.Out().Information("'{0}' has decrypted credential '{1}'.", Environment.UserName,
                encryptedCredential.Name);
            return value;
        }

        public static Credential DecryptToCredential(
            this EnvelopedCmsCredential encryptedCredential, X509Certificate2 recipient)
        {
            Argument.NotNull(encryptedCredential, "encryptedCredential");

            // The user name stays in clear; only the password blob needs the recipient certificate
            // to decrypt.
            return new Credential(encryptedCredential.UserName,
                encryptedCredential.GetEncryptedPassword().ToSecureData(recipient));
        }

        public static EnvelopedCmsCredential ToEnvelopedCmsCredential(
            this Credential credential, X509Certificate2 recipient)
        {
            Argument.NotNull(credential, "credential");

            return new EnvelopedCmsCredential(credential.UserName, credential.Password.ToEnvelopedCms(recipient));
        }
    }
}
