namespace MELRERO.Engines.ResultEntities.Patch
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Runtime.Serialization;

    /// <summary>
    /// What a rescan after a deployment found on a machine: the machine's deployment status and
    /// one status for each patch or service pack the deployment asked about (state and result by
    /// their numbers).
    /// </summary>
    [DataContract(Name = "RescanStatus", Namespace = "http://schemas.calvavex.com/Engines/ResultEntites/Patch")]
    public sealed class RescanStatus
    {
        [DataMember(Name = "DeploymentId")]
        private Guid _deploymentId;

        [DataMember(Name = "MachineId")]
        private int _machineId;

        [DataMember(Name = "OverallState")]
        private byte _overallState;

        [DataMember(Name = "Status")]
        private int _status;

        [DataMember(Name = "Sequence")]
        private short _sequence;

        [DataMember(Name = "StatusTime")]
        private DateTime _statusTime;

        [DataMember(Name = "PatchDeploymentStatuses")]
        private PatchDeploymentStatus[] _patchDeploymentStatuses;

        public RescanStatus(Guid deploymentId, int machineId, byte overallState, int status, short sequence, DateTime statusTime, IEnumerable<PatchDeploymentStatus> patchDeploymentStatuses)
        {
            _deploymentId = deploymentId;
            _machineId = machineId;
            _overallState = overallState;
            _status = status;
            _sequence = sequence;
            _statusTime = statusTime;
            _patchDeploymentStatuses = patchDeploymentStatuses?.ToArray() ?? Array.Empty<PatchDeploymentStatus>();
        }

        public Guid DeploymentId => _deploymentId;

        public int MachineId => _machineId;

        public byte OverallState => _overallState;

        public int Status => _status;

        public short Sequence => _sequence;

        public DateTime StatusTime => _statusTime;

        public IReadOnlyList<PatchDeploymentStatus> PatchDeploymentStatuses => _patchDeploymentStatuses ?? Array.Empty<PatchDeploymentStatus>();
    }

    /// <summary>
    /// The status a rescan found for one patch or service pack of a deployment (by its scan item
    /// id; none when the status is the machine's own).
    /// </summary>
    [DataContract(Name = "PatchDeploymentStatus", Namespace = "http://schemas.calvavex.com/Engines/ResultEntites/Patch")]
    public sealed class PatchDeploymentStatus
    {
        [DataMember(Name = "PatchId")]
        private long? _patchId;

        [DataMember(Name = "OverallState")]
        private byte _overallState;

        [DataMember(Name = "Sequence")]
        private short _sequence;

        [DataMember(Name = "Status")]
        private int _status;

        [DataMember(Name = "Timestamp")]
        private DateTime _timestamp;

        /// <summary>A status of the machine as a whole, for no one patch.</summary>
        public PatchDeploymentStatus(byte overallState, short sequence, int status, DateTime timestamp)
            : this(null, overallState, sequence, status, timestamp)
        {
        }

        public PatchDeploymentStatus(long? patchId, byte overallState, short sequence, int status, DateTime timestamp)
        {
            _patchId = patchId;
            _overallState = overallState;
            _sequence = sequence;
            _status = status;
            _timestamp = timestamp;
        }

        public long? PatchId => _patchId;

        public byte OverallState => _overallState;

        public short Sequence => _sequence;

        public int Status => _status;

        public DateTime Timestamp => _timestamp;
    }
}
