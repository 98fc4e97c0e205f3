using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace MELRERO.Deployment.Tracking
{
    /// <summary>A tracked status of one machine of a deployment.</summary>
    public sealed class MachineDeploymentStatus
    {
        public MachineDeploymentStatus(Guid deploymentId, int machineId, TrackerStatus status, OverallTrackerState overallState, TrackerStatus? patchStatus,
            int nativeCode, string message, int sequence, DateTime timestamp)
        {
            DeploymentId = deploymentId;
            MachineId = machineId;
            Status = status;
            OverallState = overallState;
            PatchStatus = patchStatus;
            NativeCode = nativeCode;
            Message = message;
            Sequence = checked((short)sequence);
            Timestamp = timestamp;
        }

        /// <summary>The order the virtual deployment reader and manager pass; a missing native code is 0.</summary>
        public MachineDeploymentStatus(Guid deploymentId, int machineId, TrackerStatus status, int? nativeCode, string message,
            OverallTrackerState overallState, int sequence, DateTime timestamp, TrackerStatus? patchStatus)
            : this(deploymentId, machineId, status, overallState, patchStatus, nativeCode ?? 0, message, sequence, timestamp)
        {
        }

        public Guid DeploymentId { get; }

        public int MachineId { get; }

        public TrackerStatus Status { get; }

        public OverallTrackerState OverallState { get; }

        public TrackerStatus? PatchStatus { get; }

        public int NativeCode { get; }

        public string Message { get; }

        /// <summary>The order of the status within its deployment (the tracker keeps a 16-bit number).</summary>
        public short Sequence { get; }

        public DateTime Timestamp { get; }
    }

    /// <summary>A tracked status of one patch on one machine of a deployment.</summary>
    public sealed class PatchDeploymentStatus
    {
        public PatchDeploymentStatus(Guid deploymentId, int machineId, int patchId, TrackerStatus status, OverallTrackerState overallState,
            int nativeCode, int sequence, DateTime timestamp)
        {
            DeploymentId = deploymentId;
            MachineId = machineId;
            PatchId = patchId;
            Status = status;
            OverallState = overallState;
            NativeCode = nativeCode;
            Sequence = checked((short)sequence);
            Timestamp = timestamp;
        }

        /// <summary>The order the virtual deployment reader passes; a missing native code is 0.</summary>
        public PatchDeploymentStatus(Guid deploymentId, int machineId, int? nativeCode, OverallTrackerState overallState, long patchId,
            int sequence, TrackerStatus status, DateTime timestamp)
            : this(deploymentId, machineId, checked((int)patchId), status, overallState, nativeCode ?? 0, sequence, timestamp)
        {
        }

        public Guid DeploymentId { get; }

        public int MachineId { get; }

        public int PatchId { get; }

        public TrackerStatus Status { get; }

        public OverallTrackerState OverallState { get; }

        public int NativeCode { get; }

        /// <summary>The order of the status within its deployment (the tracker keeps a 16-bit number).</summary>
        public short Sequence { get; }

        public DateTime Timestamp { get; }
    }

    /// <summary>Where tracked statuses are stored.</summary>
    public interface ITrackingStore
    {
        Task UpdateDeploymentStatusAsync(IEnumerable<PatchDeploymentStatus> patchStatuses, CancellationToken cancellationToken);

        Task UpdateDeploymentStatusAsync(IEnumerable<MachineDeploymentStatus> machineStatuses, CancellationToken cancellationToken);
    }

    /// <summary>Sends tracked statuses to the console.</summary>
    public interface ITrackingClient
    {
        Task UpdateDeploymentStatusAsync(IEnumerable<PatchDeploymentStatus> patchStatuses, CancellationToken cancellationToken);

        Task UpdateDeploymentStatusAsync(IEnumerable<MachineDeploymentStatus> machineStatuses, CancellationToken cancellationToken);
    }
}
