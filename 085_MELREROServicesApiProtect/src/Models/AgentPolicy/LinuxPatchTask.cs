/*
 * Represents a Linux patch task in the agent policy API: a scan configuration id, an optional
 * deployment switch with its configuration id, and a schedule serialized through
 * WeeklyPatchTaskScheduleConverter. Stored tasks become models through ToModel, which builds the
 * self link with PolicyTask.BuildLinks and hands it to the private constructor, where the base
 * constructor copies the id and name. Incoming models are checked by Validate, which starts from
 * the base name checks and then enforces how DeploymentEnabled and DeploymentConfigurationId may
 * be combined. The schedule then appends its own findings to the same list.
 */
using MELRERO.Core;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Globalization;
using MELRERO.Data.Protect.Policies;
using System.Web.Http;
using Newtonsoft.Json;
using DataLinuxPatchTask = MELRERO.Data.Protect.Policies.LinuxPatchTask;

namespace MELRERO.Services.Api.Protect.Models.AgentPolicy
{
    public sealed class LinuxPatchTask : PolicyTask
    {
        #region Fields

        /// <summary>
        /// Null unless the stored task has deployment enabled or a client supplied it; Validate
        /// accepts a value only when DeploymentEnabled is true.
        /// </summary>
        private Guid? _deploymentConfigurationId;
        /// <summary>
        /// Nullable so Validate can tell an omitted flag (null) from an explicit false, and each
        /// case yields a different error.
        /// </summary>
        private bool? _deploymentEnabled;
        private Guid? _scanConfigurationId;
        private Schedule _schedule;

        /// <summary>
        /// Leaves every field null and the base id Guid.Empty.
        /// </summary>
        internal LinuxPatchTask()
        {
        }

        private LinuxPatchTask(DataLinuxPatchTask task, Links links) : base(task, links)
        {
            _scanConfigurationId = task.PatchScanConfigurationPart.Uid;
            _deploymentEnabled = task.DeploymentEnabled;
            // Reading the deployment part only when deployment is enabled keeps a model of a
            // disabled task free of a configuration id, which Validate would reject with
            // CannotBeSpecified.
            if (task.DeploymentEnabled)
            {
                _deploymentConfigurationId = task.PatchDeploymentConfigurationPart.Uid;
            }

            _schedule = new Schedule(task);
        }

        #endregion Fields

        #region Properties

        public Guid? DeploymentConfigurationId
        {
            get { return _deploymentConfigurationId; }
            set { _deploymentConfigurationId = value; }
        }

        public bool? DeploymentEnabled
        {
            get { return _deploymentEnabled; }
            set { _deploymentEnabled = value; }
        }

        public Guid? ScanConfigurationId
        {
            get { return _scanConfigurationId; }
            set { _scanConfigurationId = value; }
        }

        /// <summary>
        /// The schedule goes through the weekly converter, the same one WindowsPatchTask uses.
        /// </summary>
        [JsonConverter(typeof(WeeklyPatchTaskScheduleConverter))]
        public Schedule Schedule
        {
            get { return _schedule; }
            set { _schedule = value; }
        }

        #region PolicyTask Overrides

        public override PolicyTaskType PolicyTaskType =>
            PolicyTaskType.LinuxPatch;

        #endregion PolicyTask Overrides

        #endregion Properties

        #region Methods

        public override IEnumerable<ValidationResult> Validate(ValidationContext validationContext)
        {
            // The cast holds because PolicyTask.Validate builds a List, and the checks below
            // append to that same list.
            List<ValidationResult> errors =
                (List<ValidationResult>)base.Validate(validationContext);

            if (ScanConfigurationId.HasValue)
            {
                ValidationResult result = Validator.ValidateGuid(ScanConfigurationId.Value, "ScanConfigurationId");
                if (result != null)
                {
                    errors.Add(result);
                }
            }

            // Three cases: null with a configuration id fails as MustBeSpecified, false with one
            // fails as CannotBeSpecified, and true only checks the id's format. For example
            // DeploymentEnabled=false plus an id gives one error whose message includes the value
            // False.
            if (DeploymentEnabled.HasValue)
            {
                if (!DeploymentEnabled.Value)
                {
                    if (DeploymentConfigurationId.HasValue)
                    {
                        errors.Add(new ValidationResult(string.Format(CultureInfo.CurrentCulture,
                            Properties.Resources.CannotBeSpecified_3, "DeploymentConfigurationId",
                            "DeploymentEnabled", DeploymentEnabled.Value)));
                    }
                }
                else
                {
                    if (DeploymentConfigurationId.HasValue)
                    {
                        ValidationResult result = Validator.ValidateGuid(DeploymentConfigurationId.Value,
                            "DeploymentConfigurationId");
                        if (result != null)
                        {
                            errors.Add(result);
                        }
                    }
                }
            }
            else
            {
                if (DeploymentConfigurationId.HasValue)
                {
                    errors.Add(new ValidationResult(string.Format(CultureInfo.CurrentCulture,
                        Properties.Resources.MustBeSpecified_2, "DeploymentEnabled", "DeploymentConfigurationId")));
                }
            }

            // A null schedule is allowed; otherwise Schedule.Validate adds its findings to the
            // errors list.
            if (Schedule != null)
            {
                Schedule.Validate(errors);
            }

            return errors;
        }

        #endregion Methods
        
        #region Internal Methods

        /// <summary>
        /// Builds the self link from the policy and task ids before the private constructor runs.
        /// </summary>
        internal static LinuxPatchTask ToModel(Guid policyId, DataLinuxPatchTask task, ApiController controller)
        {
            return new LinuxPatchTask(task, BuildLinks(policyId, task.Id, controller));
        }

        #endregion Internal Methods
    }
}
