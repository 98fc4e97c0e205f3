using System;
using System.Collections.Generic;
using System.Linq;

using MELRERO.AgentCommon.v30.Models;

namespace MELRERO.AgentManagement.v30.Models
{
    /// <summary>
    /// Registration data an agent submits before it is fully registered.
    /// </summary>
    public sealed class ProvisionalRegistration
    {
        #region Fields

        private Dictionary<string, string> _additionalProperties;
        private string _agentId;
        private byte[] _certRequest;
        private ComputerNetworkInfo _computerNetworkInfo;
        private PlatformInfo _platformInfo;
        private Guid _policyId;
        private Guid _registrationRequestId;

        #endregion Fields

        #region Properties

        /// <summary>
        /// Additional properties not defined by the MELRERO.AgentManagement.v3.0.Models schema which can be useful in downstream processing en route to the resulting AgentConfiguration request.
        /// </summary>
        public IReadOnlyDictionary<string, string> AdditionalProperties
        {
            get { return _additionalProperties; }
            // The pairs are copied into a new Dictionary, so the caller's collection can change
            // afterwards without affecting this one. A null value throws from ToDictionary; the
            // getter returns null until a value is set.
            set { _additionalProperties = value.ToDictionary(k => k.Key, v => v.Value); }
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
        /// Gets or sets the cert request.
        /// </summary>
        /// <value>The cert request.</value>
        public byte[] CertRequest
        {
            // Raw request bytes, stored by reference without being parsed or checked.
            get { return _certRequest; }

            set { _certRequest = value; }
        }

        /// <summary>
        /// Gets or sets the computer network information.
        /// </summary>
        /// <value>The computer network information.</value>
        public ComputerNetworkInfo ComputerNetworkInfo
        {
            get { return _computerNetworkInfo; }

            set { _computerNetworkInfo = value; }
        }

        /// <summary>
        /// Gets or sets the information.
        /// </summary>
        /// <value>The information.</value>
        public PlatformInfo PlatformInfo
        {
            get { return _platformInfo; }

            set { _platformInfo = value; }
        }

        /// <summary>
        /// Gets or sets the policy id.
        /// </summary>
        /// <value>The policy id.</value>
        public Guid PolicyId
        {
            // Non-nullable, so "no policy" can only be shown as Guid.Empty.
            get { return _policyId; }

            set { _policyId = value; }
        }

        /// <summary>
        /// Gets or sets the registration request id.
        /// </summary>
        /// <value>The registration request id.</value>
        public Guid RegistrationRequestId
        {
            // Guid.Empty until it is set; nothing here makes it unique.
            get { return _registrationRequestId; }

            set { _registrationRequestId = value; }
        }

        #endregion Properties
    }
}
