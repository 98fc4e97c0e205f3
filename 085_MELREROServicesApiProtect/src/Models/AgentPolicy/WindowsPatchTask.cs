/*
 * Represents a Windows patch task in the agent policy API; beyond the scan and deployment settings
 * it also chooses which patches and which product levels to deploy. ToModel builds the self link
 * and passes the stored task to the private constructor, which copies the configuration ids.
 * ApplyApprovedPatchPart and ApplyApprovedServicePackPart then unpack the approved patch part and
 * the approved service pack part into flat nullable properties. Validate checks the name and ids;
 * when deployment is enabled it runs ValidatePatchGroup and ValidateProductLevelGroup, which tie
 * each deployment mode to whether a group id or a daily limit may or must be given. All findings,
 * including the schedule's, collect in one list.
 */
using MELRERO.Core;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Globalization;
using MELRERO.Data.Protect.Policies;
using System.Web.Http;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using MELRERO.Services.Api.Protect.Properties;
using DataWindowsPatchTask = MELRERO.Data.Protect.Policies.PatchTask;
using Resources = MELRERO.Services.Api.Protect.Properties.Resources;

namespace MELRERO.Services.Api.Protect.Models.AgentPolicy
{
    public sealed partial class WindowsPatchTask : PolicyTask
    {
        #region Fields

        /// <summary>
        /// Required by the PatchGroupOnly and PatchGroupPlusVendorCritical patch modes and rejected
        /// by None and All.
        /// </summary>
        private int? _approvedPatchGroupId;
        /// <summary>
        /// Service pack group id; required when ProductLevelDeployment is ProductLevelGroupOnly and
        /// rejected for Latest and None.
        /// </summary>
        private int? _approvedProductLevelId;
        private Guid? _deploymentConfigurationId;
        private bool? _deploymentEnabled;
        private bool? _limitProductLevelDeploymentsPerDay;
        /// <summary>
        /// Checked only when LimitProductLevelDeploymentsPerDay is true, using the bounds 1 and
        /// 100.
        /// </summary>
        private byte? _maximumProductLevelDeploymentsPerDay;
        /// <summary>
        /// A model built from a stored task always has a value here, None when the task has no
        /// approved patch part; null only arises from client input and makes ValidatePatchGroup
        /// skip its checks.
        /// </summary>
        private WindowsPatchDeployment? _patchDeployment;
        /// <summary>
        /// Nullable so an omitted mode makes ValidateProductLevelGroup skip its checks.
        /// </summary>
        private WindowsProductLevelDeployment? _productLevelDeployment;
        private Guid? _scanConfigurationId;
        private Schedule _schedule;

        /// <summary>
        /// Required when using new-able constraints on Create() method in CollectionController class.
        /// </summary>
        internal WindowsPatchTask()
        {
        }

        /// <summary>
        /// Copies the scan and deployment configuration ids, the approved patch and product level parts and the
        /// schedule of the stored task.
        /// </summary>
        private WindowsPatchTask(DataWindowsPatchTask task, Links links) : base(task, links)
        {
            // The null-conditional reads leave the id null when the stored task has no scan
            // options part.
            _scanConfigurationId = task.PatchScanOptionsPart?.Uid;
            _deploymentEnabled = task.DeploymentEnabled;
            // As in the Linux task, the deployment id is copied only when deployment is enabled,
            // since Validate rejects an id when the flag is not true.
            if (task.DeploymentEnabled)
            {
                _deploymentConfigurationId = task.PatchDeployOptionsPart?.Uid;
            }

            // The two parts write disjoint fields, so their order relative to each other does not
            // matter.
            ApplyApprovedPatchPart(task);
            ApplyApprovedServicePackPart(task);
            _schedule = new Schedule(task);
        }

        #endregion Constructors

        #region Public Properties

        public int? ApprovedPatchGroupId
        {
            get { return _approvedPatchGroupId; }
            set { _approvedPatchGroupId = value; }
        }

        public int? ApprovedProductLevelId
        {
            get { return _approvedProductLevelId; }
            set { _approvedProductLevelId = value; }
        }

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

        public bool? LimitProductLevelDeploymentsPerDay
        {
            get { return _limitProductLevelDeploymentsPerDay; }
            set { _limitProductLevelDeploymentsPerDay = value; }
        }

        public byte? MaximumProductLevelDeploymentsPerDay
        {
            get { return _maximumProductLevelDeploymentsPerDay; }
            set { _maximumProductLevelDeploymentsPerDay = value; }
        }

        [JsonConverter(typeof(StringEnumConverter))]
        public WindowsPatchDeployment? PatchDeployment
        {
            get { return _patchDeployment; }
            set { _patchDeployment = value; }
        }

        [JsonConverter(typeof(StringEnumConverter))]
        public WindowsProductLevelDeployment? ProductLevelDeployment
        {
            get { return _productLevelDeployment; }
            set { _productLevelDeployment = value; }
        }

        public Guid? ScanConfigurationId
        {
            get { return _scanConfigurationId; }
            set { _scanConfigurationId = value; }
        }

        [JsonConverter(typeof(WeeklyPatchTaskScheduleConverter))]
        public Schedule Schedule
        {
            get { return _schedule; }
            set { _schedule = value; }
        }

        #region PolicyTask Overrides

        public override PolicyTaskType PolicyTaskType
        {
            get { return PolicyTaskType.WindowsPatch; }
        }

        #endregion PolicyTask Overrides

        #endregion Public Properties

        #region Public Methods

        public override IEnumerable<ValidationResult> Validate(ValidationContext validationContext)
        {
            // Copies the base results into a new list.
            List<ValidationResult> errors = new List<ValidationResult>(base.Validate(validationContext));

            if (ScanConfigurationId.HasValue)
            {
                ValidationResult result = Validator.ValidateGuid(ScanConfigurationId.Value, "ScanConfigurationId");
                if (result != null)
                {
                    errors.Add(result);
                }
            }

            // Only an explicit true enters this branch; false and null both go to the else branch
            // and are treated alike.
            if (DeploymentEnabled == true)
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

                // The two mode validators run only when deployment is enabled; with it off, the
                // mode properties themselves are not checked.
                ValidatePatchGroup(errors);
                ValidateProductLevelGroup(errors);

                // Both modes must equal None for this error; a null mode makes its comparison
                // false, so PatchDeployment=None with ProductLevelDeployment omitted adds no
                // error.
                if (PatchDeployment == WindowsPatchDeployment.None &&
                    ProductLevelDeployment == WindowsProductLevelDeployment.None)
                {
                    errors.Add(
                        new ValidationResult(Resources.WindowsDeploymentSelectionMustBeValidWhenDeploymentEnabled));
                }
            }
            else
            {
                if (DeploymentConfigurationId.HasValue)
                {
                    errors.Add(new ValidationResult(
                        string.Format(CultureInfo.CurrentCulture, Resources.MustBeSpecified_2, "DeploymentEnabled",
                            "DeploymentConfigurationId")));
                }

                // Adds its error only when both group ids are present; either one alone adds
                // nothing here.
                if (ApprovedPatchGroupId.HasValue)
                {
                    if (ApprovedProductLevelId.HasValue)
                    {
                        errors.Add(new ValidationResult(
                            string.Format(CultureInfo.CurrentCulture,
                                Resources.MustEnableFlagIfEitherFlagIsEnabled_3, "DeploymentEnabled", "ApprovedPatchGroupId", "ApprovedProductLevelId")));
                    }
                }

                // Any value, even false, is rejected while deployment is not enabled.
                if (LimitProductLevelDeploymentsPerDay.HasValue)
                {
                    errors.Add(new ValidationResult(
                        string.Format(CultureInfo.CurrentCulture, Resources.MustBeSpecified_2, "DeploymentEnabled",
                            "LimitProductLevelDeploymentsPerDay")));
                }
            }

            // A null schedule is skipped; otherwise it adds its findings to the same list.
            Schedule?.Validate(errors);

            return errors;
        }

        #endregion Public Methods

        #region Internal Methods

        internal static WindowsPatchTask ToModel(Guid policyId, DataWindowsPatchTask task,
            ApiController controller)
        {
            return new WindowsPatchTask(task, BuildLinks(policyId, task.Id, controller));
        }

        #endregion Internal Methods

        #region Private Methods

        /// <summary>
        /// A null or differently typed part fails the pattern match and leaves the mode None with
        /// no group id; otherwise the stored patch type is cast to WindowsPatchDeployment by
        /// numeric value, which relies on the two enums sharing values.
        /// </summary>
        private void ApplyApprovedPatchPart(DataWindowsPatchTask task)
        {
            if (task.ApprovedPatchPart is ApprovedPatchPart approvedPatchPart)
            {
                _approvedPatchGroupId = approvedPatchPart.PatchGroupId;
                _patchDeployment = (WindowsPatchDeployment)approvedPatchPart.ApprovedPatchType;
            }
            else
            {
                _patchDeployment = WindowsPatchDeployment.None;
            }
        }

        /// <summary>
        /// The group id is copied whenever the part exists, even when it is disabled. A missing or
        /// disabled part gives None; an enabled part gives Latest when UseLatestServicePack is set,
        /// and the daily limit with its maximum only when LimitDeploymentsPerDay is set.
        /// </summary>
        private void ApplyApprovedServicePackPart(DataWindowsPatchTask task)
        {
            if (task.ApprovedServicePackPart is ApprovedServicePackPart approvedServicePackPart)
            {
                _approvedProductLevelId = approvedServicePackPart.ServicePackGroupId;

                if (approvedServicePackPart.Enabled)
                {
                    if (approvedServicePackPart.UseLatestServicePack)
                    {
                        _productLevelDeployment = WindowsProductLevelDeployment.Latest;
                    }

                    if (approvedServicePackPart.LimitDeploymentsPerDay)
                    {
                        _limitProductLevelDeploymentsPerDay = true;
                        _maximumProductLevelDeploymentsPerDay = approvedServicePackPart.MaxServicePacksPerDay;
                    }
                }
                else
                {
                    _productLevelDeployment = WindowsProductLevelDeployment.None;
                }
            }
            else
            {
                _productLevelDeployment = WindowsProductLevelDeployment.None;
            }
        }

        /// <summary>
        /// PatchGroupOnly and PatchGroupPlusVendorCritical require a patch group, while None and All forbid
        /// one. A null PatchDeployment skips this check.
        /// </summary>
        private void ValidatePatchGroup(ICollection<ValidationResult> errors)
        {
            if (PatchDeployment != null)
            {
                // A mode not named in these cases adds no error.
                switch (PatchDeployment.GetValueOrDefault())
                {
                    case WindowsPatchDeployment.PatchGroupOnly:
                    case WindowsPatchDeployment.PatchGroupPlusVendorCritical:
                    {
                        if (ApprovedPatchGroupId == null)
                        {
                            // The G format puts the mode's enum name in the message, for example
                            // PatchGroupOnly.
                            errors.Add(new ValidationResult(
                                string.Format(CultureInfo.CurrentCulture, Resources.MustBeSpecified_3,
                                    "ApprovedPatchGroupId", "PatchDeployment", PatchDeployment.Value.ToString("G"))));
                        }

                        break;
                    }
                    case WindowsPatchDeployment.None:
                    case WindowsPatchDeployment.All:
                    {
                        if (ApprovedPatchGroupId != null)
                        {
                            errors.Add(new ValidationResult(
                                string.Format(CultureInfo.CurrentCulture, Resources.CannotBeSpecified_3,
                                    "ApprovedPatchGroupId", "PatchDeployment", PatchDeployment?.ToString("G"))));
                        }

                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Ties each product level mode to its companion fields: Latest forbids a group id and
        /// checks the daily limit; None forbids both the group id and any
        /// LimitProductLevelDeploymentsPerDay value; ProductLevelGroupOnly requires a group id and
        /// checks the limit. A null mode skips every check.
        /// </summary>
        private void ValidateProductLevelGroup(ICollection<ValidationResult> errors)
        {
            // Shared by Latest and None; adds a CannotBeSpecified error naming the current mode
            // when a group id is present.
            void validateNoApprovedProductLevelId()
            {
                if (ApprovedProductLevelId.HasValue)
                {
                    errors.Add(new ValidationResult(
                        string.Format(CultureInfo.CurrentCulture, Resources.CannotBeSpecified_3,
                            "ApprovedProductLevelId", "ProductLevelDeployment", ProductLevelDeployment?.ToString("G"))));
                }
            }

            void validateLimitProductLevelDeploymentsPerDay()
            {
                // The maximum is checked only when the flag is true; false or null leave any
                // maximum unchecked, so Limit=false with Maximum=0 adds nothing.
                if (LimitProductLevelDeploymentsPerDay == true)
                {
                    // The bounds 1 and 100 are handed to Validator.ValidateInput, and any result
                    // it returns is added as it is.
                    ValidationResult result = Validator.ValidateInput(MaximumProductLevelDeploymentsPerDay,
                        "MaximumProductLevelDeploymentsPerDay", 1, 100);
                    if (result != null)
                    {
                        errors.Add(result);
                    }
                }
            }

            if (ProductLevelDeployment != null)
            {
                switch (ProductLevelDeployment.GetValueOrDefault())
                {
                    case WindowsProductLevelDeployment.Latest:
                    {
                        validateNoApprovedProductLevelId();
                        validateLimitProductLevelDeploymentsPerDay();
                        break;
                    }
                    case WindowsProductLevelDeployment.None:
                    {
                        validateNoApprovedProductLevelId();

                        // Unlike Latest, where only a true flag matters, any flag value, even
                        // false, is rejected here.
                        if (LimitProductLevelDeploymentsPerDay != null)
                        {
                            errors.Add(new ValidationResult(
                                string.Format(CultureInfo.CurrentCulture, Resources.CannotBeSpecified_3,
                                    "LimitProductLevelDeploymentsPerDay", "ProductLevelDeployment",
                                    ProductLevelDeployment?.ToString("G"))));
                        }

                        break;
                    }
                    case WindowsProductLevelDeployment.ProductLevelGroupOnly:
                    {
                        // The limit is checked before the required id, so both errors can appear
                        // together in one response.
                        validateLimitProductLevelDeploymentsPerDay();

                        if (ApprovedProductLevelId == null)
                        {
                            errors.Add(new ValidationResult(
                                string.Format(CultureInfo.CurrentCulture, Resources.MustBeSpecified_3,
                                    "ApprovedProductLevelId", "ProductLevelDeployment",
                                    WindowsProductLevelDeployment.ProductLevelGroupOnly.ToString("G"))));
                        }

                        break;
                    }
                }
            }
        }

        #endregion Private Methods
    }
}
