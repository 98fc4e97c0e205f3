namespace MELRERO.UI.UserControls
{
    /// <summary>
    /// The commands the console sends to its wait forms through the splash screen manager.
    /// </summary>
    public enum WaitFormCommand
    {
        BringToFront,
        SetProgress,
        ProgressIndicator,
        ProcessingChange
    }
}
