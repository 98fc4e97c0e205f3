using MELRERO.Core;
using MELRERO.Engines.Policy.SafeReboot;

namespace MELRERO.Engines.Policy.Agent
{
    /// <summary>
    /// Holds the safe-reboot configuration for the agent update process.
    /// </summary>
    public sealed class AgentRebootSettings
    {
        /// <summary>
        /// Neither field is ever null, because both constructors go through the null checks.
        /// </summary>
        private readonly SafeRebootOptions _serverSettings;
        private readonly SafeRebootOptions _workstationSettings;

        /// <summary>
        /// Represents server and workstation reboot options, making it possible to set
        /// options for the different types of systems.
        /// </summary>
        /// <param name="serverSettings">The reboot settings to use on server operating systems.</param>
        /// <param name="workstationSettings">The reboot settings to use on client operating systems.</param>
        public AgentRebootSettings(SafeRebootOptions serverSettings, SafeRebootOptions workstationSettings)
        {
            Argument.NotNull(serverSettings, "serverSettings");
            Argument.NotNull(workstationSettings, "workstationSettings");

            _serverSettings = serverSettings;
            _workstationSettings = workstationSettings;
        }

        /// <summary>
        /// Represents server and workstation reboot options, making it possible to set
        /// options for the different types of systems.
        /// </summary>
        /// <param name="uniformOptions">The uniform reboot options for all operating system types.</param>
        public AgentRebootSettings(SafeRebootOptions uniformOptions) : this(uniformOptions, uniformOptions)
        { }

        /// <summary>
        /// Gets the reboot settings to use on server operating systems.
        /// </summary>
        public SafeRebootOptions ServerSettings
        {
            get { return _serverSettings; }
        }

        /// <summary>
        /// Gets the reboot settings to use on client operating systems.
        /// </summary>
        public SafeRebootOptions WorkstationSettings
        {
            get { return _workstationSettings; }
        }
    }
}
