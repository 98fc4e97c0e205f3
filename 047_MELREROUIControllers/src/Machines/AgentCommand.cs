namespace MELRERO.UI.Controllers.Machines
{
    /// <summary>
    /// None comes first, so it is the default value and means no command.
    /// </summary>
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
    }
}
