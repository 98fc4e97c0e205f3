/*
 * Moves a deployment template's settings between `_deploymentTemplate` and the editor's tab
 * controls, in both directions. `LoadTemplateAsync` runs the general, pre-reboot, post-reboot and
 * offline virtual machine loaders in that order, then returns the task for the distribution server
 * loader, which fetches servers, fills the combo box and only then wires its change handlers. The
 * reboot loaders translate template fields into the shared `_preInstallRebootOptions` and
 * `_postInstallRebootOptions` objects and bind them to their controls. On the way back, `IsValid`
 * gathers every input error into one message box. The `Save*Tab` methods copy control state onto
 * the template, and they must run before `SaveInternal` for their values to be persisted.
 */
namespace MELRERO.Protect.Forms.Deploy
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Globalization;
    using System.Linq;
    using System.Text;
    using System.Threading;
    using System.Threading.Tasks;
    using System.Windows.Forms;
    using DevExpress.XtraEditors;
    using DevExpress.XtraTab;
    using MELRERO.Core;
    using MELRERO.Data.Protect;
    using MELRERO.Data.Protect.Deployments;
    using MELRERO.Data.Protect.DistributionServers;
    using MELRERO.Data.Protect.Emails;
    using MELRERO.Data.Protect.Patches;
    using MELRERO.Data.Protect.Policies;
    using MELRERO.Engines.Catalog;
    using MELRERO.Protect.Forms.DistributionServers;
    using MELRERO.Protect.Forms.Email;
    using MELRERO.Protect.Forms.Reports;
    using MELRERO.Services.Interfaces;
    using MELRERO.UI.Controllers;
    using MELRERO.UI.Controllers.Configuration;
    using MELRERO.UI.Controllers.Deploy;
    using MELRERO.UI.UserControls;

    /// <summary>
    /// Create a patching deployment/remediation template.
    /// </summary>
    public sealed partial class DeploymentTemplateEditor : STForm
    {
        /// <summary>
        /// Runs every check instead of stopping at the first one, so a single message box lists all
        /// problems. When several checks fail, each one switches the tab and moves focus again, so
        /// the last failing check decides where the user ends up. Returns true only when no message
        /// was added.
        /// </summary>
        private bool IsValid()
        {
            StringBuilder sb = new StringBuilder(128);

            if (string.IsNullOrEmpty(this.txtName.Text))
            {
                sb.AppendLine(FormResources.MustNameTemplate);
            }

            // The caption and title are required only when the remote dialog is enabled. With the
            // checkbox cleared, empty texts pass.
            if (this.chkShowDialog.Checked)
            {
                if (string.IsNullOrEmpty(this.txtRemoteDialogCaption.Text))
                {
                    sb.AppendLine(FormResources.RemoteDialogCaptionNeeded);
                    this.navDeployTemplate.SelectedTabPage = this.tpGeneral;
                    this.txtRemoteDialogCaption.Focus();
                }

                if (string.IsNullOrEmpty(this.txtRemoteDialogTitle.Text))
                {
                    sb.AppendLine(FormResources.RemoteDialogTitleNeeded);
                    this.navDeployTemplate.SelectedTabPage = this.tpGeneral;
                    this.txtRemoteDialogTitle.Focus();
                }
            }

            // A missing server choice matters only when distribution servers are used and a
            // specific server is chosen. A `SelectedIndex` below zero means the combo box has no
            // selection.
            if (this.rbUseDistroServer.Checked && this.chkUseDSSpecific.Checked && this.cmbDistroServers.SelectedIndex < 0)
            {
                sb.AppendLine(FormResources.MustProvideServerName);
                this.navDeployTemplate.SelectedTabPage = this.tpDistributionServers;
                this.cmbDistroServers.Focus();
            }

            // The reboot controls check their own inputs. Their text is wrapped in a resource
            // format string, which labels the errors as pre- or post-deployment.
            if (!this.preRebootControl.IsValid)
            {
                sb.AppendFormat(CultureInfo.CurrentCulture, FormResources.PreDeployRebootPrefix_1, this.preRebootControl.ErrorMessages);
            }

            if (!this.postRebootControl.IsValid)
            {
                sb.AppendFormat(CultureInfo.CurrentCulture, FormResources.PostDeployRebootPrefix_1, this.postRebootControl.ErrorMessages);
            }

            if (sb.Length > 0)
            {
                // Because each insert goes to position zero, the final text is the
                // `CannotSaveTemplate` line, two line breaks, and then the gathered messages. For
                // example, an empty name gives "header, blank line, name message".
                sb.Insert(0, Environment.NewLine);
                sb.Insert(0, Environment.NewLine);
                sb.Insert(0, FormResources.CannotSaveTemplate);
                STMessageBox.ShowError(this, sb.ToString(), FormResources.InvalidEntry);
                return false;
            }

            return true;
        }

        /// <summary>
        /// `ConfigureAwait(true)` brings execution back to the UI thread, which
        /// `DisplayCustomActionSettings` needs because it works with the form's controls.
        /// </summary>
        private async Task LoadCustomActionsSettingsAsync()
        {
            var presenter = await CustomDeployActionsPresenter.CreateAsync(StateEventAggregator.Default, CancellationToken.None).ConfigureAwait(true);

            this.DisplayCustomActionSettings(presenter);
        }

        /// <summary>
        /// The dependent controls are enabled from the saved template flag, not from the radio
        /// button. The radio button is set just after this and is then used for the combo box.
        /// </summary>
        private async Task LoadDistributionServersSettingsAsync()
        {
            this.chkUseDSByRange.Enabled = _deploymentTemplate.UseDistributionServers;
            this.chkStaggerStarts.Enabled = _deploymentTemplate.UseDistributionServers;
            this.numStaggerMinutes.Enabled = _deploymentTemplate.UseDistributionServers;
            this.chkUseVendorSite.Enabled = _deploymentTemplate.UseDistributionServers;
            this.lblPatchNotObtained.Enabled = _deploymentTemplate.UseDistributionServers;

            this.rbUseDistroServer.Checked = _deploymentTemplate.UseDistributionServers;
            // The range and specific flags count only when distribution servers are used. A
            // template with `UseDistributionServers` false shows both boxes unchecked, even if
            // their stored flags are true.
            this.chkUseDSByRange.Checked = _deploymentTemplate.UseDistributionServers && _deploymentTemplate.UseDistributionServerByIPRange;
            this.chkUseDSSpecific.Checked = _deploymentTemplate.UseDistributionServers && _deploymentTemplate.UseSpecificDistributionServer;
            this.cmbDistroServers.Enabled = this.rbUseDistroServer.Checked;

            this.chkUseVendorSite.Checked = _deploymentTemplate.UseVendorSite;
            this.chkStaggerStarts.Checked = _deploymentTemplate.DistributionServerStaggerStarts;

            // Zero, negative or missing stagger minutes fall back to 1. For example, null gives 1,
            // 0 gives 1, -3 gives 1, and 5 stays 5.
            double minutes = 1;

            if (_deploymentTemplate.DistributionServerStaggerMinutes.HasValue)
            {
                minutes = _deploymentTemplate.DistributionServerStaggerMinutes.Value <= 0 ? 1 : _deploymentTemplate.DistributionServerStaggerMinutes.Value;
            }

            this.numStaggerMinutes.Value = minutes;

            // `None` and `AfterReboot` pick their own radio buttons. Every other value, including
            // `AfterRebootAndMinutesElapsed`, selects the reboot-and-minutes option.
            switch (_deploymentTemplate.DistributionServerErrorOption)
            {
                case RelayErrorRetry.None:
                    this.rbPatchNotOnDistroRetryNever.Checked = true;
                    break;
                case RelayErrorRetry.AfterReboot:
                    this.rbDistroAfterReboot.Checked = true;
                    break;
                default:
                    this.rbDistroRebootAndMinutes.Checked = true;
                    break;
            }

            // The server list is awaited after the template values are applied, so those controls
            // already show the template when the combo box is filled.
            var distributionServers = await DistributionServerController.FindAllServersAsync(CancellationToken.None).ConfigureAwait(true);

            this.PopulateDistributionServers(distributionServers);

            // The handlers are attached only after the controls and the combo box selection have
            // been set. As a result, loading does not raise these change handlers.
            this.chkUseDSByRange.CheckedChanged += this.DistributionServerConfigChanged;
            this.chkUseDSSpecific.CheckedChanged += this.ChkUseSpecificServerCheckStateChanged;
            this.rbDsConsolePush.CheckedChanged += this.UseDsCheckedChanged;
            this.rbUseDistroServer.CheckedChanged += this.UseDsCheckedChanged;
            this.cmbDistroServers.SelectedValueChanged += this.DistributionServerConfigChanged;
            this.SetInitialDistributionServerControlStates();

            // Runs once the handlers and initial control states are in place, so the preview
            // reflects the loaded template.
            await this.UpdateDistributionServerPreviewSummaryAsync().ConfigureAwait(true);
        }

        /// <summary>
        /// Handles the initial bind of the data presented on the Email Options tab.
        /// </summary>
        private void LoadEmailSettingsInternal(IList<EmailRecipient> details)
        {
            // Initial setup for Email Notifications
            this.emailOptions.BindOwner(_deploymentTemplate.Details);

            // Bind the recipients and the available reports.
            this.emailOptions.Bind(details, ReportPresenter.GetWindowsDeploymentReports());

            // No close button.
            this.emailOptions.HideCloseButton();
        }

        /// <summary>
        /// A missing `HoursTillAutoEmail` shows as 0. `SetAllowDialogInfo` receives the saved
        /// `ShowDialog` value directly, rather than waiting on the checkbox state.
        /// </summary>
        private void LoadGeneralSettings()
        {
            this.chkSQL.Checked = _deploymentTemplate.ShutdownSql;
            this.chkIIS.Checked = _deploymentTemplate.ShutdownIis;
            this.txtName.Text = _deploymentTemplate.Name;
            this.txtDescription.Text = _deploymentTemplate.Description;
            this.numHoursUntilEmail.Value = _deploymentTemplate.HoursTillAutoEmail.GetValueOrDefault();
            this.chkShowDialog.Checked = _deploymentTemplate.ShowDialog;
            this.SetAllowDialogInfo(_deploymentTemplate.ShowDialog);
            this.txtRemoteDialogTitle.Text = _deploymentTemplate.DialogTitle;
            this.txtRemoteDialogCaption.Text = _deploymentTemplate.DialogCaption;
            this.chkAutomaticallyCleanupPatches.Checked = _deploymentTemplate.RemoveTempFiles;
            this.chkPingBackMessages.Checked = _deploymentTemplate.PatchPushTrackerMessages;
        }

        /// <summary>
        /// Each limit's checkbox reflects whether the template value exists. When the value is
        /// null, the checkbox is cleared and the numeric editor keeps whatever value it already
        /// had.
        /// </summary>
        private void LoadOfflineVirtualMachine()
        {
            this.chkTakePreDepSnapshot.Checked = _deploymentTemplate.TakePreDeploymentSnapshots;
            this.chkTakePostDepSnapshot.Checked = _deploymentTemplate.TakePostDeploymentSnapshots;

            this.chkEnableMaxSnapshots.Checked = _deploymentTemplate.MaxSnapshotCount.HasValue;
            if (this.chkEnableMaxSnapshots.Checked)
            {
                if (_deploymentTemplate.MaxSnapshotCount.HasValue)
                {
                    this.numMaxSnapshots.Value = _deploymentTemplate.MaxSnapshotCount.Value;
                }
            }

            this.chkEnableOldestSnapshot.Checked = _deploymentTemplate.OldestSnapshotInDays.HasValue;
            if (this.chkEnableOldestSnapshot.Checked)
            {
                if (_deploymentTemplate.OldestSnapshotInDays.HasValue)
                {
                    this.numOldestSnapshot.Value = _deploymentTemplate.OldestSnapshotInDays.Value;
                }
            }
        }

        /// <summary>
        /// The post-deployment variant shows all three force-reboot choices, the reboot-when
        /// schedule and the power state options. It then maps the stored `RebootAfterWhen` onto a
        /// `RebootAction` and `ScheduleType` pair.
        /// </summary>
        private void LoadPostDeployRebootSettings()
        {
            // post deploy choices are: no reboot, reboot always, reboot after maximum.
            this._postInstallRebootOptions.ForceRebootOptions.ShowAlways = true;
            // Unlike the pre-deployment variant, "when required" is offered here, so
            // `ImmediatelyNoTimeout` has a visible choice to map to.
            this._postInstallRebootOptions.ForceRebootOptions.ShowNever = true;
            this._postInstallRebootOptions.ForceRebootOptions.ShowWhenRequired = true;
            this._postInstallRebootOptions.ForceRebootOptions.TextNever = FormResources.DoNotRebootAfterDeployment;
            this._postInstallRebootOptions.ForceRebootOptions.TextAlways = FormResources.RebootAfterDeployment;
            this._postInstallRebootOptions.ForceRebootOptions.TextWhenRequired = FormResources.RebootWhenNeeded;
            this._postInstallRebootOptions.RebootWhenOptions.ShowRebootWhen = true;
            this._postInstallRebootOptions.RebootWhenOptions.TextImmediately = FormResources.RebootImmediately;

            // show power state options.
            this._postInstallRebootOptions.PowerStateOptions.ShowTargetPowerStateOptions = true;
            this._postInstallRebootOptions.PowerStateOptions.PowerStateText = FormResources.PowerAction;

            switch (_deploymentTemplate.RebootAfterWhen)
            {
                // `ImmediatelyNoTimeout` sets only the action. `ScheduleType` and `RebootWhenTime`
                // keep whatever the options object already held.
                case RebootWhenOption.ImmediatelyNoTimeout:
                    // Reboot Immediately, reboot at specified time?
                    this._postInstallRebootOptions.ForceRebootOptions.RebootAction = RebootAction.RebootWhenRequired;
                    break;
                // A specified latest time becomes a one-time schedule. `RebootWhenTime` is left
                // unchanged in this case.
                case RebootWhenOption.LatestSpecifiedTime:
                    // Reboot within a timeframe, reboot at specified time?
                    this._postInstallRebootOptions.ForceRebootOptions.RebootAction = RebootAction.RebootAlways;
                    this._postInstallRebootOptions.RebootWhenOptions.ScheduleType = ScheduleType.OneTime;
                    break;
                // Only the daily and weekly variants copy `RebootAfterEarliestTime`, falling back
                // to `_tomorrow` when it is null.
                case RebootWhenOption.Daily:
                    // Reboot within a timeframe, reboot daily?
                    this._postInstallRebootOptions.ForceRebootOptions.RebootAction = RebootAction.RebootAlways;
                    this._postInstallRebootOptions.RebootWhenOptions.ScheduleType = ScheduleType.Daily;

                    // Set default date to tomorrow at 23:00 (11:00 pm)
                    this._postInstallRebootOptions.RebootWhenOptions.RebootWhenTime = _deploymentTemplate.RebootAfterEarliestTime.HasValue ? _deploymentTemplate.RebootAfterEarliestTime.GetValueOrDefault() : _tomorrow;
                    break;
                case RebootWhenOption.Weekly:
                    // Reboot within a timeframe, reboot weekly?
                    this._postInstallRebootOptions.ForceRebootOptions.RebootAction = RebootAction.RebootAlways;
                    this._postInstallRebootOptions.RebootWhenOptions.ScheduleType = ScheduleType.Weekly;

                    // Set default date to tomorrow at 23:00 (11:00 pm)
                    this._postInstallRebootOptions.RebootWhenOptions.RebootWhenTime = _deploymentTemplate.RebootAfterEarliestTime.HasValue ? _deploymentTemplate.RebootAfterEarliestTime.GetValueOrDefault() : _tomorrow;
                    break;
                // The "maximum elapsed" options map to `RebootNever`. The schedule type then tells
                // whether a daily or weekly window also applies.
                case RebootWhenOption.MaximumElapsedTime:
                    // Reboot at maximum, reboot immediately?
                    this._postInstallRebootOptions.ForceRebootOptions.RebootAction = RebootAction.RebootNever;
                    this._postInstallRebootOptions.RebootWhenOptions.ScheduleType = ScheduleType.OneTime;
                    break;
                case RebootWhenOption.MaximumElapsedTimeOrDaily:
                    // Reboot at maximum, reboot daily?
                    this._postInstallRebootOptions.ForceRebootOptions.RebootAction = RebootAction.RebootNever;
                    this._postInstallRebootOptions.RebootWhenOptions.ScheduleType = ScheduleType.Daily;

                    // Set default date to tomorrow at 23:00 (11:00 pm)
                    this._postInstallRebootOptions.RebootWhenOptions.RebootWhenTime = _deploymentTemplate.RebootAfterEarliestTime.HasValue ? _deploymentTemplate.RebootAfterEarliestTime.GetValueOrDefault() : _tomorrow;
                    break;
                // A `RebootAfterWhen` value outside these cases sets neither the action nor the
                // schedule type, leaving the options object's previous values.
                case RebootWhenOption.MaximumElapsedTimeOrWeekly:
                    // Reboot at maximum, reboot weekly?
                    this._postInstallRebootOptions.ForceRebootOptions.RebootAction = RebootAction.RebootNever;
                    this._postInstallRebootOptions.RebootWhenOptions.ScheduleType = ScheduleType.Weekly;

                    // Set default date to tomorrow at 23:00 (11:00 pm)
                    this._postInstallRebootOptions.RebootWhenOptions.RebootWhenTime = _deploymentTemplate.RebootAfterEarliestTime.HasValue ? _deploymentTemplate.RebootAfterEarliestTime.GetValueOrDefault() : _tomorrow;
                    break;
            }

            this._postInstallRebootOptions.PowerStateOptions.TargetPowerState = _deploymentTemplate.TargetPowerState;

            // Missing maximum or extension minutes become 0. The extension minutes are cast to int
            // for the control.
            this._postInstallRebootOptions.InteractionOptions.AfterMaximumMinutes = _deploymentTemplate.RebootAfterMaxMinutes.GetValueOrDefault();
            // `RebootAfterSafeOptions` is a bit set, and each permission is true when its flag's
            // bit is present. For example, `CancelReboot` combined with `ExtendReboot` allows
            // cancel and extension but not a timeout cancel.
            this._postInstallRebootOptions.InteractionOptions.AllowCancelReboot = (_deploymentTemplate.RebootAfterSafeOptions & RebootInteractionOptions.CancelReboot) != 0;
            this._postInstallRebootOptions.InteractionOptions.AllowCancelTimeout = (_deploymentTemplate.RebootAfterSafeOptions & RebootInteractionOptions.CancelTimeout) != 0;
            this._postInstallRebootOptions.InteractionOptions.AllowExtension = (_deploymentTemplate.RebootAfterSafeOptions & RebootInteractionOptions.ExtendReboot) != 0;
            this._postInstallRebootOptions.InteractionOptions.CountdownTimerStartMinutes = _deploymentTemplate.RebootAfterInitialMinutes;
            this._postInstallRebootOptions.InteractionOptions.ExtensionIncrementMinutes = (int)_deploymentTemplate.RebootAfterExtendMinutes.GetValueOrDefault();
            // Without a stored latest time, the interaction time defaults to ten minutes after
            // `_tomorrow`, and the dialog shows for 60 seconds when no value is stored.
            this._postInstallRebootOptions.InteractionOptions.InteractionTime = _deploymentTemplate.RebootAfterLatestTime.HasValue ? _deploymentTemplate.RebootAfterLatestTime.GetValueOrDefault() : _tomorrow.AddMinutes(10);
            this._postInstallRebootOptions.InteractionOptions.ShutdownDialogDisplaySeconds = _deploymentTemplate.RebootAfterDialogSeconds ?? 60;

            // A stored latest time takes priority over maximum minutes. Maximum minutes count only
            // when they are greater than zero. For example, a null latest time with 0 maximum
            // minutes falls through to plain `InteractiveSafe`.
            if (_deploymentTemplate.RebootAfterLatestTime.HasValue)
            {
                // Set to specific date and time
                this._postInstallRebootOptions.InteractionOptions.InteractionType = InteractionType.SpecificTime;
            }
            else if (_deploymentTemplate.RebootAfterMaxMinutes.HasValue && _deploymentTemplate.RebootAfterMaxMinutes.Value > 0)
            {
                // set to interactive safe, with a maximum value
                this._postInstallRebootOptions.InteractionOptions.InteractionType = InteractionType.InteractiveSafeWithMaximumMinutes;
            }
            else
            {
                // fine ... set to interactive safe
                this._postInstallRebootOptions.InteractionOptions.InteractionType = InteractionType.InteractiveSafe;
            }

            // Bind the options to the control.
            this.postRebootControl.Bind(this._postInstallRebootOptions);
        }

        /// <summary>
        /// The pre-deployment variant hides the "when required" choice, the power state options and
        /// the schedule. Only the reboot action and its interaction settings remain editable.
        /// </summary>
        private void LoadPreDeployRebootSettings()
        {
            // pre deploy choices are: no reboot, reboot always, reboot after maximum.
            this._preInstallRebootOptions.ForceRebootOptions.ShowAlways = true;
            this._preInstallRebootOptions.ForceRebootOptions.ShowNever = true;
            this._preInstallRebootOptions.ForceRebootOptions.ShowWhenRequired = false;
            this._preInstallRebootOptions.ForceRebootOptions.TextNever = FormResources.DoNotRebootBeforeDeployment;
            this._preInstallRebootOptions.ForceRebootOptions.TextAlways = FormResources.RebootBeforeDeployment;
            // An empty label goes with the hidden choice. Even so, `ImmediatelyNoTimeout` below
            // still maps to `RebootWhenRequired`.
            this._preInstallRebootOptions.ForceRebootOptions.TextWhenRequired = string.Empty;

            // hide power state options.
            this._preInstallRebootOptions.PowerStateOptions.ShowTargetPowerStateOptions = false;

            // hide reboot when options.
            this._preInstallRebootOptions.RebootWhenOptions.ShowRebootWhen = false;
            this._preInstallRebootOptions.RebootWhenOptions.TextImmediately = string.Empty;
            // The hidden schedule still receives a time, `RebootBeforeLatestTime` or `_tomorrow`,
            // so the options object holds a date.
            this._preInstallRebootOptions.RebootWhenOptions.RebootWhenTime = _deploymentTemplate.RebootBeforeLatestTime.HasValue ? _deploymentTemplate.RebootBeforeLatestTime.GetValueOrDefault() : _tomorrow;

            // Daily, weekly and specified-time options all collapse to `RebootAlways`, and the
            // three maximum-elapsed options all collapse to `RebootNever`. Values outside these
            // cases leave the action unchanged.
            switch (_deploymentTemplate.RebootBeforeWhen)
            {
                case RebootWhenOption.ImmediatelyNoTimeout:
                    // Reboot Immediately, reboot at specified time?
                    this._preInstallRebootOptions.ForceRebootOptions.RebootAction = RebootAction.RebootWhenRequired;
                    break;
                case RebootWhenOption.LatestSpecifiedTime:
                case RebootWhenOption.Daily:
                case RebootWhenOption.Weekly:
                    this._preInstallRebootOptions.ForceRebootOptions.RebootAction = RebootAction.RebootAlways;
                    break;
                case RebootWhenOption.MaximumElapsedTime:
                case RebootWhenOption.MaximumElapsedTimeOrDaily:
                case RebootWhenOption.MaximumElapsedTimeOrWeekly:
                    this._preInstallRebootOptions.ForceRebootOptions.RebootAction = RebootAction.RebootNever;
                    break;
            }

            this._preInstallRebootOptions.InteractionOptions.AfterMaximumMinutes = _deploymentTemplate.RebootBeforeMaxMinutes.GetValueOrDefault();
            this._preInstallRebootOptions.InteractionOptions.AllowCancelReboot = (_deploymentTemplate.RebootBeforeSafeOptions & RebootInteractionOptions.CancelReboot) != 0;
            this._preInstallRebootOptions.InteractionOptions.AllowCancelTimeout = (_deploymentTemplate.RebootBeforeSafeOptions & RebootInteractionOptions.CancelTimeout) != 0;
            this._preInstallRebootOptions.InteractionOptions.AllowExtension = (_deploymentTemplate.RebootBeforeSafeOptions & RebootInteractionOptions.ExtendReboot) != 0;
            // Unlike the post-deployment path, the pre-deployment countdown start is nullable
            // here, and null becomes 0.
            this._preInstallRebootOptions.InteractionOptions.CountdownTimerStartMinutes = _deploymentTemplate.RebootBeforeInitialMinutes.GetValueOrDefault();
            this._preInstallRebootOptions.InteractionOptions.ExtensionIncrementMinutes = (int)_deploymentTemplate.RebootBeforeExtendMinutes.GetValueOrDefault();
            // The default interaction time here is `_tomorrow` itself, with no ten-minute offset.
            this._preInstallRebootOptions.InteractionOptions.InteractionTime = _deploymentTemplate.RebootBeforeLatestTime.HasValue ? _deploymentTemplate.RebootBeforeLatestTime.GetValueOrDefault() : _tomorrow;
            this._preInstallRebootOptions.InteractionOptions.ShutdownDialogDisplaySeconds = _deploymentTemplate.RebootBeforeDialogSeconds ?? 60;

            // Uses the same priority as the post-deployment path: a specific time first, then
            // positive maximum minutes, then `InteractiveSafe`.
            if (_deploymentTemplate.RebootBeforeLatestTime.HasValue)
            {
                // Set to specific date and time
                this._preInstallRebootOptions.InteractionOptions.InteractionType = InteractionType.SpecificTime;
            }
            else if (_deploymentTemplate.RebootBeforeMaxMinutes.HasValue && _deploymentTemplate.RebootBeforeMaxMinutes.Value > 0)
            {
                // set to interactive safe, with a maximum value
                this._preInstallRebootOptions.InteractionOptions.InteractionType = InteractionType.InteractiveSafeWithMaximumMinutes;
            }
            else
            {
                // fine ... set to interactive safe
                this._preInstallRebootOptions.InteractionOptions.InteractionType = InteractionType.InteractiveSafe;
            }

            // Bind the options to the control.
            this.preRebootControl.Bind(this._preInstallRebootOptions);
        }

        /// <summary>
        /// The synchronous loaders finish before this method returns. Only the distribution server
        /// step is asynchronous, and its task is handed back to the caller.
        /// </summary>
        private Task LoadTemplateAsync()
        {
            // General
            this.LoadGeneralSettings();

            // Pre-Deployment
            this.LoadPreDeployRebootSettings();

            // Post-Deployment
            this.LoadPostDeployRebootSettings();

            this.LoadOfflineVirtualMachine();

            // Distribution Servers
            return this.LoadDistributionServersSettingsAsync();
        }

        /// <summary>
        /// `BeginUpdate` and `EndUpdate` bracket the refill so the combo box redraws once. Servers
        /// are added in logical name order.
        /// </summary>
        private void PopulateDistributionServers(IReadOnlyCollection<DistributionServer> distroServers)
        {
            this.cmbDistroServers.BeginUpdate();
            this.cmbDistroServers.ClearItems();

            if (distroServers.Count > 0)
            {
                foreach (DistributionServer ds in distroServers
                    .OrderBy(s => s.Name, LogicalStringComparer.Default))
                {
                    // `Add` returns the position of the new item, so the selection lands on the
                    // server whose `Id` matches `SpecificDistributionServerId`, even after
                    // sorting.
                    var index = this.cmbDistroServers.Items.Add(new DistributionServerItem(ds));
                    if (ds.Id == _deploymentTemplate.SpecificDistributionServerId)
                    {
                        this.cmbDistroServers.SelectedIndex = index;
                    }
                }
            }

            // An empty server list disables the combo box. This replaces the enabled state set
            // from `rbUseDistroServer` before the list was fetched.
            this.cmbDistroServers.Enabled = distroServers.Count > 0;
            this.cmbDistroServers.EndUpdate();
        }

        /// <summary>
        /// An empty collection shows the `NoItem` resource. Otherwise each policy name is shown
        /// through `FormatNameWithNewLines`.
        /// </summary>
        private void PopulateUsedByPolicies(IReadOnlyCollection<INamedEntity> policies)
        {
            this.lbPolicies.Text = null;
            this.lbPolicies.Text = policies.Count > 0 ? policies.FormatNameWithNewLines() : FormResources.NoItem;
        }

        /// <summary>
        /// Rebinds the grid to `_customActions`, then either selects `viewItem` or clears the
        /// selection when it is null.
        /// </summary>
        private void RefreshCustomActions(CustomActionItem viewItem)
        {
            this.gdCustomActions.BindWithBestFit(_customActions);

            if (viewItem == null)
            {
                this.gvCustomActions.ClearSelection();
            }
            else
            {
                this.gdCustomActions.Select<int, CustomActionItem>(viewItem);
            }

            // The selection handler is called directly, so whatever it updates follows the new
            // binding and selection even if the grid raises no selection event.
            this.TlCustomActionsSelectionChanged(this, EventArgs.Empty);
        }

        private void RemoveTabPage(XtraTabPage page)
        {
            this.navDeployTemplate.RemovePage(page);
        }

        /// <summary>
        ///  Handle clicking on the Reports grid.
        /// </summary>
        private async void ReportConfigOnNewContactClick(object sender, EventArgs e)
        {
            // `async void` is used because this is an event handler. A null result from the
            // presenter leaves the recipients unchanged.
            var contacts = await RecipientPresenter.NewContactAsync(this).ConfigureAwait(true);

            if (contacts != null)
            {
                this.emailOptions.SetRecipients(contacts);
            }
        }

        /// <summary>
        ///  Handle clicking on the Reports grid.
        /// </summary>
        private async void ReportConfigOnPropertiesClick(object sender, EventArgs e)
        {
            // The currently selected contact is passed for editing. A non-null result is passed on
            // to `ContactsReceived` rather than replacing the recipients directly.
            var contacts = await RecipientPresenter.EditPropertiesAsync(this, this.emailOptions.SelectedContact).ConfigureAwait(true);
            if (contacts != null)
            {
                this.ContactsReceived(contacts);
            }
        }

        /// <summary>
        /// When distribution servers are not used, every dependent field is reset: flags false,
        /// server id and stagger minutes null, and the error option `None`. A later load therefore
        /// shows a stagger of 1.
        /// </summary>
        private void SaveDistroServerTab()
        {
            // These two options are linked.  The left list of distro servers is disabled if you choose to push.
            var useDistro = this.rbUseDistroServer.Checked;
            _deploymentTemplate.UseDistributionServers = useDistro;
            _deploymentTemplate.UseDistributionServerByIPRange = useDistro && this.chkUseDSByRange.Checked;
            _deploymentTemplate.UseSpecificDistributionServer = useDistro && this.chkUseDSSpecific.Checked;

            if (useDistro && this.chkUseDSSpecific.Checked)
            {
                // When the specific option is checked but nothing is selected, `item` is null and
                // the stored id becomes null.
                var item = this.cmbDistroServers.SelectedItem as DistributionServerItem;
                _deploymentTemplate.SpecificDistributionServerId = item?.Id;
            }
            else
            {
                _deploymentTemplate.SpecificDistributionServerId = null;
            }

            _deploymentTemplate.DistributionServerStaggerStarts = useDistro && this.chkStaggerStarts.Checked;
            // The editor value is cast to a nullable int, so fractional minutes are truncated. For
            // example, 2.7 is stored as 2.
            _deploymentTemplate.DistributionServerStaggerMinutes = useDistro ? (int?)this.numStaggerMinutes.Value : null;
            _deploymentTemplate.UseVendorSite = useDistro && this.chkUseVendorSite.Checked;

            // The "never retry" radio button and a disabled distribution server both store `None`.
            // Any other radio state falls to `AfterRebootAndMinutesElapsed`.
            if (!useDistro)
            {
                _deploymentTemplate.DistributionServerErrorOption = RelayErrorRetry.None;
            }
            else if (this.rbPatchNotOnDistroRetryNever.Checked)
            {
                _deploymentTemplate.DistributionServerErrorOption = RelayErrorRetry.None;
            }
            else if (this.rbDistroAfterReboot.Checked)
            {
                _deploymentTemplate.DistributionServerErrorOption = RelayErrorRetry.AfterReboot;
            }
            else
            {
                _deploymentTemplate.DistributionServerErrorOption = RelayErrorRetry.AfterRebootAndMinutesElapsed;
            }
        }

        /// <summary>
        /// The email hours are clamped to 0–100 and written back to the control before saving. For
        /// example, 150 becomes 100 and -5 becomes 0.
        /// </summary>
        private void SaveGeneralTab()
        {
            if (this.numHoursUntilEmail.Value < 0)
            {
                this.numHoursUntilEmail.Value = 0;
            }
            else if (this.numHoursUntilEmail.Value > 100)
            {
                this.numHoursUntilEmail.Value = 100;
            }

            _deploymentTemplate.HoursTillAutoEmail = (int)this.numHoursUntilEmail.Value;
            _deploymentTemplate.ShutdownSql = this.chkSQL.Checked;
            _deploymentTemplate.ShutdownIis = this.chkIIS.Checked;
            _deploymentTemplate.PatchPushTrackerMessages = this.chkPingBackMessages.Checked;
            _deploymentTemplate.RemoveTempFiles = this.chkAutomaticallyCleanupPatches.Checked;
            _deploymentTemplate.ShowDialog = this.chkShowDialog.Checked;
            // Double quotes in the dialog texts are replaced with single quotes and surrounding
            // spaces are trimmed. For example, ` Say "hi" ` is stored as `Say 'hi'`. `txtName` and
            // `txtDescription` are not read here.
            _deploymentTemplate.DialogTitle = this.txtRemoteDialogTitle.Text.Replace("\"", "'").Trim();
            _deploymentTemplate.DialogCaption = this.txtRemoteDialogCaption.Text.Replace("\"", "'").Trim();
        }

        /// <summary>
        /// `_revisedTheTemplate` is set and policies are notified only after `Save` returns. If
        /// `Save` throws, neither step happens.
        /// </summary>
        private void SaveInternal(PolicyComponentSaveOption result, IReadOnlyCollection<Policy> affectedPolicies)
        {
            _deploymentTemplate.Save();
            _revisedTheTemplate = true;
            PolicyChangePresenter.Notify(affectedPolicies, result);
        }

        /// <summary>
        /// Persist the offline virtual machine tab info before the modeler is closed.
        /// </summary>
        private void SaveOfflineVirtualMachineTab()
        {
            // The snapshot flags are copied as is. Each limit is stored only while its enabling
            // checkbox is checked and is cleared to null otherwise.
            _deploymentTemplate.TakePreDeploymentSnapshots = this.chkTakePreDepSnapshot.Checked;
            _deploymentTemplate.TakePostDeploymentSnapshots = this.chkTakePostDepSnapshot.Checked;

            if (this.chkEnableMaxSnapshots.Checked)
            {
                // The numeric editor value is stored as a byte, matching the nullable byte fields
                // read back in `LoadOfflineVirtualMachine`.
                _deploymentTemplate.MaxSnapshotCount = (byte)this.numMaxSnapshots.Value;
            }
            else
            {
                _deploymentTemplate.MaxSnapshotCount = null;
            }

            if (this.chkEnableOldestSnapshot.Checked)
            {
                _deploymentTemplate.OldestSnapshotInDays = (byte)this.numOldestSnapshot.Value;
            }
            else
            {
                _deploymentTemplate.OldestSnapshotInDays = null;
            }
        }
    }
}
