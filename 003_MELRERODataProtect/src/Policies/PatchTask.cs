namespace MELRERO.Data.Protect.Policies {
    using System;
    using System.Collections.Generic;
    using System.Globalization;

    using MELRERO.Core;
    using MELRERO.Data.Protect.Deployments;
    using MELRERO.Data.Protect.Policies.DbAccess;
    using MELRERO.Data.Protect.Scans;

    /// <summary>
    /// This class represents a patch task.
    /// </summary>
    public sealed class PatchTask : PolicyTask
    {
        /// <summary>
        /// Each slot holds at most one part of its type; the public setters route through
        /// SetPolicyPartMapping and BindPart writes the fields directly.
        /// </summary>
        ApprovedPatchPart _approvedPatchPart;
        ApprovedServicePackPart _approvedServicePackPart;
        PatchDeployTemplate _deploymentOptionsPart;
        PatchScanTemplate _patchScanOptionsPart;
        string _targetScanListPartName;

        /// <summary>
        /// Copies part references, not the parts themselves, so both tasks share the same part
        /// objects; the target scan list name is not copied here.
        /// </summary>
        internal PatchTask(PatchTask existingInstance) : base(existingInstance) {
            _approvedPatchPart = existingInstance._approvedPatchPart;
            _approvedServicePackPart = existingInstance._approvedServicePackPart;
            _deploymentOptionsPart = existingInstance._deploymentOptionsPart;
            _patchScanOptionsPart = existingInstance._patchScanOptionsPart;
        }

        /// <summary>
        /// Loaded tasks start with no parts; they are attached afterwards through BindPart.
        /// </summary>
        internal PatchTask(TaskAccessor accessor) : base(accessor) {
        } 

        /// <summary>
        /// Instantiates a <see cref="PatchTask"/> and sets properties to their appropriate value.
        /// </summary>
        /// <param name="name">The name for this patch task.</param>
        /// <param name="policyId">The policy id for this task.</param>
        /// <param name="taskSchedule">The console scheduling options for this task.</param>
        public PatchTask(string name, Guid policyId, ITaskSchedule taskSchedule)
            : base(Guid.NewGuid(), name, policyId, taskSchedule, PolicyTaskType.Patch) {
        }

        /// <summary>
        /// Creates an instance of the <see cref="PatchTask" />.
        /// </summary>
        /// <param name="name">
        /// The name.
        /// </param>
        /// <param name="policyId">
        /// The policy id of this task.
        /// </param>
        public PatchTask(String name, Guid policyId) : base(System.Guid.NewGuid(), name, policyId, PolicyTaskType.Patch) {
            // Only this constructor applies the weekly default; the one taking a schedule keeps
            // the caller's schedule.
            SetDefaultSchedule();
        }

        /// <summary>
        /// Gets the approved patch part.
        /// </summary>
        public PolicyPart ApprovedPatchPart
        {
            get { return _approvedPatchPart; }
            // The cast throws InvalidCastException if a part of another concrete type is assigned.
            set { _approvedPatchPart = (ApprovedPatchPart) SetPolicyPartMapping(_approvedPatchPart, value, StepType.Normal); }
        }

        /// <summary>
        ///     Gets the approved service packs
        /// </summary>
        public PolicyPart ApprovedServicePackPart
        {
            get { return _approvedServicePackPart; }
            set { _approvedServicePackPart = (ApprovedServicePackPart) SetPolicyPartMapping(_approvedServicePackPart, value, StepType.Normal); }
        }

        /// <summary>
        ///     Gets whether or not the patch deployment part exists.
        /// </summary>
        public bool DeploymentEnabled {
            // Deployment counts as enabled purely by the presence of the deploy options part, with
            // no flag of its own.
            get { return _deploymentOptionsPart != null; }
        }

        /// <summary>
        /// Gets the deployment options part.
        /// </summary>
        public PolicyPart PatchDeployOptionsPart
        {
            get { return _deploymentOptionsPart; }
            set { _deploymentOptionsPart = (PatchDeployTemplate) SetPolicyPartMapping(_deploymentOptionsPart, value, StepType.Normal); }
        }

        /// <summary>
        /// Gets the scan options part.
        /// </summary>
        public PolicyPart PatchScanOptionsPart
        {
            get { return _patchScanOptionsPart; }
            set { _patchScanOptionsPart = (PatchScanTemplate) SetPolicyPartMapping(_patchScanOptionsPart, value, StepType.Normal); }
        }

        /// <summary>
        ///     Gets the reboot options detail for this patch task.
        /// </summary>
        public RebootOptions RebootOptionsDetail {
            get {
                RebootOptionsPart preTaskDetail = null, postTaskDetail = null;
                // Without deploy options, both pre-task and post-task reboot details are null.
                if (_deploymentOptionsPart != null) {
                    preTaskDetail = new RebootOptionsPart(_deploymentOptionsPart, true);
                    postTaskDetail = new RebootOptionsPart(_deploymentOptionsPart, false);
                }

                return new RebootOptions(preTaskDetail, postTaskDetail);
            }
        }
        /// <summary>Gets or sets the name of the target scan list part.</summary>
        public String TargetScanListName { get { return _targetScanListPartName; } set { _targetScanListPartName = value;} }

        /// <summary>
        ///     Sets the approved patch part with a new instance.  The part is scoped and named using the task name.
        /// </summary>
        /// <returns>An instance of <see cref="ApprovedPatchPart" />.</returns>
        public ApprovedPatchPart AddNewApprovedPatchPart() {
            var partId = Guid.NewGuid();
            // The part name is built from the task name and the new id, so it is scoped to this
            // task.
            var part = new ApprovedPatchPart(partId, PolicyPart.GenerateInternalPartName(Name, partId, Properties.Resources.ApprovedPatchesTitle));

            ApprovedPatchPart = part;

            return part;
        }

        /// <summary>
        ///     Sets the approved service pack part with a new instance.  The part is scoped and named using the task name.
        /// </summary>
        /// <returns>An instance of <see cref="ApprovedServicePackPart" />.</returns>
        public ApprovedServicePackPart AddNewApprovedServicePackPart()
        {
            var partId = Guid.NewGuid();
            var part = new ApprovedServicePackPart(partId, PolicyPart.GenerateInternalPartName(Name, partId, Properties.Resources.ApprovedServicePacksTitle));
            ApprovedServicePackPart = part;

            return part;
        }

        /// <returns>An instance of <see cref="PolicyTask"/>.</returns>
        public PolicyTask Clone(string newName) { return Copy(newName, PolicyId); }
        
        /// <summary>
        /// Goes through the property setters, so the mapping is recorded, unlike BindPart.
        /// </summary>
        internal override void AssociatePart(PolicyPart part) {
            Argument.NotNull(part, "part");

            switch (part.PartType)
            {
                case PolicyPartType.ApprovedPatches:
                    ApprovedPatchPart = part;
                    break;

                case PolicyPartType.ApprovedServicePacks:
                    ApprovedServicePackPart = part;
                    break;

                case PolicyPartType.PatchDeployOptions:
                    PatchDeployOptionsPart = part;
                    break;

                case PolicyPartType.PatchAssessmentOptions:
                    PatchScanOptionsPart = part;
                    break;

                default:
                    // Any other part type is rejected, so a task holds only these four kinds of
                    // part.
                    throw new InvalidOperationException(string.Format(CultureInfo.CurrentCulture,
                                                                      Properties.Resources.InvalidPolicyPartTypeForWindows_1,
                                                                      part.PartType));
            }
        }

        /// <summary>
        /// Assigns the fields directly, without SetPolicyPartMapping, and then lets the base record
        /// the existing mapping accessor.
        /// </summary>
        internal override void BindPart(PolicyPart part, TaskPolicyPartAccessor mappingAccessor) {
            switch (part.PartType)
            {
                case PolicyPartType.ApprovedPatches:
                    _approvedPatchPart = (ApprovedPatchPart) part;
                    break;

                case PolicyPartType.ApprovedServicePacks:
                    _approvedServicePackPart = (ApprovedServicePackPart) part;
                    break;

                case PolicyPartType.PatchDeployOptions:
                    _deploymentOptionsPart = (PatchDeployTemplate)part;
                    break;

                case PolicyPartType.PatchAssessmentOptions:
                    _patchScanOptionsPart = (PatchScanTemplate) part;
                    break;

                default:
                    throw new InvalidOperationException(string.Format(CultureInfo.CurrentCulture,
                                                                      Properties.Resources.InvalidPolicyPartTypeForWindows_1,
                                                                      part.PartType));
            }

            base.BindPart(part, mappingAccessor);
        }

        /// <returns>
        ///     Gets all parts belonging to this task that are cloneable.
        /// </returns>
        public override IReadOnlyList<PolicyPart> CloneableParts
        {
            get {
                var parts = new List<PolicyPart>();

                // Only the approved patch and service pack parts are cloneable; the deploy and
                // scan templates are left out.
                if (ApprovedPatchPart != null)
                    parts.Add(ApprovedPatchPart);

                if (ApprovedServicePackPart != null)
                    parts.Add(ApprovedServicePackPart);

                return parts;
            }
        }

        /// <returns>
        ///     Gets all parts belonging to this task.
        /// </returns>
        public override IReadOnlyList<PolicyPart> Parts {
            get {
                // Cloneable parts come first, followed by the deploy and scan templates.
                var result = new List<PolicyPart>(CloneableParts);

                if (_deploymentOptionsPart != null)
                    result.Add(_deploymentOptionsPart);

                if (_patchScanOptionsPart != null)
                    result.Add(_patchScanOptionsPart);

                return result;
            }
        }

        internal PatchTask Copy(string newName, Guid newPolicyId) {
            // All four parts are reassigned through their setters so the new task records its
            // own mappings.
            return new PatchTask(newName, newPolicyId, this) {
                ApprovedPatchPart = _approvedPatchPart,
                ApprovedServicePackPart = _approvedServicePackPart,
                PatchDeployOptionsPart = _deploymentOptionsPart,
                PatchScanOptionsPart = _patchScanOptionsPart
            };
        }

        void SetDefaultSchedule() {
            IntervalType = ScheduleIntervalType.DailyOnSpecifiedDays;
            // The default schedule is daily-on-days with only Saturday selected, which gives one
            // run each week.
            Weekdays = SelectedWeekdays.Saturday;
        }
    }
}
