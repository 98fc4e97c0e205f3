namespace MELRERO.Services.Import.Nix
{
    /// <summary>
    /// Names shared by the data contracts of the Nix patch results.
    /// </summary>
    internal static class NixResult
    {
        /// <summary>
        /// The XML namespace every Nix result data contract is serialized under.
        /// </summary>
        internal const string NixDataContractNamespace = "http://schemas.calvavex.com/Services/Import/Nix";
    }
}
