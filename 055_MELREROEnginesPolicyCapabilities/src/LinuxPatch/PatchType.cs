namespace MELRERO.Engines.Policy.Capabilities.LinuxPatch {
    /// <summary>
    /// None is zero, the default when no type is set.
    /// </summary>
    public enum PatchType {
        None = 0,
        Security = 1,
        Bug = 2,
        Enhancement = 3,
    }
}
