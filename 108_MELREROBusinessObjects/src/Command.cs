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
        CalmeRios = 27,
        CreateDeploymentSchedule = 28,
        CreateEscRemediationTask = 29,
        ExportDataToCatalog = 30,
        Import = 31,
        Patch = 32,
        RevertEscRemediationTask = 33,
        VulnerabilityScanNetwork = 34,
        WakeOnLanRequest = 35,
        ZtlsOnlyScanNetwork = 36,
    }
}
