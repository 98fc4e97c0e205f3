namespace MELRERO.Data.CatalogData.Assessment
{
    /// <summary>
    /// The first two values are single bits, but SecurityTools (3) and CustomActions (6) overlap
    /// them, so the values cannot be treated as flags.
    /// </summary>
    public enum KnownPatchType
    {
        Undefined = 0,
        SecurityPatch = 1 << 0,
        SoftwareDistribution = 1 << 1,
        SecurityTools = 3,
        NonSecurityPatch = 4,
        CustomActions = 6,
        // The names the data layer's callers use for the same values.
        Unknown = Undefined,
        CriticalHotfix = 100,
        Definition = 101,
        Driver = 102,
        FeaturePack = 103,
        Hotfix = 104,
        SecurityRollup = 105,
        ServicePack = 106,
        SoftwareDiagnostic = 107,
        Update = 108,
        // The names the console's forms use.
        Security = 109,
        Software = 110,
    }
}
