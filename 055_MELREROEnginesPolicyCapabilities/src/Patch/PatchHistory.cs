/*
 * Patch history levels; the values jump from 0 to 4, so they are not contiguous.
 */
namespace MELRERO.Engines.Policy.Capabilities.Patch {
    public enum PatchHistory {
        None = 0,
        OnlyMissing = 4,
        MissingAndInstalled = 5,
        MissingInstalledAndEffectivelyInstalled = 6,
    }
}
