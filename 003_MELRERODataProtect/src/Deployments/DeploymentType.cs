using System.Diagnostics.CodeAnalysis;

namespace MELRERO.Data.Protect.Deployments
{
    /// <summary>
    /// Invalid is -1, so the zero default is Schedule rather than an error state.
    /// </summary>
    public enum DeploymentType
    {
        /// <summary>
        /// Indicates an error state.
        /// </summary>
        Invalid = -1,

        /// <summary>
        /// Indicates that a remote schedule deployment is to take place.
        /// </summary>
        Schedule = 0,

        /// <summary>
        /// Indicates that a remote deployment is to take place immediately.
        /// </summary>
        Immediately = 1,

        /// <summary>
        /// Indicates that a remote deployment is to copy files to a remote system (or virtual disk).
        /// </summary>
        CopyFilesOnly = 2,

        /// <summary>
        /// Indicates that the deployment is to take place at next reboot.
        /// </summary>
        NextBoot = 3,
        Patch,
        // The names the web API uses.
        Immediate = 5,
        // The names the reports use.
        InstallImmediately = Immediately,
        InstallOnNextReboot = NextBoot,
        InstallOnOrAfterDate = Schedule,
        CopyOnly = CopyFilesOnly,
        // The names the console's forms use.
        AtNextReboot = 6,
        AtReboot = 7,
        DoNotExecute = 8,
        None = 9,
        ScheduleAt = 10,
        Scheduled = 11,
        // The name the deployment input uses: run now, at the current time.
        Force = 12,
    }
}
