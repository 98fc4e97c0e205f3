namespace MELRERO.Core.Security.Cryptography {
    using System;

    /// <summary>
    /// Object identifiers of the certificate extensions and algorithms the CA code uses.
    /// </summary>
    public static class Constants {
        /// <summary>Authority key identifier extension.</summary>
        public const String AuthorityKeyIdentifierOid = "2.5.29.35";

        /// <summary>Basic constraints extension.</summary>
        public const String BasicConstraints2Oid = "2.5.29.19";

        /// <summary>Enhanced (extended) key usage extension.</summary>
        public const String ExtendedKeyUsageOid = "2.5.29.37";

        /// <summary>Key usage extension.</summary>
        public const String KeyUsageOid = "2.5.29.15";

        /// <summary>Previous CA certificate hash extension (certificate services).</summary>
        public const String PreviousCACertificateExtensionOid = "1.3.6.1.4.1.311.21.2";

        /// <summary>The sha1RSA signature algorithm.</summary>
        public const String RsaSha1 = "1.2.840.113549.1.1.5";

        /// <summary>Subject alternative name extension.</summary>
        public const String SubjectAlternativeName2Oid = "2.5.29.17";

        /// <summary>Subject key identifier extension.</summary>
        public const String SubjectKeyIdentifierOid = "2.5.29.14";

        /// <summary>Extended key usage purposes.</summary>
        public static class KeyUsages {
            /// <summary>TLS server authentication.</summary>
            public const String ServerAuthentication = "1.3.6.1.5.5.7.3.1";

            /// <summary>TLS client authentication.</summary>
            public const String ClientAuthentication = "1.3.6.1.5.5.7.3.2";
        }
    }
}
