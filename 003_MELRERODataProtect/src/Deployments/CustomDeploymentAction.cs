/*
 * Enumerates the points at which custom deployment actions run, under two naming sets.
 */
using System.Diagnostics.CodeAnalysis;

namespace MELRERO.Data.Protect.Deployments
{
    public enum CustomDeploymentAction
    {
        Push = 0,
        First = 1,
        Before = 2,
        After = 3,
        Last = 4,
        Reboot = 5,
        /// <summary>
        /// Has no explicit value, so it takes 6, one past Reboot; changing Reboot's value would
        /// move it.
        /// </summary>
        PreInstall,
        // The names the console's forms use.
        AfterAllPatches = 7,
        AfterEachPatch = 8,
        AfterReboot = 9,
        BeforeAllPatches = 10,
        BeforeEachPatch = 11,
        CopyOn = 12,
        PostDeployment = 13,
        PostInstall = 14,
        PostInstallReboot = 15,
        PostScan = 16,
        PreScan = 17,
        PushFile = 18,
    }
}
