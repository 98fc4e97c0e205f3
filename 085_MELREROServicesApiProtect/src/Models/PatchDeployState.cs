using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using MELRERO.BusinessObjects.Scans;
using MELRERO.Data.Protect.Deployments;

namespace MELRERO.Services.Api.Protect.Models
{
    /// <summary>
    /// Encapsulates the state of an individual patch of a deployment.
    /// </summary>
    public sealed class PatchDeployState
    {
        private readonly string _bulletinId;
        private readonly DateTime? _finishedOn;
        private readonly string _kb;
        private readonly DateTime? _lastUpdated;
        private readonly int? _nativeCode;
        private readonly DeploymentState _overallState;
        private readonly Guid? _patchId;
        private readonly DateTime? _scheduledOn;
        private readonly DateTime? _statedOn;
        private readonly DeploymentResult _status;

        internal PatchDeployState(DeploymentTrackingInfo info)
        {
            _bulletinId = info.Bulletin;
            _kb = info.KB;
            _overallState = info.OverallState;
            _status = info.Status;
            _finishedOn = info.EndTime;
            _scheduledOn = info.ScheduledTime;
            _statedOn = info.StartTime;
            // The finish time wins when present; otherwise the last status change is used, so a
            // running patch still shows recent activity.
            _lastUpdated = info.EndTime ?? info.StatusChanged;
            _patchId = info.PatchUid;
            _nativeCode = info.NativeCode;
        }

        /// <summary>
        /// Gets the Id of the bulletin used in this patch.
        /// </summary>
        public string BulletinId => _bulletinId;

        /// <summary>
        /// Gets the date this patch finished installing.
        /// </summary>
        public DateTime? FinishedOn => _finishedOn;

        /// <summary>
        /// Gets whether the patch has executed.
        /// </summary>
        public bool HasExecuted => _status.HasExecuted();

        /// <summary>
        /// Gets the Kb number for the bulletin.
        /// </summary>
        public string KB => _kb;

        /// <summary>
        /// Gets the date this status was last updated.
        /// </summary>
        public DateTime? LastUpdated => _lastUpdated;

        /// <summary>
        /// Gets the native code returned as a result of the execution of this patch.
        /// </summary>
        public int? NativeCode => _nativeCode;

        /// <summary>
        /// Gets the current overall status of will install the patch.
        /// </summary>
        [JsonConverter(typeof(StringEnumConverter))]
        public DeploymentState OverallState => _overallState;

        /// <summary>
        /// Gets the localized string overall state.
        /// </summary>
        public string OverallStateDescription => _overallState.ToLocalizedString();

        /// <summary>
        /// Gets the unique Id of this patch.
        /// </summary>
        public Guid? PatchId => _patchId;

        /// <summary>
        /// Gets the date the status are to be applied.
        /// </summary>
        public DateTime? ScheduledOn => _scheduledOn;

        /// <summary>
        /// Gets the data the deployment by this patch started.
        /// </summary>
        public DateTime? StartedOn => _statedOn;

        /// <summary>
        /// Gets the current status of this patch installation.
        /// </summary>
        [JsonConverter(typeof(StringEnumConverter))]
        public DeploymentResult Status => _status;

        /// <summary>
        /// Gets the localized string describing the current status.
        /// </summary>
        public string StatusDescription => _status.ToLocalizedString();
    }
}
