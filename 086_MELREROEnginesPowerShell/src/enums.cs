using System;

namespace MELRERO.Engines.PowerShell {    
    /// <summary>
    /// Provides an enumeration of script execution types
    /// </summary>
    [Flags]
    public enum ScriptExecutionTypes
    {
        /// <summary>
        /// Not a valid Execution Type
        /// </summary>
        None = 0,

        /// <summary>
        /// Specifies that the script be executed locally without having a remote connection
        /// </summary>
        ConsoleOnly = 1,

        /// <summary>
        /// Specifies that the script uses the local computer but a remote connection is used
        /// </summary>
        Console = 2,

        /// <summary>
        /// Specifies that the script uses a remote computer and that remoting needs to be enabled plus WinRM started on the machine
        /// </summary>
        ConsoleRequiringRemoting = 4,

        /// <summary>
        /// Specifies that the script requires a remote connection to be executed
        /// </summary>
        Remote = 8
    }

    /// <summary>
    /// Specifies the allowed licenses supported by the script
    /// </summary>
    public enum ScriptLicenseLevel
    {
        /// <summary>
        /// Specifies that no license level is set
        /// </summary>
        None = 0,

        /// <summary>
        /// Specifies that the script does not require a license to run
        /// </summary>
        Free = 1,

        /// <summary>
        /// Specifies that the script requires a Basic Seat License to run
        /// </summary>
        Basic = 2,

        /// <summary>
        /// Specifies that the script requires a Premium License to run
        /// </summary>
        Premium = 3,
    }
}
