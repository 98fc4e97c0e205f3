/*
 * Extracts the signing certificate from a signed file through native calls: a native certificate
 * object reads the file, the returned bytes are copied into managed memory and imported as an
 * X509Certificate2, then both native resources are released. A second method returns that
 * certificate's raw bytes as Base64.
 */
using System;
using System.Runtime.InteropServices;
using System.Security.Cryptography.X509Certificates;

namespace AcObjectModel
{
    /// <summary>
    /// Digital certificate wrapper.
    /// </summary>
    public static class DigitalCertificate
    {
        /// <summary>
        /// Reads the certificate from a signed file.
        /// </summary>
        /// <param name="fileName">The file name.</param>
        internal static System.Security.Cryptography.X509Certificates.X509Certificate2
            ReadCertFromSignedFile(string fileName)
        {
            IntPtr pDigitalCert =
                CertificateNativeMethods.CreateDigitalCertificate();
            var certificateDataLength = 0;

            IntPtr pCertificateData =
                CertificateNativeMethods.ReadFromSignedFile(
                pDigitalCert, fileName, out certificateDataLength);

            // A zero length means no certificate data came back, so no import is attempted.
            if (certificateDataLength == 0)
            {
                throw new InvalidOperationException(Properties.Resource.UnableToReadCertificate);
            }

            // Copy the bytes out before the release calls below, since the native buffer is freed
            // there.
            byte[] certData = new byte[certificateDataLength];
            Marshal.Copy(pCertificateData, certData, 0, certificateDataLength);
            var cert = new X509Certificate2();
            cert.Import(certData);
            CertificateNativeMethods.ReleaseCertificateData(pCertificateData);
            CertificateNativeMethods.DeleteDigitalCertificate(pDigitalCert);
            return cert;
        }

        /// <summary>
        /// Reads the base64 cert from signed file.
        /// </summary>
        /// <param name="fileName">The file name.</param>
        internal static string ReadBase64CertFromSignedFile(string fileName)
        {
            // GetRawCertData gives the encoded certificate bytes, which are turned into Base64
            // text.
            var cert = ReadCertFromSignedFile(fileName);
            return Convert.ToBase64String(cert.GetRawCertData());
        }
    }
}
