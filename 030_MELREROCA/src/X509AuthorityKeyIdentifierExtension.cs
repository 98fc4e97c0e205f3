using System;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;

namespace MELRERO.CA
{
    /// <summary>
    /// The authority key identifier extension (2.5.29.35) of a certificate: the key identifier of
    /// the key that signed it, in the same upper-case hex form that
    /// <see cref="X509SubjectKeyIdentifierExtension.SubjectKeyIdentifier"/> gives, so the two can be
    /// compared to find the issuer.
    /// </summary>
    public sealed class X509AuthorityKeyIdentifierExtension : X509Extension
    {
        private const string AuthorityKeyIdentifierOid = "2.5.29.35";

        public X509AuthorityKeyIdentifierExtension(AsnEncodedData encodedExtension, bool critical)
            : base(AuthorityKeyIdentifierOid, encodedExtension?.RawData, critical)
        {
            AuthorityKeyIdentifier = DecodeKeyIdentifier(RawData);
        }

        /// <summary>The key identifier in hex, or null when the extension carries none.</summary>
        public string AuthorityKeyIdentifier { get; }

        // AuthorityKeyIdentifier ::= SEQUENCE { keyIdentifier [0] IMPLICIT OCTET STRING OPTIONAL, ... }
        private static string DecodeKeyIdentifier(byte[] der)
        {
            if (der == null || der.Length < 2 || der[0] != 0x30)
            {
                throw new CryptographicException("The authority key identifier extension is not a sequence.");
            }

            int offset = 1;
            int sequenceLength = ReadLength(der, ref offset);
            int end = Math.Min(der.Length, offset + sequenceLength);
            while (offset < end)
            {
                byte tag = der[offset++];
                int length = ReadLength(der, ref offset);
                if (tag == 0x80)
                {
                    var hex = new StringBuilder(length * 2);
                    for (int i = 0; i < length; i++)
                    {
                        hex.Append(der[offset + i].ToString("X2"));
                    }

                    return hex.ToString();
                }

                offset += length;
            }

            return null;
        }

        private static int ReadLength(byte[] der, ref int offset)
        {
            if (offset >= der.Length)
            {
                throw new CryptographicException("The authority key identifier extension is truncated.");
            }

            int first = der[offset++];
            if (first < 0x80)
            {
                return first;
            }

            int count = first & 0x7F;
            if (count == 0 || count > 4 || offset + count > der.Length)
            {
                throw new CryptographicException("The authority key identifier extension has a bad length.");
            }

            int length = 0;
            for (int i = 0; i < count; i++)
            {
                length = (length << 8) | der[offset++];
            }

            if (length < 0 || offset + length > der.Length)
            {
                throw new CryptographicException("The authority key identifier extension has a bad length.");
            }

            return length;
        }
    }
}
