/*
 * Operation kinds and outcomes, numbered in declaration order with None at zero. Succeeded is an
 * alias of Success, so the two compare equal and ToString may report either name. Inserting a
 * member anywhere but the end changes the value of every member after it.
 */
namespace MELRERO.UI.Controllers
{
    public enum Operation
    {
        None,
        Renamed,
        Deleted,
        Copied,
        Edit,
        Delete,
        Create,
        Continue,
        Stop,
        Error,
        Starting,
        Reload,
        Retry,
        Scheduled,
        FailedWrite,
        Select,
        Saved,
        Preserve,
        Success,
        Warning,
        Add,
        AddEdit,
        Added,
        AlreadyExists,
        BlockOperation,
        Cancel,
        ConsoleScheduled,
        DeleteFailed,
        DiscardAndClose,
        DoOperation,
        Execute,
        Invalid,
        LastScanPatchDeployResult,
        New,
        NoChange,
        NoOp,
        Refresh,
        Remove,
        RenameComplete,
        Run,
        Save,
        SaveAndClose,
        SaveSmartFilter,
        Scan,
        ScanPowerStatus,
        Valid,
        View,
        Succeeded = Success
    }
}
