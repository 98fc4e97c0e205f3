using System;

namespace MELRERO.CustomPatch.Data
{
    /// <summary>
    /// The type of the registry to be compared.
    /// </summary>
    public enum RegistryDataType
    {
        /// <summary>
        /// A simple string value.
        /// </summary>
        String,

        /// <summary>
        /// A DWORD value.
        /// </summary>
        DWord
    }
}
