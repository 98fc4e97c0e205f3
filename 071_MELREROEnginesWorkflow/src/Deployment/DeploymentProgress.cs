/*
 * Turns deployment progress events into tracker status submissions through StatusRecorder. File
 * events become patch statuses keyed by the target's tracking id. Machine events become machine
 * statuses. The chosen TrackerStatus depends on the event kind, on whether the run is copy-only,
 * and on whether it is a scheduled run on a virtual hosted target. The two flags are fixed at
 * construction, so one instance keeps the same behaviour for the whole deployment.
 */
namespace MELRERO.Engines.Workflow.Deployment
{
    using System;
    using System.Threading;
    using MELRERO.Deployment;
    using MELRERO.Deployment.Distribution;
    using MELRERO.Deployment.Tracking;

    /// <summary>
    /// Represents the feedback from IDeployNode.Apply().
    /// </summary>
    internal sealed class DeploymentProgress : IDeploymentProgress
    {
        /// <summary>
        /// The literal exceeds int.MaxValue, so unchecked is needed to compare it with
        /// Exception.HResult. A match selects InsufficientDiskSpace; any other error becomes
        /// DistributionError.
        /// </summary>
        private const int DiskFullHResult = unchecked((int)0x80070070);

        /// <summary>
        /// When true, Connected sends nothing and Closed reports InProgress rather than
        /// SuccessReportPending.
        /// </summary>
        private readonly bool _copyOnly;
        /// <summary>
        /// Together with a VirtualHostedTarget, this makes Closed events send nothing at all.
        /// </summary>
        private readonly bool _scheduledDeployment;

        /// <summary>
        /// Initializes a new instance of the <see cref="DeploymentProgress"/> class.
        /// </summary>
        /// <param name="copyOnly">
        /// A value indicating whether the deployment is copy only.
        /// </param>
        /// <param name="scheduledDeployment">
        /// A value indicating whether the deployment is a scheduled deployment.
        /// </param>
        internal DeploymentProgress(bool copyOnly, bool scheduledDeployment)
        {
            _copyOnly = copyOnly;
            _scheduledDeployment = scheduledDeployment;
        }

        public async void Report(DeploymentFileStatus value)
        {
            // Only Copying events for targets that carry a tracking id are recorded; every other
            // file event is dropped.
            if (value.EventId != DeploymentStatusId.Copying || !value.DeploymentFileTarget.TrackingId.HasValue)
            {
                return;
            }

            var uid = value.DeploymentContext.ContextId;
            var patchId = value.DeploymentFileTarget.TrackingId.Value;
            if (value.Error == null)
            {
                // The success path passes the event's own sequence, overriding the sequence that
                // StatusRecorder's mapping would assign.
                await StatusRecorder.PatchStatusAsync(TrackerStatus.InProgress, uid, patchId, value.Sequence, CancellationToken.None).ConfigureAwait(false);
            }
            else
            {
                // The error overload records the exception's HResult as the native code, keeps the
                // mapped sequence and always submits with CancellationToken.None.
                await StatusRecorder.PatchStatusAsync(value.Error.HResult == DiskFullHResult ? TrackerStatus.InsufficientDiskSpace : TrackerStatus.DistributionError, uid, patchId, value.Error).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Reports a change in the progress.
        /// </summary>
        /// <param name="value">
        /// The updated value for the progress.
        /// </param>
        public async void Report(DeploymentStatus value)
        {
            // Connecting, and any event id not listed here, submits nothing.
            switch (value.EventId)
            {
                case DeploymentStatusId.Connecting:
                    break;
                case DeploymentStatusId.Connected:
                    if (!_copyOnly)
                    {
                        await StatusRecorder.MachineStatusAsync(TrackerStatus.InProgress, value, CancellationToken.None).ConfigureAwait(false);
                    }

                    break;
                case DeploymentStatusId.Closed:
                    DebugTraceVerbose(value);

                    // ignores machine closed for virtualized scheduled deployment so we get the correct
                    // final status from deployment of virtual machines if ignoring from DeployNode
                    if (_scheduledDeployment && value.Target is VirtualHostedTarget)
                    {
                        break;
                    }

                    // For example, with copyOnly true this reports InProgress; with copyOnly false
                    // it reports SuccessReportPending.
                    await StatusRecorder.MachineStatusAsync(_copyOnly ? TrackerStatus.InProgress : TrackerStatus.SuccessReportPending, value, CancellationToken.None).ConfigureAwait(false);
                    break;
                case DeploymentStatusId.Failed:
                    // Failed chooses between the same two statuses as file errors, by comparing
                    // the error's HResult.
                    await StatusRecorder.MachineStatusAsync(value.Error.HResult == DiskFullHResult ? TrackerStatus.InsufficientDiskSpace : TrackerStatus.DistributionError, value, CancellationToken.None).ConfigureAwait(false);
                    break;
                case DeploymentStatusId.Queued:
                    await StatusRecorder.MachineStatusAsync(TrackerStatus.Queued, value, CancellationToken.None).ConfigureAwait(false);
                    break;
                case DeploymentStatusId.Deploying:
                    await StatusRecorder.MachineStatusAsync(TrackerStatus.GeneratingPlan, value, CancellationToken.None).ConfigureAwait(false);
                    break;
                case DeploymentStatusId.GeneratingPlanSucceeded:
                    await StatusRecorder.MachineStatusAsync(TrackerStatus.GeneratingPlanSuccessReportPending, value, CancellationToken.None).ConfigureAwait(false);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Calls to this method, including evaluation of its argument, are left out of builds that
        /// do not define DEBUG.
        /// </summary>
        [System.Diagnostics.Conditional("DEBUG")]
        private static void DebugTraceVerbose(DeploymentStatus deploymentStatus)
        {
            Trace.Out().Verbose("{0}, {1}, {2}, {3}, {4}", deploymentStatus.DeploymentContext.ContextId, deploymentStatus.EventId, deploymentStatus.Target.DisplayName, deploymentStatus.Error, deploymentStatus.Sequence);
        }
    }
}
