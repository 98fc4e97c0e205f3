using System;

namespace MELRERO.UI.UserControls.MS.Dialogs.TaskDialogs
{
    /// <summary>The standard icons a task dialog can show.</summary>
    public enum TaskDialogStandardIcon
    {
        None,
        Warning,
        Error,
        Information
    }

    /// <summary>The standard push buttons a task dialog can show besides its own buttons.</summary>
    [Flags]
    public enum TaskDialogStandardButtons
    {
        None = 0,
        Ok = 0x0001,
        Cancel = 0x0008
    }

    /// <summary>Where a task dialog shows its expanded details.</summary>
    public enum TaskDialogExpandedDetailsLocation
    {
        Hide,
        ExpandContent,
        ExpandFooter
    }
}
