using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using MELRERO.BusinessObjects;
using MELRERO.BusinessObjects.Scans;
using MELRERO.Core;
using MELRERO.Core.Messaging;
using MELRERO.Data;
using MELRERO.Data.Protect.Deployments;
using MELRERO.Data.Protect.Machines;
using MELRERO.Engines;
using MELRERO.UI.Controllers.Properties;
using MELRERO.UI.Controllers.Tasks;

namespace MELRERO.UI.Controllers.Deploy
{
    /// <summary>
    /// A status for a machine deployment.
    /// </summary>
    public sealed class MachineDeploymentStatusItem : IKeyedType<int>, IEquatable<MachineDeploymentStatusItem>
    {
        private readonly IReadOnlyCollection<DeploymentIdentity> _associatedDeploymentIds;
        private readonly MachineDeploymentStatus _currentStatus;
        private readonly DeploymentResult _currentStatusCode;
        private readonly DateTime? _endTime;
        private readonly DeploymentTarget _machine;
        private readonly DeploymentState _machineState;
        private readonly bool _packageAndPushCompleted;
        private readonly IReadOnlyList<DeploymentTrackingInfo> _patches;
        private readonly string _patchProgress;
        private readonly DateTime? _startTime;
        private readonly string _status;
        private readonly IReadOnlyCollection<MachineDeploymentStatus> _statuses;
        private readonly int _totalPatches;

        /// <summary>
        /// Initializes a new instance of the <see cref="MachineDeploymentStatusItem"/> class.
        /// </summary>
        /// <param name="machine">The deployment target.</param>
        /// <param name="statuses">The machine deployment statuses for the <paramref name="machine"/>.</param>
        /// <param name="executedPatches">The number of executed patches.</param>
        /// <param name="patches">The list of machine deployment patches.</param>
        /// <param name="associatedDeploymentIds">Deployment IDs that this status is associated with.</param>
        public MachineDeploymentStatusItem(DeploymentTarget machine, IReadOnlyCollection<MachineDeploymentStatus> statuses, int executedPatches, IReadOnlyList<DeploymentTrackingInfo> patches, IReadOnlyCollection<DeploymentIdentity> associatedDeploymentIds)
        {
            Argument.NotNull(machine, nameof(machine));
            Argument.NotNull(statuses, nameof(statuses));
            Argument.NotNull(patches, nameof(patches));
            Argument.NotNull(associatedDeploymentIds, nameof(associatedDeploymentIds));

            _statuses = statuses;
            _patches = patches;
            _machine = machine;
            // The total is the number of tracking rows passed in, while the executed count comes
            // from the caller, so the two are not checked against each other.
            _totalPatches = patches.Count;
            _associatedDeploymentIds = associatedDeploymentIds;

            // The current status is the one with the highest Sequence, with ties broken by the
            // latest Created. An empty collection leaves it null.
            _currentStatus = statuses
                .OrderByDescending(s => s.Sequence)
                .ThenByDescending(s => s.Created)
                .FirstOrDefault();

            _currentStatusCode = _currentStatus?.Code ?? DeploymentResult.NotRunning;
            // The state depends on how many deployments share this machine, so an item covering
            // several deployments is Mixed whatever its latest status says.
            _machineState = FindDeploymentState(associatedDeploymentIds.Count, _currentStatus, _currentStatusCode);

            // The deployment-count suffix is left empty only for exactly one deployment. Zero or
            // two or more format the count into the suffix.
            var associateDeploymentsCount = associatedDeploymentIds.Count == 1
                ? string.Empty
                : string.Format(CultureInfo.CurrentCulture, Resources.XDeployments_1, associatedDeploymentIds.Count);

            // Only the InProgress state shows the executed count. Mixed is not InProgress, so a
            // multi-deployment item shows the done text plus its deployment count, for example
            // Done followed by the XDeployments text for 3.
            _patchProgress = _machineState == DeploymentState.InProgress
                ? string.Format(CultureInfo.CurrentCulture, Resources.ExecutedXofYZ_3, executedPatches, _totalPatches, associateDeploymentsCount)
                : $"{Resources.Done} {associateDeploymentsCount}";

            _packageAndPushCompleted = FindPackageAndPushCompleted(statuses);
            _startTime = FindStartTime(statuses);
            _endTime = FindEndTime(statuses);

            // Only checkpoint and compare-net virtual machines are treated as offline virtual
            // deployments. This changes how a failure status is built.
            var isOfflineVirtualDeployment = machine.MachineType == MachineType.VirtualCheckpoint ||
                                             machine.MachineType == MachineType.VirtualCompareNet;

            _status = BuildStatus(isOfflineVirtualDeployment, _currentStatus, statuses);
        }

        internal IReadOnlyCollection<DeploymentIdentity> AssociatedDeploymentIds => _associatedDeploymentIds;

        /// <summary>
        /// Gets the deployment status.
        /// </summary>
        public MachineDeploymentStatus CurrentStatus => _currentStatus;

        /// <summary>
        /// Gets the last updated time.
        /// </summary>
        /// <remarks>
        /// Represents the local date and time the machine's deployment status was updated.
        /// </remarks>
        public DateTime? EndTime => _endTime;

        /// <summary>
        /// Gets the machine's IP address.
        /// </summary>
        public System.Net.IPAddress IPAddress => _machine.IPAddress;

        /// <summary>
        /// Gets a value indicating whether the operations for this machine can be cancelled.
        /// </summary>
        public bool IsCancellable => IsInProgress || IsScheduled;

        /// <summary>
        /// Gets a value indicating whether the deployment finished.
        /// </summary>
        public bool IsDone => MachineState == DeploymentState.Complete || MachineState == DeploymentState.Mixed;

        /// <summary>
        /// Gets a value indicating whether this status is a failure.
        /// </summary>
        public bool IsFailure => MachineState == DeploymentState.Failed || MachineState == DeploymentState.Mixed;

        /// <summary>
        /// Gets a value indicating whether this deployment is in progress.
        /// </summary>
        public bool IsInProgress => MachineState == DeploymentState.InProgress || MachineState == DeploymentState.Mixed;

        /// <summary>
        /// Mixed counts as scheduled, so an item spanning several deployments is always
        /// cancellable.
        /// </summary>
        private bool IsScheduled => _currentStatusCode == DeploymentResult.Scheduled || MachineState == DeploymentState.Mixed;

        /// <summary>
        /// Gets the machine deployment state.
        /// </summary>
        public DeploymentState MachineState => _machineState;

        /// <summary>
        /// Gets the machine type in MachineType enum.
        /// </summary>
        public MachineType MachineTypeValue => _machine.MachineType;

        /// <summary>
        /// Gets the machine's name.
        /// </summary>
        public string Name => _machine.Name;

        public bool PackageAndPushCompleted => _packageAndPushCompleted;

        /// <summary>
        /// Gets the list of machine deployment's patches.
        /// </summary>
        public IReadOnlyList<DeploymentTrackingInfo> Patches => _patches;

        /// <summary>
        /// Gets the patch progress.
        /// </summary>
        /// <remarks>
        /// Represents the number of patches executed out of the total number or patches for this
        /// target machine.
        /// </remarks>
        public string PatchProgress => _patchProgress;

        internal int ScanMachineId => _machine.ScanMachineId;

        /// <summary>
        /// Gets the machine deployment start time.
        /// </summary>
        public DateTime? StartTime => _startTime;

        /// <summary>
        /// Gets the status.
        /// </summary>
        public string Status => _status;

        /// <summary>
        /// Gets the total number of patches for this target machine.
        /// </summary>
        public int TotalPatches => _totalPatches;

        /// <summary>
        /// Gets the system error statuses.
        /// </summary>
        /// <returns><see cref="MachineDeploymentStatus"/> array.</returns>
        public MachineDeploymentStatus[] FindErrorStatuses()
        {
            // NotSet statuses count as errors together with Failure, and the result is ordered by
            // Sequence.
            return _statuses
                .Where(s => s.OverallState == DeploymentState.Failed ||
                            s.OverallState == DeploymentState.Invalid)
                .OrderBy(s => s.Sequence)
                .ToArray();
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as MachineDeploymentStatusItem);
        }

        public override int GetHashCode()
        {
            // The hash and equality both use only ManagedMachineId, so items for the same machine
            // are equal even when their statuses differ.
            return UniqueId;
        }

        public bool Equals(MachineDeploymentStatusItem other)
        {
            if (ReferenceEquals(this, other))
            {
                return true;
            }

            if (other == null)
            {
                return false;
            }

            return UniqueId.Equals(other.UniqueId);
        }

        /// <summary>
        /// Identity comes from the managed machine ID, not ScanMachineId.
        /// </summary>
        public int UniqueId => _machine.ManagedMachineId;

        private static string BuildStatus(bool isOfflineVirtualDeployment, MachineDeploymentStatus currentStatus, IReadOnlyCollection<MachineDeploymentStatus> statuses)
        {
            if (currentStatus == null)
            {
                // With no status recorded, the machine is shown as not running, with no native
                // code or message.
                return DataLocalizedResources.ToLocalizedString(DeploymentResult.NotRunning, default(int?), null);
            }

            // The plain localized text is used unless this is an offline virtual machine whose
            // current status failed. Only that case lists every error status.
            if (!isOfflineVirtualDeployment || currentStatus.OverallState != DeploymentState.Failed)
            {
                return DataLocalizedResources.ToLocalizedString(currentStatus.Code, currentStatus.NativeCode, currentStatus.Message);
            }

            var status = new StringBuilder();
            // The errors are joined with ", " in Sequence order. If nothing matches, the status
            // text is empty rather than the not-running text.
            foreach (var vmError in FindVirtualMachineErrorStatuses(statuses))
            {
                if (status.Length > 0)
                {
                    status.Append(", ");
                }

                status.Append(DataLocalizedResources.ToLocalizedString(vmError.Code, vmError.NativeCode, vmError.Message));
            }

            return status.ToString();
        }

        private static DeploymentState FindDeploymentState(int deploymentCount, MachineDeploymentStatus status, DeploymentResult code)
        {
            // Any count above one yields Mixed before the status is looked at. A count of zero
            // falls through like a single deployment.
            if (deploymentCount > 1)
            {
                return DeploymentState.Mixed;
            }

            // A canceled deployment is reported as Success, so IsDone is true and IsFailure is
            // false for it.
            if (code == DeploymentResult.Canceled)
            {
                return DeploymentState.Complete;
            }

            // With no status at all the state is NotSet, which IsDone, IsFailure and IsInProgress
            // all treat as false.
            return status?.OverallState ?? DeploymentState.Invalid;
        }

        private static DateTime? FindEndTime(IReadOnlyCollection<MachineDeploymentStatus> statuses)
        {
            // End time uses a fixed priority: Canceled, then Complete, then MachinePowerOff, then
            // halted-or-later codes. Each lookup takes the first match in collection order, not by
            // Sequence.
            var timeStatus = statuses.FirstOrDefault(s => s.Code == DeploymentResult.Canceled);
            if (timeStatus != null)
            {
                // ToLocalTime treats an Unspecified Kind as UTC and leaves a Local Kind unchanged,
                // so Created values need the right Kind.
                return timeStatus.Created.ToLocalTime();
            }

            timeStatus = statuses.FirstOrDefault(s => s.Code == DeploymentResult.Complete);
            if (timeStatus != null)
            {
                return timeStatus.Created.ToLocalTime();
            }

            timeStatus = statuses.FirstOrDefault(s => s.Code == DeploymentResult.PowerOff);
            if (timeStatus != null)
            {
                return timeStatus.Created.ToLocalTime();
            }

            // This relies on the numeric order of DeploymentResult. Any code at or after
            // SystemHalted ends the deployment unless that status is still InProgress. Reordering
            // the enum changes which statuses set an end time.
            timeStatus = statuses.FirstOrDefault(s => s.Code >= DeploymentResult.SystemHalted);
            if (timeStatus != null && timeStatus.OverallState != DeploymentState.InProgress)
            {
                return timeStatus.Created.ToLocalTime();
            }

            return null;
        }

        private static bool FindPackageAndPushCompleted(IReadOnlyCollection<MachineDeploymentStatus> statuses)
        {
            if (statuses.FirstOrDefault(s => s.Code == DeploymentResult.Canceled) != null)
            {
                return true;
            }

            if (statuses.FirstOrDefault(s => s.Code == DeploymentResult.Complete) != null)
            {
                return true;
            }

            // This also relies on enum order. Any code at or after TransferPatchToAgent counts as
            // package and push having finished, as do Canceled and Complete.
            return statuses.FirstOrDefault(s => s.Code >= DeploymentResult.TransferPatchToAgent) != null;
        }

        private static DateTime? FindStartTime(IReadOnlyCollection<MachineDeploymentStatus> statuses)
        {
            // Start time prefers the moment patch streaming began. Otherwise it falls back to the
            // lowest-Sequence status, and to null when there are no statuses.
            var timeStatus = statuses.FirstOrDefault(s => s.Code == DeploymentResult.StreamingPatchToMachine);
            if (timeStatus != null)
            {
                return timeStatus.Created.ToLocalTime();
            }

            timeStatus = statuses.OrderBy(s => s.Sequence).FirstOrDefault();
            return timeStatus?.Created.ToLocalTime();
        }

        private static MachineDeploymentStatus[] FindVirtualMachineErrorStatuses(IReadOnlyCollection<MachineDeploymentStatus> statuses)
        {
            // Virtual machine error codes are included even when their overall state is not
            // Failure or NotSet.
            return statuses
                .Where(s => s.Code.IsVirtualMachineError() ||
                            s.OverallState == DeploymentState.Failed ||
                            s.OverallState == DeploymentState.Invalid)
                .OrderBy(s => s.Sequence)
                .ToArray();
        }
    }

    /// <summary>
    /// A message to cancel a deployment.
    /// </summary>
    public sealed class RunCancelDeploymentMessage : Message
    {
        private readonly WorkItemController _controller;

        /// <summary>
        /// Initializes a new instance of the <see cref="RunCancelDeploymentMessage"/> class.
        /// </summary>
        /// <param name="controller">The controller to display the cancel task.</param>
        public RunCancelDeploymentMessage(WorkItemController controller)
        {
            Argument.NotNull(controller, nameof(controller));

            _controller = controller;
        }

        /// <summary>
        /// Gets the controller.
        /// </summary>
        public WorkItemController Controller => _controller;
    }

    public static class DeploymentController
    {
        /// <summary>
        /// Finds all non agent deployments.
        /// </summary>
        /// <param name="daysToReport">The number of days to report.</param>
        /// <param name="userName">A user's name (does not have to be specified).</param>
        /// <param name="cancellationToken">The cancellation token.</param>
        /// <returns>The list of all Patch Deployment summaries.</returns>
        /// <exception cref="ArgumentOutOfRangeException"><paramref name="daysToReport"/> is less than or equal to zero.</exception>
        public static Task<IReadOnlyList<PatchDeploySummary>> FindAllNonAgentDeploymentsAsync(int daysToReport, string userName, CancellationToken cancellationToken)
        {
            Argument.Positive(daysToReport, nameof(daysToReport));

            // The argument is validated here so the caller gets the exception synchronously,
            // before any work is queued.
            return ThreadingExtensions.RunOnDefaultAsync(() => FindAllNonAgentDeploymentsInternalAsync(daysToReport, userName, cancellationToken));
        }

        /// <summary>
        /// Finds the deployment associated with the specified patch deployment ID.
        /// </summary>
        /// <param name="deploymentId">The ID for the patch deployment whose information is being searched.</param>
        /// <param name="cancellationToken">The cancellation token.</param>
        /// <returns>The <see cref="DeployDetail"/> object found associated with the specified patch deployment ID.</returns>
        public static Task<DeployDetail> FindDeploymentAsync(int deploymentId, CancellationToken cancellationToken = default)
        {
            return ThreadingExtensions.RunOnDefaultAsync(() => RepositoryFactory.Current.CreateInstance<IDeployDetailRepository>().FindAsync(deploymentId, cancellationToken));
        }

        /// <summary>
        /// Finds the tracking info associated with the specified start time.
        /// </summary>
        /// <param name="startTime">The start time for the patch deployment whose information is being searched.</param>
        /// <param name="cancellationToken">The cancellation token.</param>
        /// <returns>The <see cref="TrackerViewModel"/> built from the tracking info found after the specified start time.</returns>
        public static async Task<TrackerViewModel> FindDeploymentTrackingInfoAfterAsync(DateTime startTime, CancellationToken cancellationToken)
        {
            // Because ConfigureAwait(false) is used, the view model may be built off the calling
            // context.
            var trackingModel = await ThreadingExtensions.RunOnDefaultAsync(() => RepositoryFactory.Current.CreateInstance<IDeploymentTrackingInfoRepository>().FindDeploymentTrackingInfoAfterAsync(startTime, cancellationToken)).ConfigureAwait(false);
            return new TrackerViewModel(trackingModel);
        }

        /// <summary>
        /// Finds the tracking info associated with the specified Patch Deployment ID.
        /// </summary>
        /// <param name="patchDeploymentId">The ID for the patch deployment whose information is being searched.</param>
        /// <param name="cancellationToken">The cancellation token.</param>
        /// <returns>The <see cref="TrackerViewModel"/> built from the tracking info associated with the specified patch deployment ID.</returns>
        public static async Task<TrackerViewModel> FindDeploymentTrackingModelAsync(Guid patchDeploymentId, CancellationToken cancellationToken)
        {
            // The tracking model is requested with no time or numeric filters and with the flag
            // set to true.
            var trackingModel = await ThreadingExtensions.RunOnDefaultAsync(() => RepositoryFactory.Current.CreateInstance<IDeploymentTrackingInfoRepository>().FindDeploymentTrackingModelAsync(patchDeploymentId, default(DateTime?), default(int?), default(int?), true, cancellationToken)).ConfigureAwait(false);
            return new TrackerViewModel(trackingModel);
        }

        /// <summary>
        /// Finds the patch deployment associated with the specified patch deployment ID.
        /// </summary>
        /// <param name="deploymentId">The ID for the patch deployment whose information is being searched.</param>
        /// <param name="cancellationToken">The cancellation token.</param>
        /// <returns>The <see cref="PatchDeployment"/> object found associated with the specified patch deployment ID.</returns>
        public static Task<PatchDeployment> FindPatchDeploymentAsync(int deploymentId, CancellationToken cancellationToken = default)
        {
            return ThreadingExtensions.RunOnDefaultAsync(() => RepositoryFactory.Current.CreateInstance<IPatchDeploymentRepository>().FindAsync(deploymentId, cancellationToken));
        }

        internal static Task<PatchDeployment> FindPatchDeploymentAsync(Guid deploymentUid, CancellationToken cancellationToken = default)
        {
            return ThreadingExtensions.RunOnDefaultAsync(() => RepositoryFactory.Current.CreateInstance<IPatchDeploymentRepository>().FindAsync(deploymentUid, cancellationToken));
        }

        private static Task<IReadOnlyList<PatchDeploySummary>> FindAllNonAgentDeploymentsInternalAsync(int daysToReport, string userName, CancellationToken cancellationToken)
        {
            // This repeats the check because the method can be reached without going through the
            // public entry point.
            Argument.Positive(daysToReport, nameof(daysToReport));

            // Only these two source types are included in the summaries.
            var types = new[] {
                SourceType.AuthenticationKeyPairWorkflow,
                SourceType.DeploymentWorkflow
            };

            // The cutoff is local midnight today minus the given number of days, converted to UTC.
            // For example, with 7 days it is midnight seven days before today, local time,
            // expressed in UTC.
            var reportEndDate = DateTime.Today.Subtract(TimeSpan.FromDays(daysToReport)).ToUniversalTime();
            return RepositoryFactory.Current.CreateInstance<IPatchDeploymentRepository>().FindAsync(reportEndDate, types, userName, cancellationToken);
        }
    }
}
