namespace PlugInActions.Dialogs.Helpers.Icons
{
    /// <summary>
    /// The two icon sizes of the system image lists: 16x16 and 32x32.
    /// </summary>
    public enum SystemIconSize
    {
        Small,
        Large
    }
}
