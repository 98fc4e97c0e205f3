/*
 * Chooses whether Linux patch packages use explicitly given versions or the latest available one.
 */
namespace MELRERO.Engines.Policy.Capabilities.LinuxPatch {
    public enum PackageVersionOption {
        UseExplicitVersions = 0,
        UseLatestAvailable = 1,
    }
}
