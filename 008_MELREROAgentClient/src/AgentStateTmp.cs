using System;
using System.Collections.Generic;
using MELRERO.Agent.Common;

namespace MELRERO.Agent.Client
{
    /// <summary>
    ///     Represents status information about an agent.
    /// </summary>
    public sealed class AgentStateTmp
    {
        /// <summary>
        /// This is an immutable snapshot; nothing changes after construction.
        /// </summary>
        private readonly AgentIdentity _agentIdentity;
        private readonly Guid _consoleId;
        /// <summary>
        /// This holds package IDs only. The model maps a missing list to an empty array, so when
        /// built from a model this is never null.
        /// </summary>
        private readonly string[] _installedPackages;
        /// <summary>
        /// The value is null when the agent reports no check-in time.
        /// </summary>
        private readonly DateTime? _lastCheckIn;
        private readonly DateTime _reportedOn;
        /// <summary>
        /// This is null unless the agent reported both a policy ID and a policy version.
        /// </summary>
        private readonly PolicyIdentification _runningPolicy;
        private readonly string _version;

        /// <summary>
        /// The constructor is internal because instances come only from AgentStateModel.ToEntity.
        /// </summary>
        internal AgentStateTmp(AgentIdentity agentIdentity, string version, Guid consoleId, DateTime reportedOn, DateTime? lastCheckIn, PolicyIdentification runningPolicy, string[] installedPacakges)
        {
            _agentIdentity = agentIdentity;
            _version = version;
            _consoleId = consoleId;
            _reportedOn = reportedOn;
            _lastCheckIn = lastCheckIn;
            _runningPolicy = runningPolicy;
            _installedPackages = installedPacakges;
        }

        /// <summary>
        ///     Gets the <see cref="Guid">ID</see> of the console.
        /// </summary>
        public Guid ConsoleId => _consoleId;

        /// <summary>
        ///     Gets the <see cref="AgentIdentity">ID</see> of the agent.
        /// </summary>
        public AgentIdentity Identity => _agentIdentity;

        /// <summary>
        ///     Gets the <see cref="string">IDs</see> of all installed packages on the agent.
        /// </summary>
        public IReadOnlyCollection<string> InstalledPackages => _installedPackages;

        /// <summary>
        ///     Gets the <see cref="DateTime">time</see> of last check with the console.
        /// </summary>
        public DateTime? LastCheckIn => _lastCheckIn;

        /// <summary>
        ///     Gets the <see cref="DateTime">time</see> of when this status was reported.
        /// </summary>
        public DateTime ReportedOn => _reportedOn;

        /// <summary>
        ///     Gets the running <see cref="PolicyIdentification">policy</see> on the agent.
        /// </summary>
        public PolicyIdentification RunningPolicy => _runningPolicy;

        /// <summary>
        ///     Gets the <see cref="string">version</see> of the agent.
        /// </summary>
        public string Version => _version;
    }
}
