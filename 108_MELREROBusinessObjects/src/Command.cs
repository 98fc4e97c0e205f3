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
        RunPowerShellScript,
        // The names the console's forms use.
        CalmeRios = 1,
        CreateDeploymentSchedule = 2,
        CreateEscRemediationTask = 3,
        ExportDataToCatalog = 4,
        Import = 5,
        Patch = 6,
        RevertEscRemediationTask = 7,
        VulnerabilityScanNetwork = 8,
        WakeOnLanRequest = 9,
        ZtlsOnlyScanNetwork = 10,
    }
}
