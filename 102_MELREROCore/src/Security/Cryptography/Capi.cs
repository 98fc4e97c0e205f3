namespace MELRERO.Core.Security.Cryptography {
    using System;
    using System.Security.Cryptography;

    /// <summary>
    /// Creation and removal of RSA key containers in the CryptoAPI machine key store.
    /// </summary>
    public static class Capi {

        /// <summary>Creates a new RSA key of the given size in a machine key container of that name.</summary>
        public static RSACryptoServiceProvider CreateRsaKey(Int32 keySize, String containerName, Boolean exportable, KeyNumber algorithm) {
            Argument.Positive(keySize, "keySize");
            Argument.NotNullOrEmpty(containerName, "containerName");

            var parameters = new CspParameters(24, null, containerName) {
                KeyNumber = (Int32)algorithm,
                Flags = CspProviderFlags.UseMachineKeyStore | (exportable ? CspProviderFlags.NoFlags : CspProviderFlags.UseNonExportableKey)
            };

            return new RSACryptoServiceProvider(keySize, parameters) { PersistKeyInCsp = true };
        }

        /// <summary>
        /// Deletes the key container the information names; with <paramref name="silent"/> no
        /// provider UI may be shown.
        /// </summary>
        public static void DeleteKeyContainer(CspKeyContainerInfo keyContainerInfo, Boolean silent) {
            Argument.NotNull(keyContainerInfo, "keyContainerInfo");

            var parameters = new CspParameters(keyContainerInfo.ProviderType, keyContainerInfo.ProviderName, keyContainerInfo.KeyContainerName) {
                KeyNumber = (Int32)keyContainerInfo.KeyNumber,
                Flags = CspProviderFlags.UseExistingKey
            };
            if (keyContainerInfo.MachineKeyStore) {
                parameters.Flags |= CspProviderFlags.UseMachineKeyStore;
            }

            if (silent) {
                parameters.Flags |= CspProviderFlags.NoPrompt;
            }

            using (var rsa = new RSACryptoServiceProvider(parameters)) {
                rsa.PersistKeyInCsp = false;
                rsa.Clear();
            }
        }
    }
}
