using System;
using System.Runtime.InteropServices;
using System.Security.Cryptography.X509Certificates;
using AMConsole.Properties;

namespace AMConsole.NativeInterop
{
    internal static class DigitalCertificateInterop
    {
        /// =======================================================================
        /// <summary>
        /// Opens the certificate file store and lets the user select certificates
        /// from it, or takes all of them.
        /// </summary>
        /// <param name="fileName">The certificate file's name.</param>
        /// <param name="selectedCertificates">Certificates contained in the file.</param>
        /// <param name="hwnd">The parent window.</param>
        /// <param name="importAll">set to true to import all certificates.</param>
        public static void BrowseFileStore(String fileName, out X509Certificate2Collection selectedCertificates,
                                           IntPtr hwnd, Boolean importAll)
        {
            IntPtr hProv = IntPtr.Zero; // Cryptographic service provider.
            // The store stays open while the X509Store wraps it and is closed only after that
            // wrapper is disposed. If the call fails the returned handle is zero, which the
            // X509Store constructor does not accept.
            IntPtr fileStore = CertificateNativeMethods.CertOpenStore(
                8, 17, hProv, 49152,
                fileName);
            
            using (X509Store store = new X509Store(fileStore))
            {
                X509Certificate2Collection certCollection = store.Certificates;
                // Display a dialog box to select the certificate
                if (!importAll)
                {
                    string caption = Resources.SelectCertificateCaption;
                    string text = Resources.SelectCertificateText;
                    // The result holds only what the user picked and may be empty when the dialog
                    // is cancelled.
                    selectedCertificates = X509Certificate2UI.SelectFromCollection(certCollection, caption, text,
                        X509SelectionFlag.MultiSelection, hwnd);
                }
                else // Import all certificates.
                {
                    // The whole collection of the store is returned without asking the user.
                    selectedCertificates = certCollection;
                }
                // Close the store.
            }
            CertificateNativeMethods.CertCloseStore(fileStore, 0);
        }
        
        /// =======================================================================
        /// <summary>
        /// Retrieves the certificate from a signed file.
        /// </summary>
        /// <param name="fileName">The signed file's name.</param>
        /// <param name="x509Cert">The file's certificate.</param>
        /// <returns>True if the certificate was acquired.</returns>
        public static Boolean ReadCertFromSignedFile(String fileName, out X509Certificate2 x509Cert)
        {
            Int32 dataSize = 0;
            x509Cert = null;
            
            IntPtr digitalCert = CertificateNativeMethods.CreateDigitalCertificate();

            Boolean status = true;
            
            // Get the certificate from the file.
            IntPtr ptrDataPointers = CertificateNativeMethods.ReadFromSignedFile(digitalCert, fileName, ref dataSize);
            
            // A data size of zero means no certificate was read, so the method returns false and
            // x509Cert stays null.
            if (dataSize == 0)
            {
                status = false;
            }
            
            if (status)
            {
                Byte[] certBuffer = new Byte[dataSize];
                x509Cert = new X509Certificate2();
                
                // Move Pointer data to the certBuffer.
                Marshal.Copy(ptrDataPointers, certBuffer, 0, dataSize);
                x509Cert.Import(certBuffer);
                CertificateNativeMethods.ReleaseCertificateData(ptrDataPointers);
            }
            
            // The native certificate object is deleted on both the success and the failure path.
            // An exception from Import skips this and the release above.
            CertificateNativeMethods.DeleteDigitalCertificate(digitalCert);

            return status;
        }
    }
}
