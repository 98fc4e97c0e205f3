namespace AcObjectModel
{
    /// <summary>
    /// When, and as whom, a scripted rule's script runs.
    /// </summary>
    public enum ExecutionOption
    {
        ExecuteOncePerLogonAsUser,
        ExecuteOncePerLogonAsSystem,
        ExecuteOnceAtComputerStartupAsSystem,
    }
}
