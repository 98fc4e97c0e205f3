namespace MELRERO.UI.UserControls
{
    /// <summary>
    /// The icon a console task dialog shows beside its message.
    /// </summary>
    public enum TaskDialogIcon
    {
        None,
        Information,
        Question,
        Warning,
        Error,
        Shield,
        ShieldWarning
    }
}
