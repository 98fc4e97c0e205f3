/*
 * Lists machine actions numbered from 0 with None first; values follow declaration order, so
 * inserting a member renumbers those after it.
 */
namespace MELRERO.UI.Controllers.Machines
{
    public enum MachineAction
    {
        None,
        TestPatchDeployment,
        RestartNow,
        ShutdownNow,
        WakeOnLan,
        PowerState,
        RemoteDesktop,
        PowerStatusScan,
        OpenPowerShellPrompt,
        RunScript,
        PowerOn,
        UpgradeTools,
        UninstallSTScheduler,
        Battery,
        CalmeRio,
        ChangePowerState,
        Deploy,
        PowerOff,
        PowerOnVM,
        PowerShell,
        Reboot,
        Restart,
        Script,
        Shutdown,
        UninstallSchedulers,
        /// <summary>
        /// These aliases reuse existing values, so a switch can name only one of each pair.
        /// </summary>
        TestPatchDeploy = TestPatchDeployment,
        UninstallScheduler = UninstallSTScheduler,
        WakeOnLanNow = WakeOnLan
    }
}
