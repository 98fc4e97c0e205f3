namespace MELRERO.Core.Security.Cryptography {
    using System;
    using System.Security.Cryptography;

    /// <summary>
    /// Helpers for <see cref="HashAlgorithmName"/>.
    /// </summary>
    public static class HashAlgorithmNameExtensions {

        /// <summary>
        /// Returns the hash algorithm of an RSA PKCS#1 signature algorithm OID (for example
        /// 1.2.840.113549.1.1.11, sha256RSA, gives SHA256); null for any other OID.
        /// </summary>
        public static HashAlgorithmName? FromCompatibleRsaOid(this String signatureAlgorithmOid) {
            switch (signatureAlgorithmOid) {
                case "1.2.840.113549.1.1.4":
                    return HashAlgorithmName.MD5;
                case "1.2.840.113549.1.1.5":
                case "1.3.14.3.2.29":
                    return HashAlgorithmName.SHA1;
                case "1.2.840.113549.1.1.11":
                    return HashAlgorithmName.SHA256;
                case "1.2.840.113549.1.1.12":
                    return HashAlgorithmName.SHA384;
                case "1.2.840.113549.1.1.13":
                    return HashAlgorithmName.SHA512;
                default:
                    return null;
            }
        }
    }
}
