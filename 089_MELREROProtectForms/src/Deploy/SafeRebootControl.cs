/*
 * Edits a ConfigSafeRebootOptions object in a DevExpress layout: whether to reboot, when, which
 * power state to enter afterwards, and how a logged-on user is prompted. Bind stores the options
 * and LoadControls copies them into the controls. CommitChanges reads the controls into a copy and
 * then copies that back onto the bound instance, so Bind must run before CommitChanges or the
 * sample button, both of which dereference the bound options. Change handlers recompute which
 * controls are enabled: the reboot-action radios gate the schedule and interaction panels, and the
 * interaction-type radios gate the numeric fields and set the countdown bounds. Validation
 * collects error text in a shared buffer, and the sample button turns the current values into a
 * command line for an external executable.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Text;
using System.Windows.Forms;
using MELRERO.BusinessObjects;
using MELRERO.Core;
using MELRERO.Data.Protect.Deployments;
using MELRERO.Data.Protect.Policies;
using MELRERO.Deployment.Packaging;
using MELRERO.UI.UserControls;
using DevExpress.XtraLayout;
using MELRERO.UI.Controllers.Configuration;
using FileDownload = MELRERO.BusinessObjects.FileDownload;

namespace MELRERO.Protect.Forms.Deploy
{
    /// <summary>
    /// Holds no option data of its own beyond the bound instance; every value lives in the controls
    /// until CommitChanges writes it back.
    /// </summary>
    internal sealed class SafeRebootControl : STUserControl
    {
        /// <summary>
        /// Only the sample-dialog command line reads this; Pre adds the -rb switch and the other
        /// values add nothing.
        /// </summary>
        internal enum SafeRebootMode
        {
            None,
            Pre,
            Post,
        }

        /// <summary>
        /// One week in minutes (7 × 24 × 60 = 10080), used as the upper bound for the countdown in
        /// date mode and for the extension increment in display-message mode.
        /// </summary>
        private const int MaxDelayMinutes = 7 * 24 * 60;
        /// <summary>
        /// Reapplied as the countdown's Minimum each time its Maximum is changed, so the lower
        /// bound of 2 stays in force.
        /// </summary>
        private const int MinimumCountdownTimeoutMinutes = 2;

        /// <summary>
        /// Cleared and refilled on every validation run, so it only ever holds the errors from the
        /// latest run.
        /// </summary>
        private readonly StringBuilder _errorMessages = new StringBuilder();
        /// <summary>
        /// Kept in step with the schedule panel's visibility by ShowRebootTime; when false,
        /// validation skips the scheduled reboot date.
        /// </summary>
        private bool _rebootScheduleVisible = true;

        /// <summary>
        /// Defaults to None until SetMode is called.
        /// </summary>
        private SafeRebootMode _mode = SafeRebootMode.None;
        /// <summary>
        /// Null until Bind receives a non-null instance; CommitChanges writes the edited values
        /// back into this same object.
        /// </summary>
        private ConfigSafeRebootOptions _options;
        /// <summary>
        /// Only read in the VisibleChanged handler, so a change takes effect the next time
        /// visibility changes or options are loaded.
        /// </summary>
        private bool _readOnly;

        /// <summary>
        /// Construct a SafeRebootControl control
        /// </summary>
        public SafeRebootControl()
        {
            InitializeComponent();

            // RadioGroupIndex makes the radios with the same index mutually exclusive; index 1
            // holds the three reboot-action choices.
            rbRebootAlways.Properties.RadioGroupIndex = 1;
            rbRebootNever.Properties.RadioGroupIndex = 1;
            rbRebootWhenNeeded.Properties.RadioGroupIndex = 1;

            // Index 2 holds the choices for when to reboot: immediately, at a time, or at a date
            // and time.
            rbRebootWhenImmediately.Properties.RadioGroupIndex = 2;
            rbRebootWhenTime.Properties.RadioGroupIndex = 2;
            rbRebootWhenTimeAndDate.Properties.RadioGroupIndex = 2;

            // Index 3 holds the interaction choices for a logged-on user: forced after minutes,
            // forced at a date, or message only.
            rbForceARebootTimeAndDate.Properties.RadioGroupIndex = 3;
            rbForceARebootTime.Properties.RadioGroupIndex = 3;
            rbDisplayMessage.Properties.RadioGroupIndex = 3;

            btnShowSampleDialog.ApplySuccessButtonStyle();
        }

        #region Properties

        /// <summary>
        /// Empty after a validation run that found no errors.
        /// </summary>
        internal string ErrorMessages { get { return _errorMessages.ToString(); } }

        /// <summary>
        /// Reads the layout item rather than the label control; SaveRebootWhenOption persists this
        /// as ShowRebootWhen.
        /// </summary>
        private bool IsRebootTimeVisible { get { return lcLblRebootTime.Visible; } }

        /// <summary>
        /// Each read runs validation again and replaces ErrorMessages as a side effect.
        /// </summary>
        internal bool IsValid { get { return IsValidated(); } }
        #endregion

        public void SetMode(SafeRebootMode mode)
        {
            _mode = mode;
        }

        #region Data Binding
        /// <summary>
        /// Set the pickers to a default before loading, so any saved dates loaded afterwards
        /// overwrite this default.
        /// </summary>
        internal void Bind(ConfigSafeRebootOptions options)
        {
            // Skipped in the designer, where filling the installed cultures and setting live dates
            // is not wanted.
            if (!IsActuallyDesignMode())
            {
                // Both date pickers start at this moment plus one day, e.g. 14:00 today becomes
                // 14:00 tomorrow, so an untouched date passes the future-date check.
                var minOffset = DateTime.Now.AddDays(1);
                dtRebootSpecificDate.Value = minOffset;
                dtInteractionDate.Value = minOffset;
                AddSafeRebootLanguages();
            }

            _options = options;

            // With null options the controls keep their designer defaults and the six handlers
            // that LoadControls attaches stay unattached.
            if (options != null)
            {
                LoadControls();
            }
        }

        /// <summary>
        /// Builds a fresh instance with the same requestor, copies the bound values into it,
        /// overwrites four sections from the controls and then copies it back.
        /// </summary>
        internal void CommitChanges()
        {
            var options = new ConfigSafeRebootOptions(_options.Requestor);
            _options.CopyTo(options);

            // force reboot options
            var forceRebootOptions = options.ForceRebootOptions;
            // The reboot-action radios are exclusive; if neither Always nor WhenNeeded is checked,
            // the action becomes No.
            if (rbRebootAlways.Checked)
            {
                forceRebootOptions.RebootAction = RebootAction.Yes;
            }
            else if (rbRebootWhenNeeded.Checked)
            {
                forceRebootOptions.RebootAction = RebootAction.WhenRequired;
            }
            else
            {
                forceRebootOptions.RebootAction = RebootAction.No;
            }

            // when to reboot options
            RebootWhenOptions whenOptions = options.RebootWhenOptions;
            // Fields are only changed for an enabled, checked radio; otherwise the copied schedule
            // stays as it was.
            SaveRebootWhenOption(whenOptions);

            // power state options
            options.PowerStateOptions.TargetPowerState = SelectedTargetPowerState();

            // interaction options
            InteractionOptions interactionOptions = options.InteractionOptions;
            // Numeric values are copied even when their controls are disabled; see
            // SetInteractionOptions.
            SetInteractionOptions(interactionOptions);

            // commit to the option instance the control was bound to
            options.CopyTo(_options);
        }

        /// <summary>
        /// Caps the "force after" minutes; for example, a two-hour TimeSpan gives a maximum of 120.
        /// </summary>
        internal void SetLoggedOnUserMaximumRebootAfterWhenMinutes(TimeSpan minutes)
        {
            numAfterMaximumMinutes.Maximum = minutes.TotalMinutes;
        }

        /// <summary>
        /// Stored only; the VisibleChanged handler applies it by disabling the reboot time
        /// controls.
        /// </summary>
        internal void SetReadOnly(bool readOnly)
        {
            _readOnly = readOnly;
        }

        /// <summary>
        /// The sample button later casts the selected item to CultureInfoItem, so the combo must be
        /// filled here first.
        /// </summary>
        private void AddSafeRebootLanguages()
        {
            cmbCountdownLanguage.FillInstalledCultures();
        }

        /// <summary>
        /// Applies the defaults for the power state currently selected in the combo, not for the
        /// saved one.
        /// </summary>
        private void BtnRecommendedClick(object sender, EventArgs e)
        {
            SetDefaults(SelectedTargetPowerState());
        }

        /// <summary>
        /// Launches the external reboot tool in demo mode with the current, uncommitted control
        /// values.
        /// </summary>
        private void BtnShowSampleDialogClick(object sender, EventArgs e)
        {
            // Runs validation first and shows the accumulated messages under a heading, so invalid
            // dates never reach the tool.
            if (!IsValidated())
            {
                STMessageBox.ShowError(
                    this,
                    FormResources.CannotSaveTemplate
                        + Environment.NewLine + Environment.NewLine
                        + _errorMessages,
                    FormResources.InvalidEntry);
                return;
            }

            // With Never selected there is nothing to preview, so the button does nothing.
            if (rbRebootNever.Checked)
            {
                return;
            }

            string safeRebootPath = FileDownload.ProtectCatalog.SafeRebootPath;
            // A missing executable shows an error instead of letting the process launch fail.
            if (!System.IO.File.Exists(safeRebootPath))
            {
                STMessageBox.ShowError(this, FormResources.ErrorMissingSafeReboot, FormResources.Error);
                return;
            }

            // Base switches; the rest are appended in a fixed order, e.g. "-us -demo -rb -m 30 -o
            // <flags> -s 10 -i 5 -w 60 -power <n> -requestor <n>".
            StringBuilder b = new StringBuilder("-us -demo", 256);

            if (_mode == SafeRebootMode.Pre)
            {
                b.Append(" -rb");
            }
            // At most one deadline switch is sent: -m for minutes or -d/-t for a date; a disabled
            // radio counts as not chosen.
            if (rbForceARebootTime.Enabled && rbForceARebootTime.Checked)
            {
                // The numeric editor's value is truncated to an int, e.g. 30.0 becomes 30.
                b.AppendFormat(CultureInfo.InvariantCulture, " -m {0}", (int)numAfterMaximumMinutes.Value);
            }
            else if (rbForceARebootTimeAndDate.Enabled && rbForceARebootTimeAndDate.Checked)
            {
                // yes this is a bit cheesy but we need to pass natural datetime formatted dontcha know?!
                b.AppendFormat(CultureInfo.InvariantCulture, " -d {0} -t {1}",
                    dtInteractionDate.Value.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture),
                    dtInteractionDate.Value.ToString("HH:mm:ss", CultureInfo.InvariantCulture));
            }
            // Same flag integer that GetSelectedSafeRebootOptionsFlags builds from the enabled,
            // checked boxes.
            b.AppendFormat(CultureInfo.InvariantCulture, " -o {0}", GetSelectedSafeRebootOptionsFlags());
            // -s is the countdown timeout, -i the extension increment and -w the system dialog
            // display value, all truncated to ints.
            b.AppendFormat(CultureInfo.InvariantCulture, " -s {0}", (int)numCountdownTimeOut.Value);
            b.AppendFormat(CultureInfo.InvariantCulture, " -i {0}", (int)numExtensionIncrementMinutes.Value);
            b.AppendFormat(CultureInfo.InvariantCulture, " -w {0}", (int)numShowSystemDialog.Value);

            // Assumes every item in the combo is a CultureInfoItem, as filled by
            // AddSafeRebootLanguages.
            var selectedCulture = ((CultureInfoItem)cmbCountdownLanguage.SelectedItem).Culture;
            // Compared by reference, so only the InvariantCulture instance itself suppresses the
            // -language switch.
            if (ReferenceEquals(selectedCulture, CultureInfo.InvariantCulture) == false)
            {
                // The culture is passed by its numeric LCID, not by name.
                b.AppendFormat(CultureInfo.InvariantCulture, " -language {0}", selectedCulture.LCID);
            }

            // Power state and requestor are sent as their underlying enum integers; the power
            // state is 0 if nothing is selected.
            b.AppendFormat(CultureInfo.InvariantCulture, " -power {0} -requestor {1}", (int)SelectedTargetPowerState(), (int)_options.Requestor);

            // ApplicationPath is passed as the third argument of Execute.
            ProcessUtilities.Execute(safeRebootPath, b.ToString(), PropertiesController.ApplicationPath);
        }

        private void ChkAllowExtensionCheckedChanged(object sender, EventArgs e)
        {
            // The increment is editable only while extension is allowed.
            numExtensionIncrementMinutes.Enabled = chkAllowExtension.Checked;
        }

        /// <summary>
        /// Wired to all three reboot-action radios, so it runs for each radio whose checked state
        /// changes; it reads the current state, so running twice gives the same result.
        /// </summary>
        private void ChkRebootCheckedChanged(object sender, EventArgs e)
        {
            // Schedule and interaction panels are enabled only when a reboot may happen (Always or
            // WhenNeeded).
            pnlRebootOptions.Enabled = EnableRebootOptions();
            EnableRebootTime(EnableRebootOptions());
            // Interaction controls are enabled only for the two forced-reboot choices.
            EnableInteractionOptions(rbForceARebootTime.Checked || rbForceARebootTimeAndDate.Checked);
            // Runs last and can override what the previous line set; for example, display-message
            // mode disables the interaction options again.
            SetControlDependentEnabledStates();
        }

        /// <summary>
        /// Toggles the countdown and "user may" sections together, then sets the sample group's
        /// enabled state from its own rule.
        /// </summary>
        private void EnableInteractionOptions(bool enabled)
        {
            lblShow.Enabled = enabled;
            pnlCountdown.Enabled = enabled;
            lcNumShowSystemDialog.Enabled = enabled;

            lblUserMay.Enabled = enabled;
            pnlUserMay.Enabled = enabled;
            // Set from the checkbox, not from the enabled argument; callers that need it off, such
            // as display-message mode, disable it afterwards.
            numExtensionIncrementMinutes.Enabled = chkAllowExtension.Checked;

            // Uses its own condition, so the sample group can stay enabled when the interaction
            // options are disabled.
            grpSample.Enabled = EnableShowSampleDialog();
        }

        private bool EnableRebootOptions()
        {
            // True when a reboot is possible, i.e. Always or WhenNeeded.
            return rbRebootAlways.Checked || rbRebootWhenNeeded.Checked;
        }

        private void EnableRebootTime(bool enabled)
        {
            lblRebootTime.Enabled = enabled;
            pnlRebootSchedule.Enabled = enabled;
        }

        private bool EnableShowSampleDialog()
        {
            // The preview makes sense for any reboot choice, or for the message-only interaction.
            return rbRebootAlways.Checked || rbRebootWhenNeeded.Checked || rbDisplayMessage.Checked;
        }

        /// <summary>
        /// Called from the VisibleChanged handler; disables the schedule only when Never is both
        /// visible and selected.
        /// </summary>
        private void ForceRebootCheckedChanged()
        {
            bool neverVisible = _options.ForceRebootOptions.ShowNever;
            bool neverSelected = !EnableRebootOptions();

            // When Never is hidden but checked (LoadControls can do this for a hidden
            // WhenRequired), both values stay true, so the panels remain enabled.
            bool isDisabled = neverVisible && neverSelected;

            EnableRebootTime(!isDisabled);
            pnlRebootOptions.Enabled = !isDisabled;

            grpSample.Enabled = EnableShowSampleDialog();
        }

        /// <summary>
        /// Builds the -o flag value from boxes that are both enabled and checked; e.g. only
        /// extension and cancel give Extend | AllowCancel.
        /// </summary>
        private int GetSelectedSafeRebootOptionsFlags()
        {
            // Starts at zero, so with no box enabled and checked the tool receives -o 0.
            RebootInteractionOptions safeRebootOptions = 0;
            if (chkAllowExtension.Enabled && chkAllowExtension.Checked)
            {
                safeRebootOptions |= RebootInteractionOptions.Extend;
            }
            if (chkAllowCancelTimeout.Enabled && chkAllowCancelTimeout.Checked)
            {
                safeRebootOptions |= RebootInteractionOptions.Timeout;
            }
            if (chkCancelAction.Enabled && chkCancelAction.Checked)
            {
                safeRebootOptions |= RebootInteractionOptions.AllowCancel;
            }
            // Message-only interaction is signalled to the tool as Simulate.
            if (rbDisplayMessage.Enabled && rbDisplayMessage.Checked)
            {
                safeRebootOptions |= RebootInteractionOptions.Simulate;
            }

            // RebootInteractionOptions.Cancel cannot be set here - this gets done in the wrapper start in the OK
            // button handler
            safeRebootOptions &= ~RebootInteractionOptions.Cancel;
            return (int)safeRebootOptions;
        }

        private bool IsValidated()
        {
            // IsValid and the sample button both go through here, so both refresh ErrorMessages.
            return ValidateTimesAndAccumulateErrors();
        }

        /// <summary>
        /// Constructs the ui assuming values are there and appropriate to the target.
        /// </summary>
        private void LoadControls()
        {
            // Detaching before loading stops each programmatic Checked change from recomputing
            // enabled states; states are recomputed once at the end.
            rbRebootWhenImmediately.CheckedChanged -= RbRebootWhenDisplayCheckedChanged;
            rbRebootWhenTime.CheckedChanged -= RbRebootWhenDisplayCheckedChanged;
            rbRebootWhenTimeAndDate.CheckedChanged -= RbRebootWhenDisplayCheckedChanged;
            rbDisplayMessage.CheckedChanged -= RbDisplayMessageCheckedChanged;
            rbForceARebootTime.CheckedChanged -= RbDisplayMessageCheckedChanged;
            rbForceARebootTimeAndDate.CheckedChanged -= RbDisplayMessageCheckedChanged;

            // Detaching first and attaching in finally leaves exactly one subscription per handler
            // on every call, including the first, since the designer does not wire these six.
            try
            {
                var forceRebootOptions = _options.ForceRebootOptions;

                // Each Show flag hides or shows its radio's layout item; SetText leaves the
                // designer caption when the text is null.
                lcRbRebootAlways.SetVisibility(forceRebootOptions.ShowAlways);
                lcRbRebootNever.SetVisibility(forceRebootOptions.ShowNever);
                lcRbRebootWhenNeeded.SetVisibility(forceRebootOptions.ShowWhenRequired);
                SetText(rbRebootAlways, forceRebootOptions.TextAlways);
                SetText(rbRebootNever, forceRebootOptions.TextNever);
                SetText(rbRebootWhenNeeded, forceRebootOptions.TextWhenRequired);

                if (forceRebootOptions.RebootAction == RebootAction.Yes)
                {
                    rbRebootAlways.Checked = true;
                }
                else if (forceRebootOptions.RebootAction == RebootAction.No)
                {
                    rbRebootNever.Checked = true;
                }
                else if (forceRebootOptions.RebootAction == RebootAction.WhenRequired)
                {
                    // A WhenRequired action with its radio hidden is shown as Never instead.
                    if (forceRebootOptions.ShowWhenRequired)
                    {
                        rbRebootWhenNeeded.Checked = true;
                    }
                    else
                    {
                        // trying to show when required, but when required is not visible so hide the reboot group
                        rbRebootNever.Checked = true;
                    }
                }

                // The cancel checkbox caption depends on the requestor: ProtectServer gets the
                // cancel-reboot wording.
                SetText(chkCancelAction,
                    _options.Requestor == SafeRebootRequestor.ProtectServer
                        ? FormResources.SafeRebootCancelReboot
                        : FormResources.SafeRebootCancel);

                InteractionOptions interactionOptions = _options.InteractionOptions;
                // Values other than these three leave the interaction radios as they were.
                switch (interactionOptions.InteractionType)
                {
                    case InteractionType.DisplayMessage:
                        rbDisplayMessage.Checked = true;
                        break;

                    case InteractionType.ForceRebootAfterTime:
                        rbForceARebootTime.Checked = true;
                        break;

                    case InteractionType.ForceRebootAfterTimeOnDate:
                        rbForceARebootTimeAndDate.Checked = true;
                        break;
                }

                // Populating the power-state list must come before LoadPowerStateOptions, which
                // selects an item from it.
                LoadRebootWhen(_options.RebootWhenOptions);

                PopulateAfterRebootOptions();
                LoadPowerStateOptions(_options.PowerStateOptions);

                // A saved value below 1 keeps the editor's current value, e.g. 0 keeps the
                // designer default of 10.
                numAfterMaximumMinutes.Value = interactionOptions.AfterMaximumMinutes < 1 ? numAfterMaximumMinutes.Value : interactionOptions.AfterMaximumMinutes;
                dtInteractionDate.Value = interactionOptions.InteractionTime;
                numCountdownTimeOut.UpgradeValue(interactionOptions.CountdownTimerStartMinutes);
                // A null increment, which SetInteractionOptions stores when extension is off,
                // loads as 5 minutes.
                numExtensionIncrementMinutes.UpgradeValue(interactionOptions.ExtensionIncrementMinutes.GetValueOrDefault(5));
                // This value is stored and loaded as seconds.
                numShowSystemDialog.Value = interactionOptions.ShutdownDialogDisplaySeconds;
                chkAllowExtension.Checked = interactionOptions.AllowExtension;
                chkAllowCancelTimeout.Checked = interactionOptions.AllowCancelTimeout;
                chkCancelAction.Checked = interactionOptions.AllowCancelReboot;
                // Called directly to apply the visibility and Never rules now instead of waiting
                // for a VisibleChanged event.
                SafeRebootControlVisibleChanged(this, EventArgs.Empty);
                // Runs after all values are loaded, so the countdown bounds use the loaded "after"
                // minutes.
                SetControlDependentEnabledStates();
            }
            finally
            {
                rbRebootWhenImmediately.CheckedChanged += RbRebootWhenDisplayCheckedChanged;
                rbRebootWhenTime.CheckedChanged += RbRebootWhenDisplayCheckedChanged;
                rbRebootWhenTimeAndDate.CheckedChanged += RbRebootWhenDisplayCheckedChanged;
                rbDisplayMessage.CheckedChanged += RbDisplayMessageCheckedChanged;
                rbForceARebootTime.CheckedChanged += RbDisplayMessageCheckedChanged;
                rbForceARebootTimeAndDate.CheckedChanged += RbDisplayMessageCheckedChanged;
            }
        }

        /// <summary>
        /// Selects the combo item whose value equals the saved state; if none matches, the first
        /// item chosen by PopulateAfterRebootOptions stays.
        /// </summary>
        private void LoadPowerStateOptions(PowerStateOptions powerStateOptions)
        {
            cmbAfterReboot.SelectIndexWithValue(powerStateOptions.TargetPowerState);
            SetText(lcCmbAfterReboot, powerStateOptions.PowerStateText);

            // One flag shows or hides both the combo and the Recommended button.
            var visible = powerStateOptions.ShowTargetPowerStateOptions;
            lcCmbAfterReboot.SetVisibility(visible);
            lcBtnRecommended.SetVisibility(visible);
        }

        private void LoadRebootWhen(RebootWhenOptions rebootWhenOptions)
        {
            // Only the Immediately caption comes from options; the other two always use resource
            // strings.
            SetText(rbRebootWhenImmediately, rebootWhenOptions.TextImmediately);
            SetText(rbRebootWhenTime, FormResources.RebootAtTime);
            SetText(rbRebootWhenTimeAndDate, FormResources.RebootOnDate);

            // RebootWhenTime feeds one of two pickers: the time-only editor for AtTime, the date
            // picker for AtDateTime.
            switch (rebootWhenOptions.ScheduleType)
            {
                case ScheduleType.Immediately:
                    rbRebootWhenImmediately.Checked = true;
                    break;

                case ScheduleType.AtTime:
                    rbRebootWhenTime.Checked = true;
                    dtRebootSpecificTime.Time = rebootWhenOptions.RebootWhenTime;
                    break;

                case ScheduleType.AtDateTime:
                    rbRebootWhenTimeAndDate.Checked = true;
                    dtRebootSpecificDate.Value = rebootWhenOptions.RebootWhenTime;
                    break;
            }

            // Also stores the flag that validation checks before testing the scheduled date.
            ShowRebootTime(rebootWhenOptions.ShowRebootWhen);
        }

        /// <summary>
        /// Keeps the countdown no longer than the forced delay, but only in forced-after-minutes
        /// mode; e.g. 15 minutes caps the countdown at 15.
        /// </summary>
        private void NumAfterMaximumMinutesValueChanged(object sender, EventArgs e)
        {
            if (rbForceARebootTime.Checked)
            {
                numCountdownTimeOut.Maximum = numAfterMaximumMinutes.Value;
                // Minimum is reasserted after Maximum changes, keeping the range at 2 through the
                // new maximum.
                numCountdownTimeOut.Minimum = MinimumCountdownTimeoutMinutes;
            }
        }

        /// <summary>
        /// The list depends on the concrete options type: PowerSafeRebootOptions gets seven choices
        /// starting with Sleep, and any other type gets five starting with Restart.
        /// </summary>
        private void PopulateAfterRebootOptions()
        {
            // BeginUpdate/EndUpdate batch the clear and adds into one refresh.
            cmbAfterReboot.BeginUpdate();
            cmbAfterReboot.Items.Clear();

            if (_options is PowerSafeRebootOptions)
            {
                cmbAfterReboot.Items.Add(new ComboBoxItem<TargetPowerState>(FormResources.SleepIfPossible, TargetPowerState.Sleep));
                cmbAfterReboot.Items.Add(new ComboBoxItem<TargetPowerState>(FormResources.HibernateThenTrySleep, TargetPowerState.Hibernate));
                cmbAfterReboot.Items.Add(new ComboBoxItem<TargetPowerState>(FormResources.ShutDown, TargetPowerState.ShutDown));
                cmbAfterReboot.Items.Add(new ComboBoxItem<TargetPowerState>(FormResources.Restart, TargetPowerState.Restart));
                cmbAfterReboot.Items.Add(new ComboBoxItem<TargetPowerState>(FormResources.RestartThenSleep, TargetPowerState.RestartThenSleep));
                cmbAfterReboot.Items.Add(new ComboBoxItem<TargetPowerState>(FormResources.RestartThenHibernate, TargetPowerState.RestartThenHibernate));
                cmbAfterReboot.Items.Add(new ComboBoxItem<TargetPowerState>(FormResources.RestartThenShutdown, TargetPowerState.RestartThenShutDown));
            }
            else
            {
                cmbAfterReboot.Items.Add(new ComboBoxItem<TargetPowerState>(FormResources.Restart, TargetPowerState.Restart));
                cmbAfterReboot.Items.Add(new ComboBoxItem<TargetPowerState>(FormResources.RestartThenSleep, TargetPowerState.RestartThenSleep));
                cmbAfterReboot.Items.Add(new ComboBoxItem<TargetPowerState>(FormResources.RestartThenHibernate, TargetPowerState.RestartThenHibernate));
                cmbAfterReboot.Items.Add(new ComboBoxItem<TargetPowerState>(FormResources.RestartThenShutdown, TargetPowerState.RestartThenShutDown));
                cmbAfterReboot.Items.Add(new ComboBoxItem<TargetPowerState>(FormResources.ShutDownOnlyNoRestart, TargetPowerState.ShutDown));
            }

            // Index 0 is a default choice; LoadPowerStateOptions replaces it with the saved state.
            cmbAfterReboot.SelectedIndex = 0;
            cmbAfterReboot.EndUpdate();
        }

        private void RbDisplayMessageCheckedChanged(object sender, EventArgs e)
        {
            SetDisplayMessageControlsEnableStates();
        }

        private void RbRebootWhenDisplayCheckedChanged(object sender, EventArgs e)
        {
            SetRebootWhenOptionControlsEnableStates();
        }

        /// <summary>
        /// Runs on each show or hide and once from LoadControls; it reapplies the visibility flags
        /// from options and then the Never rule.
        /// </summary>
        private void SafeRebootControlVisibleChanged(object sender, EventArgs e)
        {
            // Before Bind there are no options to apply.
            if (null == _options)
            {
                return;
            }

            var forceRebootOptions = _options.ForceRebootOptions;
            lcRbRebootAlways.SetVisibility(forceRebootOptions.ShowAlways);
            lcRbRebootNever.SetVisibility(forceRebootOptions.ShowNever);

            ShowRebootTime(_options.RebootWhenOptions.ShowRebootWhen);
            // Hides only the combo here; the Recommended button's visibility is set only by
            // LoadPowerStateOptions.
            lcCmbAfterReboot.SetVisibility(_options.PowerStateOptions.ShowTargetPowerStateOptions);

            ForceRebootCheckedChanged();

            // Read-only mode disables the schedule after ForceRebootCheckedChanged so that it
            // cannot enable the schedule again.
            if (_readOnly)
            {
                EnableRebootTime(false);
            }
        }

        /// <summary>
        /// Saves the visibility flag each time; schedule type and time change only for an enabled,
        /// checked radio.
        /// </summary>
        private void SaveRebootWhenOption(RebootWhenOptions whenopts)
        {
            whenopts.ShowRebootWhen = IsRebootTimeVisible;
            if (rbRebootWhenImmediately.Enabled && rbRebootWhenImmediately.Checked)
            {
                whenopts.ScheduleType = ScheduleType.Immediately;
            }
            else if (rbRebootWhenTime.Enabled && rbRebootWhenTime.Checked)
            {
                whenopts.ScheduleType = ScheduleType.AtTime;
                // AtTime takes the time editor's value; AtDateTime takes the full date picker
                // value.
                whenopts.RebootWhenTime = dtRebootSpecificTime.Time;
            }
            else if (rbRebootWhenTimeAndDate.Enabled && rbRebootWhenTimeAndDate.Checked)
            {
                whenopts.ScheduleType = ScheduleType.AtDateTime;
                whenopts.RebootWhenTime = dtRebootSpecificDate.Value;
            }
        }

        private TargetPowerState SelectedTargetPowerState()
        {
            // Returns 0 when nothing is selected or the item is not a ComboBoxItem of
            // TargetPowerState.
            return (cmbAfterReboot.SelectedItem as ComboBoxItem<TargetPowerState>)?.Value ?? 0;
        }

        private void SetControlDependentEnabledStates()
        {
            // Schedule pickers first, then the interaction controls; the two are independent.
            SetRebootWhenOptionControlsEnableStates();
            SetDisplayMessageControlsEnableStates();
        }

        /// <summary>
        /// Overwrites the interaction controls with the defaults the options object gives for the
        /// chosen power state.
        /// </summary>
        private void SetDefaults(TargetPowerState state)
        {
            // Set before the values below, so a default countdown is checked against the 2-minute
            // floor.
            numCountdownTimeOut.Minimum = MinimumCountdownTimeoutMinutes;

            // Each TimeSpan default is converted to whole editor minutes with TotalMinutes, e.g.
            // 10 minutes becomes 10.
            DefaultSafeRebootParameters accessor = _options.GetDefaultsAccessor(state);
            rbForceARebootTime.Checked = accessor.ForceARebootTime;
            numAfterMaximumMinutes.Value = accessor.AfterMaximumTime.TotalMinutes;
            numCountdownTimeOut.Value = accessor.CountdownTimeout.TotalMinutes;
            numShowSystemDialog.Value = accessor.ShowSystemDialogTime.TotalMinutes;
            chkAllowExtension.Checked = accessor.AllowExtension;
            numExtensionIncrementMinutes.Value = accessor.ExtensionIncrementTime.TotalMinutes;
            chkAllowCancelTimeout.Checked = accessor.AllowCancelTimeout;
            chkCancelAction.Checked = accessor.AllowCancel;
        }

        /// <summary>
        /// Applies one of three layouts for the checked interaction radio; with none checked
        /// nothing changes.
        /// </summary>
        private void SetDisplayMessageControlsEnableStates()
        {
            // Message only: the deadline editors, interaction options and extension are all
            // disabled.
            if (rbDisplayMessage.Checked)
            {
                numAfterMaximumMinutes.Enabled = false;
                dtInteractionDate.Enabled = false;

                EnableInteractionOptions(false);

                // Disables the checkbox and the increment together, overriding what
                // EnableInteractionOptions set from the checkbox.
                chkAllowExtension.Enabled = numExtensionIncrementMinutes.Enabled = false;

                numCountdownTimeOut.Minimum = MinimumCountdownTimeoutMinutes;
                // Allows extension increments up to one week (10080 minutes) in this mode.
                numExtensionIncrementMinutes.Maximum = MaxDelayMinutes;
            }
            else if (rbForceARebootTime.Checked)
            {
                numAfterMaximumMinutes.Enabled = true;
                dtInteractionDate.Enabled = false;

                EnableInteractionOptions(true);

                chkAllowExtension.Enabled = true;
                numExtensionIncrementMinutes.Enabled = chkAllowExtension.Checked;
                // Countdown cannot exceed the forced delay, e.g. a 30-minute delay allows a
                // countdown of 2 to 30.
                numCountdownTimeOut.Maximum = numAfterMaximumMinutes.Value;
                numCountdownTimeOut.Minimum = MinimumCountdownTimeoutMinutes;
            }
            else if (rbForceARebootTimeAndDate.Checked)
            {
                numAfterMaximumMinutes.Enabled = false;
                dtInteractionDate.Enabled = true;

                EnableInteractionOptions(true);

                chkAllowExtension.Enabled = true;
                numExtensionIncrementMinutes.Enabled = chkAllowExtension.Checked;
                numCountdownTimeOut.Minimum = MinimumCountdownTimeoutMinutes;
                numCountdownTimeOut.Maximum = MaxDelayMinutes;
            }
        }

        /// <summary>
        /// Numeric values are always copied; flags need their control enabled and checked; the type
        /// changes only for an enabled, checked radio.
        /// </summary>
        private void SetInteractionOptions(InteractionOptions iopt)
        {
            iopt.AfterMaximumMinutes = (int)numAfterMaximumMinutes.Value;
            iopt.InteractionTime = dtInteractionDate.Value;
            iopt.CountdownTimerStartMinutes = (int)numCountdownTimeOut.Value;
            iopt.ShutdownDialogDisplaySeconds = (int)numShowSystemDialog.Value;
            iopt.AllowExtension = chkAllowExtension.Enabled && chkAllowExtension.Checked;
            // The increment is stored only when extension is allowed, and null otherwise;
            // LoadControls reads null back as 5.
            iopt.ExtensionIncrementMinutes = iopt.AllowExtension ? (int)numExtensionIncrementMinutes.Value : (int?)null;
            iopt.AllowCancelTimeout = chkAllowCancelTimeout.Enabled && chkAllowCancelTimeout.Checked;
            iopt.AllowCancelReboot = chkCancelAction.Enabled && chkCancelAction.Checked;

            if (rbDisplayMessage.Enabled && rbDisplayMessage.Checked)
            {
                iopt.InteractionType = InteractionType.DisplayMessage;
            }
            else if (rbForceARebootTime.Enabled && rbForceARebootTime.Checked)
            {
                iopt.InteractionType = InteractionType.ForceRebootAfterTime;
            }
            else if (rbForceARebootTimeAndDate.Enabled && rbForceARebootTimeAndDate.Checked)
            {
                iopt.InteractionType = InteractionType.ForceRebootAfterTimeOnDate;
            }
        }

        /// <summary>
        /// Enables only the picker that matches the checked schedule radio; Immediately disables
        /// both.
        /// </summary>
        private void SetRebootWhenOptionControlsEnableStates()
        {
            if (rbRebootWhenImmediately.Checked)
            {
                dtRebootSpecificTime.Enabled = false;
                dtRebootSpecificDate.Enabled = false;
            }
            else if (rbRebootWhenTime.Checked)
            {
                dtRebootSpecificTime.Enabled = true;
                dtRebootSpecificDate.Enabled = false;
            }
            else if (rbRebootWhenTimeAndDate.Checked)
            {
                dtRebootSpecificTime.Enabled = false;
                dtRebootSpecificDate.Enabled = true;
            }
        }

        /// <summary>
        /// A null text keeps the current caption, so options can leave designer text in place.
        /// </summary>
        private static void SetText(Control control, string text)
        {
            Argument.NotNull(control, "control");

            if (null == text)
            {
                return;
            }
            control.Text = text;
        }

        /// <summary>
        /// Same rule for layout item captions.
        /// </summary>
        private static void SetText(LayoutControlItem layoutControlItem, string text)
        {
            Argument.NotNull(layoutControlItem, "layoutControlItem");

            if (null == text)
            {
                return;
            }
            layoutControlItem.Text = text;
        }

        /// <summary>
        /// Stores the flag for validation, then shows or hides the schedule label and panel
        /// together.
        /// </summary>
        private void ShowRebootTime(bool visible)
        {
            _rebootScheduleVisible = visible;
            lcLblRebootTime.SetVisibility(visible);
            pnlRebootSchedule.SetVisibility(visible);
        }

        /// <summary>
        /// Returns true and leaves ErrorMessages empty when all checked dates pass; each check
        /// below adds its message at most once.
        /// </summary>
        private bool ValidateTimesAndAccumulateErrors()
        {
            _errorMessages.Clear();

            // A single "now" is used for both comparisons, so both dates are judged against the
            // same moment.
            DateTime now = DateTime.Now;

            bool shouldBeFutureTime = false;

            // validate reboot schedule times
            DateTime rebootDateTime = DateTime.MinValue;
            // The scheduled date counts only when the schedule is shown, date mode is chosen and a
            // reboot is possible.
            if (_rebootScheduleVisible && rbRebootWhenTimeAndDate.Checked)
            {
                // when to reboot
                if (rbRebootAlways.Checked || rbRebootWhenNeeded.Checked)
                {
                    rebootDateTime = dtRebootSpecificDate.Value;
                    // A date equal to now fails, e.g. a picker value of exactly now is not in the
                    // future.
                    if (rebootDateTime <= now)
                    {
                        shouldBeFutureTime = true;
                    }
                }
            }

            // when to force a reboot
            DateTime interactionDateTime = DateTime.MinValue;
            // The forced date counts only when its radio is enabled and checked and the picker is
            // enabled, i.e. in date mode.
            if (rbForceARebootTimeAndDate.Enabled && rbForceARebootTimeAndDate.Checked && dtInteractionDate.Enabled)
            {
                interactionDateTime = dtInteractionDate.Value;
                if (interactionDateTime <= now)
                {
                    shouldBeFutureTime = true;
                }
            }

            // One message covers either or both past dates.
            if (shouldBeFutureTime)
            {
                _errorMessages.AppendLine(FormResources.RebootDatesNotFuture);
            }

            // MinValue marks a date that was not collected, so the ordering check runs only when
            // both apply; e.g. reboot at 10:00 and forced at 09:00 the same day adds the error.
            if (_options.RebootWhenOptions.ShowRebootWhen && rebootDateTime != DateTime.MinValue &&
                interactionDateTime != DateTime.MinValue && interactionDateTime < rebootDateTime)
            {
                _errorMessages.AppendLine(FormResources.ForcedTimeShouldBeAfterRebootTime);
            }

            // Valid only if neither check added a message.
            return _errorMessages.Length == 0;
        }
        #endregion

        #region InitializeControls

        /// <summary>
        /// Disposes the designer container when disposing, then the base control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(SafeRebootControl));
            rbRebootWhenImmediately = new STRadioButton();
            pnlSafeReboot = new STLayoutControl();
            chkCancelAction = new STCheckBox();
            chkAllowCancelTimeout = new STCheckBox();
            numExtensionIncrementMinutes = new STNumericUpDown();
            cmbCountdownLanguage = new STComboBox();
            chkAllowExtension = new STCheckBox();
            lblUserMay = new STLabel();
            numShowSystemDialog = new STNumericUpDown();
            btnShowSampleDialog = new STSimpleButton();
            lblShow = new STLabel();
            numCountdownTimeOut = new STNumericUpDown();
            dtInteractionDate = new STDateTimePicker();
            rbForceARebootTimeAndDate = new STRadioButton();
            rbForceARebootTime = new STRadioButton();
            lblIfUserLoggedOn = new STLabel();
            numAfterMaximumMinutes = new STNumericUpDown();
            rbDisplayMessage = new STRadioButton();
            btnRecommended = new STSimpleButton();
            cmbAfterReboot = new STComboBox();
            dtRebootSpecificDate = new STDateTimePicker();
            rbRebootWhenTimeAndDate = new STRadioButton();
            dtRebootSpecificTime = new STTimeEdit();
            rbRebootWhenTime = new STRadioButton();
            lblRebootTime = new STLabel();
            rbRebootWhenNeeded = new STRadioButton();
            rbRebootAlways = new STRadioButton();
            rbRebootNever = new STRadioButton();
            root = new STLayoutControlGroup();
            grpRebootStyle = new STLayoutControlGroup();
            lcRbRebootWhenNeeded = new LayoutControlItem();
            lcRbRebootAlways = new LayoutControlItem();
            lcRbRebootNever = new LayoutControlItem();
            grpRebootSchedule = new STLayoutControlGroup();
            pnlRebootOptions = new STLayoutControlGroup();
            layoutControlGroup2 = new STLayoutControlGroup();
            lcLblIfUserLoggedOn = new LayoutControlItem();
            lcRbDisplayMessage = new LayoutControlItem();
            lcRbForceARebootTime = new LayoutControlItem();
            lcNumAfterMaximumMinutes = new LayoutControlItem();
            lcRbForceARebootTimeAndDate = new LayoutControlItem();
            lcDtInteractionDate = new LayoutControlItem();
            lcLblShow = new LayoutControlItem();
            lcLblUserMay = new LayoutControlItem();
            pnlCountdown = new STLayoutControlGroup();
            lcNumCountdownTimeOut = new LayoutControlItem();
            lcNumShowSystemDialog = new LayoutControlItem();
            pnlUserMay = new STLayoutControlGroup();
            lcChkAllowExtension = new LayoutControlItem();
            lcChkAllowCancelTimeout = new LayoutControlItem();
            lcChkCancelAction = new LayoutControlItem();
            lcNumExtensionIncrementMinutes = new LayoutControlItem();
            grpAfterReboot = new STLayoutControlGroup();
            lcCmbAfterReboot = new LayoutControlItem();
            lcBtnRecommended = new LayoutControlItem();
            pnlRebootSchedule = new STLayoutControlGroup();
            lcRbRebootWhenImmediately = new LayoutControlItem();
            lcDtRebootSpecificTime = new LayoutControlItem();
            lcDtRebootSpecificDate = new LayoutControlItem();
            lcRbRebootWhenTimeAndDate = new LayoutControlItem();
            lcRbRebootWhenTime = new LayoutControlItem();
            lcLblRebootTime = new LayoutControlItem();
            grpSample = new STLayoutControlGroup();
            lcBtnShowSampleDialog = new LayoutControlItem();
            lcCmbCountdownLanguage = new LayoutControlItem();
            lblAfterReboot = new STLabel();
            lcLblAfterReboot = new LayoutControlItem();
            ((ISupportInitialize)(rbRebootWhenImmediately.Properties)).BeginInit();
            ((ISupportInitialize)(pnlSafeReboot)).BeginInit();
            pnlSafeReboot.SuspendLayout();
            ((ISupportInitialize)(chkCancelAction.Properties)).BeginInit();
            ((ISupportInitialize)(chkAllowCancelTimeout.Properties)).BeginInit();
            ((ISupportInitialize)(numExtensionIncrementMinutes.Properties)).BeginInit();
            ((ISupportInitialize)(cmbCountdownLanguage.Properties)).BeginInit();
            ((ISupportInitialize)(chkAllowExtension.Properties)).BeginInit();
            ((ISupportInitialize)(numShowSystemDialog.Properties)).BeginInit();
            ((ISupportInitialize)(numCountdownTimeOut.Properties)).BeginInit();
            ((ISupportInitialize)(dtInteractionDate.Properties.CalendarTimeProperties)).BeginInit();
            ((ISupportInitialize)(dtInteractionDate.Properties)).BeginInit();
            ((ISupportInitialize)(rbForceARebootTimeAndDate.Properties)).BeginInit();
            ((ISupportInitialize)(rbForceARebootTime.Properties)).BeginInit();
            ((ISupportInitialize)(numAfterMaximumMinutes.Properties)).BeginInit();
            ((ISupportInitialize)(rbDisplayMessage.Properties)).BeginInit();
            ((ISupportInitialize)(cmbAfterReboot.Properties)).BeginInit();
            ((ISupportInitialize)(dtRebootSpecificDate.Properties.CalendarTimeProperties)).BeginInit();
            ((ISupportInitialize)(dtRebootSpecificDate.Properties)).BeginInit();
            ((ISupportInitialize)(rbRebootWhenTimeAndDate.Properties)).BeginInit();
            ((ISupportInitialize)(dtRebootSpecificTime.Properties)).BeginInit();
            ((ISupportInitialize)(rbRebootWhenTime.Properties)).BeginInit();
            ((ISupportInitialize)(rbRebootWhenNeeded.Properties)).BeginInit();
            ((ISupportInitialize)(rbRebootAlways.Properties)).BeginInit();
            ((ISupportInitialize)(rbRebootNever.Properties)).BeginInit();
            ((ISupportInitialize)(root)).BeginInit();
            ((ISupportInitialize)(grpRebootStyle)).BeginInit();
            ((ISupportInitialize)(lcRbRebootWhenNeeded)).BeginInit();
            ((ISupportInitialize)(lcRbRebootAlways)).BeginInit();
            ((ISupportInitialize)(lcRbRebootNever)).BeginInit();
            ((ISupportInitialize)(grpRebootSchedule)).BeginInit();
            ((ISupportInitialize)(pnlRebootOptions)).BeginInit();
            ((ISupportInitialize)(layoutControlGroup2)).BeginInit();
            ((ISupportInitialize)(lcLblIfUserLoggedOn)).BeginInit();
            ((ISupportInitialize)(lcRbDisplayMessage)).BeginInit();
            ((ISupportInitialize)(lcRbForceARebootTime)).BeginInit();
            ((ISupportInitialize)(lcNumAfterMaximumMinutes)).BeginInit();
            ((ISupportInitialize)(lcRbForceARebootTimeAndDate)).BeginInit();
            ((ISupportInitialize)(lcDtInteractionDate)).BeginInit();
            ((ISupportInitialize)(lcLblShow)).BeginInit();
            ((ISupportInitialize)(lcLblUserMay)).BeginInit();
            ((ISupportInitialize)(pnlCountdown)).BeginInit();
            ((ISupportInitialize)(lcNumCountdownTimeOut)).BeginInit();
            ((ISupportInitialize)(lcNumShowSystemDialog)).BeginInit();
            ((ISupportInitialize)(pnlUserMay)).BeginInit();
            ((ISupportInitialize)(lcChkAllowExtension)).BeginInit();
            ((ISupportInitialize)(lcChkAllowCancelTimeout)).BeginInit();
            ((ISupportInitialize)(lcChkCancelAction)).BeginInit();
            ((ISupportInitialize)(lcNumExtensionIncrementMinutes)).BeginInit();
            ((ISupportInitialize)(grpAfterReboot)).BeginInit();
            ((ISupportInitialize)(lcCmbAfterReboot)).BeginInit();
            ((ISupportInitialize)(lcBtnRecommended)).BeginInit();
            ((ISupportInitialize)(pnlRebootSchedule)).BeginInit();
            ((ISupportInitialize)(lcRbRebootWhenImmediately)).BeginInit();
            ((ISupportInitialize)(lcDtRebootSpecificTime)).BeginInit();
            ((ISupportInitialize)(lcDtRebootSpecificDate)).BeginInit();
            ((ISupportInitialize)(lcRbRebootWhenTimeAndDate)).BeginInit();
            ((ISupportInitialize)(lcRbRebootWhenTime)).BeginInit();
            ((ISupportInitialize)(lcLblRebootTime)).BeginInit();
            ((ISupportInitialize)(grpSample)).BeginInit();
            ((ISupportInitialize)(lcBtnShowSampleDialog)).BeginInit();
            ((ISupportInitialize)(lcCmbCountdownLanguage)).BeginInit();
            ((ISupportInitialize)(lcLblAfterReboot)).BeginInit();
            SuspendLayout();
            // 
            // rbRebootWhenImmediately
            // 
            resources.ApplyResources(rbRebootWhenImmediately, "rbRebootWhenImmediately");
            rbRebootWhenImmediately.AutoSizeInLayoutControl = true;
            rbRebootWhenImmediately.Name = "rbRebootWhenImmediately";
            rbRebootWhenImmediately.Properties.AccessibleRole = System.Windows.Forms.AccessibleRole.RadioButton;
            rbRebootWhenImmediately.Properties.Caption = resources.GetString("rbRebootWhenImmediately.Properties.Caption");
            rbRebootWhenImmediately.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Default;
            rbRebootWhenImmediately.StyleController = pnlSafeReboot;
            // 
            // pnlSafeReboot
            // 
            pnlSafeReboot.AllowCustomization = false;
            resources.ApplyResources(pnlSafeReboot, "pnlSafeReboot");
            pnlSafeReboot.Controls.Add(lblAfterReboot);
            pnlSafeReboot.Controls.Add(chkCancelAction);
            pnlSafeReboot.Controls.Add(chkAllowCancelTimeout);
            pnlSafeReboot.Controls.Add(numExtensionIncrementMinutes);
            pnlSafeReboot.Controls.Add(cmbCountdownLanguage);
            pnlSafeReboot.Controls.Add(chkAllowExtension);
            pnlSafeReboot.Controls.Add(lblUserMay);
            pnlSafeReboot.Controls.Add(numShowSystemDialog);
            pnlSafeReboot.Controls.Add(btnShowSampleDialog);
            pnlSafeReboot.Controls.Add(lblShow);
            pnlSafeReboot.Controls.Add(numCountdownTimeOut);
            pnlSafeReboot.Controls.Add(dtInteractionDate);
            pnlSafeReboot.Controls.Add(rbForceARebootTimeAndDate);
            pnlSafeReboot.Controls.Add(rbForceARebootTime);
            pnlSafeReboot.Controls.Add(lblIfUserLoggedOn);
            pnlSafeReboot.Controls.Add(numAfterMaximumMinutes);
            pnlSafeReboot.Controls.Add(rbDisplayMessage);
            pnlSafeReboot.Controls.Add(btnRecommended);
            pnlSafeReboot.Controls.Add(cmbAfterReboot);
            pnlSafeReboot.Controls.Add(dtRebootSpecificDate);
            pnlSafeReboot.Controls.Add(rbRebootWhenTimeAndDate);
            pnlSafeReboot.Controls.Add(rbRebootWhenImmediately);
            pnlSafeReboot.Controls.Add(dtRebootSpecificTime);
            pnlSafeReboot.Controls.Add(rbRebootWhenTime);
            pnlSafeReboot.Controls.Add(lblRebootTime);
            pnlSafeReboot.Controls.Add(rbRebootWhenNeeded);
            pnlSafeReboot.Controls.Add(rbRebootAlways);
            pnlSafeReboot.Controls.Add(rbRebootNever);
            pnlSafeReboot.Name = "pnlSafeReboot";
            pnlSafeReboot.Root = root;
            // 
            // chkCancelAction
            // 
            resources.ApplyResources(chkCancelAction, "chkCancelAction");
            chkCancelAction.AutoSizeInLayoutControl = true;
            chkCancelAction.Name = "chkCancelAction";
            chkCancelAction.Properties.AccessibleRole = System.Windows.Forms.AccessibleRole.CheckButton;
            chkCancelAction.Properties.AutoWidth = true;
            chkCancelAction.Properties.Caption = resources.GetString("chkCancelAction.Properties.Caption");
            chkCancelAction.StyleController = pnlSafeReboot;
            // 
            // chkAllowCancelTimeout
            // 
            resources.ApplyResources(chkAllowCancelTimeout, "chkAllowCancelTimeout");
            chkAllowCancelTimeout.AutoSizeInLayoutControl = true;
            chkAllowCancelTimeout.Name = "chkAllowCancelTimeout";
            chkAllowCancelTimeout.Properties.AccessibleRole = System.Windows.Forms.AccessibleRole.CheckButton;
            chkAllowCancelTimeout.Properties.AutoWidth = true;
            chkAllowCancelTimeout.Properties.Caption = resources.GetString("chkAllowCancelTimeout.Properties.Caption");
            chkAllowCancelTimeout.StyleController = pnlSafeReboot;
            // 
            // numExtensionIncrementMinutes
            // 
            resources.ApplyResources(numExtensionIncrementMinutes, "numExtensionIncrementMinutes");
            numExtensionIncrementMinutes.Name = "numExtensionIncrementMinutes";
            numExtensionIncrementMinutes.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton() });
            numExtensionIncrementMinutes.Properties.IsFloatValue = false;
            numExtensionIncrementMinutes.Properties.Mask.EditMask = resources.GetString("numExtensionIncrementMinutes.Properties.Mask.EditMask");
            numExtensionIncrementMinutes.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("numExtensionIncrementMinutes.Properties.Mask.UseMaskAsDisplayFormat")));
            numExtensionIncrementMinutes.Properties.MaxValue = new decimal(new int[] { 1440, 0, 0, 0 });
            numExtensionIncrementMinutes.Properties.MinValue = new decimal(new int[] { 1, 0, 0, 0 });
            numExtensionIncrementMinutes.StyleController = pnlSafeReboot;
            numExtensionIncrementMinutes.Value = 5D;
            // 
            // cmbCountdownLanguage
            // 
            resources.ApplyResources(cmbCountdownLanguage, "cmbCountdownLanguage");
            cmbCountdownLanguage.Name = "cmbCountdownLanguage";
            cmbCountdownLanguage.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            cmbCountdownLanguage.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton((DevExpress.XtraEditors.Controls.ButtonPredefines)resources.GetObject("cmbCountdownLanguage.Properties.Buttons")) });
            cmbCountdownLanguage.Properties.PopupFormMinSize = new System.Drawing.Size(271, 40);
            cmbCountdownLanguage.Properties.PopupSizeable = true;
            cmbCountdownLanguage.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            cmbCountdownLanguage.StyleController = pnlSafeReboot;
            // 
            // chkAllowExtension
            // 
            resources.ApplyResources(chkAllowExtension, "chkAllowExtension");
            chkAllowExtension.AutoSizeInLayoutControl = true;
            chkAllowExtension.Name = "chkAllowExtension";
            chkAllowExtension.Properties.AccessibleRole = System.Windows.Forms.AccessibleRole.CheckButton;
            chkAllowExtension.Properties.AutoWidth = true;
            chkAllowExtension.Properties.Caption = resources.GetString("chkAllowExtension.Properties.Caption");
            chkAllowExtension.StyleController = pnlSafeReboot;
            chkAllowExtension.CheckedChanged += ChkAllowExtensionCheckedChanged;
            // 
            // lblUserMay
            // 
            lblUserMay.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("lblUserMay.Appearance.FontStyleDelta")));
            lblUserMay.Appearance.Options.UseFont = true;
            resources.ApplyResources(lblUserMay, "lblUserMay");
            lblUserMay.Name = "lblUserMay";
            lblUserMay.StyleController = pnlSafeReboot;
            // 
            // numShowSystemDialog
            // 
            resources.ApplyResources(numShowSystemDialog, "numShowSystemDialog");
            numShowSystemDialog.Name = "numShowSystemDialog";
            numShowSystemDialog.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton() });
            numShowSystemDialog.Properties.IsFloatValue = false;
            numShowSystemDialog.Properties.Mask.EditMask = resources.GetString("numShowSystemDialog.Properties.Mask.EditMask");
            numShowSystemDialog.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("numShowSystemDialog.Properties.Mask.UseMaskAsDisplayFormat")));
            numShowSystemDialog.Properties.MaxValue = new decimal(new int[] { 999, 0, 0, 0 });
            numShowSystemDialog.StyleController = pnlSafeReboot;
            numShowSystemDialog.Value = 60D;
            // 
            // btnShowSampleDialog
            // 
            btnShowSampleDialog.AutoWidthInLayoutControl = true;
            resources.ApplyResources(btnShowSampleDialog, "btnShowSampleDialog");
            btnShowSampleDialog.Name = "btnShowSampleDialog";
            btnShowSampleDialog.StyleController = pnlSafeReboot;
            btnShowSampleDialog.Click += BtnShowSampleDialogClick;
            // 
            // lblShow
            // 
            lblShow.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("lblShow.Appearance.FontStyleDelta")));
            lblShow.Appearance.Options.UseFont = true;
            resources.ApplyResources(lblShow, "lblShow");
            lblShow.Name = "lblShow";
            lblShow.StyleController = pnlSafeReboot;
            // 
            // numCountdownTimeOut
            // 
            resources.ApplyResources(numCountdownTimeOut, "numCountdownTimeOut");
            numCountdownTimeOut.Name = "numCountdownTimeOut";
            numCountdownTimeOut.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton() });
            numCountdownTimeOut.Properties.IsFloatValue = false;
            numCountdownTimeOut.Properties.Mask.EditMask = resources.GetString("numCountdownTimeOut.Properties.Mask.EditMask");
            numCountdownTimeOut.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("numCountdownTimeOut.Properties.Mask.UseMaskAsDisplayFormat")));
            numCountdownTimeOut.Properties.MaxValue = new decimal(new int[] { 7 * 24 * 60, 0, 0, 0 });
            numCountdownTimeOut.Properties.MinValue = new decimal(new int[] { 2, 0, 0, 0 });
            numCountdownTimeOut.StyleController = pnlSafeReboot;
            numCountdownTimeOut.Value = 10D;
            // 
            // dtInteractionDate
            // 
            resources.ApplyResources(dtInteractionDate, "dtInteractionDate");
            dtInteractionDate.Name = "dtInteractionDate";
            dtInteractionDate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton((DevExpress.XtraEditors.Controls.ButtonPredefines)resources.GetObject("dtInteractionDate.Properties.Buttons")) });
            dtInteractionDate.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton() });
            dtInteractionDate.Properties.Mask.EditMask = resources.GetString("dtInteractionDate.Properties.Mask.EditMask");
            dtInteractionDate.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("dtInteractionDate.Properties.Mask.UseMaskAsDisplayFormat")));
            dtInteractionDate.StyleController = pnlSafeReboot;
            // 
            // rbForceARebootTimeAndDate
            // 
            rbForceARebootTimeAndDate.AutoSizeInLayoutControl = true;
            resources.ApplyResources(rbForceARebootTimeAndDate, "rbForceARebootTimeAndDate");
            rbForceARebootTimeAndDate.Name = "rbForceARebootTimeAndDate";
            rbForceARebootTimeAndDate.Properties.AccessibleRole = System.Windows.Forms.AccessibleRole.RadioButton;
            rbForceARebootTimeAndDate.Properties.Caption = resources.GetString("rbForceARebootTimeAndDate.Properties.Caption");
            rbForceARebootTimeAndDate.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Default;
            rbForceARebootTimeAndDate.StyleController = pnlSafeReboot;
            // 
            // rbForceARebootTime
            // 
            rbForceARebootTime.AutoSizeInLayoutControl = true;
            resources.ApplyResources(rbForceARebootTime, "rbForceARebootTime");
            rbForceARebootTime.Name = "rbForceARebootTime";
            rbForceARebootTime.Properties.AccessibleRole = System.Windows.Forms.AccessibleRole.RadioButton;
            rbForceARebootTime.Properties.Caption = resources.GetString("rbForceARebootTime.Properties.Caption");
            rbForceARebootTime.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Default;
            rbForceARebootTime.StyleController = pnlSafeReboot;
            // 
            // lblIfUserLoggedOn
            // 
            lblIfUserLoggedOn.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("lblIfUserLoggedOn.Appearance.FontStyleDelta")));
            lblIfUserLoggedOn.Appearance.Options.UseFont = true;
            resources.ApplyResources(lblIfUserLoggedOn, "lblIfUserLoggedOn");
            lblIfUserLoggedOn.Name = "lblIfUserLoggedOn";
            lblIfUserLoggedOn.StyleController = pnlSafeReboot;
            // 
            // numAfterMaximumMinutes
            // 
            resources.ApplyResources(numAfterMaximumMinutes, "numAfterMaximumMinutes");
            numAfterMaximumMinutes.Name = "numAfterMaximumMinutes";
            numAfterMaximumMinutes.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton() });
            numAfterMaximumMinutes.Properties.Mask.EditMask = resources.GetString("numAfterMaximumMinutes.Properties.Mask.EditMask");
            numAfterMaximumMinutes.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("numAfterMaximumMinutes.Properties.Mask.UseMaskAsDisplayFormat")));
            numAfterMaximumMinutes.Properties.MaxValue = new decimal(new int[] { 7 * 24 * 60, 0, 0, 0 });
            numAfterMaximumMinutes.Properties.MinValue = new decimal(new int[] { 1, 0, 0, 0 });
            numAfterMaximumMinutes.StyleController = pnlSafeReboot;
            numAfterMaximumMinutes.Value = 10D;
            numAfterMaximumMinutes.ValueChanged += NumAfterMaximumMinutesValueChanged;
            // 
            // rbDisplayMessage
            // 
            resources.ApplyResources(rbDisplayMessage, "rbDisplayMessage");
            rbDisplayMessage.AutoSizeInLayoutControl = true;
            rbDisplayMessage.Name = "rbDisplayMessage";
            rbDisplayMessage.Properties.AccessibleRole = System.Windows.Forms.AccessibleRole.RadioButton;
            rbDisplayMessage.Properties.Caption = resources.GetString("rbDisplayMessage.Properties.Caption");
            rbDisplayMessage.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Default;
            rbDisplayMessage.StyleController = pnlSafeReboot;
            // 
            // btnRecommended
            // 
            resources.ApplyResources(btnRecommended, "btnRecommended");
            btnRecommended.AutoWidthInLayoutControl = true;
            btnRecommended.Name = "btnRecommended";
            btnRecommended.StyleController = pnlSafeReboot;
            btnRecommended.Click += BtnRecommendedClick;
            // 
            // cmbAfterReboot
            // 
            resources.ApplyResources(cmbAfterReboot, "cmbAfterReboot");
            cmbAfterReboot.Name = "cmbAfterReboot";
            cmbAfterReboot.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            cmbAfterReboot.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton((DevExpress.XtraEditors.Controls.ButtonPredefines)resources.GetObject("cmbAfterReboot.Properties.Buttons")) });
            cmbAfterReboot.Properties.PopupFormMinSize = new System.Drawing.Size(250, 40);
            cmbAfterReboot.Properties.PopupSizeable = true;
            cmbAfterReboot.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            cmbAfterReboot.StyleController = pnlSafeReboot;
            // 
            // dtRebootSpecificDate
            // 
            resources.ApplyResources(dtRebootSpecificDate, "dtRebootSpecificDate");
            dtRebootSpecificDate.Name = "dtRebootSpecificDate";
            dtRebootSpecificDate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton((DevExpress.XtraEditors.Controls.ButtonPredefines)resources.GetObject("dtRebootSpecificDate.Properties.Buttons")) });
            dtRebootSpecificDate.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton() });
            dtRebootSpecificDate.Properties.Mask.EditMask = resources.GetString("dtRebootSpecificDate.Properties.Mask.EditMask");
            dtRebootSpecificDate.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("dtRebootSpecificDate.Properties.Mask.UseMaskAsDisplayFormat")));
            dtRebootSpecificDate.StyleController = pnlSafeReboot;
            // 
            // rbRebootWhenTimeAndDate
            // 
            rbRebootWhenTimeAndDate.AutoSizeInLayoutControl = true;
            resources.ApplyResources(rbRebootWhenTimeAndDate, "rbRebootWhenTimeAndDate");
            rbRebootWhenTimeAndDate.Name = "rbRebootWhenTimeAndDate";
            rbRebootWhenTimeAndDate.Properties.AccessibleRole = System.Windows.Forms.AccessibleRole.RadioButton;
            rbRebootWhenTimeAndDate.Properties.Caption = resources.GetString("rbRebootWhenTimeAndDate.Properties.Caption");
            rbRebootWhenTimeAndDate.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Default;
            rbRebootWhenTimeAndDate.StyleController = pnlSafeReboot;
            // 
            // dtRebootSpecificTime
            // 
            resources.ApplyResources(dtRebootSpecificTime, "dtRebootSpecificTime");
            dtRebootSpecificTime.Name = "dtRebootSpecificTime";
            dtRebootSpecificTime.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton() });
            dtRebootSpecificTime.Properties.DisplayFormat.FormatString = "T";
            dtRebootSpecificTime.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            dtRebootSpecificTime.StyleController = pnlSafeReboot;
            // 
            // rbRebootWhenTime
            // 
            rbRebootWhenTime.AutoSizeInLayoutControl = true;
            resources.ApplyResources(rbRebootWhenTime, "rbRebootWhenTime");
            rbRebootWhenTime.Name = "rbRebootWhenTime";
            rbRebootWhenTime.Properties.AccessibleRole = System.Windows.Forms.AccessibleRole.RadioButton;
            rbRebootWhenTime.Properties.Caption = resources.GetString("rbRebootWhenTime.Properties.Caption");
            rbRebootWhenTime.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Default;
            rbRebootWhenTime.StyleController = pnlSafeReboot;
            // 
            // lblRebootTime
            // 
            lblRebootTime.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("lblRebootTime.Appearance.FontStyleDelta")));
            lblRebootTime.Appearance.Options.UseFont = true;
            resources.ApplyResources(lblRebootTime, "lblRebootTime");
            lblRebootTime.Name = "lblRebootTime";
            lblRebootTime.StyleController = pnlSafeReboot;
            // 
            // rbRebootWhenNeeded
            // 
            rbRebootWhenNeeded.AutoSizeInLayoutControl = true;
            resources.ApplyResources(rbRebootWhenNeeded, "rbRebootWhenNeeded");
            rbRebootWhenNeeded.Name = "rbRebootWhenNeeded";
            rbRebootWhenNeeded.Properties.AccessibleRole = System.Windows.Forms.AccessibleRole.RadioButton;
            rbRebootWhenNeeded.Properties.Caption = resources.GetString("rbRebootWhenNeeded.Properties.Caption");
            rbRebootWhenNeeded.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Default;
            rbRebootWhenNeeded.StyleController = pnlSafeReboot;
            rbRebootWhenNeeded.CheckedChanged += ChkRebootCheckedChanged;
            // 
            // rbRebootAlways
            // 
            rbRebootAlways.AutoSizeInLayoutControl = true;
            resources.ApplyResources(rbRebootAlways, "rbRebootAlways");
            rbRebootAlways.Name = "rbRebootAlways";
            rbRebootAlways.Properties.AccessibleRole = System.Windows.Forms.AccessibleRole.RadioButton;
            rbRebootAlways.Properties.Caption = resources.GetString("rbRebootAlways.Properties.Caption");
            rbRebootAlways.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Default;
            rbRebootAlways.StyleController = pnlSafeReboot;
            rbRebootAlways.CheckedChanged += ChkRebootCheckedChanged;
            // 
            // rbRebootNever
            // 
            rbRebootNever.AutoSizeInLayoutControl = true;
            resources.ApplyResources(rbRebootNever, "rbRebootNever");
            rbRebootNever.Name = "rbRebootNever";
            rbRebootNever.Properties.AccessibleRole = System.Windows.Forms.AccessibleRole.RadioButton;
            rbRebootNever.Properties.Caption = resources.GetString("rbRebootNever.Properties.Caption");
            rbRebootNever.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Default;
            rbRebootNever.StyleController = pnlSafeReboot;
            rbRebootNever.CheckedChanged += ChkRebootCheckedChanged;
            // 
            // root
            // 
            resources.ApplyResources(root, "root");
            root.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            root.GroupBordersVisible = false;
            root.Items.AddRange(new BaseLayoutItem[] { grpRebootStyle, grpRebootSchedule });
            root.Name = "root";
            root.Size = new System.Drawing.Size(501, 504);
            root.TextVisible = false;
            // 
            // grpRebootStyle
            // 
            resources.ApplyResources(grpRebootStyle, "grpRebootStyle");
            grpRebootStyle.GroupBordersVisible = false;
            grpRebootStyle.Items.AddRange(new BaseLayoutItem[] { lcRbRebootWhenNeeded, lcRbRebootAlways, lcRbRebootNever });
            grpRebootStyle.Location = new System.Drawing.Point(0, 0);
            grpRebootStyle.Name = "grpRebootStyle";
            grpRebootStyle.Size = new System.Drawing.Size(481, 72);
            // 
            // lcRbRebootWhenNeeded
            // 
            lcRbRebootWhenNeeded.Control = rbRebootWhenNeeded;
            lcRbRebootWhenNeeded.Location = new System.Drawing.Point(0, 48);
            lcRbRebootWhenNeeded.Name = "lcRbRebootWhenNeeded";
            lcRbRebootWhenNeeded.Size = new System.Drawing.Size(481, 24);
            lcRbRebootWhenNeeded.TextSize = new System.Drawing.Size(0, 0);
            lcRbRebootWhenNeeded.TextVisible = false;
            // 
            // lcRbRebootAlways
            // 
            lcRbRebootAlways.Control = rbRebootAlways;
            lcRbRebootAlways.Location = new System.Drawing.Point(0, 24);
            lcRbRebootAlways.Name = "lcRbRebootAlways";
            lcRbRebootAlways.Size = new System.Drawing.Size(481, 24);
            lcRbRebootAlways.TextSize = new System.Drawing.Size(0, 0);
            lcRbRebootAlways.TextVisible = false;
            // 
            // lcRbRebootNever
            // 
            lcRbRebootNever.Control = rbRebootNever;
            lcRbRebootNever.Location = new System.Drawing.Point(0, 0);
            lcRbRebootNever.Name = "lcRbRebootNever";
            lcRbRebootNever.Size = new System.Drawing.Size(481, 24);
            lcRbRebootNever.TextSize = new System.Drawing.Size(0, 0);
            lcRbRebootNever.TextVisible = false;
            // 
            // grpRebootSchedule
            // 
            resources.ApplyResources(grpRebootSchedule, "grpRebootSchedule");
            grpRebootSchedule.GroupBordersVisible = false;
            grpRebootSchedule.Items.AddRange(new BaseLayoutItem[] { pnlRebootOptions, grpSample });
            grpRebootSchedule.Location = new System.Drawing.Point(0, 72);
            grpRebootSchedule.Name = "grpRebootSchedule";
            grpRebootSchedule.Size = new System.Drawing.Size(481, 412);
            // 
            // pnlRebootOptions
            // 
            resources.ApplyResources(pnlRebootOptions, "pnlRebootOptions");
            pnlRebootOptions.GroupBordersVisible = false;
            pnlRebootOptions.Items.AddRange(new BaseLayoutItem[] { layoutControlGroup2, grpAfterReboot, pnlRebootSchedule, lcLblRebootTime });
            pnlRebootOptions.Location = new System.Drawing.Point(0, 0);
            pnlRebootOptions.Name = "pnlRebootOptions";
            pnlRebootOptions.Size = new System.Drawing.Size(481, 359);
            pnlRebootOptions.TextVisible = false;
            // 
            // layoutControlGroup2
            // 
            resources.ApplyResources(layoutControlGroup2, "layoutControlGroup2");
            layoutControlGroup2.GroupBordersVisible = false;
            layoutControlGroup2.Items.AddRange(new BaseLayoutItem[] { lcLblIfUserLoggedOn, lcRbDisplayMessage, lcRbForceARebootTime, lcNumAfterMaximumMinutes, lcRbForceARebootTimeAndDate, lcDtInteractionDate, lcLblShow, lcLblUserMay, pnlCountdown, pnlUserMay });
            layoutControlGroup2.Location = new System.Drawing.Point(0, 116);
            layoutControlGroup2.Name = "layoutControlGroup2";
            layoutControlGroup2.Size = new System.Drawing.Size(481, 243);
            // 
            // lcLblIfUserLoggedOn
            // 
            lcLblIfUserLoggedOn.Control = lblIfUserLoggedOn;
            lcLblIfUserLoggedOn.Location = new System.Drawing.Point(0, 0);
            lcLblIfUserLoggedOn.Name = "lcLblIfUserLoggedOn";
            lcLblIfUserLoggedOn.Size = new System.Drawing.Size(481, 17);
            lcLblIfUserLoggedOn.TextSize = new System.Drawing.Size(0, 0);
            lcLblIfUserLoggedOn.TextVisible = false;
            // 
            // lcRbDisplayMessage
            // 
            lcRbDisplayMessage.Control = rbDisplayMessage;
            lcRbDisplayMessage.Location = new System.Drawing.Point(0, 17);
            lcRbDisplayMessage.Name = "lcRbDisplayMessage";
            lcRbDisplayMessage.Size = new System.Drawing.Size(481, 24);
            lcRbDisplayMessage.Spacing = new DevExpress.XtraLayout.Utils.Padding(11, 0, 0, 0);
            lcRbDisplayMessage.TextSize = new System.Drawing.Size(0, 0);
            lcRbDisplayMessage.TextVisible = false;
            // 
            // lcRbForceARebootTime
            // 
            lcRbForceARebootTime.ContentVertAlignment = DevExpress.Utils.VertAlignment.Center;
            lcRbForceARebootTime.Control = rbForceARebootTime;
            lcRbForceARebootTime.Location = new System.Drawing.Point(0, 41);
            lcRbForceARebootTime.Name = "lcRbForceARebootTime";
            lcRbForceARebootTime.Size = new System.Drawing.Size(172, 24);
            lcRbForceARebootTime.Spacing = new DevExpress.XtraLayout.Utils.Padding(11, 0, 0, 0);
            lcRbForceARebootTime.TextSize = new System.Drawing.Size(0, 0);
            lcRbForceARebootTime.TextVisible = false;
            // 
            // lcNumAfterMaximumMinutes
            // 
            lcNumAfterMaximumMinutes.Control = numAfterMaximumMinutes;
            lcNumAfterMaximumMinutes.Location = new System.Drawing.Point(172, 41);
            lcNumAfterMaximumMinutes.Name = "lcNumAfterMaximumMinutes";
            lcNumAfterMaximumMinutes.Size = new System.Drawing.Size(309, 24);
            lcNumAfterMaximumMinutes.TextSize = new System.Drawing.Size(0, 0);
            lcNumAfterMaximumMinutes.TextVisible = false;
            // 
            // lcRbForceARebootTimeAndDate
            // 
            lcRbForceARebootTimeAndDate.ContentVertAlignment = DevExpress.Utils.VertAlignment.Center;
            lcRbForceARebootTimeAndDate.Control = rbForceARebootTimeAndDate;
            lcRbForceARebootTimeAndDate.Location = new System.Drawing.Point(0, 65);
            lcRbForceARebootTimeAndDate.Name = "lcRbForceARebootTimeAndDate";
            lcRbForceARebootTimeAndDate.Size = new System.Drawing.Size(116, 24);
            lcRbForceARebootTimeAndDate.Spacing = new DevExpress.XtraLayout.Utils.Padding(11, 0, 0, 0);
            lcRbForceARebootTimeAndDate.TextSize = new System.Drawing.Size(0, 0);
            lcRbForceARebootTimeAndDate.TextVisible = false;
            // 
            // lcDtInteractionDate
            // 
            lcDtInteractionDate.Control = dtInteractionDate;
            lcDtInteractionDate.Location = new System.Drawing.Point(116, 65);
            lcDtInteractionDate.Name = "lcDtInteractionDate";
            lcDtInteractionDate.Size = new System.Drawing.Size(365, 24);
            lcDtInteractionDate.TextSize = new System.Drawing.Size(0, 0);
            lcDtInteractionDate.TextVisible = false;
            // 
            // lcLblShow
            // 
            lcLblShow.Control = lblShow;
            lcLblShow.Location = new System.Drawing.Point(0, 89);
            lcLblShow.Name = "lcLblShow";
            lcLblShow.Size = new System.Drawing.Size(481, 17);
            lcLblShow.TextSize = new System.Drawing.Size(0, 0);
            lcLblShow.TextVisible = false;
            // 
            // lcLblUserMay
            // 
            lcLblUserMay.Control = lblUserMay;
            lcLblUserMay.Location = new System.Drawing.Point(0, 154);
            lcLblUserMay.Name = "lcLblUserMay";
            lcLblUserMay.Size = new System.Drawing.Size(481, 17);
            lcLblUserMay.TextSize = new System.Drawing.Size(0, 0);
            lcLblUserMay.TextVisible = false;
            // 
            // pnlCountdown
            // 
            resources.ApplyResources(pnlCountdown, "pnlCountdown");
            pnlCountdown.GroupBordersVisible = false;
            pnlCountdown.Items.AddRange(new BaseLayoutItem[] { lcNumCountdownTimeOut, lcNumShowSystemDialog });
            pnlCountdown.Location = new System.Drawing.Point(0, 106);
            pnlCountdown.Name = "pnlCountdown";
            pnlCountdown.Size = new System.Drawing.Size(481, 48);
            // 
            // lcNumCountdownTimeOut
            // 
            lcNumCountdownTimeOut.Control = numCountdownTimeOut;
            lcNumCountdownTimeOut.Location = new System.Drawing.Point(0, 0);
            lcNumCountdownTimeOut.Name = "lcNumCountdownTimeOut";
            lcNumCountdownTimeOut.Size = new System.Drawing.Size(481, 24);
            lcNumCountdownTimeOut.Spacing = new DevExpress.XtraLayout.Utils.Padding(11, 0, 0, 0);
            resources.ApplyResources(lcNumCountdownTimeOut, "lcNumCountdownTimeOut");
            lcNumCountdownTimeOut.TextAlignMode = TextAlignModeItem.CustomSize;
            lcNumCountdownTimeOut.TextSize = new System.Drawing.Size(150, 13);
            lcNumCountdownTimeOut.TextToControlDistance = 5;
            // 
            // lcNumShowSystemDialog
            // 
            lcNumShowSystemDialog.Control = numShowSystemDialog;
            lcNumShowSystemDialog.Location = new System.Drawing.Point(0, 24);
            lcNumShowSystemDialog.Name = "lcNumShowSystemDialog";
            lcNumShowSystemDialog.Size = new System.Drawing.Size(481, 24);
            lcNumShowSystemDialog.Spacing = new DevExpress.XtraLayout.Utils.Padding(11, 0, 0, 0);
            resources.ApplyResources(lcNumShowSystemDialog, "lcNumShowSystemDialog");
            lcNumShowSystemDialog.TextSize = new System.Drawing.Size(275, 13);
            // 
            // pnlUserMay
            // 
            resources.ApplyResources(pnlUserMay, "pnlUserMay");
            pnlUserMay.GroupBordersVisible = false;
            pnlUserMay.Items.AddRange(new BaseLayoutItem[] { lcChkAllowExtension, lcChkAllowCancelTimeout, lcChkCancelAction, lcNumExtensionIncrementMinutes });
            pnlUserMay.Location = new System.Drawing.Point(0, 171);
            pnlUserMay.Name = "pnlUserMay";
            pnlUserMay.Size = new System.Drawing.Size(481, 72);
            // 
            // lcChkAllowExtension
            // 
            lcChkAllowExtension.ContentVertAlignment = DevExpress.Utils.VertAlignment.Center;
            lcChkAllowExtension.Control = chkAllowExtension;
            lcChkAllowExtension.Location = new System.Drawing.Point(0, 0);
            lcChkAllowExtension.Name = "lcChkAllowExtension";
            lcChkAllowExtension.Size = new System.Drawing.Size(377, 24);
            lcChkAllowExtension.Spacing = new DevExpress.XtraLayout.Utils.Padding(11, 0, 0, 0);
            lcChkAllowExtension.TextSize = new System.Drawing.Size(0, 0);
            lcChkAllowExtension.TextVisible = false;
            // 
            // lcChkAllowCancelTimeout
            // 
            lcChkAllowCancelTimeout.Control = chkAllowCancelTimeout;
            lcChkAllowCancelTimeout.Location = new System.Drawing.Point(0, 24);
            lcChkAllowCancelTimeout.Name = "lcChkAllowCancelTimeout";
            lcChkAllowCancelTimeout.Size = new System.Drawing.Size(481, 24);
            lcChkAllowCancelTimeout.Spacing = new DevExpress.XtraLayout.Utils.Padding(11, 0, 0, 0);
            lcChkAllowCancelTimeout.TextSize = new System.Drawing.Size(0, 0);
            lcChkAllowCancelTimeout.TextVisible = false;
            // 
            // lcChkCancelAction
            // 
            lcChkCancelAction.Control = chkCancelAction;
            lcChkCancelAction.Location = new System.Drawing.Point(0, 48);
            lcChkCancelAction.Name = "lcChkCancelAction";
            lcChkCancelAction.Size = new System.Drawing.Size(481, 24);
            lcChkCancelAction.Spacing = new DevExpress.XtraLayout.Utils.Padding(11, 0, 0, 0);
            lcChkCancelAction.TextSize = new System.Drawing.Size(0, 0);
            lcChkCancelAction.TextVisible = false;
            // 
            // lcNumExtensionIncrementMinutes
            // 
            lcNumExtensionIncrementMinutes.Control = numExtensionIncrementMinutes;
            lcNumExtensionIncrementMinutes.Location = new System.Drawing.Point(377, 0);
            lcNumExtensionIncrementMinutes.Name = "lcNumExtensionIncrementMinutes";
            lcNumExtensionIncrementMinutes.Size = new System.Drawing.Size(104, 24);
            lcNumExtensionIncrementMinutes.TextSize = new System.Drawing.Size(0, 0);
            lcNumExtensionIncrementMinutes.TextVisible = false;
            // 
            // grpAfterReboot
            // 
            resources.ApplyResources(grpAfterReboot, "grpAfterReboot");
            grpAfterReboot.GroupBordersVisible = false;
            grpAfterReboot.Items.AddRange(new BaseLayoutItem[] { lcCmbAfterReboot, lcBtnRecommended, lcLblAfterReboot });
            grpAfterReboot.Location = new System.Drawing.Point(0, 89);
            grpAfterReboot.Name = "grpAfterReboot";
            grpAfterReboot.Size = new System.Drawing.Size(481, 27);
            // 
            // lcCmbAfterReboot
            // 
            lcCmbAfterReboot.AppearanceItemCaption.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("lcCmbAfterReboot.AppearanceItemCaption.FontStyleDelta")));
            lcCmbAfterReboot.AppearanceItemCaption.Options.UseFont = true;
            lcCmbAfterReboot.ContentVertAlignment = DevExpress.Utils.VertAlignment.Center;
            lcCmbAfterReboot.Control = cmbAfterReboot;
            resources.ApplyResources(lcCmbAfterReboot, "lcCmbAfterReboot");
            lcCmbAfterReboot.Location = new System.Drawing.Point(77, 0);
            lcCmbAfterReboot.Name = "lcCmbAfterReboot";
            lcCmbAfterReboot.Size = new System.Drawing.Size(254, 27);
            lcCmbAfterReboot.TextSize = new System.Drawing.Size(0, 0);
            lcCmbAfterReboot.TextVisible = false;
            // 
            // lcBtnRecommended
            // 
            lcBtnRecommended.Control = btnRecommended;
            lcBtnRecommended.Location = new System.Drawing.Point(331, 0);
            lcBtnRecommended.Name = "lcBtnRecommended";
            lcBtnRecommended.Size = new System.Drawing.Size(150, 27);
            lcBtnRecommended.TextSize = new System.Drawing.Size(0, 0);
            lcBtnRecommended.TextVisible = false;
            // 
            // pnlRebootSchedule
            // 
            resources.ApplyResources(pnlRebootSchedule, "pnlRebootSchedule");
            pnlRebootSchedule.GroupBordersVisible = false;
            pnlRebootSchedule.Items.AddRange(new BaseLayoutItem[] { lcRbRebootWhenImmediately, lcDtRebootSpecificTime, lcDtRebootSpecificDate, lcRbRebootWhenTimeAndDate, lcRbRebootWhenTime });
            pnlRebootSchedule.Location = new System.Drawing.Point(0, 17);
            pnlRebootSchedule.Name = "pnlRebootSchedule";
            pnlRebootSchedule.Size = new System.Drawing.Size(481, 72);
            // 
            // lcRbRebootWhenImmediately
            // 
            lcRbRebootWhenImmediately.Control = rbRebootWhenImmediately;
            lcRbRebootWhenImmediately.Location = new System.Drawing.Point(0, 0);
            lcRbRebootWhenImmediately.Name = "lcRbRebootWhenImmediately";
            lcRbRebootWhenImmediately.Size = new System.Drawing.Size(481, 24);
            lcRbRebootWhenImmediately.Spacing = new DevExpress.XtraLayout.Utils.Padding(11, 0, 0, 0);
            lcRbRebootWhenImmediately.TextSize = new System.Drawing.Size(0, 0);
            lcRbRebootWhenImmediately.TextVisible = false;
            // 
            // lcDtRebootSpecificTime
            // 
            lcDtRebootSpecificTime.Control = dtRebootSpecificTime;
            lcDtRebootSpecificTime.Location = new System.Drawing.Point(56, 24);
            lcDtRebootSpecificTime.Name = "lcDtRebootSpecificTime";
            lcDtRebootSpecificTime.Size = new System.Drawing.Size(425, 24);
            lcDtRebootSpecificTime.TextSize = new System.Drawing.Size(0, 0);
            lcDtRebootSpecificTime.TextVisible = false;
            // 
            // lcDtRebootSpecificDate
            // 
            lcDtRebootSpecificDate.Control = dtRebootSpecificDate;
            lcDtRebootSpecificDate.Location = new System.Drawing.Point(56, 48);
            lcDtRebootSpecificDate.Name = "lcDtRebootSpecificDate";
            lcDtRebootSpecificDate.Size = new System.Drawing.Size(425, 24);
            lcDtRebootSpecificDate.TextSize = new System.Drawing.Size(0, 0);
            lcDtRebootSpecificDate.TextVisible = false;
            // 
            // lcRbRebootWhenTimeAndDate
            // 
            lcRbRebootWhenTimeAndDate.ContentVertAlignment = DevExpress.Utils.VertAlignment.Center;
            lcRbRebootWhenTimeAndDate.Control = rbRebootWhenTimeAndDate;
            lcRbRebootWhenTimeAndDate.Location = new System.Drawing.Point(0, 48);
            lcRbRebootWhenTimeAndDate.Name = "lcRbRebootWhenTimeAndDate";
            lcRbRebootWhenTimeAndDate.Size = new System.Drawing.Size(56, 24);
            lcRbRebootWhenTimeAndDate.Spacing = new DevExpress.XtraLayout.Utils.Padding(11, 0, 0, 0);
            lcRbRebootWhenTimeAndDate.TextSize = new System.Drawing.Size(0, 0);
            lcRbRebootWhenTimeAndDate.TextVisible = false;
            // 
            // lcRbRebootWhenTime
            // 
            lcRbRebootWhenTime.ContentVertAlignment = DevExpress.Utils.VertAlignment.Center;
            lcRbRebootWhenTime.Control = rbRebootWhenTime;
            lcRbRebootWhenTime.Location = new System.Drawing.Point(0, 24);
            lcRbRebootWhenTime.Name = "lcRbRebootWhenTime";
            lcRbRebootWhenTime.Size = new System.Drawing.Size(56, 24);
            lcRbRebootWhenTime.Spacing = new DevExpress.XtraLayout.Utils.Padding(11, 0, 0, 0);
            lcRbRebootWhenTime.TextSize = new System.Drawing.Size(0, 0);
            lcRbRebootWhenTime.TextVisible = false;
            // 
            // lcLblRebootTime
            // 
            lcLblRebootTime.Control = lblRebootTime;
            lcLblRebootTime.Location = new System.Drawing.Point(0, 0);
            lcLblRebootTime.Name = "lcLblRebootTime";
            lcLblRebootTime.Size = new System.Drawing.Size(481, 17);
            lcLblRebootTime.TextSize = new System.Drawing.Size(0, 0);
            lcLblRebootTime.TextVisible = false;
            // 
            // grpSample
            // 
            resources.ApplyResources(grpSample, "grpSample");
            grpSample.Items.AddRange(new BaseLayoutItem[] { lcBtnShowSampleDialog, lcCmbCountdownLanguage });
            grpSample.Location = new System.Drawing.Point(0, 359);
            grpSample.Name = "grpSample";
            grpSample.Size = new System.Drawing.Size(481, 53);
            grpSample.TextVisible = false;
            // 
            // lcBtnShowSampleDialog
            // 
            lcBtnShowSampleDialog.Control = btnShowSampleDialog;
            lcBtnShowSampleDialog.Location = new System.Drawing.Point(0, 0);
            lcBtnShowSampleDialog.Name = "lcBtnShowSampleDialog";
            lcBtnShowSampleDialog.Size = new System.Drawing.Size(129, 27);
            lcBtnShowSampleDialog.TextSize = new System.Drawing.Size(0, 0);
            lcBtnShowSampleDialog.TextVisible = false;
            // 
            // lcCmbCountdownLanguage
            // 
            lcCmbCountdownLanguage.ContentVertAlignment = DevExpress.Utils.VertAlignment.Center;
            lcCmbCountdownLanguage.Control = cmbCountdownLanguage;
            resources.ApplyResources(lcCmbCountdownLanguage, "lcCmbCountdownLanguage");
            lcCmbCountdownLanguage.Location = new System.Drawing.Point(129, 0);
            lcCmbCountdownLanguage.Name = "lcCmbCountdownLanguage";
            lcCmbCountdownLanguage.Size = new System.Drawing.Size(326, 27);
            lcCmbCountdownLanguage.TextSize = new System.Drawing.Size(0, 0);
            lcCmbCountdownLanguage.TextVisible = false;
            // 
            // lblAfterReboot
            // 
            lblAfterReboot.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("stLabel1.Appearance.FontStyleDelta")));
            lblAfterReboot.Appearance.Options.UseFont = true;
            resources.ApplyResources(lblAfterReboot, "lblAfterReboot");
            lblAfterReboot.Name = "lblAfterReboot";
            // 
            // lcLblAfterReboot
            // 
            lcLblAfterReboot.ContentVertAlignment = DevExpress.Utils.VertAlignment.Center;
            lcLblAfterReboot.Control = lblAfterReboot;
            lcLblAfterReboot.Location = new System.Drawing.Point(0, 0);
            lcLblAfterReboot.Name = "lcLblAfterReboot";
            lcLblAfterReboot.Size = new System.Drawing.Size(77, 27);
            lcLblAfterReboot.TextSize = new System.Drawing.Size(0, 0);
            lcLblAfterReboot.TextVisible = false;
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(pnlSafeReboot);
            Name = "SafeRebootControl";
            VisibleChanged += SafeRebootControlVisibleChanged;
            ((ISupportInitialize)(rbRebootWhenImmediately.Properties)).EndInit();
            ((ISupportInitialize)(pnlSafeReboot)).EndInit();
            pnlSafeReboot.ResumeLayout(false);
            ((ISupportInitialize)(chkCancelAction.Properties)).EndInit();
            ((ISupportInitialize)(chkAllowCancelTimeout.Properties)).EndInit();
            ((ISupportInitialize)(numExtensionIncrementMinutes.Properties)).EndInit();
            ((ISupportInitialize)(cmbCountdownLanguage.Properties)).EndInit();
            ((ISupportInitialize)(chkAllowExtension.Properties)).EndInit();
            ((ISupportInitialize)(numShowSystemDialog.Properties)).EndInit();
            ((ISupportInitialize)(numCountdownTimeOut.Properties)).EndInit();
            ((ISupportInitialize)(dtInteractionDate.Properties.CalendarTimeProperties)).EndInit();
            ((ISupportInitialize)(dtInteractionDate.Properties)).EndInit();
            ((ISupportInitialize)(rbForceARebootTimeAndDate.Properties)).EndInit();
            ((ISupportInitialize)(rbForceARebootTime.Properties)).EndInit();
            ((ISupportInitialize)(numAfterMaximumMinutes.Properties)).EndInit();
            ((ISupportInitialize)(rbDisplayMessage.Properties)).EndInit();
            ((ISupportInitialize)(cmbAfterReboot.Properties)).EndInit();
            ((ISupportInitialize)(dtRebootSpecificDate.Properties.CalendarTimeProperties)).EndInit();
            ((ISupportInitialize)(dtRebootSpecificDate.Properties)).EndInit();
            ((ISupportInitialize)(rbRebootWhenTimeAndDate.Properties)).EndInit();
            ((ISupportInitialize)(dtRebootSpecificTime.Properties)).EndInit();
            ((ISupportInitialize)(rbRebootWhenTime.Properties)).EndInit();
            ((ISupportInitialize)(rbRebootWhenNeeded.Properties)).EndInit();
            ((ISupportInitialize)(rbRebootAlways.Properties)).EndInit();
            ((ISupportInitialize)(rbRebootNever.Properties)).EndInit();
            ((ISupportInitialize)(root)).EndInit();
            ((ISupportInitialize)(grpRebootStyle)).EndInit();
            ((ISupportInitialize)(lcRbRebootWhenNeeded)).EndInit();
            ((ISupportInitialize)(lcRbRebootAlways)).EndInit();
            ((ISupportInitialize)(lcRbRebootNever)).EndInit();
            ((ISupportInitialize)(grpRebootSchedule)).EndInit();
            ((ISupportInitialize)(pnlRebootOptions)).EndInit();
            ((ISupportInitialize)(layoutControlGroup2)).EndInit();
            ((ISupportInitialize)(lcLblIfUserLoggedOn)).EndInit();
            ((ISupportInitialize)(lcRbDisplayMessage)).EndInit();
            ((ISupportInitialize)(lcRbForceARebootTime)).EndInit();
            ((ISupportInitialize)(lcNumAfterMaximumMinutes)).EndInit();
            ((ISupportInitialize)(lcRbForceARebootTimeAndDate)).EndInit();
            ((ISupportInitialize)(lcDtInteractionDate)).EndInit();
            ((ISupportInitialize)(lcLblShow)).EndInit();
            ((ISupportInitialize)(lcLblUserMay)).EndInit();
            ((ISupportInitialize)(pnlCountdown)).EndInit();
            ((ISupportInitialize)(lcNumCountdownTimeOut)).EndInit();
            ((ISupportInitialize)(lcNumShowSystemDialog)).EndInit();
            ((ISupportInitialize)(pnlUserMay)).EndInit();
            ((ISupportInitialize)(lcChkAllowExtension)).EndInit();
            ((ISupportInitialize)(lcChkAllowCancelTimeout)).EndInit();
            ((ISupportInitialize)(lcChkCancelAction)).EndInit();
            ((ISupportInitialize)(lcNumExtensionIncrementMinutes)).EndInit();
            ((ISupportInitialize)(grpAfterReboot)).EndInit();
            ((ISupportInitialize)(lcCmbAfterReboot)).EndInit();
            ((ISupportInitialize)(lcBtnRecommended)).EndInit();
            ((ISupportInitialize)(pnlRebootSchedule)).EndInit();
            ((ISupportInitialize)(lcRbRebootWhenImmediately)).EndInit();
            ((ISupportInitialize)(lcDtRebootSpecificTime)).EndInit();
            ((ISupportInitialize)(lcDtRebootSpecificDate)).EndInit();
            ((ISupportInitialize)(lcRbRebootWhenTimeAndDate)).EndInit();
            ((ISupportInitialize)(lcRbRebootWhenTime)).EndInit();
            ((ISupportInitialize)(lcLblRebootTime)).EndInit();
            ((ISupportInitialize)(grpSample)).EndInit();
            ((ISupportInitialize)(lcBtnShowSampleDialog)).EndInit();
            ((ISupportInitialize)(lcCmbCountdownLanguage)).EndInit();
            ((ISupportInitialize)(lcLblAfterReboot)).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion

        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Date picker for an AtDateTime schedule; dtRebootSpecificTime below holds only the time
        /// for AtTime.
        /// </summary>
        private STDateTimePicker dtRebootSpecificDate;
        private STCheckBox chkAllowCancelTimeout;
        private STCheckBox chkAllowExtension;
        private STLabel lblIfUserLoggedOn;
        private STRadioButton rbRebootWhenTime;
        private STRadioButton rbRebootWhenTimeAndDate;
        private STRadioButton rbRebootWhenImmediately;
        private STRadioButton rbForceARebootTime;
        private STRadioButton rbForceARebootTimeAndDate;
        private STRadioButton rbDisplayMessage;
        private STTimeEdit dtRebootSpecificTime;
        private STLabel lblRebootTime;
        private STSimpleButton btnShowSampleDialog;
        private STNumericUpDown numExtensionIncrementMinutes;
        private STNumericUpDown numShowSystemDialog;
        /// <summary>
        /// Countdown timeout; its Minimum and Maximum are reset by the interaction mode and the
        /// "after" minutes.
        /// </summary>
        private STNumericUpDown numCountdownTimeOut;
        /// <summary>
        /// Minutes before a forced reboot; its value caps the countdown in forced-after-minutes
        /// mode.
        /// </summary>
        private STNumericUpDown numAfterMaximumMinutes;
        private STCheckBox chkCancelAction;
        private STRadioButton rbRebootAlways;
        private STRadioButton rbRebootWhenNeeded;
        private STRadioButton rbRebootNever;
        private STLabel lblUserMay;
        private STLabel lblShow;
        private STSimpleButton btnRecommended;
        /// <summary>
        /// Deadline for a forced reboot at a date; passed to the sample tool as -d and -t.
        /// </summary>
        private STDateTimePicker dtInteractionDate;
        /// <summary>
        /// Power-state combo; its items are rebuilt by PopulateAfterRebootOptions on each load.
        /// </summary>
        private STComboBox cmbAfterReboot;
        private STComboBox cmbCountdownLanguage;
        private STLayoutControl pnlSafeReboot;
        private STLayoutControlGroup root;
        private LayoutControlItem lcRbRebootNever;
        private LayoutControlItem lcRbRebootAlways;
        private LayoutControlItem lcRbRebootWhenNeeded;
        private STLayoutControlGroup grpRebootStyle;
        private STLayoutControlGroup grpRebootSchedule;
        /// <summary>
        /// Its visibility is what IsRebootTimeVisible reports and SaveRebootWhenOption persists.
        /// </summary>
        private LayoutControlItem lcLblRebootTime;
        private LayoutControlItem lcRbRebootWhenImmediately;
        private LayoutControlItem lcRbRebootWhenTime;
        private LayoutControlItem lcDtRebootSpecificTime;
        private LayoutControlItem lcRbRebootWhenTimeAndDate;
        private LayoutControlItem lcDtRebootSpecificDate;
        private STLayoutControlGroup grpAfterReboot;
        private LayoutControlItem lcCmbAfterReboot;
        private LayoutControlItem lcBtnRecommended;
        private STLayoutControlGroup layoutControlGroup2;
        private LayoutControlItem lcLblIfUserLoggedOn;
        private LayoutControlItem lcRbDisplayMessage;
        private LayoutControlItem lcRbForceARebootTime;
        private LayoutControlItem lcNumAfterMaximumMinutes;
        private LayoutControlItem lcRbForceARebootTimeAndDate;
        private LayoutControlItem lcDtInteractionDate;
        private LayoutControlItem lcLblShow;
        private LayoutControlItem lcNumCountdownTimeOut;
        private LayoutControlItem lcBtnShowSampleDialog;
        private LayoutControlItem lcCmbCountdownLanguage;
        private LayoutControlItem lcNumShowSystemDialog;
        private LayoutControlItem lcLblUserMay;
        private LayoutControlItem lcChkAllowExtension;
        private LayoutControlItem lcNumExtensionIncrementMinutes;
        private LayoutControlItem lcChkAllowCancelTimeout;
        private LayoutControlItem lcChkCancelAction;
        private STLayoutControlGroup pnlCountdown;
        private STLayoutControlGroup pnlRebootSchedule;
        private STLayoutControlGroup pnlUserMay;
        private STLayoutControlGroup pnlRebootOptions;
        private STLayoutControlGroup grpSample;
        private STLabel lblAfterReboot;
        private LayoutControlItem lcLblAfterReboot;

        #endregion
    }
}
