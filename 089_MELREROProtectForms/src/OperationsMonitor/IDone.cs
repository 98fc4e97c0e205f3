namespace MELRERO.Protect.Forms.OperationsMonitor
{
    /// <summary>
    /// A task view that can tell whether its task has finished, so that finished tabs can be cleared.
    /// </summary>
    public interface IDone
    {
        bool IsDone { get; }
    }
}
