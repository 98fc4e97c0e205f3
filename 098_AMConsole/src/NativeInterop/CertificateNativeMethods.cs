using System;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;

namespace AMConsole.NativeInterop
{
    /// <summary>
    /// Reads the signer certificate of a signed file and opens certificate file stores.
    /// </summary>
    internal static class CertificateNativeMethods
    {
        /// <summary>
        /// Makes the reader object that ReadFromSignedFile works through; delete it with
        /// DeleteDigitalCertificate.
        /// </summary>
        internal static IntPtr CreateDigitalCertificate()
        {
            return Marshal.AllocHGlobal(IntPtr.Size);
        }

        /// <summary>
        /// Reads the certificate that signed the file (its Authenticode signer) and gives back its
        /// DER bytes in unmanaged memory, to be freed with ReleaseCertificateData. An unsigned or
        /// unreadable file gives a zero size and a null pointer.
        /// </summary>
        internal static IntPtr ReadFromSignedFile(IntPtr digitalCertificate, string fileName, ref int dataSize)
        {
            dataSize = 0;
            if (digitalCertificate == IntPtr.Zero || string.IsNullOrEmpty(fileName))
                return IntPtr.Zero;

            byte[] raw;
            try
            {
                raw = X509Certificate.CreateFromSignedFile(fileName).GetRawCertData();
            }
            catch (CryptographicException)
            {
                return IntPtr.Zero;
            }
            catch (System.IO.IOException)
            {
                return IntPtr.Zero;
            }

            if (raw == null || raw.Length == 0)
                return IntPtr.Zero;

            IntPtr data = Marshal.AllocHGlobal(raw.Length);
            Marshal.Copy(raw, 0, data, raw.Length);
            dataSize = raw.Length;
            return data;
        }

        internal static void ReleaseCertificateData(IntPtr certificateData)
        {
            if (certificateData != IntPtr.Zero)
                Marshal.FreeHGlobal(certificateData);
        }

        internal static void DeleteDigitalCertificate(IntPtr digitalCertificate)
        {
            if (digitalCertificate != IntPtr.Zero)
                Marshal.FreeHGlobal(digitalCertificate);
        }

        /// <summary>Opens a certificate store (crypt32 CertOpenStore), e.g. a file store.</summary>
        [DllImport("crypt32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        internal static extern IntPtr CertOpenStore(int storeProvider, int encodingType, IntPtr hCryptProv, int flags, string pvPara);

        /// <summary>Closes a store opened by CertOpenStore.</summary>
        [DllImport("crypt32.dll", SetLastError = true)]
        [return: MarshalAs(UnmanagedType.Bool)]
        internal static extern bool CertCloseStore(IntPtr hCertStore, int flags);
    }
}
