using System;

using MELRERO.AgentCommon.v30.Models;

namespace MELRERO.AgentManagement.v30.Models
{
    /// <summary>
    /// Configuration sent to one agent; each separately updated part carries its own serial number.
    /// </summary>
    public sealed class AgentConfiguration
    {
        #region Fields

        private byte[] _agentCert;
        private string _agentId;
        private Attachment[] _attachments;
        private EncryptedCredentials[] _credentials;
        /// <summary>
        /// Serial numbers are stored as given; nothing here enforces that they increase or match
        /// the arrays they describe.
        /// </summary>
        private long _credentialsSerialNumber;
        private byte[] _license;
        private long _licenseSerialNumber;
        private long _policyAssignmentSerialNumber;
        private Guid _policyId;
        /// <summary>
        /// uint is not CLS-compliant, hence the attribute; callers in languages without unsigned
        /// types may not see this property.
        /// </summary>
        private uint _policyVersion;
        private bool _uninstall;

        #endregion Fields

        #region Properties

        /// <summary>
        /// Gets or sets the agent certificate.
        /// </summary>
        /// <value>The agent certificate.</value>
        public byte[] AgentCertificate
        {
            get { return _agentCert; }

            set { _agentCert = value; }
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
        /// Gets or sets the attachments.
        /// </summary>
        /// <value>The attachments.</value>
        public Attachment[] Attachments
        {
            get { return _attachments; }

            set { _attachments = value; }
        }

        /// <summary>
        /// Gets or sets the credentials.
        /// </summary>
        /// <value>The credentials.</value>
        public EncryptedCredentials[] Credentials
        {
            // The array reference is stored as is, so changing its elements after assignment also
            // changes this configuration.
            get { return _credentials; }

            set { _credentials = value; }
        }

        /// <summary>
        /// Gets or sets the credentials serial number.
        /// </summary>
        /// <value>The credentials serial number.</value>
        public long CredentialsSerialNumber
        {
            get { return _credentialsSerialNumber; }

            set { _credentialsSerialNumber = value; }
        }

        /// <summary>
        /// Gets or sets the license.
        /// </summary>
        /// <value>The license.</value>
        public byte[] License
        {
            get { return _license; }

            set { _license = value; }
        }

        /// <summary>
        /// Gets or sets the license serial number.
        /// </summary>
        /// <value>The license serial number.</value>
        public long LicenseSerialNumber
        {
            get { return _licenseSerialNumber; }

            set { _licenseSerialNumber = value; }
        }

        /// <summary>
        /// Gets or sets the policy assignment serial number.
        /// </summary>
        /// <value>The policy assignment serial number.</value>
        public long PolicyAssignmentSerialNumber
        {
            get { return _policyAssignmentSerialNumber; }

            set { _policyAssignmentSerialNumber = value; }
        }

        /// <summary>
        /// Gets or sets the policy id.
        /// </summary>
        /// <value>The policy id.</value>
        public Guid PolicyId
        {
            get { return _policyId; }

            set { _policyId = value; }
        }

        /// <summary>
        /// Gets or sets the policy version.
        /// </summary>
        /// <value>The policy version.</value>
        [CLSCompliant(false)]
        public uint PolicyVersion
        {
            get { return _policyVersion; }

            set { _policyVersion = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this <see cref="AgentConfiguration"/> is uninstall.
        /// </summary>
        /// <value><c>true</c> if uninstall; otherwise, <c>false</c>.</value>
        public bool Uninstall
        {
            // Defaults to false, so a configuration that never sets it does not ask for uninstall.
            get { return _uninstall; }

            set { _uninstall = value; }
        }

        #endregion Properties
    }
}
