using MELRERO.Core;
using MELRERO.Core.Security;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Security.Cryptography.Pkcs;
using System.Security.Cryptography.X509Certificates;

namespace MELRERO.Security;

public static class PasswordAdapter
{
    /// <summary>
    /// CMS content cannot be empty, so an empty secret is stored as these two marker bytes and
    /// turned back into zero bytes by Decode.
    /// </summary>
    private static readonly byte[] _emptyContent = new byte[2]
    {
        byte.MaxValue,
        byte.MaxValue
    };
    private const byte Marker = 255;

    /// <summary>
    /// Encodes the specified <paramref name="secureData"/> for multiple recipients.
    /// </summary>
    /// <remarks>
    /// The recipient certificate(s) must has an extended key usage attribute extension containing crypt-related OIDs.
    /// </remarks>
    /// <param name="secureData">secure data to encode</param>
    /// <param name="recipients">recipient(s)</param>
    /// <returns>encoded enveloped cms</returns>
    /// <exception cref="ArgumentNullException">
    /// <paramref name="secureData"/> or <paramref name="recipients"/> is null
    /// </exception>
    /// <exception cref="ArgumentOutOfRangeException">
    /// base length of <paramref name="recipients"/> less than or equal to 0
    /// </exception>
    public static byte[] ToEnvelopedCms(
        this SecureData secureData,
        params X509Certificate2[] recipients)
    {
        MELRERO.Core.Argument.NotNull<SecureData>(secureData, nameof (secureData));
        MELRERO.Core.Argument.NotNullOrEmpty<X509Certificate2[]>(recipients, nameof (recipients));
        // The plain bytes are held in a ZeroMemoryByteArray for the shortest span and released
        // when encryption is done.
        using (ZeroMemoryByteArray plainData = secureData.Unprotect())
        {
            ContentInfo contentInfo = new ContentInfo(EncodeIfEmpty(plainData.Value));
            // The content encryption algorithm is fixed by this OID; changing it changes what
            // readers of existing messages must support.
            AlgorithmIdentifier encryptionAlgorithmIdentifier = new AlgorithmIdentifier(Oid.FromOidValue("2.16.840.1.101.3.4.1.42", OidGroup.EncryptionAlgorithm));
            // Recipients are identified by subject key identifier, which is what CanDecrypt and
            // the migration's stored accesses match against.
            EnvelopedCms envelopedCms = new EnvelopedCms(SubjectIdentifierType.SubjectKeyIdentifier, contentInfo, encryptionAlgorithmIdentifier);
            CmsRecipientCollection cmsRecipientCollection = new CmsRecipientCollection(SubjectIdentifierType.SubjectKeyIdentifier, new X509Certificate2Collection(recipients));
            envelopedCms.Encrypt(cmsRecipientCollection);
            return envelopedCms.Encode();
        }
    }

    /// <summary>
    /// Decodes the specified <paramref name="envelopedCms"/> for the specific <paramref name="recipient"/>.
    /// </summary>
    /// <remarks>
    /// The recipient certificate must contain an extended key usage attribute with crypt-related OIDs.
    /// </remarks>
    /// <param name="envelopedCms">enveloped cms to decode</param>
    /// <param name="recipient">recipient to be used for decoding</param>
    /// <returns>decoded secure data</returns>
    /// <exception cref="ArgumentNullException">
    /// <paramref name="envelopedCms"/> or <paramref name="recipient"/> is null
    /// </exception>
    /// <exception cref="ArgumentOutOfRangeException">
    /// <paramref name="envelopedCms"/> has base length of <paramref name="envelopedCms"/> less than or equal to 0
    /// </exception>
    public static SecureData ToSecureData(this byte[] envelopedCms, X509Certificate2 recipient)
    {
        MELRERO.Core.Argument.NotNullOrEmpty<byte[]>(envelopedCms, nameof (envelopedCms));
        MELRERO.Core.Argument.NotNull<X509Certificate2>(recipient, nameof (recipient));
        EnvelopedCms decodedCms = new EnvelopedCms();
        decodedCms.Decode(envelopedCms);
        X509Certificate2Collection extraStore = new X509Certificate2Collection(recipient);
        // Only the given certificate is offered as extra key material for decryption; a
        // certificate it cannot match makes Decrypt throw.
        decodedCms.Decrypt(extraStore);
        // Undoes EncodeIfEmpty, so a stored two-byte marker comes back as an empty secret.
        using (ZeroMemoryByteArray secureMessage = Decode(decodedCms.ContentInfo.Content))
            return new SecureData(secureMessage);
    }

    /// <summary>
    /// Updates the recipient of the specified <paramref name="envelopedCms"/> using cryptographic material of
    /// the specified <paramref name="certificateToDecrypt"/>.
    /// </summary>
    /// <remarks>
    /// The certificate must contain an extended key usage attribute extension with crypt-related OIDs.
    /// </remarks>
    /// <param name="envelopedCms">the enveloped cms to be updated</param>
    /// <param name="certificateToDecrypt">the certificate(s) to decrypt the enveloped cms</param>
    /// <param name="recipients">the new recipient(s)</param>
    /// <returns>the enveloped cms for the specified <paramref name="recipients"/></returns>
    /// <exception cref="ArgumentNullException">
    /// <paramref name="envelopedCms"/>, <paramref name="certificateToDecrypt"/> or <paramref name="recipients"/> is null
    /// </exception>
    /// <exception cref="ArgumentOutOfRangeException">
    /// <paramref name="envelopedCms"/> has base length of <paramref name="envelopedCms"/> less than or equal to 0
    /// </exception>
    public static byte[] UpdateCmsRecipients(
        byte[] envelopedCms,
        X509Certificate2 certificateToDecrypt,
        IReadOnlyCollection<X509Certificate2> recipients)
    {
        MELRERO.Core.Argument.NotNull<byte[]>(envelopedCms, nameof (envelopedCms));
        MELRERO.Core.Argument.NotNull<X509Certificate2>(certificateToDecrypt, nameof (certificateToDecrypt));
        MELRERO.Core.Argument.NotNull<IReadOnlyCollection<X509Certificate2>>(recipients, nameof (recipients));
        EnvelopedCms decodedCms = new EnvelopedCms();
        decodedCms.Decode(envelopedCms);
        X509Certificate2Collection extraStore = new X509Certificate2Collection(certificateToDecrypt);
        // This decrypt checks that the certificate can open the message; the content is then
        // decoded again by ToSecureData.
        decodedCms.Decrypt(extraStore);
        // Recipients are rebuilt from scratch, so any earlier recipient not listed here loses
        // access.
        return ToEnvelopedCms(ToSecureData(envelopedCms, certificateToDecrypt), Enumerable.ToArray<X509Certificate2>(recipients));
    }

    private static ZeroMemoryByteArray Decode(byte[] content)
    {
        // Only the exact two bytes 0xFF 0xFF count as empty; a real two-byte secret with those
        // bytes would also be read back as empty.
        return content.Length != 2 || content[0] != byte.MaxValue || content[1] != byte.MaxValue ? new ZeroMemoryByteArray(content) : new ZeroMemoryByteArray(0);
    }

    private static byte[] EncodeIfEmpty(byte[] content)
    {
        return content.Length != 0 ? content : PasswordAdapter._emptyContent;
    }
}
