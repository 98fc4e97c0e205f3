namespace MELRERO.Protect.Forms.RemoteAccess
{
    /// <summary>
    /// How the remote desktop is sized against the console's screen.
    /// </summary>
    public enum DesktopSize
    {
        FullScreen,
        FitToWindow,
        AutoScale,
        Custom
    }
}
