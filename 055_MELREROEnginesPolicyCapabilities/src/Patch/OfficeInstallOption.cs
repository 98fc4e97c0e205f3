/*
 * Office patch install modes; None is -1, so a zeroed value means AdminInstallPoint, not None.
 */
namespace MELRERO.Engines.Policy.Capabilities.Patch {
    public enum OfficeInstallOption {
        None = -1,
        AdminInstallPoint = 0,
        PushFullFilePatches = 1,
        PushClientPatches = 2,
        InstallOnlyNotInstalled = 3,
    }
}
