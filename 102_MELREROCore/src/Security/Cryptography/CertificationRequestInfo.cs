namespace MELRERO.Core.Security.Cryptography {
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Security.Cryptography;
    using System.Security.Cryptography.X509Certificates;
    using System.Text;

    /// <summary>
    /// A PKCS#10 certification request (DER, or PEM/base64 text of it): its subject, public key,
    /// requested extensions and signature. Bad encodings throw <see cref="InvalidDataException"/>.
    /// </summary>
    public sealed class CertificationRequestInfo {
        private const String ExtensionRequestOid = "1.2.840.113549.1.9.14";

        private readonly Byte[] _rawData;
        private readonly Byte[] _signedPart;
        private readonly Byte[] _signature;
        private readonly String _signatureAlgorithm;
        private readonly X500DistinguishedName _subject;
        private readonly PublicKey _subjectPublicKeyInfo;
        private readonly X509ExtensionCollection _requestedExtensions = new X509ExtensionCollection();

        /// <summary>Parses the request.</summary>
        public CertificationRequestInfo(Byte[] rawData) {
            Argument.NotNullOrEmpty(rawData, "rawData");

            Byte[] data = ToDer(rawData);
            _rawData = data;

            Der.Element request = Expect(data, Der.Read(data, 0), Der.Sequence);
            List<Der.Element> parts = Der.Children(data, request);
            if (parts.Count != 3) {
                throw new InvalidDataException("A certification request has three parts.");
            }

            Der.Element info = Expect(data, parts[0], Der.Sequence);
            _signedPart = Der.Encoded(data, info);
            _signatureAlgorithm = Der.ReadOid(data, Der.Children(data, Expect(data, parts[1], Der.Sequence))[0]);
            Byte[] signatureBits = Der.Content(data, Expect(data, parts[2], Der.BitString));
            _signature = signatureBits.Skip(1).ToArray();

            List<Der.Element> fields = Der.Children(data, info);
            if (fields.Count < 3) {
                throw new InvalidDataException("The certification request information is incomplete.");
            }

            _subject = new X500DistinguishedName(Der.Encoded(data, Expect(data, fields[1], Der.Sequence)));

            List<Der.Element> keyInfo = Der.Children(data, Expect(data, fields[2], Der.Sequence));
            List<Der.Element> algorithm = Der.Children(data, Expect(data, keyInfo[0], Der.Sequence));
            var keyOid = new Oid(Der.ReadOid(data, algorithm[0]));
            Byte[] parameters = algorithm.Count > 1 ? Der.Encoded(data, algorithm[1]) : new Byte[] { 0x05, 0x00 };
            Byte[] keyBits = Der.Content(data, Expect(data, keyInfo[1], Der.BitString)).Skip(1).ToArray();
            _subjectPublicKeyInfo = new PublicKey(keyOid, new AsnEncodedData(keyOid, parameters), new AsnEncodedData(keyOid, keyBits));

            if (fields.Count > 3 && fields[3].Tag == 0xA0) {
                foreach (Der.Element attribute in Der.Children(data, fields[3])) {
                    List<Der.Element> attributeParts = Der.Children(data, Expect(data, attribute, Der.Sequence));
                    if (Der.ReadOid(data, attributeParts[0]) != ExtensionRequestOid) {
                        continue;
                    }

                    foreach (Der.Element extensions in Der.Children(data, Expect(data, attributeParts[1], Der.Set))) {
                        foreach (Der.Element extension in Der.Children(data, Expect(data, extensions, Der.Sequence))) {
                            _requestedExtensions.Add(ReadExtension(data, extension));
                        }
                    }
                }
            }
        }

        /// <summary>Gets the DER encoding of the request.</summary>
        public Byte[] RawData {
            get { return (Byte[])_rawData.Clone(); }
        }

        /// <summary>Gets the subject.</summary>
        public X500DistinguishedName Subject {
            get { return _subject; }
        }

        /// <summary>Gets the subject's public key.</summary>
        public PublicKey SubjectPublicKeyInfo {
            get { return _subjectPublicKeyInfo; }
        }

        /// <summary>Gets the extensions of the extension request attribute.</summary>
        public X509ExtensionCollection RequestedExtensions {
            get { return _requestedExtensions; }
        }

        /// <summary>Returns whether the request is signed with the key it names (RSA PKCS#1).</summary>
        public Boolean IsSignatureValid() {
            HashAlgorithmName? hash = _signatureAlgorithm.FromCompatibleRsaOid();
            if (hash == null) {
                return false;
            }

            try {
                var rsa = _subjectPublicKeyInfo.Key as RSA;
                return rsa != null && rsa.VerifyData(_signedPart, _signature, hash.Value, RSASignaturePadding.Pkcs1);
            }
            catch (CryptographicException) {
                return false;
            }
        }

        /// <summary>
        /// Returns whether the request asks for an extension like the given one: same OID and
        /// criticality, and the same key usages, the same set of enhanced key usages, or else the
        /// same encoding.
        /// </summary>
        public Boolean HasExtension(X509Extension extension) {
            Argument.NotNull(extension, "extension");

            foreach (X509Extension requested in _requestedExtensions) {
                if (requested.Oid.Value != extension.Oid.Value || requested.Critical != extension.Critical) {
                    continue;
                }

                if (extension.Oid.Value == Constants.KeyUsageOid) {
                    if (new X509KeyUsageExtension(requested, requested.Critical).KeyUsages == new X509KeyUsageExtension(extension, extension.Critical).KeyUsages) {
                        return true;
                    }
                }
                else if (extension.Oid.Value == Constants.ExtendedKeyUsageOid) {
                    var left = new X509EnhancedKeyUsageExtension(requested, requested.Critical).EnhancedKeyUsages.Cast<Oid>().Select(o => o.Value);
                    var right = new X509EnhancedKeyUsageExtension(extension, extension.Critical).EnhancedKeyUsages.Cast<Oid>().Select(o => o.Value);
                    if (new HashSet<String>(left).SetEquals(right)) {
                        return true;
                    }
                }
                else if (requested.RawData.SequenceEqual(extension.RawData)) {
                    return true;
                }
            }

            return false;
        }

        private static X509Extension ReadExtension(Byte[] data, Der.Element extension) {
            List<Der.Element> parts = Der.Children(data, extension);
            String oid = Der.ReadOid(data, parts[0]);
            Boolean critical = false;
            Int32 valueIndex = 1;
            if (parts.Count > 2 && parts[1].Tag == 0x01) {
                critical = data[parts[1].ContentOffset] != 0;
                valueIndex = 2;
            }

            return new X509Extension(oid, Der.Content(data, Expect(data, parts[valueIndex], Der.OctetString)), critical);
        }

        private static Der.Element Expect(Byte[] data, Der.Element element, Byte tag) {
            if (element.Tag != tag) {
                throw new InvalidDataException("Unexpected element in the certification request.");
            }

            return element;
        }

        private static Byte[] ToDer(Byte[] rawData) {
            if (rawData[0] == Der.Sequence) {
                return (Byte[])rawData.Clone();
            }

            // PEM or plain base64 text.
            String text = Encoding.ASCII.GetString(rawData);
            var base64 = new StringBuilder();
            foreach (String line in text.Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries)) {
                if (!line.StartsWith("-----", StringComparison.Ordinal)) {
                    base64.Append(line.Trim());
                }
            }

            try {
                return Convert.FromBase64String(base64.ToString());
            }
            catch (FormatException ex) {
                throw new InvalidDataException("The certification request is neither DER nor base64.", ex);
            }
        }
    }
}
