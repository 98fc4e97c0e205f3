namespace MELRERO.Data.Protect.Policies
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using MELRERO.Core;
    using MELRERO.Data.Protect.Nix;
    using MELRERO.Data.Protect.Policies.DbAccess;
    using MELRERO.Data.Protect.Properties;

    /// <summary>
    /// Representation of a Linux patching task. Holds patch deployment configuration part.
    /// </summary>
    public sealed class LinuxPatchTask : PolicyTask
    {
        /// <summary>
        /// Null means the task has no part of this kind; DeploymentEnabled and Parts both test for
        /// null.
        /// </summary>
        private PatchDeploymentConfiguration _deploymentConfigurationPart;
        private PatchScanConfiguration _scanConfigurationPart;

        /// <summary>
        /// Copies the references to both parts, so the copy and the source share the same part
        /// instances rather than cloned ones.
        /// </summary>
        internal LinuxPatchTask(LinuxPatchTask existingInstance)
            : base(existingInstance)
        {
            _deploymentConfigurationPart = existingInstance._deploymentConfigurationPart;
            _scanConfigurationPart = existingInstance._scanConfigurationPart;
        }

        internal LinuxPatchTask(TaskAccessor accessor)
            : base(accessor)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="LinuxPatchTask"/> class.
        /// </summary>
        /// <param name="name">Name of the task.</param>
        /// <param name="policyId">Identifier of the policy the task will be associated to.</param>
        /// <param name="taskSchedule">Task scheduling.</param>
        public LinuxPatchTask(string name, Guid policyId, ITaskSchedule taskSchedule)
            : base(Guid.NewGuid(), name, policyId, taskSchedule, PolicyTaskType.LinuxPatch)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="LinuxPatchTask"/> class with default scheduling (weekly on Saturdays).
        /// </summary>
        /// <param name="name">Name of the task instance.</param>
        /// <param name="policyId">Identifier of the policy the task will be associated to.</param>
        public LinuxPatchTask(string name, Guid policyId)
            : base(Guid.NewGuid(), name, policyId, PolicyTaskType.LinuxPatch)
        {
            // The schedule is set only when the caller gives none: daily on the chosen weekdays,
            // with Saturday as the only day.
            SetDefaultSchedule();
        }

        /// <summary>
        /// Gets a value indicating whether patch deployment is enabled in this task.
        /// </summary>
        public bool DeploymentEnabled => _deploymentConfigurationPart != null;

        /// <summary>
        /// Gets or sets the patch deployment configuration part.
        /// </summary>
        public PolicyPart PatchDeploymentConfigurationPart
        {
            get => _deploymentConfigurationPart;
            // The cast throws InvalidCastException if the value is a different part type;
            // AssociatePart picks the setter by PartType so that this does not happen.
            set => _deploymentConfigurationPart = (PatchDeploymentConfiguration)SetPolicyPartMapping(_deploymentConfigurationPart, value, StepType.Normal);
        }

        /// <summary>
        /// Gets or sets the patch scan configuration part.
        /// </summary>
        public PolicyPart PatchScanConfigurationPart
        {
            get => _scanConfigurationPart;
            set => _scanConfigurationPart = (PatchScanConfiguration)SetPolicyPartMapping(_scanConfigurationPart, value, StepType.Normal);
        }

        /// <inheritdoc />
        public PolicyTask Clone(string newName) => Copy(newName, PolicyId);

        /// <inheritdoc />
        internal override void AssociatePart(PolicyPart part)
        {
            Argument.NotNull(part, nameof(part));

            // Only the two Linux part types are accepted; any other type throws, so a Windows part
            // can never be attached to this task.
            switch (part.PartType)
            {
                case PolicyPartType.NixPatchAssessmentConfiguration:
                    PatchScanConfigurationPart = part;
                    return;
                case PolicyPartType.NixPatchDeploymentConfiguration:
                    PatchDeploymentConfigurationPart = part;
                    return;
                default:
                    throw new InvalidOperationException(string.Format(CultureInfo.CurrentCulture, Resources.InvalidPolicyPartTypeForLinux_1, part.PartType));
            }
        }

        /// <inheritdoc />
        internal override void BindPart(PolicyPart part, TaskPolicyPartAccessor mappingAccessor)
        {
            // Used while loading from storage. The fields are set directly instead of going
            // through the property setters, so no new mapping is recorded for a link that already
            // exists in the database; base.BindPart then keeps the mapping row.
            switch (part.PartType)
            {
                case PolicyPartType.NixPatchAssessmentConfiguration:
                    _scanConfigurationPart = (PatchScanConfiguration)part;
                    break;
                case PolicyPartType.NixPatchDeploymentConfiguration:
                    _deploymentConfigurationPart = (PatchDeploymentConfiguration)part;
                    break;
                default:
                    throw new InvalidOperationException(string.Format(CultureInfo.CurrentCulture, Resources.InvalidPolicyPartTypeForLinux_1, part.PartType));
            }

            // Runs after the switch, so a part of the wrong type throws before the base class
            // records its mapping.
            base.BindPart(part, mappingAccessor);
        }

        /// <inheritdoc />
        public override IReadOnlyList<PolicyPart> CloneableParts { get; } = Array.Empty<PolicyPart>();

        /// <inheritdoc />
        public override IReadOnlyList<PolicyPart> Parts
        {
            get
            {
                // Builds a new list on every read, so changing it never changes the task.
                // Deployment comes before scan, and null parts are left out.
                var list = new List<PolicyPart>(CloneableParts);

                if (_deploymentConfigurationPart != null)
                {
                    list.Add(_deploymentConfigurationPart);
                }

                if (_scanConfigurationPart != null)
                {
                    list.Add(_scanConfigurationPart);
                }

                return list;
            }
        }

        /// <summary>
        /// The setters run after the copy constructor, so the mappings for the shared parts are
        /// recorded again for the new task.
        /// </summary>
        internal LinuxPatchTask Copy(string newName, Guid newPolicyId) => new LinuxPatchTask(newName, newPolicyId, this)
        {
            PatchDeploymentConfigurationPart = _deploymentConfigurationPart,
            PatchScanConfigurationPart = _scanConfigurationPart,
        };

        private void SetDefaultSchedule()
        {
            IntervalType = ScheduleIntervalType.DailyOnSpecifiedDays;
            Weekdays = SelectedWeekdays.Saturday;
        }
    }
}
