namespace MELRERO.Protect.Reports
{
    /// <summary>
    /// The return codes a patch installer reports (Windows Installer conventions) that the deployment reports
    /// name: 0 installed, 3010 installed with a reboot needed.
    /// </summary>
    internal enum PatchReturnCodes
    {
        InstalledNoRebootRequired = 0,
        InstalledRebootRequired = 3010
    }
}
