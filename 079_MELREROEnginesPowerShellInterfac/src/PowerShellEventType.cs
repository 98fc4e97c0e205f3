namespace MELRERO.Engines.PowerShell.Interfaces
{
    public enum PowerShellEventType
    {
        /// <summary>
        /// Values are implicit (0, 1); reordering changes serialized event data.
        /// </summary>
        RunResult,
        MachineResult,

        /// <summary>A progress update on a machine's run.</summary>
        Update,

        /// <summary>A message from the engine itself, such as a result being queued.</summary>
        Engine,

        /// <summary>No credential could be found for the machine.</summary>
        NoCredentials
    }
}
