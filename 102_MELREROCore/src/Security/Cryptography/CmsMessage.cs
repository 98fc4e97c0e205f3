namespace MELRERO.Core.Security.Cryptography {
    using System;
    using System.Security.Cryptography.Pkcs;
    using System.Security.Cryptography.X509Certificates;

    /// <summary>
    /// Signed CMS (PKCS#7) messages.
    /// </summary>
    public static class CmsMessage {

        /// <summary>Returns the content wrapped in a CMS message signed with the certificate's private key.</summary>
        public static Byte[] SignMessage(Byte[] content, X509Certificate2 signer) {
            Argument.NotNull(content, "content");
            Argument.NotNull(signer, "signer");

            var signedCms = new SignedCms(new ContentInfo(content), false);
            signedCms.ComputeSignature(new CmsSigner(SubjectIdentifierType.IssuerAndSerialNumber, signer) { IncludeOption = X509IncludeOption.EndCertOnly }, true);
            return signedCms.Encode();
        }
    }
}
