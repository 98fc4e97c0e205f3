namespace MELRERO.Engines.Workflow.Deployment;

using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using MELRERO.Core;
using MELRERO.Deployment.Distribution;
using MELRERO.Deployment.Tracking;
using MELRERO.Services.Interfaces.Deployment.Tracker.V92;

/// <summary>
/// Utility class for submitting tracking status.
/// </summary>
public static class StatusRecorder
{
    /// <summary>
    /// Each status maps to its overall state and a default sequence. Every status passed to this
    /// class must have an entry, because lookups use the indexer and an unmapped status throws
    /// KeyNotFoundException.
    /// </summary>
    private static readonly Dictionary<TrackerStatus, Tuple<OverallTrackerState, short>> _mappings = InitializeMappings();

    /// <summary>
    /// Submits the deployment tracker status for a machine deployment.
    /// </summary>
    /// <param name="status">
    /// The tracking status.
    /// </param>
    /// <param name="uid">
    /// The deployment uid.
    /// </param>
    /// <param name="id">
    /// The machine id.
    /// </param>
    /// <param name="cancellationToken">
    /// The token that can cancel the asynchronous operation.
    /// </param>
    /// <returns>
    /// A task that represents the asynchronous operation.
    /// </returns>
    public static Task MachineStatusAsync(TrackerStatus status, Guid uid, int id, CancellationToken cancellationToken)
    {
        // Wraps the single machine id in a one-element array so that a single machine takes the
        // same path, with the same cancellation rule, as a batch.
        return MachineStatusesAsync(status, uid, new[] { id }, cancellationToken);
    }

    /// <summary>
    /// Submits the deployment tracker status based on the result of a machine deployment.
    /// </summary>
    /// <param name="status">
    /// The tracking status.
    /// </param>
    /// <param name="deploymentStatus">
    /// The deployment result information.
    /// </param>
    /// <param name="cancellationToken">
    /// The token that can cancel the asynchronous operation.
    /// </param>
    /// <returns>
    /// A task that represents the asynchronous operation.
    /// </returns>
    public static Task MachineStatusAsync(TrackerStatus status, DeploymentStatus deploymentStatus, CancellationToken cancellationToken)
    {
        // The machine id and context id come from the status's deployment context, so that context
        // must also be present.
        Argument.NotNull(deploymentStatus, nameof(deploymentStatus));

        // "MachineId" is read from the context's application data, so the deployment has to store
        // it under exactly that key.
        var dto = CreateDto(status, deploymentStatus.DeploymentContext.ContextId, deploymentStatus.DeploymentContext.ApplicationData.SelectValue<int>("MachineId"));

        // Only in-process updates may be cancelled. Complete and failed statuses are final, so
        // they are submitted with CancellationToken.None and are not dropped when the deployment
        // is cancelled.
        var token = dto.OverallState == (byte)OverallTrackerState.InProcess ? cancellationToken : CancellationToken.None;

        // set the sequence from the event source
        dto.Sequence = deploymentStatus.Sequence;

        // in case of failure, set the native code and message
        if (dto.OverallState == (byte)OverallTrackerState.Failed && deploymentStatus.Error != null)
        {
            // The HResult is recorded only for failed states that carry an error. Other states
            // keep the default code and message set by CreateDto.
            dto.NativeCode = deploymentStatus.Error.HResult;
            dto.Message = deploymentStatus.Error.Message;
        }

        // The sequence from the event source replaces the mapped default, so the ordering reflects
        // the order in which events were raised.
        return StatusClient.SubmitBatchAsync(new[] { dto }, token);
    }

    /// <summary>
    /// Submits the deployment tracker status for a batch of machine deployments.
    /// </summary>
    /// <param name="status">
    /// The tracking status.
    /// </param>
    /// <param name="ids">
    /// The ids of the machines to update the status for.
    /// </param>
    /// <param name="uid">
    /// The deployment uid.
    /// </param>
    /// <param name="cancellationToken">
    /// The token that can cancel the asynchronous operation.
    /// </param>
    /// <returns>
    /// A task that represents the asynchronous operation.
    /// </returns>
    public static Task MachineStatusesAsync(TrackerStatus status, Guid uid, IReadOnlyCollection<int> ids, CancellationToken cancellationToken)
    {
        // An empty id list is rejected here instead of sending an empty batch.
        Argument.NotNullOrEmpty(ids, nameof(ids));

        // do not cancel the final job
        var token = _mappings[status].Item1 == OverallTrackerState.InProcess ? cancellationToken : CancellationToken.None;

        // All machines in the batch share the same status, state, sequence and timestamp behavior.
        // Each DTO gets its own UtcNow stamp.
        var dtos = ids.Select(machineId => CreateDto(status, uid, machineId)).ToArray();
        return StatusClient.SubmitBatchAsync(dtos, token);
    }

    /// <summary>
    /// Submits the patch tracker status for a patch and failure.
    /// </summary>
    /// <param name="status">
    /// The tracking status.
    /// </param>
    /// <param name="uid">
    /// The tracking id.
    /// </param>
    /// <param name="patchId">
    /// The id of the patch to update the status for.
    /// </param>
    /// <param name="error">
    /// Additional error to record with the tracker.
    /// </param>
    /// <returns>
    /// A task that represents the asynchronous operation.
    /// </returns>
    public static Task PatchStatusAsync(TrackerStatus status, Guid uid, long patchId, Exception error)
    {
        // The error is required because its HResult is the only extra data this overload records.
        // This overload is never cancellable.
        Argument.NotNull(error, nameof(error));

        var dto = CreateDto(status, uid, patchId);
        // Only the HResult is copied from the error. The message is not recorded for patch
        // statuses.
        dto.NativeCode = error.HResult;

        return StatusClient.SubmitBatchAsync(new[] { dto }, CancellationToken.None);
    }

    /// <summary>
    /// Submits the patch tracker status for a patch.
    /// </summary>
    /// <param name="status">
    /// The tracking status.
    /// </param>
    /// <param name="uid">
    /// The tracking id.
    /// </param>
    /// <param name="patchId">
    /// The id of the patch to update the status for.
    /// </param>
    /// <param name="sequence">
    /// The sequence for the patch status.
    /// </param>
    /// <param name="cancellationToken">
    /// The token that can cancel the asynchronous operation.
    /// </param>
    /// <returns>
    /// A task that represents the asynchronous operation.
    /// </returns>
    public static Task PatchStatusAsync(TrackerStatus status, Guid uid, long patchId, short sequence, CancellationToken cancellationToken)
    {
        // The caller's sequence overrides the mapped default, for example the copy sequence
        // reported by the file status.
        var dto = CreateDto(status, uid, patchId);
        dto.Sequence = sequence;

        // Unlike the machine overloads, the caller's token is used as is, whatever the overall
        // state.
        return StatusClient.SubmitBatchAsync(new[] { dto }, cancellationToken);
    }

    /// <summary>
    /// Submits the patch tracker status for a batch of patches.
    /// </summary>
    /// <param name="status">
    /// The tracking status.
    /// </param>
    /// <param name="uid">
    /// The tracking id.
    /// </param>
    /// <param name="ids">
    /// The ids of the patches to update the status for.
    /// </param>
    /// <param name="cancellationToken">
    /// The token that can cancel the asynchronous operation.
    /// </param>
    /// <returns>
    /// A task that represents the asynchronous operation.
    /// </returns>
    public static Task PatchStatusesAsync(TrackerStatus status, Guid uid, IEnumerable<long> ids, CancellationToken cancellationToken)
    {
        // Rejects a null or empty id set before the batch is built.
        Argument.NotNullOrEmpty(ids, nameof(ids));

        var dtos = ids.Select(id => CreateDto(status, uid, id)).ToArray();
        return StatusClient.SubmitBatchAsync(dtos, cancellationToken);
    }

    /// <summary>
    /// Builds a machine DTO whose state and default sequence come from the mapping. PatchStatus is
    /// filled only for statuses that IncludePatchStatus accepts.
    /// </summary>
    private static MachineDeploymentStatusDto CreateDto(TrackerStatus status, Guid uid, int machineId)
    {
        var mapping = _mappings[status];
        var dto = new MachineDeploymentStatusDto
        {
            DeploymentId = uid,
            MachineId = machineId,
            OverallState = (byte)mapping.Item1,
            Sequence = mapping.Item2,
            Status = (int)status,
            Timestamp = DateTime.UtcNow,
        };

        // set the patch status if we need to break out patch specific statuses
        if (IncludePatchStatus(status))
        {
            // Repeats the status as the patch status so that failures and success are also broken
            // out per patch.
            dto.PatchStatus = (int)status;
        }

        return dto;
    }

    /// <summary>
    /// Overload resolution depends on the id type: an int machine id selects the machine DTO, and a
    /// long patch id selects this one.
    /// </summary>
    private static PatchDeploymentStatusDto CreateDto(TrackerStatus status, Guid uid, long id)
    {
        var mapping = _mappings[status];
        return new PatchDeploymentStatusDto
        {
            DeploymentId = uid,
            OverallState = (byte)mapping.Item1,
            PatchId = id,
            Sequence = mapping.Item2,
            Status = (int)status,
            Timestamp = DateTime.UtcNow,
        };
    }

    /// <summary>
    /// True for every status that maps to Failed, plus SuccessReportPending and Success.
    /// MachineFileCheck is included because it also maps to Failed.
    /// </summary>
    private static bool IncludePatchStatus(TrackerStatus status)
    {
        return _mappings[status].Item1 == OverallTrackerState.Failed ||
               status == TrackerStatus.SuccessReportPending ||
               status == TrackerStatus.Success;
    }

    /// <summary>
    /// The sequence orders statuses within a deployment. Finals use 32000, and report-pending uses
    /// 14990 so it sorts before the final states. For example, Connecting at 1000 precedes
    /// SuccessReportPending at 14990.
    /// </summary>
    private static Dictionary<TrackerStatus, Tuple<OverallTrackerState, short>> InitializeMappings()
    {
        // A single shared tuple is used for the plain failed statuses, with the state Failed and
        // the sequence 32000.
        var failed = Tuple.Create(OverallTrackerState.Failed, (short)32000);
        return new Dictionary<TrackerStatus, Tuple<OverallTrackerState, short>>
        {
            { TrackerStatus.InProgress, Tuple.Create(OverallTrackerState.InProcess, (short)0) },
            { TrackerStatus.GeneratingPlan, Tuple.Create(OverallTrackerState.InProcess, (short)0) },
            { TrackerStatus.ServerRemovedScheduledPackage, Tuple.Create(OverallTrackerState.InProcess, (short)15) },
            { TrackerStatus.GeneratingPlanSuccessReportPending, Tuple.Create(OverallTrackerState.InProcess, (short)14990) },
            { TrackerStatus.MachineReceivedScheduledPackage, Tuple.Create(OverallTrackerState.InProcess, (short)14) },
            { TrackerStatus.ConnectingToMachine, Tuple.Create(OverallTrackerState.InProcess, (short)1000) },
            { TrackerStatus.SuccessReportPending, Tuple.Create(OverallTrackerState.InProcess, (short)14990) },
            { TrackerStatus.ServerReceivedScheduledPackage, Tuple.Create(OverallTrackerState.InProcess, (short)20) },
            { TrackerStatus.Success, Tuple.Create(OverallTrackerState.Complete, (short)32000) },
            { TrackerStatus.Failed, failed },
            { TrackerStatus.PreDeploy, failed },
            { TrackerStatus.ExistingReboot, failed },
            { TrackerStatus.ConstructingPlan, failed },
            { TrackerStatus.ConnectedToMachine, failed },
            { TrackerStatus.Verify, failed },
            { TrackerStatus.PresenceCheck, failed },
            { TrackerStatus.Queued, failed },
            { TrackerStatus.MachineFileCheck, Tuple.Create(OverallTrackerState.Failed, (short)15) },
            { TrackerStatus.PostDeploy, failed },
            { TrackerStatus.FailedToConnectToMachine, failed },
            { TrackerStatus.PlanGenerationFailed, failed },
            { TrackerStatus.VirtualCheckpointCreated, failed },
            { TrackerStatus.DistributionFailed, failed },
            { TrackerStatus.CopyingPackageToMachine, failed },
            { TrackerStatus.StagingComplete, failed },
            { TrackerStatus.MachineReport, failed },
            { TrackerStatus.CopyOnlyCopyError, failed },
            { TrackerStatus.PreStaging, failed },
            { TrackerStatus.InsufficientDiskSpace, failed },
            { TrackerStatus.DistributionError, failed },
            { TrackerStatus.VirtualCheckpointDeleted, failed },
            { TrackerStatus.VirtualCheckpointRestore, failed },
            { TrackerStatus.UnstagingComplete, failed },
            { TrackerStatus.TerminatingMachineDuringCopyFiles, failed },
            { TrackerStatus.PreCreateCheckpoint, failed },
            { TrackerStatus.PreDeleteCheckpoint, failed },
            { TrackerStatus.UnknownVirtualError, failed },
            { TrackerStatus.PreCopyFiles, failed },
            { TrackerStatus.PostCopyFiles, failed },
            { TrackerStatus.PreCreateCheckpointException, failed },
        };
    }
}
