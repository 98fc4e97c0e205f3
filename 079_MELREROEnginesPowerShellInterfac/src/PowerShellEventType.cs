namespace MELRERO.Engines.PowerShell.Interfaces
{
    public enum PowerShellEventType
    {
        /// <summary>
        /// Values are implicit (0, 1); reordering changes serialized event data.
        /// </summary>
        RunResult,
        MachineResult
    }
}
