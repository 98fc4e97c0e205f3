using System;
using System.Linq;
using MELRERO.Agent.Common;

namespace MELRERO.Agent.Client.Api.Models
{
    /// <summary>
    ///     Represents the state of a RaltaVia Agent.
    /// </summary>
    public sealed class AgentStateModel
    {
        /// <summary>
        /// Fields mirror the agent's JSON status document, and Json.NET fills them through the
        /// setters.
        /// </summary>
        private string _agentId;
        private Guid _consoleId;
        private PackageIdModel[] _installedPackages;
        private DateTime? _lastCheckIn;
        private Guid? _policyId;
        private uint? _policyVersion;
        private DateTime _timestamp;
        private string _version;

        /// <summary>
        ///     Gets or sets the <see cref="string">ID</see> of this agent.
        /// </summary>
        public string AgentId
        {
            get
            {
                return _agentId;
            }

            set
            {
                _agentId = value;
            }
        }

        /// <summary>
        ///     Gets or sets the <see cref="Guid">ID</see> of the console.
        /// </summary>
        public Guid ConsoleId
        {
            get
            {
                return _consoleId;
            }

            set
            {
                _consoleId = value;
            }
        }

        /// <summary>
        ///     Gets or sets the <see cref="PackageIdModel">packages</see> the agent has installed.
        /// </summary>
        public PackageIdModel[] InstalledPackages
        {
            get
            {
                return _installedPackages;
            }

            set
            {
                _installedPackages = value;
            }
        }

        /// <summary>
        ///     Gets or sets the <see cref="DateTime">time</see> of last check with the console.
        /// </summary>
        public DateTime? LastCheckIn
        {
            get
            {
                return _lastCheckIn;
            }

            set
            {
                _lastCheckIn = value;
            }
        }

        /// <summary>
        ///     Gets or sets the <see cref="Guid">ID</see> of the running policy.
        /// </summary>
        public Guid? PolicyId
        {
            get
            {
                return _policyId;
            }

            set
            {
                _policyId = value;
            }
        }

        /// <summary>
        ///     Gets or sets the <see cref="uint">version</see> of the running policy.
        /// </summary>
        [CLSCompliant(false)]
        public uint? PolicyVersion
        {
            get
            {
                return _policyVersion;
            }

            set
            {
                _policyVersion = value;
            }
        }

        /// <summary>
        ///     Gets or sets the <see cref="DateTime">time</see> when this status was reported.
        /// </summary>
        public DateTime Timestamp
        {
            get
            {
                return _timestamp;
            }

            set
            {
                _timestamp = value;
            }
        }

        /// <summary>
        ///     Gets or sets the <see cref="string">version</see> of the agent.
        /// </summary>
        public string Version
        {
            get
            {
                return _version;
            }

            set
            {
                _version = value;
            }
        }

        internal AgentStateTmp ToEntity()
        {
            // A running policy exists only when both the ID and the version are present. If either
            // is missing, the result is null. The third argument is always null here.
            var runningPolicy = _policyId != null && _policyVersion != null ? new PolicyIdentification(_policyId.Value, _policyVersion.Value, null) : null;
            // A missing package list becomes an empty array, so the entity never holds null. Null
            // package IDs inside the list are kept as they are.
            var packages = _installedPackages?.Select(p => p.PackageId).ToArray() ?? Array.Empty<string>();
            // AgentIdentity is built from _agentId even when that value is null.
            return new AgentStateTmp(new AgentIdentity(_agentId), _version, _consoleId, _timestamp, _lastCheckIn, runningPolicy, packages);
        }
    }
}
