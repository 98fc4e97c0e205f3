/*
 * Builds DER bytes for X.509 v3 certificates and PKCS#10 requests by nesting Der.Encode calls,
 * then signs them with an RSA key using PKCS#1 v1.5 padding. Certificate and SigningRequest each
 * assemble a to-be-signed body and pass it to Sign, which wraps the body, the algorithm identifier
 * and the signature in an outer SEQUENCE. The helpers encode OIDs, unsigned integers, bit strings,
 * times and extension lists. The output of SubjectPublicKeyInfo feeds both certificate building
 * and SubjectKeyIdentifier. The only shared state is constant bytes.
 */
namespace MELRERO.Core.Security.Cryptography {
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using System.Security.Cryptography;
    using System.Security.Cryptography.X509Certificates;
    using System.Text;

    /// <summary>
    /// DER encoding of X.509 v3 certificates and PKCS#10 requests signed with RSA (PKCS#1).
    /// </summary>
    internal static class X509Builder {
        private const String RsaEncryptionOid = "1.2.840.113549.1.1.1";
        private const String ExtensionRequestOid = "1.2.840.113549.1.9.14";
        /// <summary>
        /// The DER NULL value (tag 0x05, length 0), used as the parameters of RSA algorithm
        /// identifiers.
        /// </summary>
        private static readonly Byte[] Null = { 0x05, 0x00 };

        /// <summary>Encodes a certificate for the subject and public key, signed by the issuer's key.</summary>
        internal static Byte[] Certificate(X500DistinguishedName issuer, X500DistinguishedName subject, Byte[] subjectPublicKeyInfo, Byte[] serialNumber,
            DateTime notBefore, DateTime notAfter, IEnumerable<X509Extension> extensions, RSA signer, HashAlgorithmName hashAlgorithm) {
            // The same identifier goes inside the signed body and into the outer wrapper, so the
            // two copies always match.
            Byte[] algorithm = SignatureAlgorithm(hashAlgorithm);
            var fields = new List<Byte[]> {
                Der.Encode(0xA0, Der.Encode(Der.Integer, new Byte[] { 2 })),
                Integer(serialNumber),
                algorithm,
                issuer.RawData,
                Der.Encode(Der.Sequence, new[] { Time(notBefore), Time(notAfter) }),
                subject.RawData,
                subjectPublicKeyInfo
            };

            // The extensions are enumerated once; when there are none, the [3] field is left out
            // entirely.
            X509Extension[] list = extensions.ToArray();
            if (list.Length > 0) {
                fields.Add(Der.Encode(0xA3, Extensions(list)));
            }

            return Sign(Der.Encode(Der.Sequence, fields), algorithm, signer, hashAlgorithm);
        }

        /// <summary>Encodes a PKCS#10 request for the subject and key, with the extensions as an extension request.</summary>
        internal static Byte[] SigningRequest(X500DistinguishedName subject, RSA key, HashAlgorithmName hashAlgorithm, IEnumerable<X509Extension> extensions) {
            X509Extension[] list = extensions.ToArray();
            var attributes = new List<Byte[]>();
            if (list.Length > 0) {
                // The extensionRequest attribute is a SEQUENCE of the OID and a SET that holds one
                // SEQUENCE of extensions.
                attributes.Add(Der.Encode(Der.Sequence, new[] { Oid(ExtensionRequestOid), Der.Encode(Der.Set, Extensions(list)) }));
            }

            // The body starts with version 0, the only PKCS#10 version.
            Byte[] info = Der.Encode(Der.Sequence, new[] {
                Der.Encode(Der.Integer, new Byte[] { 0 }),
                subject.RawData,
                SubjectPublicKeyInfo(key),
                Der.Encode(0xA0, attributes)
            });
            // The request is signed with the key it carries, which proves possession of the
            // private key.
            return Sign(info, SignatureAlgorithm(hashAlgorithm), key, hashAlgorithm);
        }

        /// <summary>Encodes the SubjectPublicKeyInfo of the RSA key.</summary>
        internal static Byte[] SubjectPublicKeyInfo(RSA key) {
            // Passing false exports only the public modulus and exponent.
            RSAParameters parameters = key.ExportParameters(false);
            // The PKCS#1 RSAPublicKey SEQUENCE becomes the content of the BIT STRING below.
            Byte[] publicKey = Der.Encode(Der.Sequence, new[] { Integer(parameters.Modulus), Integer(parameters.Exponent) });
            return Der.Encode(Der.Sequence, new[] {
                Der.Encode(Der.Sequence, new[] { Oid(RsaEncryptionOid), Null }),
                BitString(publicKey)
            });
        }

        /// <summary>Encodes the SubjectPublicKeyInfo of the public key.</summary>
        internal static Byte[] SubjectPublicKeyInfo(PublicKey key) {
            // Missing or empty algorithm parameters are encoded as DER NULL, which matches the RSA
            // form above.
            Byte[] parameters = key.EncodedParameters == null || key.EncodedParameters.RawData == null || key.EncodedParameters.RawData.Length == 0
                ? Null : key.EncodedParameters.RawData;
            return Der.Encode(Der.Sequence, new[] {
                Der.Encode(Der.Sequence, new[] { Oid(key.Oid.Value), parameters }),
                BitString(key.EncodedKeyValue.RawData)
            });
        }

        /// <summary>Returns a subject key identifier extension: the SHA-1 hash of the public key bits.</summary>
        internal static X509Extension SubjectKeyIdentifier(Byte[] subjectPublicKeyInfo) {
            // Reads the outer SEQUENCE, then takes its second child, the subjectPublicKey BIT
            // STRING.
            Der.Element spki = Der.Read(subjectPublicKeyInfo, 0);
            Der.Element bits = Der.Children(subjectPublicKeyInfo, spki)[1];
            using (SHA1 sha1 = SHA1.Create()) {
                // Skipping the first content byte (the unused-bits count) hashes only the key
                // bits: a 271-byte content hashes 270 bytes.
                Byte[] hash = sha1.ComputeHash(subjectPublicKeyInfo, bits.ContentOffset + 1, bits.ContentLength - 1);
                return new X509Extension(Constants.SubjectKeyIdentifierOid, Der.Encode(Der.OctetString, hash), false);
            }
        }

        /// <summary>Returns an authority key identifier extension naming the key identifier.</summary>
        internal static X509Extension AuthorityKeyIdentifier(Byte[] keyIdentifier) {
            // The key identifier is the [0] implicit field, tag 0x80, inside a SEQUENCE; the
            // extension is marked non-critical.
            return new X509Extension(Constants.AuthorityKeyIdentifierOid, Der.Encode(Der.Sequence, Der.Encode(0x80, keyIdentifier)), false);
        }

        /// <summary>Returns a copy of the certificate joined to the private key.</summary>
        internal static X509Certificate2 AttachPrivateKey(X509Certificate2 certificate, RSA key) {
            try {
                // The result is a new certificate object; the certificate passed in keeps no key.
                return certificate.CopyWithPrivateKey(key);
            }
            catch (Exception ex) when (ex is PlatformNotSupportedException || ex is NotImplementedException || ex is NotSupportedException) {
                // Runtimes without CopyWithPrivateKey take the key through the PrivateKey property.
                var copy = new X509Certificate2(certificate.RawData);
                copy.PrivateKey = key;
                return copy;
            }
        }

        /// <summary>
        /// Needs at least two arcs; a non-numeric arc throws from Int64.Parse. The first two arcs
        /// share one value, first*40+second: "1.2.840" gives 42 (0x2A), then 840 encodes as 0x86
        /// 0x48.
        /// </summary>
        internal static Byte[] Oid(String value) {
            String[] parts = value.Split('.');
            var bytes = new List<Byte>();
            Int64 first = Int64.Parse(parts[0], CultureInfo.InvariantCulture) * 40 + Int64.Parse(parts[1], CultureInfo.InvariantCulture);
            AppendBase128(bytes, first);
            for (Int32 i = 2; i < parts.Length; i++) {
                AppendBase128(bytes, Int64.Parse(parts[i], CultureInfo.InvariantCulture));
            }

            return Der.Encode(Der.ObjectIdentifier, bytes.ToArray());
        }

        /// <summary>
        /// The low 7-bit group is pushed first without the continuation bit. Higher groups get
        /// 0x80, and the stack yields them most significant first. A zero value gives a single
        /// 0x00.
        /// </summary>
        private static void AppendBase128(List<Byte> bytes, Int64 value) {
            var groups = new Stack<Byte>();
            groups.Push((Byte)(value & 0x7F));
            value >>= 7;
            while (value > 0) {
                groups.Push((Byte)(0x80 | (value & 0x7F)));
                value >>= 7;
            }

            bytes.AddRange(groups);
        }

        /// <summary>
        /// Leading zero bytes are stripped, but at least one byte is always kept. The input needs
        /// at least one byte.
        /// </summary>
        private static Byte[] Integer(Byte[] unsignedBigEndian) {
            Int32 start = 0;
            while (start < unsignedBigEndian.Length - 1 && unsignedBigEndian[start] == 0) {
                start++;
            }

            var content = new List<Byte>();
            // A set top bit would make the value negative in two's complement, so a 0x00 is put in
            // front: {0x00,0x00,0x80} becomes content {0x00,0x80}.
            if ((unsignedBigEndian[start] & 0x80) != 0) {
                content.Add(0);
            }

            content.AddRange(unsignedBigEndian.Skip(start));
            return Der.Encode(Der.Integer, content.ToArray());
        }

        private static Byte[] BitString(Byte[] bits) {
            // The first content byte is 0, meaning no unused bits; the data is copied after it.
            var content = new Byte[bits.Length + 1];
            Buffer.BlockCopy(bits, 0, content, 1, bits.Length);
            return Der.Encode(Der.BitString, content);
        }

        private static Byte[] Time(DateTime value) {
            // An Unspecified value is taken as already UTC, and a Local value is converted. Years
            // 1950 through 2049 use UTCTime (tag 0x17) with two digits; all other years use
            // GeneralizedTime (tag 0x18).
            DateTime utc = value.Kind == DateTimeKind.Unspecified ? DateTime.SpecifyKind(value, DateTimeKind.Utc) : value.ToUniversalTime();
            return utc.Year >= 1950 && utc.Year < 2050
                ? Der.Encode(0x17, Encoding.ASCII.GetBytes(utc.ToString("yyMMddHHmmss", CultureInfo.InvariantCulture) + "Z"))
                : Der.Encode(0x18, Encoding.ASCII.GetBytes(utc.ToString("yyyyMMddHHmmss", CultureInfo.InvariantCulture) + "Z"));
        }

        private static Byte[] Extensions(IEnumerable<X509Extension> extensions) {
            return Der.Encode(Der.Sequence, extensions.Select(extension => {
                var parts = new List<Byte[]> { Oid(extension.Oid.Value) };
                if (extension.Critical) {
                    // BOOLEAN TRUE is written literally; non-critical extensions omit the field,
                    // since DER leaves out DEFAULT FALSE.
                    parts.Add(new Byte[] { 0x01, 0x01, 0xFF });
                }

                // The RawData becomes the extnValue OCTET STRING.
                parts.Add(Der.Encode(Der.OctetString, extension.RawData));
                return Der.Encode(Der.Sequence, parts);
            }));
        }

        /// <summary>
        /// Each supported hash selects its own signature OID, and any other hash throws. The
        /// parameters are always NULL.
        /// </summary>
        private static Byte[] SignatureAlgorithm(HashAlgorithmName hashAlgorithm) {
            String oid;
            if (hashAlgorithm == HashAlgorithmName.SHA256) {
                oid = "1.2.840.113549.1.1.11";
            }
            else if (hashAlgorithm == HashAlgorithmName.SHA384) {
                oid = "1.2.840.113549.1.1.12";
            }
            else if (hashAlgorithm == HashAlgorithmName.SHA512) {
                oid = "1.2.840.113549.1.1.13";
            }
            else if (hashAlgorithm == HashAlgorithmName.SHA1) {
                oid = Constants.RsaSha1;
            }
            else {
                throw new ArgumentOutOfRangeException("hashAlgorithm", hashAlgorithm.Name, "Only SHA-1 and SHA-2 RSA signatures are supported.");
            }

            return Der.Encode(Der.Sequence, new[] { Oid(oid), Null });
        }

        private static Byte[] Sign(Byte[] toBeSigned, Byte[] algorithm, RSA key, HashAlgorithmName hashAlgorithm) {
            // SignData hashes the body with the given algorithm before signing, so this hash must
            // match the OID in the algorithm identifier.
            Byte[] signature = key.SignData(toBeSigned, hashAlgorithm, RSASignaturePadding.Pkcs1);
            return Der.Encode(Der.Sequence, new[] { toBeSigned, algorithm, BitString(signature) });
        }
    }
}
