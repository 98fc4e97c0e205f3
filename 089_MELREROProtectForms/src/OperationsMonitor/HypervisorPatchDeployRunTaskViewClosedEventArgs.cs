namespace MELRERO.Protect.Forms.OperationsMonitor
{
    /// <summary>
    /// Event args for the <see cref="HypervisorPatchDeployRunTaskView"/> control CloseView event.
    /// </summary>
    internal sealed class HypervisorPatchDeployRunTaskViewClosedEventArgs : System.EventArgs
    {
    }
}
