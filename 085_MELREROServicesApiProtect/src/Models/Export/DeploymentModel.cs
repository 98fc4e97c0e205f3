using System;
using System.Data;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using MELRERO.Data.Protect.Deployments;
using MELRERO.Engines;
using MELRERO.Engines.ResultEntities.Patch;
using DeploymentState = MELRERO.Engines.ResultEntities.Patch.DeploymentState;

namespace MELRERO.Services.Api.Protect.Models.Export
{
    /// <summary>
    /// Export model for a deployment result, including the status of each machine and the
    /// deployment's reboot settings.
    /// </summary>
    public sealed class DeploymentModel
    {
        readonly string _configurationName;
        readonly DateTime _createdOn;
        readonly string _deployedBy;
        readonly DeploymentTypeDto _deployType;
        readonly Guid _id;
        readonly bool _isPostDeployRebootEnabled;
        readonly bool _isPreDeployRebootEnabled;
        readonly bool _isUninstall;
        readonly MachineDeploymentStatus[] _machineDeploymentStatuses;
        readonly DateTime? _scheduledInstall;
        readonly SourceType _source;
        readonly DateTime? _stageDate;
        readonly StageTypeDto _stageType;
        readonly string[] _statusMessages;

        /// <summary>
        /// The parameter order differs from the field order (isUninstall comes before the reboot
        /// flags, source comes last); callers must follow this signature.
        /// </summary>
        DeploymentModel(string configurationName, DateTime createdOn, string deployedBy, DeploymentTypeDto deployType, Guid id, bool isUninstall, bool isPostDeployRebootEnabled, bool isPreDeployRebootEnabled, MachineDeploymentStatus[] machineDeploymentStatuses, DateTime? scheduledInstall, DateTime? stageDate, StageTypeDto stageType, string[] statusMessages, SourceType source)
        {
            _configurationName = configurationName;
            _createdOn = createdOn;
            _deployedBy = deployedBy;
            _deployType = deployType;
            _id = id;
            _isUninstall = isUninstall;
            _isPostDeployRebootEnabled = isPostDeployRebootEnabled;
            _isPreDeployRebootEnabled = isPreDeployRebootEnabled;
            _machineDeploymentStatuses = machineDeploymentStatuses;
            _scheduledInstall = scheduledInstall;
            _stageDate = stageDate;
            _stageType = stageType;
            _statusMessages = statusMessages;
            _source = source;
        }
        /// <summary>
        /// Gets the name of the template that was last used to create this deployment.
        /// </summary>
        /// <value>
        /// The name of the template used to create this deployment.
        /// </value>
        public string ConfigurationName => _configurationName;
        /// <summary>
        /// Gets a value indicating when this deployment was first saved to our services.
        /// </summary>
        /// <value>
        /// The date and time that the source operation was created.
        /// </value>
        public DateTime CreatedOn => _createdOn;
        /// <summary>
        /// Gets the name of the user account that created this deployment.
        /// </summary>
        /// <value>
        /// The name of the user account that created this deployment.
        /// </value>
        public string DeployedBy => _deployedBy;
        /// <summary>
        /// Gets a value indicating the deployment type for this deployment.
        /// </summary>
        /// <value>
        /// The deployment type for this deployment.
        /// </value>
        [JsonConverter(typeof(StringEnumConverter))]
        public DeploymentTypeDto DeployType => _deployType;
        /// <summary>
        /// Gets a value representing the unique identifier of the operation.
        /// </summary>
        /// <value>
        /// The unique identifier of the operation.
        /// </value>
        public Guid Id => _id;
        /// <summary>
        /// Gets a value indicating whether this deployment rebooted machines after deploying updates to them.
        /// </summary>
        /// <value>
        /// A value that indicates whether this deployment rebooted machines after deploying updates to them.
        /// </value>
        public bool IsPostDeployRebootEnabled => _isPostDeployRebootEnabled;
        /// <summary>
        /// Gets a value indicating whether this deployment rebooted machines prior to deploying updates to them.
        /// </summary>
        /// <value>
        /// A value that indicates whether this deployment rebooted machines prior to deploying updates to them.
        /// </value>
        public bool IsPreDeployRebootEnabled => _isPreDeployRebootEnabled;
        /// <summary>
        /// Gets a value indicating that this deployment uninstalled the target for uninstall-capable and downstream updates.
        /// </summary>
        /// <value>
        /// A value indicating whether this deployment uninstalled the target for uninstall-capable and downstream updates.
        /// </value>
        public bool IsUninstall => _isUninstall;
        /// <summary>
        /// Gets a collection of values indicating the statuses of machines that received patches in this deployment.
        /// </summary>
        /// <value>
        /// A collection of machine deployment statuses.
        /// </value>
        public MachineDeploymentStatus[] MachineDeploymentStatuses => _machineDeploymentStatuses;
        /// <summary>
        /// Gets the scheduled date to execute the installation program of the update.
        /// </summary>
        /// <value>
        /// The scheduled date to execute the installation program of the update.
        /// </value>
        public DateTime? ScheduledInstall => _scheduledInstall;
        /// <summary>
        /// Gets the source of this operation.
        /// </summary>
        /// <value>
        /// The source of this operation.
        /// </value>
        [JsonConverter(typeof(StringEnumConverter))]
        public SourceType Source => _source;
        /// <summary>
        /// Gets a value indicating the date and time the files for this deployment have been locally staged on the target machine.
        /// </summary>
        /// <value>
        /// The date the files for this deployment were staged on the target machine.
        /// </value>
        public DateTime? StageDate => _stageDate;
        /// <summary>
        /// Gets a value indicating the inheritance behavior of staging content for this deployment.
        /// </summary>
        /// <value>
        /// The machine inheritance flags that determine the staging behavior.
        /// </value>
        [JsonConverter(typeof(StringEnumConverter))]
        public StageTypeDto StageType => _stageType;
        /// <summary>
        /// Gets individual status messages related to this deployment.
        /// </summary>
        /// <value>
        /// Status details split on the storage value delimiter.
        /// </value>
        public string[] StatusMessages => _statusMessages;

        /// <summary>
        /// Maps a deployment DTO to the export model. Note that CreatedOn is taken from dto.Ended.
        /// </summary>
        internal static DeploymentModel FromDto(DeployResultDto dto)
        {
            // The overall state and status are cast between enum types by their numeric values, so
            // the two enums must keep matching members.
            MachineDeploymentStatus[] machineDeploymentStatuses = dto.MachineDeploymentStatuses.Select(statusDto => new MachineDeploymentStatus(statusDto.Message, statusDto.NativeCode, (MELRERO.Data.Protect.Deployments.DeploymentState)statusDto.OverallState, (MELRERO.Data.Protect.Deployments.DeploymentResult)statusDto.Status, statusDto.StatusTime, statusDto.Sequence)).ToArray();
            // The template name is read from an extended property found by exact, case-sensitive
            // comparison. A missing property list or a missing entry gives null.
            string configurationName = dto.ExtendedProperties?.FirstOrDefault(extendedProperty => string.Equals(extendedProperty.Name, "DeployTemplateName", StringComparison.Ordinal))?.Value as string;
            // Any reboot setting other than No counts as enabled.
            bool isPostDeployRebootEnabled = dto.PostDeployReboot.When != RebootWhenOptionDto.NoReboot;
            bool isPreDeployRebootEnabled = dto.PreDeployReboot.When != RebootWhenOptionDto.NoReboot;

            // Stored status text is split on the U+0080 delimiter; a null message gives a null
            // array rather than an empty one.
            return new DeploymentModel(configurationName, dto.Ended, dto.DeployedBy, dto.DeployType, dto.Id, dto.IsUninstall, isPostDeployRebootEnabled, isPreDeployRebootEnabled, machineDeploymentStatuses, dto.ScheduledInstall, dto.StageDate, dto.StageType, dto.StatusMessage?.Split('\u0080'), dto.Source);
        }
    }
}
