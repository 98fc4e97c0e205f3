namespace MELRERO.BusinessObjects
{
    /// <summary>
    /// The commands a scheduled console task's command line can carry; the first one that names a task
    /// type decides what the task is.
    /// </summary>
    public enum Command
    {
        None = 0,
        About,
        Help,
        Quiet,
        Asset,
        AssetScan,
        AssetScanWithContent,
        AssetScanning,
        Scan,
        OnlineScan,
        OfflinePatchScan,
        DarkPatchScan,
        PatchScan,
        PatchScanWithContent,
        PowerState,
        PowerStatus,
        PowerStatusScan,
        PowerStatusScanning,
        WakeOnLan,
        HostedVmDeployment,
        VirtualMachinePatchInstall,
        StagedDeploy,
        StagedDeployment,
        CalmeRio,
        RunCalmeRio,
        ITAutomation,
        RunPowerShellScript
    }
}
