namespace ValroTro.Aom.Transactions.Debugging
{
    /// <summary>
    /// Used by the debug manager to handle registration.
    /// </summary>
    public enum RegistrationType
    {
        /// <summary>
        /// Register is 0 and is the default.
        /// </summary>
        Register,
        Unregister
    }
}
