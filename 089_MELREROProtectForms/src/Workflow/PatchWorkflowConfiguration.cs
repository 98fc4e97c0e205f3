/*
 * Provides a patch-scan panel with an optional stage-and-install step, and turns the user's
 * choices into deployment settings on a patch scan operation. A caller fills the controls through
 * SetSchedulingDefaults and LoadStageAndExecuteSettingsAsync. Event handlers then keep enabled
 * states, visibility and minimum dates consistent as the scan schedule or radio choices change.
 * When the scan button is clicked, the chosen times are validated and DoOperation is raised. The
 * caller then calls SaveDeploymentOptionsAsync, which reads the controls back into a
 * DeploymentSettings object. A license refresh message re-applies the current schedule type, so
 * the stage and execute groups follow the refreshed deploy permission.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraLayout;
using MELRERO.Core;
using MELRERO.Core.Messaging;
using MELRERO.Data.Protect.Deployments;
using MELRERO.Deployment.Protect;
using MELRERO.Deployment.Scheduling;
using MELRERO.Licensing.Protect;
using MELRERO.Protect.Forms.Credentials;
using MELRERO.UI.Controllers;
using MELRERO.UI.Controllers.Configuration;
using MELRERO.UI.Controllers.Deploy;
using MELRERO.UI.Controllers.Scheduling;
using MELRERO.UI.UserControls;
using DefaultBoolean = DevExpress.Utils.DefaultBoolean;

namespace MELRERO.Protect.Forms.Workflow
{
    /// <summary>
    /// Listens for license refresh messages from the time OnLoadAsync subscribes until
    /// StopListening or Dispose unsubscribes.
    /// </summary>
    public sealed class PatchWorkflowConfiguration : STUserControl, IListener<RefreshLicenseMessage>
    {
        /// <summary>
        /// Set once at construction to the current UTC time minus one day plus one minute. It is
        /// the lower bound for both pickers and for IsValidExecuteTime, and it is not refreshed
        /// while the control stays open.
        /// </summary>
        private readonly DateTime _oldestValidDeploymentTimeInUtc;
        /// <summary>
        /// Kept so UxPatchScheduleRunOptionChanged can restore the caller's enabled state after it
        /// rewrites the button text.
        /// </summary>
        private bool _buttonEnabled;
        /// <summary>
        /// Last value passed to SetScanScheduleType, re-applied by Receive after a license refresh.
        /// </summary>
        private ScheduleType _currentScanScheduleType;
        private IContainer components;
        /// <summary>
        /// The three install-timing options become one radio group in OnLoadAsync. They are enabled
        /// only while rbInstall is checked.
        /// </summary>
        private STRadioButton rbInstallImmediate;
        private STRadioButton rbInstallSchedule;
        private STDateTimePicker dtpInstallSchedule;
        private STComboBox cmbDeploymentTemplates;
        private STLayoutControl pnlScan;
        private STLayoutControlGroup root;
        private STRadioButton rbInstallDoNot;
        private STRadioButton rbInstallAtReboot;
        private STRadioButton rbInstall;
        private STSimpleButton btnPatchScan;
        /// <summary>
        /// Supplies the scan schedule type, the run-once time and the schedule that the stage and
        /// install pickers take their minimum dates from.
        /// </summary>
        private SchedulePicker uxPatchSchedule;
        private PatchOperationComboBox uxPatchTemplate;
        private LayoutControlItem lcPatchTemplate;
        private LayoutControlItem lcBtnPatchScan;
        private STLayoutControlGroup grpScan;
        private STNumericUpDown numInstallOffset;
        private LayoutControlItem lcPatchSchedule;
        private STLayoutControlGroup grpExecute;
        private LayoutControlItem lcDeploymentTemplate;
        private LayoutControlItem lcInstallDoNot;
        private LayoutControlItem lcInstall;
        private LayoutControlItem lcImmediately;
        private LayoutControlItem lcScheduleAt;
        private LayoutControlItem lcDtpScheduleDate;
        private LayoutControlItem lcInstallNextReboot;
        private LayoutControlItem lcInstallOffset;
        private EmptySpaceItem emptySpaceItem2;
        private STLayoutControl pnlStageAndExecute;
        private STLayoutControlGroup rootStageAndExecute;
        private STDateTimePicker dtpStageScheduleAt;
        private STRadioButton rbStageScheduleAt;
        private STRadioButton rbStageNow;
        private STRadioButton rbStageDoNot;
        private STNumericUpDown numStageOffset;
        private STLayoutControlGroup grpStage;
        private LayoutControlItem lcDtpStageScheduleAt;
        private LayoutControlItem lcStageScheduleAt;
        private LayoutControlItem lcStageNow;
        private LayoutControlItem lcStageDoNot;
        private LayoutControlItem lcStageOffset;
        /// <summary>
        /// Shows the scan run time plus the install offset. It is visible only for recurring scans.
        /// </summary>
        private STLabel lblTargetTime;
        private LayoutControlItem lcLblTargetTime;
        private EmptySpaceItem emptySpaceItem1;

        public PatchWorkflowConfiguration()
        {
            // Must run before InitializeComponent so the bound exists when OnLoadAsync applies it
            // as MinDate.
            _oldestValidDeploymentTimeInUtc = DateTime.UtcNow.AddDays(-1).AddMinutes(1);
            InitializeComponent();
        }

        /// <summary>
        /// Raised only from BtnPatchScanClick, and only after AreDateTimesValid passes.
        /// </summary>
        internal event EventHandler DoOperation;

        internal SummaryItem SelectedAction => uxPatchTemplate.SelectedAction;

        /// <summary>
        /// Radio groups are reassigned here, replacing the indexes set in InitializeComponent.
        /// Stage options become group 0, install yes/no group 1, and install timing group 2.
        /// Defaults are checked before any CheckedChanged handler is attached, so the initial
        /// selections run none of them. grpExecute starts disabled because "do not stage" is the
        /// default.
        /// </summary>
        protected override Task OnLoadAsync()
        {
            rbStageDoNot.Properties.RadioGroupIndex = 0;
            rbStageNow.Properties.RadioGroupIndex = 0;
            rbStageScheduleAt.Properties.RadioGroupIndex = 0;

            rbInstallDoNot.Properties.RadioGroupIndex = 1;
            rbInstall.Properties.RadioGroupIndex = 1;

            rbInstallImmediate.Properties.RadioGroupIndex = 2;
            rbInstallAtReboot.Properties.RadioGroupIndex = 2;
            rbInstallSchedule.Properties.RadioGroupIndex = 2;

            rbStageDoNot.Checked = true;
            rbInstallImmediate.Checked = true;
            rbInstallDoNot.Checked = true;

            grpExecute.Enabled = false;

            uxPatchSchedule.RunOptionChanged += UxPatchScheduleRunOptionChanged;

            rbStageDoNot.CheckedChanged += RbStageWhenCheckedChanged;
            rbStageNow.CheckedChanged += RbStageWhenCheckedChanged;
            rbStageScheduleAt.CheckedChanged += RbStageWhenCheckedChanged;

            rbInstallDoNot.CheckedChanged += RbInstallOptionCheckChanged;
            rbInstall.CheckedChanged += RbInstallOptionCheckChanged;

            rbInstallAtReboot.CheckedChanged += RbInstallWhenChanged;
            rbInstallSchedule.CheckedChanged += RbInstallWhenChanged;
            rbInstallImmediate.CheckedChanged += RbInstallWhenChanged;

            dtpStageScheduleAt.EditValueChanged += DtpStageScheduleAtEditValueChanged;

            // MinDate is set before EditValue is cleared, and both pickers stay disabled until
            // their "schedule at" option is chosen.
            dtpStageScheduleAt.MinDate = _oldestValidDeploymentTimeInUtc;
            dtpStageScheduleAt.EditValue = null;
            numStageOffset.Enabled = dtpStageScheduleAt.Enabled = false;

            rbInstallImmediate.Checked = true;

            dtpInstallSchedule.MinDate = _oldestValidDeploymentTimeInUtc;
            dtpInstallSchedule.EditValue = null;
            lblTargetTime.Enabled = numInstallOffset.Enabled = dtpInstallSchedule.Enabled = false;
            // Switches the offset editor to unbuffered firing, so the target time label follows
            // each change of the value.
            numInstallOffset.Properties.EditValueChangedFiringMode = EditValueChangedFiringMode.Default;
            numInstallOffset.EditValueChanged += NumInstallOffsetEditValueChanged;

            // Paired with StopListening, which Dispose calls.
            StateEventAggregator.Subscribe<RefreshLicenseMessage>(this);
            return Task.CompletedTask;
        }

        protected override void SetResources()
        {
            btnPatchScan.SetImage(SvgImages.PatchScan, 24);
            btnPatchScan.SetFontSizeToAlignWithImage24();
        }

        public void StopListening()
        {
            StateEventAggregator.Unsubscribe<RefreshLicenseMessage>(this);
        }

        /// <summary>
        /// Re-applies the stored schedule type, so SetScanScheduleType hides or shows the stage and
        /// execute groups for the refreshed CanDeploy permission.
        /// </summary>
        public void Receive(RefreshLicenseMessage receivedEvent)
        {
            Argument.NotNull(receivedEvent, "receivedEvent");
            SetScanScheduleType(_currentScanScheduleType);
        }

        /// <summary>
        /// DateTime.MinValue is treated as "no date chosen" and gives null. Otherwise seconds are
        /// dropped and the kind is set to Local; for example, a picker value of 15:30:45 becomes
        /// 15:30:00.
        /// </summary>
        internal DateTime? BuildExecuteAtDateTime()
        {
            if (dtpInstallSchedule.DateTime == DateTime.MinValue)
            {
                return null;
            }

            DateTime sta = dtpInstallSchedule.DateTime;
            return new DateTime(sta.Year, sta.Month, sta.Day, sta.Hour, sta.Minute, 0, DateTimeKind.Local);
        }

        /// <summary>
        /// rbInstallDoNot is checked first because the timing group keeps its own selection even
        /// when "do not install" is chosen. For example, DoNot plus Immediate returns None. The
        /// value -1 comes back only when no option in either group is checked.
        /// </summary>
        internal DeploymentType GetExecuteType()
        {
            if (rbInstallDoNot.Checked)
            {
                return DeploymentType.None;
            }

            if (rbInstallImmediate.Checked)
            {
                return DeploymentType.Immediate;
            }

            if (rbInstallSchedule.Checked)
            {
                return DeploymentType.ScheduleAt;
            }

            return rbInstallAtReboot.Checked
                ? DeploymentType.AtNextReboot
                : ((DeploymentType) (-1));
        }

        internal STOperationComboBox GetOperationPicker()
        {
            return uxPatchTemplate;
        }

        internal SchedulePicker GetSchedulePicker()
        {
            return uxPatchSchedule;
        }

        /// <summary>
        /// Awaits the template list on the UI context (ConfigureAwait(true)), so the controls are
        /// filled on the thread that owns them.
        /// </summary>
        internal async Task LoadStageAndExecuteSettingsAsync(DeploymentOptions deploymentOptions, int selectedDeployTemplateId, StageSpecification stageSpec, ExecutionSpecification executionSpec, CancellationToken cancellationToken)
        {
            IReadOnlyList<PatchDeploymentTemplateItem> deploymentTemplates = await DeploymentTemplatesController.FindAllPatchDeploymentTemplateItemsAsync(cancellationToken).ConfigureAwait(true);
            LoadStageAndExecuteSettings(deploymentTemplates, selectedDeployTemplateId, deploymentOptions, stageSpec, executionSpec);
        }

        /// <summary>
        /// A scheduled stage needs console scheduler credentials first. If that check returns null,
        /// the method returns and DeploymentSetting keeps whatever it held before. A "do not stage"
        /// choice clears DeploymentSetting.
        /// </summary>
        internal async Task SaveDeploymentOptionsAsync(PatchScan patchOperation, CancellationToken cancellationToken)
        {
            StageType stageType = GetStageType();
            if (stageType == StageType.Schedule)
            {
                var schedulerInformation = await CredentialPresenter.Create().CheckConsoleSchedulerCredentialAndScheduleAsync(this, false, false, cancellationToken).ConfigureAwait(true);
                if (schedulerInformation == null)
                {
                    return;
                }
            }
            else if (stageType == StageType.None)
            {
                patchOperation.DeploymentSetting = null;
                return;
            }

            DeploymentType executeType = GetExecuteType();
            int selectedDeployTemplateId = GetSelectedDeployTemplateId();
            ScheduleType currentScheduleType = uxPatchSchedule.SelectCurrentScheduleType();
            TimeSpan? stageOffset = null;
            TimeSpan? installOffset = null;
            DateTime? stageAtDateTime = null;
            DateTime? executeAtDateTime = null;
            // Recurring scans store relative offsets in hours, for example a value of 2 becomes a
            // two-hour TimeSpan, and leave the dates null. Other schedule types store absolute
            // dates and leave the offsets null.
            if (currentScheduleType == ScheduleType.Recurring)
            {
                stageOffset = TimeSpan.FromHours(numStageOffset.Value);
                installOffset = TimeSpan.FromHours(numInstallOffset.Value);
            }
            else
            {
                stageAtDateTime = BuildStageAtDateTime();
                executeAtDateTime = BuildExecuteAtDateTime();
            }

            var executionSpecification = new ExecutionSpecification(executeType, executeAtDateTime, installOffset);
            var stageSpecification = new StageSpecification(stageType, stageAtDateTime, stageOffset);
            // AutoDeploy is always true for settings built here.
            patchOperation.DeploymentSetting = new DeploymentSettings(selectedDeployTemplateId, stageSpecification, executionSpecification) {AutoDeploy = true};
        }

        internal ScheduleType SelectCurrentScheduleType()
        {
            return uxPatchSchedule.SelectCurrentScanScheduleType();
        }

        /// <summary>
        /// The value is also cached, because a run-option change re-applies it to the button.
        /// </summary>
        internal void SetOperationButtonEnabled(bool enabled)
        {
            _buttonEnabled = enabled;
            btnPatchScan.Enabled = enabled;
        }

        /// <summary>
        /// Puts the scan in run-now mode and proposes the same time tomorrow plus one hour for both
        /// pickers. For example, a server time of 14:30:15 gives tomorrow at 15:30:15. At 23:10 the
        /// extra hour rolls over to 00:10 two days ahead.
        /// </summary>
        internal void SetSchedulingDefaults(DateTime currentServerTime)
        {
            SetScanScheduleType(ScheduleType.RunNow);
            DateTime dateTime = currentServerTime.Date.AddDays(1).AddHours(currentServerTime.Hour).AddMinutes(currentServerTime.Minute).AddSeconds(currentServerTime.Second).AddHours(1.0);
            dtpStageScheduleAt.DateTime = dateTime;
            DateTime value = dateTime;
            dtpInstallSchedule.DateTime = value;
            
            // The default times are written even when the pickers stay disabled, so they are ready
            // once "schedule at" is chosen.
            lblTargetTime.Enabled = numInstallOffset.Enabled = dtpInstallSchedule.Enabled = GetExecuteType() == DeploymentType.ScheduleAt;
        }

        /// <summary>
        /// Each schedule type has its own check: run now checks the install time, run once checks
        /// the scan time, and recurring defers to the schedule picker. Any other type passes.
        /// </summary>
        private bool AreDateTimesValid()
        {
            ScheduleType sheduleType = uxPatchSchedule.SelectCurrentScanScheduleType();
            if (sheduleType == ScheduleType.RunNow)
            {
                return IsValidExecuteTime();
            }

            return sheduleType == ScheduleType.RunOnce ? IsValidRunOnceTime() : sheduleType != ScheduleType.Recurring || IsValidRecurringTime();
        }

        private void BtnPatchScanClick(object sender, EventArgs e)
        {
            if (AreDateTimesValid())
            {
                OnDoOperation(sender, e);
            }
        }

        /// <summary>
        /// Same null and seconds rules as BuildExecuteAtDateTime, applied to the stage picker.
        /// </summary>
        private DateTime? BuildStageAtDateTime()
        {
            if (dtpStageScheduleAt.DateTime == DateTime.MinValue)
            {
                return null;
            }

            DateTime sta = dtpStageScheduleAt.DateTime;
            return new DateTime(sta.Year, sta.Month, sta.Day, sta.Hour, sta.Minute, 0, DateTimeKind.Local);
        }

        /// <summary>
        /// Keeps the install time from being earlier than the chosen stage time. Clearing the stage
        /// picker leaves the previous minimum in place.
        /// </summary>
        private void DtpStageScheduleAtEditValueChanged(object sender, EventArgs e)
        {
            if (dtpStageScheduleAt.EditValue != null)
            {
                dtpInstallSchedule.MinDate = dtpStageScheduleAt.DateTime;
            }
        }

        /// <summary>
        /// Returns -1 when nothing is selected.
        /// </summary>
        private int GetSelectedDeployTemplateId()
        {
            SummaryItem item = (SummaryItem)cmbDeploymentTemplates.SelectedItem;
            return item?.SummaryId ?? -1;
        }

        private StageType GetStageType()
        {
            if (rbStageNow.Checked)
            {
                return StageType.Now;
            }

            return rbStageScheduleAt.Checked ? StageType.Schedule : StageType.None;
        }

        /// <summary>
        /// An empty install picker falls back to the UTC bound itself, which is not earlier than
        /// the bound, so only a chosen time can fail. A chosen local time is converted to UTC
        /// before it is compared with the bound.
        /// </summary>
        private bool IsValidExecuteTime()
        {
            bool isValid = true;
            if (GetExecuteType() == DeploymentType.ScheduleAt)
            {
                var buildExecuteAtDateTime = BuildExecuteAtDateTime() ?? _oldestValidDeploymentTimeInUtc;
                if (buildExecuteAtDateTime.ToUniversalTime() < _oldestValidDeploymentTimeInUtc)
                {
                    string message = string.Format(CultureInfo.CurrentCulture, FormResources.ScheduleAXWarningPast_1, FormResources.Deployment);
                    STMessageBox.ShowError(this, message, FormResources.Schedule);
                    isValid = false;
                }
            }

            return isValid;
        }

        private bool IsValidRecurringTime()
        {
            return uxPatchSchedule.IsValidRecurringTime();
        }

        /// <summary>
        /// Fails with an error box when the scan has no run-once time, or when that time is too
        /// soon for a console task.
        /// </summary>
        private bool IsValidRunOnceTime()
        {
            DateTime? runOnceDateTime = uxPatchSchedule.BuildRunOnceDateTime();
            if (!runOnceDateTime.HasValue)
            {
                STMessageBox.ShowError(this, FormResources.ScheduledOperationNeedsDateTime, FormResources.Schedule);
                return false;
            }

            if (runOnceDateTime.IsTooSoonForConsoleTask())
            {
                STMessageBox.ShowError(this, FormResources.ScheduledOperationWithinFiveMinutes, FormResources.Schedule);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Picks the template in this order: the explicit id when it is positive; otherwise the
        /// combo's current selection; then the options' default; then 0. The list is refilled
        /// before the chosen id is selected, so the selection applies to the new items.
        /// </summary>
        private void LoadDeployTemplateSetting(IEnumerable<PatchDeploymentTemplateItem> deploymentTemplates, int selectedDeployTemplateId, DeploymentOptions deploymentOptions)
        {
            int deployTemplateId;
            if (selectedDeployTemplateId > 0)
            {
                deployTemplateId = selectedDeployTemplateId;
            }
            else
            {
                deployTemplateId = deploymentOptions?.DefaultDeploymentTemplateId ?? 0;
                SummaryItem selecteditem = cmbDeploymentTemplates.SelectedItem as SummaryItem;
                if (selecteditem != null)
                {
                    deployTemplateId = selecteditem.SummaryId;
                }
            }

            cmbDeploymentTemplates.Fill(deploymentTemplates.ToDeployTemplateSummaryItems());
            cmbDeploymentTemplates.SelectSummaryItem(deployTemplateId);
        }

        /// <summary>
        /// A null specification maps to -1, which is handled like None. The chained assignments
        /// check rbInstall and the timing option together. A null offset loads as 0 hours.
        /// </summary>
        private void LoadExecuteSettings(ExecutionSpecification deploySpec)
        {
            DeploymentType executionType = deploySpec?.ExecutionType ?? (DeploymentType) (-1);
            DateTime? executionDate = deploySpec?.ExecutionDate;
            TimeSpan? executionOffset = deploySpec?.ExecutionOffset;
            switch (executionType)
            {
                case (DeploymentType) (-1):
                case DeploymentType.None:
                    rbInstallDoNot.Checked = true;
                    break;

                case DeploymentType.Immediate:
                    rbInstall.Checked = rbInstallImmediate.Checked = true;
                    break;

                case DeploymentType.AtNextReboot:
                    rbInstall.Checked = rbInstallAtReboot.Checked = true;
                    break;

                case DeploymentType.ScheduleAt:
                    rbInstall.Checked = rbInstallSchedule.Checked = true;
                    dtpInstallSchedule.EditValue = executionDate;
                    numInstallOffset.UpgradeValue(executionOffset.GetValueOrDefault().TotalHours);
                    break;
            }

            lblTargetTime.Enabled = numInstallOffset.Enabled = dtpInstallSchedule.Enabled = rbInstallSchedule.Checked;
        }

        /// <summary>
        /// Stage settings load first, then the template, then execute settings. Loading stage
        /// settings fires RbStageWhenCheckedChanged, which enables grpExecute before its controls
        /// are set.
        /// </summary>
        private void LoadStageAndExecuteSettings(IReadOnlyList<PatchDeploymentTemplateItem> deploymentTemplates, int selectedDeployTemplateId, DeploymentOptions deployOptions, StageSpecification stageSpec, ExecutionSpecification executionSpec)
        {
            LoadStageSettings(stageSpec);
            LoadDeployTemplateSetting(deploymentTemplates, selectedDeployTemplateId, deployOptions);
            LoadExecuteSettings(executionSpec);
        }

        /// <summary>
        /// A null specification loads as "do not stage". Only a scheduled stage restores its date
        /// and offset.
        /// </summary>
        private void LoadStageSettings(StageSpecification deploySpec)
        {
            StageType stageType = deploySpec?.StageType ?? StageType.None;
            DateTime? stageDate = deploySpec?.StageDate;
            TimeSpan? stageOffset = deploySpec?.StageOffset;
            switch (stageType)
            {
                case StageType.None:
                    rbStageDoNot.Checked = true;
                    break;

                case StageType.Now:
                    rbStageNow.Checked = true;
                    break;

                case StageType.Schedule:
                    rbStageScheduleAt.Checked = true;
                    dtpStageScheduleAt.EditValue = stageDate;
                    numStageOffset.UpgradeValue(stageOffset.GetValueOrDefault().TotalHours);
                    break;
            }

            numStageOffset.Enabled = dtpStageScheduleAt.Enabled = rbStageScheduleAt.Checked;
        }

        /// <summary>
        /// Recomputes the label from a fresh schedule, so it follows the scan schedule in effect at
        /// the time of the change.
        /// </summary>
        private void NumInstallOffsetEditValueChanged(object sender, EventArgs e)
        {
            UpdateTargetTimeLabel(uxPatchSchedule.CreateSTSchedule());
        }

        private void OnDoOperation(object sender, EventArgs e)
        {
            DoOperation?.Invoke(sender, e);
        }

        private void RbInstallOptionCheckChanged(object sender, EventArgs e)
        {
            SetInstallOptionsControlsEnableState();
        }

        /// <summary>
        /// Timing controls enable only when both "install" and "schedule at" are checked.
        /// </summary>
        private void RbInstallWhenChanged(object sender, EventArgs e)
        {
            if (sender != null)
            {
                lblTargetTime.Enabled = numInstallOffset.Enabled = dtpInstallSchedule.Enabled = rbInstall.Checked && rbInstallSchedule.Checked;
            }
        }

        /// <summary>
        /// Staging now moves the install minimum to the schedule picker's run-once minimum. Only
        /// "do not stage" disables the whole execute group; otherwise install controls are
        /// re-derived from the current radio states.
        /// </summary>
        private void RbStageWhenCheckedChanged(object sender, EventArgs e)
        {
            if (rbStageNow.Checked)
            {
                dtpInstallSchedule.MinDate = uxPatchSchedule.RunOnceMinValue;
            }

            numStageOffset.Enabled = dtpStageScheduleAt.Enabled = rbStageScheduleAt.Checked;
            if (rbStageDoNot.Checked)
            {
                grpExecute.Enabled = false;
            }
            else
            {
                grpExecute.Enabled = true;
                SetInstallOptionsControlsEnableState();
            }
        }

        private void SetInstallOptionsControlsEnableState()
        {
            bool isInstall = rbInstall.Checked;
            rbInstallImmediate.Enabled = isInstall;
            rbInstallAtReboot.Enabled = isInstall;
            rbInstallSchedule.Enabled = isInstall;
            lblTargetTime.Enabled = numInstallOffset.Enabled = dtpInstallSchedule.Enabled = rbInstall.Checked && rbInstallSchedule.Checked;
        }

        /// <summary>
        /// Only the three listed types touch the groups; any other value is just stored. Without
        /// deploy permission, both steps are forced to "do not", so a hidden group cannot carry a
        /// deployment into SaveDeploymentOptionsAsync.
        /// </summary>
        private void SetScanScheduleType(ScheduleType value)
        {
            _currentScanScheduleType = value;
            if (value == ScheduleType.Recurring || value == ScheduleType.RunNow || value == ScheduleType.RunOnce)
            {
                bool canDeploy = ClientPermissions.CanDeploy;
                if (!canDeploy)
                {
                    rbStageDoNot.Checked = true;
                    rbInstallDoNot.Checked = true;
                }

                grpStage.SetVisibility(canDeploy);
                grpExecute.SetVisibility(canDeploy);
            }
        }

        /// <summary>
        /// A single space, rather than an empty string, is used for a missing schedule. For
        /// example, a run time of 02:00 with an offset of 3 shows 05:00 in the current culture's
        /// short time format.
        /// </summary>
        private void UpdateTargetTimeLabel(STSchedule stSchedule)
        {
            if (stSchedule == null)
            {
                lblTargetTime.Text = " ";
            }
            else
            {
                lblTargetTime.Text = string.Format(CultureInfo.CurrentCulture, FormResources.TargetTime_1, stSchedule.RunDateTime.AddHours(numInstallOffset.Value).ToShortTimeString());
            }
        }

        /// <summary>
        /// The stage picker's handler is detached while minimum dates are reset, so changes raised
        /// during the reset do not feed the stage time into the install minimum. The finally block
        /// re-attaches it even if a step throws.
        /// </summary>
        private void UxPatchScheduleRunOptionChanged(object sender, EventArgs e)
        {
            ScheduleType runOption = uxPatchSchedule.SelectCurrentScheduleType();
            DateTime? runOnceDateTime = uxPatchSchedule.BuildRunOnceDateTime();
            dtpStageScheduleAt.EditValueChanged -= DtpStageScheduleAtEditValueChanged;
            try
            {
                switch (runOption)
                {
                    // RunNow, and RunOnce with a time, set both minimums and then share the
                    // default layout. RunOnce without a time goes straight to the default layout
                    // and keeps the old minimums.
                    case ScheduleType.RunNow:
                        dtpInstallSchedule.MinDate = dtpStageScheduleAt.MinDate = uxPatchSchedule.RunOnceMinValue;
                        goto default;

                    case ScheduleType.RunOnce when runOnceDateTime.HasValue:
                        dtpInstallSchedule.MinDate = dtpStageScheduleAt.MinDate = runOnceDateTime.Value;
                        goto default;

                    // Recurring scans swap the date pickers for hour offsets and show the target
                    // time label.
                    case ScheduleType.Recurring:
                        lcDtpStageScheduleAt.SetVisibility(false);
                        lcDtpScheduleDate.SetVisibility(false);
                        lcStageOffset.SetVisibility(true);
                        lcInstallOffset.SetVisibility(true);
                        UpdateTargetTimeLabel(uxPatchSchedule.CreateSTSchedule());
                        lcLblTargetTime.SetVisibility(true);
                        break;

                    default:
                        lcDtpStageScheduleAt.SetVisibility(true);
                        lcDtpScheduleDate.SetVisibility(true);
                        lcStageOffset.SetVisibility(false);
                        lcInstallOffset.SetVisibility(false);
                        lcLblTargetTime.SetVisibility(false);
                        break;
                }

                // Rewriting the text does not change the enabled state, which is restored from the
                // cached value.
                btnPatchScan.Text = uxPatchSchedule.IsRunNow ? HotKeys.ScanNowButtonText : HotKeys.ScheduleButtonText;
                btnPatchScan.Enabled = _buttonEnabled;
            }
            finally
            {
                dtpStageScheduleAt.EditValueChanged += DtpStageScheduleAtEditValueChanged;
            }
        }

        /// <summary>
        /// Unsubscribes even when called from a finalizer (disposing false), so the aggregator
        /// stops delivering to this control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            StopListening();
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds two layout panels: the scan panel with the template, schedule picker and button,
        /// and the stage-and-execute panel. Both offset editors are capped at 700. The target time
        /// item starts hidden until a recurring schedule shows it.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(PatchWorkflowConfiguration));
            pnlScan = new STLayoutControl();
            uxPatchSchedule = new SchedulePicker();
            btnPatchScan = new STSimpleButton();
            uxPatchTemplate = new PatchOperationComboBox();
            root = new STLayoutControlGroup();
            grpScan = new STLayoutControlGroup();
            lcBtnPatchScan = new LayoutControlItem();
            lcPatchTemplate = new LayoutControlItem();
            lcPatchSchedule = new LayoutControlItem();
            numInstallOffset = new STNumericUpDown();
            pnlStageAndExecute = new STLayoutControl();
            lblTargetTime = new STLabel();
            dtpStageScheduleAt = new STDateTimePicker();
            rbStageScheduleAt = new STRadioButton();
            rbStageNow = new STRadioButton();
            rbStageDoNot = new STRadioButton();
            numStageOffset = new STNumericUpDown();
            cmbDeploymentTemplates = new STComboBox();
            rbInstallDoNot = new STRadioButton();
            rbInstall = new STRadioButton();
            rbInstallImmediate = new STRadioButton();
            rbInstallSchedule = new STRadioButton();
            dtpInstallSchedule = new STDateTimePicker();
            rbInstallAtReboot = new STRadioButton();
            rootStageAndExecute = new STLayoutControlGroup();
            grpStage = new STLayoutControlGroup();
            lcDtpStageScheduleAt = new LayoutControlItem();
            lcStageScheduleAt = new LayoutControlItem();
            lcStageNow = new LayoutControlItem();
            lcStageDoNot = new LayoutControlItem();
            lcStageOffset = new LayoutControlItem();
            grpExecute = new STLayoutControlGroup();
            lcDeploymentTemplate = new LayoutControlItem();
            lcInstallDoNot = new LayoutControlItem();
            lcInstall = new LayoutControlItem();
            lcImmediately = new LayoutControlItem();
            lcScheduleAt = new LayoutControlItem();
            lcDtpScheduleDate = new LayoutControlItem();
            lcInstallNextReboot = new LayoutControlItem();
            lcInstallOffset = new LayoutControlItem();
            emptySpaceItem2 = new EmptySpaceItem();
            lcLblTargetTime = new LayoutControlItem();
            emptySpaceItem1 = new EmptySpaceItem();
            ((ISupportInitialize)pnlScan).BeginInit();
            pnlScan.SuspendLayout();
            ((ISupportInitialize)uxPatchTemplate.Properties).BeginInit();
            ((ISupportInitialize)root).BeginInit();
            ((ISupportInitialize)grpScan).BeginInit();
            ((ISupportInitialize)lcBtnPatchScan).BeginInit();
            ((ISupportInitialize)lcPatchTemplate).BeginInit();
            ((ISupportInitialize)lcPatchSchedule).BeginInit();
            ((ISupportInitialize)numInstallOffset.Properties).BeginInit();
            ((ISupportInitialize)pnlStageAndExecute).BeginInit();
            pnlStageAndExecute.SuspendLayout();
            ((ISupportInitialize)dtpStageScheduleAt.Properties.CalendarTimeProperties).BeginInit();
            ((ISupportInitialize)dtpStageScheduleAt.Properties).BeginInit();
            ((ISupportInitialize)rbStageScheduleAt.Properties).BeginInit();
            ((ISupportInitialize)rbStageNow.Properties).BeginInit();
            ((ISupportInitialize)rbStageDoNot.Properties).BeginInit();
            ((ISupportInitialize)numStageOffset.Properties).BeginInit();
            ((ISupportInitialize)cmbDeploymentTemplates.Properties).BeginInit();
            ((ISupportInitialize)rbInstallDoNot.Properties).BeginInit();
            ((ISupportInitialize)rbInstall.Properties).BeginInit();
            ((ISupportInitialize)rbInstallImmediate.Properties).BeginInit();
            ((ISupportInitialize)rbInstallSchedule.Properties).BeginInit();
            ((ISupportInitialize)dtpInstallSchedule.Properties.CalendarTimeProperties).BeginInit();
            ((ISupportInitialize)dtpInstallSchedule.Properties).BeginInit();
            ((ISupportInitialize)rbInstallAtReboot.Properties).BeginInit();
            ((ISupportInitialize)rootStageAndExecute).BeginInit();
            ((ISupportInitialize)grpStage).BeginInit();
            ((ISupportInitialize)lcDtpStageScheduleAt).BeginInit();
            ((ISupportInitialize)lcStageScheduleAt).BeginInit();
            ((ISupportInitialize)lcStageNow).BeginInit();
            ((ISupportInitialize)lcStageDoNot).BeginInit();
            ((ISupportInitialize)lcStageOffset).BeginInit();
            ((ISupportInitialize)grpExecute).BeginInit();
            ((ISupportInitialize)lcDeploymentTemplate).BeginInit();
            ((ISupportInitialize)lcInstallDoNot).BeginInit();
            ((ISupportInitialize)lcInstall).BeginInit();
            ((ISupportInitialize)lcImmediately).BeginInit();
            ((ISupportInitialize)lcScheduleAt).BeginInit();
            ((ISupportInitialize)lcDtpScheduleDate).BeginInit();
            ((ISupportInitialize)lcInstallNextReboot).BeginInit();
            ((ISupportInitialize)lcInstallOffset).BeginInit();
            ((ISupportInitialize)emptySpaceItem2).BeginInit();
            ((ISupportInitialize)lcLblTargetTime).BeginInit();
            ((ISupportInitialize)emptySpaceItem1).BeginInit();
            SuspendLayout();
            // 
            // pnlScan
            // 
            pnlScan.AllowCustomization = false;
            resources.ApplyResources(pnlScan, "pnlScan");
            pnlScan.Controls.Add(uxPatchSchedule);
            pnlScan.Controls.Add(btnPatchScan);
            pnlScan.Controls.Add(uxPatchTemplate);
            pnlScan.Name = "pnlScan";
            pnlScan.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new Rectangle(2030, 438, 577, 560);
            pnlScan.Root = root;
            // 
            // uxPatchSchedule
            // 
            uxPatchSchedule.AllowPlusX = true;
            uxPatchSchedule.Appearance.BackColor = Color.Transparent;
            uxPatchSchedule.Appearance.Options.UseBackColor = true;
            resources.ApplyResources(uxPatchSchedule, "uxPatchSchedule");
            uxPatchSchedule.Name = "uxPatchSchedule";
            // 
            // btnPatchScan
            // 
            resources.ApplyResources(btnPatchScan, "btnPatchScan");
            btnPatchScan.AutoWidthInLayoutControl = true;
            btnPatchScan.Name = "btnPatchScan";
            btnPatchScan.StyleController = pnlScan;
            btnPatchScan.Click += BtnPatchScanClick;
            // 
            // uxPatchTemplate
            // 
            resources.ApplyResources(uxPatchTemplate, "uxPatchTemplate");
            uxPatchTemplate.Name = "uxPatchTemplate";
            uxPatchTemplate.Properties.AllowNullInput = DefaultBoolean.False;
            uxPatchTemplate.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton((ButtonPredefines)resources.GetObject("uxPatchTemplate.Properties.Buttons")) });
            uxPatchTemplate.Properties.PopupSizeable = true;
            uxPatchTemplate.StyleController = pnlScan;
            // 
            // root
            // 
            resources.ApplyResources(root, "root");
            root.EnableIndentsWithoutBorders = DefaultBoolean.True;
            root.GroupBordersVisible = false;
            root.Items.AddRange(new BaseLayoutItem[] { grpScan });
            root.Name = "Root";
            root.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            root.Size = new Size(630, 333);
            root.TextVisible = false;
            // 
            // grpScan
            // 
            grpScan.BestFitWeight = 1;
            resources.ApplyResources(grpScan, "grpScan");
            grpScan.Items.AddRange(new BaseLayoutItem[] { lcBtnPatchScan, lcPatchTemplate, lcPatchSchedule });
            grpScan.Location = new Point(0, 0);
            grpScan.Name = "grpScan";
            grpScan.Size = new Size(630, 333);
            // 
            // lcBtnPatchScan
            // 
            lcBtnPatchScan.BestFitWeight = 1;
            lcBtnPatchScan.ContentVertAlignment = DevExpress.Utils.VertAlignment.Bottom;
            lcBtnPatchScan.Control = btnPatchScan;
            resources.ApplyResources(lcBtnPatchScan, "lcBtnPatchScan");
            lcBtnPatchScan.Location = new Point(304, 0);
            lcBtnPatchScan.Name = "lcBtnPatchScan";
            lcBtnPatchScan.Size = new Size(302, 40);
            lcBtnPatchScan.TextSize = new Size(0, 0);
            lcBtnPatchScan.TextVisible = false;
            // 
            // lcPatchTemplate
            // 
            lcPatchTemplate.BestFitWeight = 1;
            lcPatchTemplate.Control = uxPatchTemplate;
            lcPatchTemplate.Location = new Point(0, 0);
            lcPatchTemplate.Name = "lcPatchTemplate";
            lcPatchTemplate.Size = new Size(304, 40);
            resources.ApplyResources(lcPatchTemplate, "lcPatchTemplate");
            lcPatchTemplate.TextLocation = DevExpress.Utils.Locations.Top;
            lcPatchTemplate.TextSize = new Size(142, 13);
            // 
            // lcPatchSchedule
            // 
            lcPatchSchedule.BestFitWeight = 1;
            lcPatchSchedule.Control = uxPatchSchedule;
            lcPatchSchedule.Location = new Point(0, 40);
            lcPatchSchedule.Name = "lcPatchSchedule";
            lcPatchSchedule.Size = new Size(606, 247);
            lcPatchSchedule.TextSize = new Size(0, 0);
            lcPatchSchedule.TextVisible = false;
            // 
            // numInstallOffset
            // 
            resources.ApplyResources(numInstallOffset, "numInstallOffset");
            numInstallOffset.Name = "numInstallOffset";
            numInstallOffset.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton((ButtonPredefines)resources.GetObject("numInstallOffset.Properties.Buttons")) });
            numInstallOffset.Properties.Mask.EditMask = resources.GetString("numInstallOffset.Properties.Mask.EditMask");
            numInstallOffset.Properties.Mask.UseMaskAsDisplayFormat = (bool)resources.GetObject("numInstallOffset.Properties.Mask.UseMaskAsDisplayFormat");
            numInstallOffset.Properties.MaxValue = new decimal(new int[] { 700, 0, 0, 0 });
            numInstallOffset.StyleController = pnlStageAndExecute;
            numInstallOffset.Value = 0d;
            // 
            // pnlStageAndExecute
            // 
            pnlStageAndExecute.AllowCustomization = false;
            pnlStageAndExecute.Controls.Add(lblTargetTime);
            pnlStageAndExecute.Controls.Add(dtpStageScheduleAt);
            pnlStageAndExecute.Controls.Add(rbStageScheduleAt);
            pnlStageAndExecute.Controls.Add(rbStageNow);
            pnlStageAndExecute.Controls.Add(rbStageDoNot);
            pnlStageAndExecute.Controls.Add(numStageOffset);
            pnlStageAndExecute.Controls.Add(cmbDeploymentTemplates);
            pnlStageAndExecute.Controls.Add(rbInstallDoNot);
            pnlStageAndExecute.Controls.Add(rbInstall);
            pnlStageAndExecute.Controls.Add(rbInstallImmediate);
            pnlStageAndExecute.Controls.Add(rbInstallSchedule);
            pnlStageAndExecute.Controls.Add(dtpInstallSchedule);
            pnlStageAndExecute.Controls.Add(rbInstallAtReboot);
            pnlStageAndExecute.Controls.Add(numInstallOffset);
            resources.ApplyResources(pnlStageAndExecute, "pnlStageAndExecute");
            pnlStageAndExecute.Name = "pnlStageAndExecute";
            pnlStageAndExecute.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new Rectangle(1912, 1048, 250, 350);
            pnlStageAndExecute.Root = rootStageAndExecute;
            // 
            // lblTargetTime
            // 
            resources.ApplyResources(lblTargetTime, "lblTargetTime");
            lblTargetTime.Name = "lblTargetTime";
            lblTargetTime.StyleController = pnlStageAndExecute;
            // 
            // dtpStageScheduleAt
            // 
            resources.ApplyResources(dtpStageScheduleAt, "dtpStageScheduleAt");
            dtpStageScheduleAt.Name = "dtpStageScheduleAt";
            dtpStageScheduleAt.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton((ButtonPredefines)resources.GetObject("dtpStageScheduleAt.Properties.Buttons")) });
            dtpStageScheduleAt.Properties.CalendarTimeEditing = DefaultBoolean.False;
            dtpStageScheduleAt.Properties.CalendarTimeProperties.Buttons.AddRange(new EditorButton[] { new EditorButton((ButtonPredefines)resources.GetObject("dtpStageScheduleAt.Properties.CalendarTimeProperties.Buttons")) });
            dtpStageScheduleAt.Properties.Mask.EditMask = resources.GetString("dtpStageScheduleAt.Properties.Mask.EditMask");
            dtpStageScheduleAt.Properties.Mask.UseMaskAsDisplayFormat = (bool)resources.GetObject("dtpStageScheduleAt.Properties.Mask.UseMaskAsDisplayFormat");
            dtpStageScheduleAt.StyleController = pnlStageAndExecute;
            // 
            // rbStageScheduleAt
            // 
            rbStageScheduleAt.AutoSizeInLayoutControl = true;
            resources.ApplyResources(rbStageScheduleAt, "rbStageScheduleAt");
            rbStageScheduleAt.Name = "rbStageScheduleAt";
            rbStageScheduleAt.Properties.AccessibleRole = AccessibleRole.RadioButton;
            rbStageScheduleAt.Properties.Appearance.BackColor = Color.Transparent;
            rbStageScheduleAt.Properties.Appearance.Options.UseBackColor = true;
            rbStageScheduleAt.Properties.AutoWidth = true;
            rbStageScheduleAt.Properties.Caption = resources.GetString("rbStageScheduleAt.Properties.Caption");
            rbStageScheduleAt.Properties.CheckStyle = CheckStyles.Radio;
            rbStageScheduleAt.Properties.RadioGroupIndex = 0;
            rbStageScheduleAt.StyleController = pnlStageAndExecute;
            rbStageScheduleAt.TabStop = false;
            // 
            // rbStageNow
            // 
            rbStageNow.AutoSizeInLayoutControl = true;
            resources.ApplyResources(rbStageNow, "rbStageNow");
            rbStageNow.Name = "rbStageNow";
            rbStageNow.Properties.AccessibleRole = AccessibleRole.RadioButton;
            rbStageNow.Properties.Appearance.BackColor = Color.Transparent;
            rbStageNow.Properties.Appearance.Options.UseBackColor = true;
            rbStageNow.Properties.AutoWidth = true;
            rbStageNow.Properties.Caption = resources.GetString("rbStageNow.Properties.Caption");
            rbStageNow.Properties.CheckStyle = CheckStyles.Radio;
            rbStageNow.Properties.RadioGroupIndex = 0;
            rbStageNow.StyleController = pnlStageAndExecute;
            rbStageNow.TabStop = false;
            // 
            // rbStageDoNot
            // 
            rbStageDoNot.AutoSizeInLayoutControl = true;
            resources.ApplyResources(rbStageDoNot, "rbStageDoNot");
            rbStageDoNot.Name = "rbStageDoNot";
            rbStageDoNot.Properties.AccessibleRole = AccessibleRole.RadioButton;
            rbStageDoNot.Properties.Appearance.BackColor = Color.Transparent;
            rbStageDoNot.Properties.Appearance.Options.UseBackColor = true;
            rbStageDoNot.Properties.AutoWidth = true;
            rbStageDoNot.Properties.Caption = resources.GetString("rbStageDoNot.Properties.Caption");
            rbStageDoNot.Properties.CheckStyle = CheckStyles.Radio;
            rbStageDoNot.Properties.RadioGroupIndex = 0;
            rbStageDoNot.StyleController = pnlStageAndExecute;
            // 
            // numStageOffset
            // 
            resources.ApplyResources(numStageOffset, "numStageOffset");
            numStageOffset.Name = "numStageOffset";
            numStageOffset.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton((ButtonPredefines)resources.GetObject("numStageOffset.Properties.Buttons")) });
            numStageOffset.Properties.Mask.EditMask = resources.GetString("numStageOffset.Properties.Mask.EditMask");
            numStageOffset.Properties.Mask.UseMaskAsDisplayFormat = (bool)resources.GetObject("numStageOffset.Properties.Mask.UseMaskAsDisplayFormat");
            numStageOffset.Properties.MaxValue = new decimal(new int[] { 700, 0, 0, 0 });
            numStageOffset.StyleController = pnlStageAndExecute;
            numStageOffset.Value = 0d;
            // 
            // cmbDeploymentTemplates
            // 
            resources.ApplyResources(cmbDeploymentTemplates, "cmbDeploymentTemplates");
            cmbDeploymentTemplates.Name = "cmbDeploymentTemplates";
            cmbDeploymentTemplates.Properties.AllowNullInput = DefaultBoolean.False;
            cmbDeploymentTemplates.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton((ButtonPredefines)resources.GetObject("cmbDeploymentTemplates.Properties.Buttons")) });
            cmbDeploymentTemplates.Properties.PopupFormMinSize = new Size(278, 40);
            cmbDeploymentTemplates.Properties.PopupSizeable = true;
            cmbDeploymentTemplates.Properties.TextEditStyle = TextEditStyles.HideTextEditor;
            cmbDeploymentTemplates.StyleController = pnlStageAndExecute;
            // 
            // rbInstallDoNot
            // 
            rbInstallDoNot.AutoSizeInLayoutControl = true;
            resources.ApplyResources(rbInstallDoNot, "rbInstallDoNot");
            rbInstallDoNot.Name = "rbInstallDoNot";
            rbInstallDoNot.Properties.AccessibleRole = AccessibleRole.RadioButton;
            rbInstallDoNot.Properties.Appearance.BackColor = Color.Transparent;
            rbInstallDoNot.Properties.Appearance.Options.UseBackColor = true;
            rbInstallDoNot.Properties.AutoWidth = true;
            rbInstallDoNot.Properties.Caption = resources.GetString("rbInstallDoNot.Properties.Caption");
            rbInstallDoNot.Properties.CheckStyle = CheckStyles.Radio;
            rbInstallDoNot.Properties.RadioGroupIndex = 2;
            rbInstallDoNot.StyleController = pnlStageAndExecute;
            // 
            // rbInstall
            // 
            rbInstall.AutoSizeInLayoutControl = true;
            resources.ApplyResources(rbInstall, "rbInstall");
            rbInstall.Name = "rbInstall";
            rbInstall.Properties.AccessibleRole = AccessibleRole.RadioButton;
            rbInstall.Properties.Appearance.BackColor = Color.Transparent;
            rbInstall.Properties.Appearance.Options.UseBackColor = true;
            rbInstall.Properties.AutoWidth = true;
            rbInstall.Properties.Caption = resources.GetString("rbInstall.Properties.Caption");
            rbInstall.Properties.CheckStyle = CheckStyles.Radio;
            rbInstall.Properties.RadioGroupIndex = 2;
            rbInstall.StyleController = pnlStageAndExecute;
            rbInstall.TabStop = false;
            // 
            // rbInstallImmediate
            // 
            rbInstallImmediate.AutoSizeInLayoutControl = true;
            resources.ApplyResources(rbInstallImmediate, "rbInstallImmediate");
            rbInstallImmediate.Name = "rbInstallImmediate";
            rbInstallImmediate.Properties.AccessibleRole = AccessibleRole.RadioButton;
            rbInstallImmediate.Properties.Caption = resources.GetString("rbInstallImmediate.Properties.Caption");
            rbInstallImmediate.Properties.CheckStyle = CheckStyles.Radio;
            rbInstallImmediate.Properties.RadioGroupIndex = 3;
            rbInstallImmediate.StyleController = pnlStageAndExecute;
            // 
            // rbInstallSchedule
            // 
            rbInstallSchedule.AutoSizeInLayoutControl = true;
            resources.ApplyResources(rbInstallSchedule, "rbInstallSchedule");
            rbInstallSchedule.Name = "rbInstallSchedule";
            rbInstallSchedule.Properties.AccessibleRole = AccessibleRole.RadioButton;
            rbInstallSchedule.Properties.Caption = resources.GetString("rbInstallSchedule.Properties.Caption");
            rbInstallSchedule.Properties.CheckStyle = CheckStyles.Radio;
            rbInstallSchedule.StyleController = pnlStageAndExecute;
            // 
            // dtpInstallSchedule
            // 
            resources.ApplyResources(dtpInstallSchedule, "dtpInstallSchedule");
            dtpInstallSchedule.Name = "dtpInstallSchedule";
            dtpInstallSchedule.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton((ButtonPredefines)resources.GetObject("dtpInstallSchedule.Properties.Buttons")) });
            dtpInstallSchedule.Properties.CalendarTimeEditing = DefaultBoolean.False;
            dtpInstallSchedule.Properties.CalendarTimeProperties.Buttons.AddRange(new EditorButton[] { new EditorButton() });
            dtpInstallSchedule.Properties.Mask.EditMask = resources.GetString("dtpInstallSchedule.Properties.Mask.EditMask");
            dtpInstallSchedule.Properties.Mask.UseMaskAsDisplayFormat = (bool)resources.GetObject("dtpInstallSchedule.Properties.Mask.UseMaskAsDisplayFormat");
            dtpInstallSchedule.StyleController = pnlStageAndExecute;
            // 
            // rbInstallAtReboot
            // 
            resources.ApplyResources(rbInstallAtReboot, "rbInstallAtReboot");
            rbInstallAtReboot.AutoSizeInLayoutControl = true;
            rbInstallAtReboot.Name = "rbInstallAtReboot";
            rbInstallAtReboot.Properties.AccessibleRole = AccessibleRole.RadioButton;
            rbInstallAtReboot.Properties.Caption = resources.GetString("rbInstallAtReboot.Properties.Caption");
            rbInstallAtReboot.Properties.CheckStyle = CheckStyles.Radio;
            rbInstallAtReboot.StyleController = pnlStageAndExecute;
            // 
            // rootStageAndExecute
            // 
            resources.ApplyResources(rootStageAndExecute, "rootStageAndExecute");
            rootStageAndExecute.EnableIndentsWithoutBorders = DefaultBoolean.True;
            rootStageAndExecute.GroupBordersVisible = false;
            rootStageAndExecute.Items.AddRange(new BaseLayoutItem[] { grpStage, grpExecute });
            rootStageAndExecute.Name = "Root";
            rootStageAndExecute.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            rootStageAndExecute.Size = new Size(630, 333);
            rootStageAndExecute.TextVisible = false;
            // 
            // grpStage
            // 
            grpStage.BestFitWeight = 10;
            resources.ApplyResources(grpStage, "grpStage");
            grpStage.Items.AddRange(new BaseLayoutItem[] { lcDtpStageScheduleAt, lcStageScheduleAt, lcStageNow, lcStageDoNot, lcStageOffset, emptySpaceItem1 });
            grpStage.Location = new Point(0, 0);
            grpStage.Name = "grpStage";
            grpStage.Size = new Size(630, 118);
            // 
            // lcDtpStageScheduleAt
            // 
            lcDtpStageScheduleAt.BestFitWeight = 10;
            lcDtpStageScheduleAt.Control = dtpStageScheduleAt;
            lcDtpStageScheduleAt.Location = new Point(87, 48);
            lcDtpStageScheduleAt.Name = "lcDtpStageScheduleAt";
            lcDtpStageScheduleAt.Size = new Size(204, 24);
            lcDtpStageScheduleAt.TextSize = new Size(0, 0);
            lcDtpStageScheduleAt.TextVisible = false;
            // 
            // lcStageScheduleAt
            // 
            lcStageScheduleAt.BestFitWeight = 10;
            lcStageScheduleAt.ContentVertAlignment = DevExpress.Utils.VertAlignment.Center;
            lcStageScheduleAt.Control = rbStageScheduleAt;
            lcStageScheduleAt.Location = new Point(0, 48);
            lcStageScheduleAt.Name = "lcStageScheduleAt";
            lcStageScheduleAt.Size = new Size(87, 24);
            lcStageScheduleAt.TextSize = new Size(0, 0);
            lcStageScheduleAt.TextVisible = false;
            // 
            // lcStageNow
            // 
            lcStageNow.BestFitWeight = 10;
            lcStageNow.Control = rbStageNow;
            lcStageNow.Location = new Point(0, 24);
            lcStageNow.Name = "lcStageNow";
            lcStageNow.Size = new Size(606, 24);
            lcStageNow.TextSize = new Size(0, 0);
            lcStageNow.TextVisible = false;
            // 
            // lcStageDoNot
            // 
            lcStageDoNot.BestFitWeight = 10;
            lcStageDoNot.Control = rbStageDoNot;
            lcStageDoNot.Location = new Point(0, 0);
            lcStageDoNot.Name = "lcStageDoNot";
            lcStageDoNot.Size = new Size(606, 24);
            lcStageDoNot.TextSize = new Size(0, 0);
            lcStageDoNot.TextVisible = false;
            // 
            // lcStageOffset
            // 
            lcStageOffset.BestFitWeight = 10;
            lcStageOffset.ContentVertAlignment = DevExpress.Utils.VertAlignment.Center;
            lcStageOffset.Control = numStageOffset;
            lcStageOffset.Location = new Point(291, 48);
            lcStageOffset.Name = "lcStageOffset";
            lcStageOffset.Size = new Size(169, 24);
            resources.ApplyResources(lcStageOffset, "lcStageOffset");
            lcStageOffset.TextAlignMode = TextAlignModeItem.CustomSize;
            lcStageOffset.TextLocation = DevExpress.Utils.Locations.Right;
            lcStageOffset.TextSize = new Size(110, 13);
            lcStageOffset.TextToControlDistance = 5;
            // 
            // grpExecute
            // 
            grpExecute.BestFitWeight = 10;
            resources.ApplyResources(grpExecute, "grpExecute");
            grpExecute.Items.AddRange(new BaseLayoutItem[] { lcDeploymentTemplate, lcInstallDoNot, lcInstall, lcImmediately, lcScheduleAt, lcDtpScheduleDate, lcInstallNextReboot, lcInstallOffset, emptySpaceItem2, lcLblTargetTime });
            grpExecute.Location = new Point(0, 118);
            grpExecute.Name = "grpExecute";
            grpExecute.Size = new Size(630, 215);
            // 
            // lcDeploymentTemplate
            // 
            lcDeploymentTemplate.Control = cmbDeploymentTemplates;
            lcDeploymentTemplate.Location = new Point(0, 0);
            lcDeploymentTemplate.Name = "lcDeploymentTemplate";
            lcDeploymentTemplate.Size = new Size(606, 40);
            resources.ApplyResources(lcDeploymentTemplate, "lcDeploymentTemplate");
            lcDeploymentTemplate.TextLocation = DevExpress.Utils.Locations.Top;
            lcDeploymentTemplate.TextSize = new Size(108, 13);
            // 
            // lcInstallDoNot
            // 
            lcInstallDoNot.Control = rbInstallDoNot;
            lcInstallDoNot.Location = new Point(0, 40);
            lcInstallDoNot.Name = "lcInstallDoNot";
            lcInstallDoNot.Size = new Size(606, 24);
            lcInstallDoNot.TextSize = new Size(0, 0);
            lcInstallDoNot.TextVisible = false;
            // 
            // lcInstall
            // 
            lcInstall.Control = rbInstall;
            lcInstall.Location = new Point(0, 64);
            lcInstall.Name = "lcInstall";
            lcInstall.Size = new Size(606, 24);
            lcInstall.TextSize = new Size(0, 0);
            lcInstall.TextVisible = false;
            // 
            // lcImmediately
            // 
            lcImmediately.Control = rbInstallImmediate;
            lcImmediately.Location = new Point(0, 88);
            lcImmediately.Name = "lcImmediately";
            lcImmediately.Size = new Size(606, 24);
            lcImmediately.Spacing = new DevExpress.XtraLayout.Utils.Padding(11, 0, 0, 0);
            lcImmediately.TextSize = new Size(0, 0);
            lcImmediately.TextVisible = false;
            // 
            // lcScheduleAt
            // 
            lcScheduleAt.Control = rbInstallSchedule;
            resources.ApplyResources(lcScheduleAt, "lcScheduleAt");
            lcScheduleAt.Location = new Point(0, 112);
            lcScheduleAt.Name = "lcScheduleAt";
            lcScheduleAt.Size = new Size(98, 24);
            lcScheduleAt.Spacing = new DevExpress.XtraLayout.Utils.Padding(11, 0, 0, 0);
            lcScheduleAt.TextSize = new Size(0, 0);
            lcScheduleAt.TextVisible = false;
            // 
            // lcDtpScheduleDate
            // 
            lcDtpScheduleDate.Control = dtpInstallSchedule;
            lcDtpScheduleDate.Location = new Point(98, 112);
            lcDtpScheduleDate.Name = "lcDtpScheduleDate";
            lcDtpScheduleDate.Size = new Size(250, 24);
            resources.ApplyResources(lcDtpScheduleDate, "lcDtpScheduleDate");
            lcDtpScheduleDate.TextAlignMode = TextAlignModeItem.CustomSize;
            lcDtpScheduleDate.TextLocation = DevExpress.Utils.Locations.Right;
            lcDtpScheduleDate.TextSize = new Size(61, 13);
            lcDtpScheduleDate.TextToControlDistance = 5;
            // 
            // lcInstallNextReboot
            // 
            lcInstallNextReboot.Control = rbInstallAtReboot;
            lcInstallNextReboot.Location = new Point(0, 136);
            lcInstallNextReboot.Name = "lcInstallNextReboot";
            lcInstallNextReboot.Size = new Size(606, 33);
            lcInstallNextReboot.Spacing = new DevExpress.XtraLayout.Utils.Padding(11, 0, 0, 0);
            lcInstallNextReboot.TextSize = new Size(0, 0);
            lcInstallNextReboot.TextVisible = false;
            // 
            // lcInstallOffset
            // 
            lcInstallOffset.Control = numInstallOffset;
            lcInstallOffset.Location = new Point(348, 112);
            lcInstallOffset.Name = "lcInstallOffset";
            lcInstallOffset.Size = new Size(169, 24);
            resources.ApplyResources(lcInstallOffset, "lcInstallOffset");
            lcInstallOffset.TextAlignMode = TextAlignModeItem.CustomSize;
            lcInstallOffset.TextLocation = DevExpress.Utils.Locations.Right;
            lcInstallOffset.TextSize = new Size(110, 13);
            lcInstallOffset.TextToControlDistance = 5;
            // 
            // emptySpaceItem2
            // 
            emptySpaceItem2.AllowHotTrack = false;
            emptySpaceItem2.Location = new Point(582, 112);
            emptySpaceItem2.Name = "emptySpaceItem2";
            emptySpaceItem2.Size = new Size(24, 24);
            emptySpaceItem2.TextSize = new Size(0, 0);
            // 
            // lcLblTargetTime
            // 
            lcLblTargetTime.ContentVertAlignment = DevExpress.Utils.VertAlignment.Center;
            lcLblTargetTime.Control = lblTargetTime;
            resources.ApplyResources(lcLblTargetTime, "lcLblTargetTime");
            lcLblTargetTime.Location = new Point(517, 112);
            lcLblTargetTime.Name = "lcLblTargetTime";
            lcLblTargetTime.Size = new Size(65, 24);
            lcLblTargetTime.TextSize = new Size(0, 0);
            lcLblTargetTime.TextVisible = false;
            lcLblTargetTime.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            // 
            // emptySpaceItem1
            // 
            emptySpaceItem1.AllowHotTrack = false;
            emptySpaceItem1.Location = new Point(460, 48);
            emptySpaceItem1.Name = "emptySpaceItem1";
            emptySpaceItem1.Size = new Size(146, 24);
            emptySpaceItem1.TextSize = new Size(0, 0);
            // 
            // PatchWorkflowConfiguration
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(pnlStageAndExecute);
            Controls.Add(pnlScan);
            Name = "PatchWorkflowConfiguration";
            ((ISupportInitialize)pnlScan).EndInit();
            pnlScan.ResumeLayout(false);
            ((ISupportInitialize)uxPatchTemplate.Properties).EndInit();
            ((ISupportInitialize)root).EndInit();
            ((ISupportInitialize)grpScan).EndInit();
            ((ISupportInitialize)lcBtnPatchScan).EndInit();
            ((ISupportInitialize)lcPatchTemplate).EndInit();
            ((ISupportInitialize)lcPatchSchedule).EndInit();
            ((ISupportInitialize)numInstallOffset.Properties).EndInit();
            ((ISupportInitialize)pnlStageAndExecute).EndInit();
            pnlStageAndExecute.ResumeLayout(false);
            ((ISupportInitialize)dtpStageScheduleAt.Properties.CalendarTimeProperties).EndInit();
            ((ISupportInitialize)dtpStageScheduleAt.Properties).EndInit();
            ((ISupportInitialize)rbStageScheduleAt.Properties).EndInit();
            ((ISupportInitialize)rbStageNow.Properties).EndInit();
            ((ISupportInitialize)rbStageDoNot.Properties).EndInit();
            ((ISupportInitialize)numStageOffset.Properties).EndInit();
            ((ISupportInitialize)cmbDeploymentTemplates.Properties).EndInit();
            ((ISupportInitialize)rbInstallDoNot.Properties).EndInit();
            ((ISupportInitialize)rbInstall.Properties).EndInit();
            ((ISupportInitialize)rbInstallImmediate.Properties).EndInit();
            ((ISupportInitialize)rbInstallSchedule.Properties).EndInit();
            ((ISupportInitialize)dtpInstallSchedule.Properties.CalendarTimeProperties).EndInit();
            ((ISupportInitialize)dtpInstallSchedule.Properties).EndInit();
            ((ISupportInitialize)rbInstallAtReboot.Properties).EndInit();
            ((ISupportInitialize)rootStageAndExecute).EndInit();
            ((ISupportInitialize)grpStage).EndInit();
            ((ISupportInitialize)lcDtpStageScheduleAt).EndInit();
            ((ISupportInitialize)lcStageScheduleAt).EndInit();
            ((ISupportInitialize)lcStageNow).EndInit();
            ((ISupportInitialize)lcStageDoNot).EndInit();
            ((ISupportInitialize)lcStageOffset).EndInit();
            ((ISupportInitialize)grpExecute).EndInit();
            ((ISupportInitialize)lcDeploymentTemplate).EndInit();
            ((ISupportInitialize)lcInstallDoNot).EndInit();
            ((ISupportInitialize)lcInstall).EndInit();
            ((ISupportInitialize)lcImmediately).EndInit();
            ((ISupportInitialize)lcScheduleAt).EndInit();
            ((ISupportInitialize)lcDtpScheduleDate).EndInit();
            ((ISupportInitialize)lcInstallNextReboot).EndInit();
            ((ISupportInitialize)lcInstallOffset).EndInit();
            ((ISupportInitialize)emptySpaceItem2).EndInit();
            ((ISupportInitialize)lcLblTargetTime).EndInit();
            ((ISupportInitialize)emptySpaceItem1).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
