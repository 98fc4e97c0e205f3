namespace MELRERO.Core.Security.Cryptography {
    using System;
    using System.ComponentModel;
    using System.Runtime.InteropServices;
    using System.Security.Cryptography.X509Certificates;
    using Microsoft.Win32;

    /// <summary>
    /// Helpers for <see cref="X509Store"/>.
    /// </summary>
    public static class X509StoreExtensions {
        private const Int32 CERT_STORE_PROV_REG = 4;
        private const Int32 CERT_STORE_READONLY_FLAG = 0x00008000;

        [DllImport("crypt32.dll", SetLastError = true)]
        private static extern IntPtr CertOpenStore(IntPtr lpszStoreProvider, Int32 dwMsgAndCertEncodingType, IntPtr hCryptProv, Int32 dwFlags, IntPtr pvPara);

        [DllImport("crypt32.dll", SetLastError = true)]
        [return: MarshalAs(UnmanagedType.Bool)]
        private static extern Boolean CertCloseStore(IntPtr hCertStore, Int32 dwFlags);

        /// <summary>
        /// Opens a certificate store kept under a registry key (the Certificates subkey layout of
        /// the system stores). The store does not need the key to stay open.
        /// </summary>
        public static X509Store FromRegistryKey(RegistryKey key, Boolean writable) {
            Argument.NotNull(key, "key");

            if (Environment.OSVersion.Platform != PlatformID.Win32NT) {
                // No registry store provider here: the machine's store named as the key.
                var store = new X509Store(key.Name.Substring(key.Name.LastIndexOf('\\') + 1), StoreLocation.LocalMachine);
                store.Open(writable ? OpenFlags.ReadWrite : OpenFlags.ReadOnly);
                return store;
            }

            IntPtr handle = CertOpenStore(new IntPtr(CERT_STORE_PROV_REG), 0, IntPtr.Zero, writable ? 0 : CERT_STORE_READONLY_FLAG, key.Handle.DangerousGetHandle());
            if (handle == IntPtr.Zero) {
                throw new Win32Exception(Marshal.GetLastWin32Error());
            }

            try {
                // X509Store duplicates the store handle.
                return new X509Store(handle);
            }
            finally {
                CertCloseStore(handle, 0);
            }
        }
    }
}
