/*
 * Checks whether a certificate could open an enveloped CMS message without decrypting it. The
 * certificate must expose an RSA private key, and the decoded message must list a recipient
 * identified by that certificate's subject key identifier.
 */
using MELRERO.Core;
using MELRERO.Core.Security.Cryptography;
using System;
using System.Linq;
using System.Security.Cryptography;
using System.Security.Cryptography.Pkcs;

namespace MELRERO.Security;

public static class EnvelopedCmsExtensions
{
    /// <summary>
    /// Determines if the message can be decrypted by <paramref name="accessToCheck"/>.
    /// </summary>
    /// <param name="encodedMessage">enveloped cms to check</param>
    /// <param name="accessToCheck">certificate to check access</param>
    /// <returns>true if <paramref name="accessToCheck"/> has access, false otherwise</returns>
    public static bool CanDecrypt(byte[] encodedMessage, System.Security.Cryptography.X509Certificates.X509Certificate2 accessToCheck)
    {
        MELRERO.Core.Argument.NotNull<byte[]>(encodedMessage, nameof (encodedMessage));
        MELRERO.Core.Argument.NotNull<System.Security.Cryptography.X509Certificates.X509Certificate2>(accessToCheck, nameof (accessToCheck));
        // A missing RSA private key, or one that cannot be read, means no access. The key is
        // fetched only to test for it and is disposed straight away.
        try
        {
            using RSA rsaPrivateKey = System.Security.Cryptography.X509Certificates.RSACertificateExtensions.GetRSAPrivateKey(accessToCheck);
            if (rsaPrivateKey == null)
                return false;
        }
        catch (CryptographicException)
        {
            return false;
        }
        EnvelopedCms envelopedCms = new EnvelopedCms();
        // Decode throws CryptographicException for malformed input, and unlike the key check
        // above, that exception is not caught here.
        envelopedCms.Decode(encodedMessage);
        EnvelopedCms cms = envelopedCms;
        // Recipients identified by issuer and serial number never match. Subject key identifiers
        // are compared as strings ignoring case, so "0A1B" and "0a1b" match.
        Func<RecipientInfo, bool> fIsSubjKeyIdentifierRecipient = recipient => recipient.RecipientIdentifier.Type == SubjectIdentifierType.SubjectKeyIdentifier && string.Equals((string) recipient.RecipientIdentifier.Value, X509Certificate2Extensions.GetSubjectKeyIdentifier(accessToCheck), StringComparison.OrdinalIgnoreCase);
        return Enumerable.Any<System.Security.Cryptography.Pkcs.RecipientInfo>(Enumerable.Cast<System.Security.Cryptography.Pkcs.RecipientInfo>(cms.RecipientInfos), fIsSubjKeyIdentifierRecipient);
    }
}
