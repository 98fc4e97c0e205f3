namespace MELRERO.Core.Security.Cryptography {
    using System;
    using System.Security.Cryptography;

    /// <summary>
    /// Creation of persisted RSA keys in the CNG software key storage provider.
    /// </summary>
    public static class Cng {

        /// <summary>
        /// Creates a new exportable RSA key of the given size under the key name, in the user's or
        /// (with <paramref name="machineKey"/>) the machine's key store.
        /// </summary>
        public static RSACng CreateRsaKey(Int32 keySize, String keyName, Boolean machineKey = false) {
            Argument.Positive(keySize, "keySize");
            Argument.NotNullOrEmpty(keyName, "keyName");

            var parameters = new CngKeyCreationParameters {
                ExportPolicy = CngExportPolicies.AllowExport | CngExportPolicies.AllowPlaintextExport,
                KeyCreationOptions = machineKey ? CngKeyCreationOptions.MachineKey : CngKeyCreationOptions.None,
                KeyUsage = CngKeyUsages.AllUsages,
                Provider = CngProvider.MicrosoftSoftwareKeyStorageProvider
            };
            parameters.Parameters.Add(new CngProperty("Length", BitConverter.GetBytes(keySize), CngPropertyOptions.None));

            CngKey key = CngKey.Create(CngAlgorithm.Rsa, keyName, parameters);
            return new RSACng(key);
        }
    }
}
