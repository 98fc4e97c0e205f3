namespace RegistryBrowser
{
    /// <summary>
    /// Whether a listed value is a named value or the key's unnamed default value.
    /// </summary>
    public enum RegistryValue
    {
        NormalValue,
        DefaultValue
    }
}
