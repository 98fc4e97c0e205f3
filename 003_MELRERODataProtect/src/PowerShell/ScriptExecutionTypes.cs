using System;

namespace MELRERO.Data.Protect.PowerShell
{
    /// <summary>
    /// Defines the types of ways a PowerShell script can be executed.
    /// </summary>
    [Flags]
    public enum ScriptExecutionTypes
    {
        /// <summary>
        /// Reserved value.
        /// </summary>
        None = 0,

        /// <summary>
        /// Execute on a local console within an restricted version of constrained language mode. This kind of execution must be performed with local security context in an interactive session.
        /// </summary>
        ConsoleOnly = 1,

        /// <summary>
        /// Execute on a local console with constrained language mode disabled. This kind of execution must be performed with local security context in an interactive session.
        /// </summary>
        Console = 2,

        /// <summary>
        /// Execute on a remote machine with constrained language mode enabled. Remoting must be enabled on this kind of execution. This kind of execution can be performed execute local or domain security context contexts.
        /// </summary>
        ConsoleRequiringRemoting = 4,

        /// <summary>
        /// Execute on a remote machine with constrained language mode disabled. Remoting must be enabled on this kind of execution. This kind of execution can be performed with local or domain security context.
        /// </summary>
        Remote = 8,
        CommandLine,
        ConsoleTargeted,
        EndPointTarget,
        Local,
        LocalTarget,
        Normal,
        RequiresRemoting,
        Target,
        WindowsRM,
        // The names the console's forms use.
        Invalid = None,
    }
}
