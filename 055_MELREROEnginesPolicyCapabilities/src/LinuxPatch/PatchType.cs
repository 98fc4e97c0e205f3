namespace MELRERO.Engines.Policy.Capabilities.LinuxPatch {
    /// <summary>
    /// None is zero, the default when no type is set.
    /// </summary>
    public enum PatchType {
        None = 0,
        Security = 1,
        Bug = 2,
        Enhancement = 3,
        // The names the data layer and the catalog use.
        OperatingSystemPatches = 4,
        ApplicationPatches = 5,
        Unknown = None,
        Bugfix = Bug,
        // The names the web API uses.
        NotSpecified = None,
        BugFix = Bug,
        // Every type; it carries the severities.
        All = 6,
        // The console's names: the type whose patches carry a severity, and the other one.
        VulnerabilityManagement = OperatingSystemPatches,
        Recommended = ApplicationPatches,
    }
}
