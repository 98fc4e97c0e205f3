using System;
using System.Collections.Generic;

using MELRERO.Engines.Crypto;

namespace MELRERO.Agent.Common
{
    /// <summary>
    /// What the console wants an agent to hold after a check-in: its policy, license, credentials
    /// and pending attachments, each with the serial number the agent compares with its own. A
    /// configuration built from an agent id, a serial number and a certificate alone tells the
    /// agent to uninstall.
    /// </summary>
    public sealed class AgentConfiguration
    {
        private readonly byte[] _certificate;
        private readonly byte[] _license;

        public AgentConfiguration(AgentIdentity agentId, long policyAssignmentSerialNumber, byte[] certificate)
        {
            AgentId = agentId;
            PolicyAssignmentSerialNumber = policyAssignmentSerialNumber;
            _certificate = certificate;
            Uninstall = true;
            Credentials = Array.Empty<EncryptedCredentials>();
            Attachments = Array.Empty<Attachment>();
        }

        public AgentConfiguration(AgentIdentity agentId, PolicyPerConsole policy, long policyAssignmentSerialNumber, byte[] certificate,
            byte[] license, long licenseSerialNumber, IReadOnlyList<EncryptedCredentials> credentials, long credentialsSerialNumber,
            IReadOnlyCollection<Attachment> attachments)
        {
            AgentId = agentId;
            Policy = policy;
            PolicyAssignmentSerialNumber = policyAssignmentSerialNumber;
            _certificate = certificate;
            _license = license;
            LicenseSerialNumber = licenseSerialNumber;
            Credentials = credentials ?? Array.Empty<EncryptedCredentials>();
            CredentialsSerialNumber = credentialsSerialNumber;
            Attachments = attachments ?? Array.Empty<Attachment>();
        }

        public AgentIdentity AgentId { get; }

        public bool Uninstall { get; }

        public PolicyPerConsole Policy { get; }

        /// <summary>The identification of the policy to run, or null when none is assigned.</summary>
        public PolicyIdentification PolicyVerboseId => Policy?.Identification;

        public long PolicyAssignmentSerialNumber { get; }

        public long LicenseSerialNumber { get; }

        public IReadOnlyList<EncryptedCredentials> Credentials { get; }

        public long CredentialsSerialNumber { get; }

        public IReadOnlyCollection<Attachment> Attachments { get; }

        public byte[] GetCertificate() => _certificate;

        public byte[] GetLicenseBlob() => _license;

        public byte[] GetPolicyBlob() => Policy?.GetPolicy();
    }
}
