namespace MELRERO.Protect.Forms.OperationsMonitor
{
    /// <summary>
    /// How many progress steps an agent installation row takes to fill its bar, by the stage it
    /// starts in. The installation view's bar has Step 100 and Maximum 600, so a full deployment
    /// (package download, copy, install, registration, check-in) is six steps.
    /// </summary>
    internal static class CALCPackageDownloadDeployStage
    {
        internal const int DeployIncludingPackages = 6;

        internal const int Completing = 1;
    }
}
