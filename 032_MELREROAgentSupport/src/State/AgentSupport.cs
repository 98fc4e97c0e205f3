namespace MELRERO.AgentSupport.State
{
    using MELRERO.Agent.Common;
    using MELRERO.Engines.Crypto;
    using System;
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// Represents a request for the agent synchronize command.
    /// </summary>
    public sealed class SynchronizeRequest
    {
        /// <summary>
        /// Contains a collection of Globally unique identifiers. Each identifier references  an attachment that has been acknowledged by the agent.
        /// </summary>
        private readonly Guid[] _acknowledgedAttachments;

        /// <summary>
        /// The end point information for the agent computer.
        /// </summary>
        private readonly EndPointInformation _agentComputerInfo;

        /// <summary>
        /// The agent identifier. This is the unique identifier for the agent instance
        /// </summary>
        private readonly AgentCallIdentity _agentIdentity;

        /// <summary>
        /// The agent version.
        /// </summary>
        private readonly string _agentVersion;

        /// <summary>
        /// The serial number of the current collection of credentials for the agent.
        /// </summary>
        private readonly long _credentialsSerialNumber;

        /// <summary>
        /// The serialized agent state.
        /// </summary>
        private readonly byte[] _engineStatus;

        /// <summary>
        /// The serial number of the current license in use by the agent.
        /// </summary>
        private readonly long _licenseSerialNumber;

        /// <summary>
        /// The platform information of the agent computer.
        /// </summary>
        private readonly PlatformInfo _platformInfo;

        /// <summary>
        /// Serial Number of the current policy assignment in use by the Agent
        /// </summary>
        private readonly long _policyAssignmentSerialNumber;

        /// <summary>
        /// The ID of the currently-running policy, if any.
        /// </summary>
        private readonly Guid? _runningPolicyId;

        /// <summary>
        /// The version of the currently-running policy, if any.
        /// </summary>
        private readonly uint? _runningPolicyVersion;

        /// <summary>
        /// The thumbprint of the current service certificate.
        /// </summary>
        private readonly byte[] _serviceCertificateThumbprint;

        /// <summary>
        /// Initializes a new instance of the <see cref="SynchronizeRequest"/> class.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage
        (
            "Microsoft.Usage",
            "CA2214:DoNotCallOverridableMethodsInConstructors"
        )]
        [CLSCompliant(false)]
        public SynchronizeRequest( Guid[] acknowledgedAttachments, EndPointInformation agentComputerInfo, AgentCallIdentity agentId,
            string agentVersion, long credentialsSerialNumber, byte[] engineStatus, long licenseSerialNumber, PlatformInfo platformInfo,
            long policyAssignmentSerialNumber, Guid? runningPolicyId, uint? runningPolicyVersion, byte[] serviceCertificateThumbprint )
        {
            // Arrays are stored as given, not copied, so later changes the caller makes to
            // acknowledgedAttachments, engineStatus or serviceCertificateThumbprint show through
            // this request's properties. No argument is checked here, so null is kept and handed
            // back unchanged.
            _acknowledgedAttachments = acknowledgedAttachments;
            _agentComputerInfo = agentComputerInfo;
            _agentIdentity = agentId;
            _agentVersion = agentVersion;
            _credentialsSerialNumber = credentialsSerialNumber;
            // The agent state is kept as an opaque byte array; this type neither reads nor checks
            // it.
            _engineStatus = engineStatus;
            _licenseSerialNumber = licenseSerialNumber;
            _platformInfo = platformInfo;
            _policyAssignmentSerialNumber = policyAssignmentSerialNumber;
            // The running policy ID and version are set independently. Either one may be null when
            // no policy is running, and nothing here makes them agree.
            _runningPolicyId = runningPolicyId;
            _runningPolicyVersion = runningPolicyVersion;
            // The agent sends this thumbprint so the service can decide whether the result should
            // carry a newer certificate in LatestServiceCertificate.
            _serviceCertificateThumbprint = serviceCertificateThumbprint;
        }

        /// <summary>
        /// Gets the value of the <see cref="_acknowledgedAttachments"/> field as a read-only list.
        /// </summary>
        public IReadOnlyList<Guid> AcknowledgedAttachments { get { return _acknowledgedAttachments; } }

        /// <summary>
        /// Gets the agent instance ID.
        /// </summary>
        public AgentCallIdentity AgentCallIdentity { get { return _agentIdentity; } }

        /// <summary>
        /// Gets the value of the <see cref="_agentComputerInfo"/> field.
        /// </summary>
        public EndPointInformation AgentComputerInfo { get { return _agentComputerInfo; } }

        /// <summary>
        /// Gets the value of the <see cref="_agentVersion"/> field.
        /// </summary>
        public string AgentVersion { get { return _agentVersion; } }

        /// <summary>
        /// Gets the value of the <see cref="_credentialsSerialNumber"/> field.
        /// </summary>
        public long CredentialsSerialNumber { get { return _credentialsSerialNumber; } }

        /// <summary>
        /// Gets the value of the <see cref="_engineStatus"/> field.
        /// </summary>
        public byte[] EngineStatus { get { return _engineStatus; } }

        /// <summary>
        /// Gets the value of the <see cref="_licenseSerialNumber"/> field.
        /// </summary>
        public long LicenseSerialNumber { get { return _licenseSerialNumber; } }

        /// <summary>
        /// Gets the value of the <see cref="_platformInfo"/> field.
        /// </summary>
        public PlatformInfo PlatformInfo { get { return _platformInfo; } }

        /// <summary>
        /// Gets the value of the <see cref="_policyAssignmentSerialNumber"/> field.
        /// </summary>
        public long PolicyAssignmentSerialNumber { get { return _policyAssignmentSerialNumber; } }

        /// <summary>
        /// Gets the ID of the currently-running policy, if any.
        /// </summary>
        public Guid? RunningPolicyId { get { return _runningPolicyId; } }

        /// <summary>
        /// Gets the version number of the currently-running policy, if any.
        /// </summary>
        [CLSCompliant(false)]
        public uint? RunningPolicyVersion { get { return _runningPolicyVersion; } }

        /// <summary>
        /// Gets the value of the <see cref="_serviceCertificateThumbprint"/> field.
        /// </summary>
        public byte[] ServiceCertificateThumbprint { get { return _serviceCertificateThumbprint; } }
    }

    /// <summary>
    /// Represents the result of the agent synchronize command.
    /// </summary>
    public sealed class SynchronizeResult
    {
        /// <summary>
        /// Attachments needing to be downloaded
        /// </summary>
        private Attachment[] _attachments;

        /// <summary>
        /// A collection of encrypted credentials. The collection will be <see langword="null"/> if the underlying agent had a serial number that matched the serial
        /// number passed to the command. The agent will only download credentials if it does not have the latest version.
        /// </summary>
        private EncryptedCredentials[] _credentials;

        /// <summary>
        /// The serial number of the collection of credentials in the Credentials property
        /// </summary>
        private long _credentialsSerialNumber;

        /// <summary>
        /// A cached representation of the latest policy, if needed.
        /// </summary>
        private byte[] _latestPolicy;

        /// <summary>
        /// A cached representation of the latest service certificate, if needed.
        /// </summary>
        private byte[] _latestServiceCertificate;

        /// <summary>
        /// The licence information
        /// </summary>
        private byte[] _license;

        /// <summary>
        /// The serial number of the license specified in the Licence byte[]
        /// </summary>
        private long _licenseSerialNumber;

        /// <summary>
        /// The serial number of the policy assignment info
        /// </summary>
        private long _policyAssignmentSerialNumber;

        /// <summary>
        /// Indicates whether the Agent should uninstall
        /// </summary>
        private Boolean _uninstall;

        /// <summary>
        /// Gets the attachments contained in the agents download queue.
        /// </summary>
        public IReadOnlyList<Attachment> Attachments
        {
            get
            {
                // This returns the stored array itself as a read-only list. It stays null until
                // the internal setter has been called.
                return _attachments;
            }

            internal set
            {
                // ToArray takes a snapshot, so later changes to the source sequence do not alter
                // the result. The value must not be null, because ToArray throws
                // ArgumentNullException on a null source. An empty sequence gives an empty array,
                // which means no attachments, unlike null.
                _attachments = value.ToArray();
            }
        }

        /// <summary>
        /// Gets the value of the <see cref="_credentials"/> field.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage
        (
            "Microsoft.Performance",
            "CA1819:PropertiesShouldNotReturnArrays"
        )]
        public IReadOnlyList<EncryptedCredentials> Credentials
        {
            get
            {
                // This is null when the agent's credentials serial number already matched, so no
                // credentials are sent. Callers must tell that apart from an empty list.
                return _credentials;
            }

            internal set
            {
                // As with attachments, this copies the sequence and needs a non-null value. To say
                // "no change", leave the property unset rather than assigning null.
                _credentials = value.ToArray();
            }
        }

        /// <summary>
        /// Gets the value of the <see cref="_credentialsSerialNumber"/> field.
        /// </summary>
        public long CredentialsSerialNumber
        {
            get
            {
                return _credentialsSerialNumber;
            }

            internal set
            {
                // This is the serial number of the credentials in Credentials. The agent compares
                // it with its own CredentialsSerialNumber on the next synchronize. For example, if
                // the agent sent 7 and this is 9, the agent replaces its credentials and reports 9
                // next time.
                _credentialsSerialNumber = value;
            }
        }

        /// <summary>
        /// Gets the latest policy contents, or <see langword="null" /> if the agent does not need to download it.
        /// </summary>
        public byte[] LatestPolicy
        {
            get
            {
                return _latestPolicy;
            }

            internal set
            {
                // This is stored without copying, and null means the agent does not need to
                // download the policy.
                _latestPolicy = value;
            }
        }

        /// <summary>
        /// Gets the latest service certificate, or <see langword="null" /> if the agent does not need to download it.
        /// </summary>
        public byte[] LatestServiceCertificate
        {
            get
            {
                return _latestServiceCertificate;
            }

            internal set
            {
                // This is stored without copying, and null means the agent keeps its current
                // service certificate.
                _latestServiceCertificate = value;
            }
        }

        /// <summary>
        /// Gets a blob of binary data containing license information.
        /// </summary>
        public byte[] License
        {
            get
            {
                return _license;
            }

            internal set
            {
                // This is stored by reference. Its meaning is tied to LicenseSerialNumber, so the
                // two should be set together.
                _license = value;
            }
        }

        /// <summary>
        /// Gets the serial number of the license specified in the <see cref="License"/> property.
        /// </summary>
        public long LicenseSerialNumber
        {
            get
            {
                return _licenseSerialNumber;
            }

            internal set
            {
                // The agent sends this value back as its LicenseSerialNumber on the next request,
                // so it must match the blob in License.
                _licenseSerialNumber = value;
            }
        }

        /// <summary>
        /// Gets the serial number of the policy assignment info.
        /// </summary>
        public long PolicyAssignmentSerialNumber
        {
            get
            {
                return _policyAssignmentSerialNumber;
            }

            internal set
            {
                // The agent echoes this value as PolicyAssignmentSerialNumber in the next
                // SynchronizeRequest.
                _policyAssignmentSerialNumber = value;
            }
        }

        /// <summary>
        /// Gets a value indicating whether this installation should uninstall.
        /// </summary>
        public bool Uninstall
        {
            get
            {
                return _uninstall;
            }

            internal set
            {
                // This defaults to false, so a result built without setting it never tells the
                // agent to uninstall.
                _uninstall = value;
            }
        }
    }
}
