using System;

using MELRERO.AgentCommon.v30.Models;

namespace MELRERO.AgentManagement.v30.Models
{
    /// <summary>
    /// Status as reported by one agent.
    /// </summary>
    public sealed class AgentStatus
    {
        #region Fields

        private Guid[] _acknowledgedAttachments;
        private ComputerNetworkInfo _agentComputerInfo;
        private string _agentId;
        /// <summary>
        /// Nullable, unlike AgentConfiguration.PolicyId, so "no policy reported" can be told apart
        /// from Guid.Empty.
        /// </summary>
        private Guid? _currentPolicyId;
        /// <summary>
        /// Nullable for the same reason; it is marked CLSCompliant(false) because uint? is
        /// unsigned.
        /// </summary>
        private uint? _currentPolicyVersion;
        private byte[] _engineStatusAll;
        private string _frameworkVersion;
        private DateTime _lastCloudCheckIn;
        private PlatformInfo _platformInfo;

        #endregion Fields

        #region Properties

        /// <summary>
        /// Gets or sets the acknowledged attachments.
        /// </summary>
        /// <value>The acknowledged attachments.</value>
        public Guid[] AcknowledgedAttachments
        {
            // Ids of attachments the agent has acknowledged; a null array and an empty array are
            // both possible and are not normalised.
            get { return _acknowledgedAttachments; }

            set { _acknowledgedAttachments = value; }
        }

        /// <summary>
        /// Gets or sets the agent computer info.
        /// </summary>
        /// <value>The agent computer info.</value>
        public ComputerNetworkInfo AgentComputerInfo
        {
            get { return _agentComputerInfo; }

            set { _agentComputerInfo = value; }
        }

        /// <summary>
        /// Gets or sets the agent id.
        /// </summary>
        /// <value>The agent id.</value>
        public string AgentId
        {
            get { return _agentId; }

            set { _agentId = value; }
        }

        /// <summary>
        /// Gets or sets the current policy id.
        /// </summary>
        /// <value>The current policy id.</value>
        public Guid? CurrentPolicyId
        {
            get { return _currentPolicyId; }

            set { _currentPolicyId = value; }
        }

        /// <summary>
        /// Gets or sets the current policy version.
        /// </summary>
        /// <value>The current policy version.</value>
        [CLSCompliant(false)]
        public uint? CurrentPolicyVersion
        {
            get { return _currentPolicyVersion; }

            set { _currentPolicyVersion = value; }
        }

        /// <summary>
        /// Gets or sets the engine status all flags.
        /// </summary>
        /// <value>The engine status all flags.</value>
        public byte[] EngineStatusAll
        {
            // Raw bytes, kept as the array reference that was assigned.
            get { return _engineStatusAll; }

            set { _engineStatusAll = value; }
        }

        /// <summary>
        /// Gets or sets the framework version.
        /// </summary>
        /// <value>The framework version.</value>
        public string FrameworkVersion
        {
            get { return _frameworkVersion; }

            set { _frameworkVersion = value; }
        }

        /// <summary>
        /// Gets or sets the last cloud check in.
        /// </summary>
        /// <value>The last cloud check in.</value>
        public DateTime LastCloudCheckIn
        {
            // DateTime.Kind is not normalised.
            get { return _lastCloudCheckIn; }

            set { _lastCloudCheckIn = value; }
        }

        /// <summary>
        /// Gets or sets the platform information.
        /// </summary>
        /// <value>The information.</value>
        public PlatformInfo PlatformInfo
        {
            get { return _platformInfo; }

            set { _platformInfo = value; }
        }

        #endregion Properties
    }
}
