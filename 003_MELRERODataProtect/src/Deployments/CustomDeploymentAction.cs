using System.Diagnostics.CodeAnalysis;

namespace MELRERO.Data.Protect.Deployments
{
    /// <summary>
    /// Push is the zero default; the rest position the custom action relative to the deployment.
    /// </summary>
    public enum CustomDeploymentAction
    {
        Push = 0,
        First = 1,
        Before = 2,
        After = 3,
        Last = 4,
        /// <summary>
        /// Reboot is a distinct action step, not an ordering position.
        /// </summary>
        Reboot = 5,
        PreInstall,
        // The names the console's forms use.
        AfterAllPatches = 6,
        AfterEachPatch = 7,
        AfterReboot = 8,
        BeforeAllPatches = 9,
        BeforeEachPatch = 10,
        CopyOn = 11,
        PostDeployment = 12,
        PostInstall = 13,
        PostInstallReboot = 14,
        PostScan = 15,
        PreScan = 16,
        PushFile = 17,
    }
}
