/*
 * Names the agent commands, numbered from 0 in declaration order with None as 0, so inserting a
 * member renumbers those after it.
 */
namespace MELRERO.UI.Controllers.Machines
{
    public enum AgentCommand
    {
        None,
        CheckIn,
        UpdatePatchData,
        UpdateBinaries,
        ClearRetryCount,
        RunPatchTask,
        RunAssetTask,
        RunPowerTask,
        CollectEvents,
        NoCollectEvents,
        ClearAttemptsToDeploy,
        CollectAndUploadEventLogs,
        CommandAssetTask,
        CommandPatchTask,
        CommandPowerTask,
        DeleteCollectionTask,
        GetDotCounts,
        GetMachineSettings,
        PingInventoryForHardware,
        PingInventoryForSoftware,
        Power,
        PushTime,
        Report,
        RunAssetScan,
        RunCollectionTask,
        RunPatchScan,
        ScanThenRemediate,
        ScanThenStage,
        /// <summary>
        /// These aliases share their target's value and add no new command. ToString on that value
        /// may yield either name, and a switch can list only one.
        /// </summary>
        CheckInNow = CheckIn,
        ClearRetryCounts = ClearRetryCount,
        UpdateAgentBinaries = UpdateBinaries
    }
}
