using System;
using System.Collections.Generic;

namespace MELRERO.Agent.Common
{
    /// <summary>
    /// What an agent reported at a check-in: versions, serial numbers of what it holds, the policy
    /// it runs and the attachments it acknowledged. Instances are not changed; a changed state is
    /// a new instance.
    /// </summary>
    public sealed class AgentState
    {
        private readonly byte[] _engineStatusAll;

        [CLSCompliant(false)]
        public AgentState(AgentIdentity agentId, Version frameworkVersion, long credentialsSerialNumber, long licenseSerialNumber,
            Guid? policyId, uint? policyVersion, long policyAssignmentSerialNumber, byte[] engineStatusAll, DateTime lastCheckIn,
            IReadOnlyList<Guid> acknowledgedAttachments, MachineInformation machineInfo)
        {
            AgentId = agentId ?? throw new ArgumentNullException(nameof(agentId));
            FrameworkVersion = frameworkVersion;
            CredentialsSerialNumber = credentialsSerialNumber;
            LicenseSerialNumber = licenseSerialNumber;
            PolicyId = policyId;
            PolicyVersion = policyVersion;
            PolicyAssignmentSerialNumber = policyAssignmentSerialNumber;
            _engineStatusAll = engineStatusAll;
            LastCheckIn = lastCheckIn;
            AcknowledgedAttachments = acknowledgedAttachments ?? Array.Empty<Guid>();
            MachineInfo = machineInfo;
        }

        public AgentIdentity AgentId { get; }

        public Version FrameworkVersion { get; }

        public long CredentialsSerialNumber { get; }

        public long LicenseSerialNumber { get; }

        public Guid? PolicyId { get; }

        [CLSCompliant(false)]
        public uint? PolicyVersion { get; }

        public long PolicyAssignmentSerialNumber { get; }

        public DateTime LastCheckIn { get; }

        public IReadOnlyList<Guid> AcknowledgedAttachments { get; }

        public MachineInformation MachineInfo { get; }

        /// <summary>The engine status blob as the agent sent it (may be null).</summary>
        public byte[] GetEngineStatusAll() => _engineStatusAll;

        /// <summary>
        /// The state of an agent that has no policy any more: everything is kept but the policy,
        /// which is cleared, and the serial numbers, which are reset.
        /// </summary>
        public static AgentState CreateAsUninstalled(AgentState state)
        {
            if (state == null)
                throw new ArgumentNullException(nameof(state));
            return new AgentState(state.AgentId, state.FrameworkVersion, -1, -1, null, null, -1, state._engineStatusAll,
                state.LastCheckIn, state.AcknowledgedAttachments, state.MachineInfo);
        }
    }
}
