/*
 * Copies the editor's reboot tabs into the deployment template and runs the guarded save:
 * validation, a prompt about dependent policies, a reserved-name check, then the tab savers inside
 * MultiUserPresenter.TrySave. It also keeps the distribution-server controls, custom-action
 * buttons and tab set in step with user choices and client permissions. The two reboot savers each
 * collapse an action, a schedule and interaction flags into the template's packed fields.
 * UpdateDistributionServerPreviewSummaryAsync rebuilds the preview text and sets the shared
 * _currentDsConfigWillFail flag. Dispose detaches the grid handlers that this class wires up.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Views.Base;
using MELRERO.Core;
using MELRERO.Data.Protect;
using MELRERO.Data.Protect.Deployments;
using MELRERO.Data.Protect.DistributionServers;
using MELRERO.Data.Protect.Patches;
using MELRERO.Data.Protect.Policies;
using MELRERO.Data.Services;
using MELRERO.Engines.Catalog;
using MELRERO.Licensing.Lea;
using MELRERO.Licensing.Protect;
using DistributionServerController = MELRERO.UI.Controllers.Configuration.DistributionServerController;
using PropertiesController = MELRERO.UI.Controllers.Configuration.PropertiesController;
using MELRERO.UI.Controllers;
using MELRERO.UI.Controllers.Deploy;
using MELRERO.UI.UserControls;
using MELRERO.UI.BrandingResources;
using MELRERO.Protect.Forms.DistributionServers;

namespace MELRERO.Protect.Forms.Deploy
{
    public sealed partial class DeploymentTemplateEditor : STForm
    {
        private void SavePostInstallRebootTab()
		{
            // Called before any option is read, so the values read below come after the control
            // has committed its edits.
            postRebootControl.CommitChanges();
			
			// Action and schedule collapse into one RebootWhenOption. For example, RebootWarnUser
			// with FromTime gives RebootSafeTime, with RebootWhenTime as the earliest time. An
			// action or schedule value not listed here leaves both fields as they were.
			switch (_postInstallRebootOptions.ForceRebootOptions.RebootAction)
			{
				case RebootAction.DontReboot:
					this._deploymentTemplate.RebootAfterWhen = RebootWhenOption.RebootNever;
					this._deploymentTemplate.RebootAfterEarliestTime = null;
					break;

				case RebootAction.RebootNoMessage:
					// Immediately clears the earliest time. FromTime and WithinTimeSpan both store
					// RebootWhenTime and differ only in the RebootWhenOption chosen.
					switch (this._postInstallRebootOptions.RebootWhenOptions.ScheduleType)
					{
						case ScheduleType.Immediately:
							this._deploymentTemplate.RebootAfterWhen = RebootWhenOption.RebootImmediate;
							this._deploymentTemplate.RebootAfterEarliestTime = null;
							break;

						case ScheduleType.FromTime:
							this._deploymentTemplate.RebootAfterWhen = RebootWhenOption.RebootTime;
							this._deploymentTemplate.RebootAfterEarliestTime =
								this._postInstallRebootOptions.RebootWhenOptions.RebootWhenTime;
							break;

						case ScheduleType.WithinTimeSpan:
							this._deploymentTemplate.RebootAfterWhen = RebootWhenOption.RebootTimeSpan;
							this._deploymentTemplate.RebootAfterEarliestTime =
								this._postInstallRebootOptions.RebootWhenOptions.RebootWhenTime;
							break;
					}
					break;

				case RebootAction.RebootWarnUser:
					switch (this._postInstallRebootOptions.RebootWhenOptions.ScheduleType)
					{
						case ScheduleType.Immediately:
							this._deploymentTemplate.RebootAfterWhen = RebootWhenOption.RebootSafeImmediate;
							this._deploymentTemplate.RebootAfterEarliestTime = null;
							break;

						case ScheduleType.FromTime:
							this._deploymentTemplate.RebootAfterWhen = RebootWhenOption.RebootSafeTime;
							this._deploymentTemplate.RebootAfterEarliestTime =
								this._postInstallRebootOptions.RebootWhenOptions.RebootWhenTime;
							break;

						case ScheduleType.WithinTimeSpan:
							this._deploymentTemplate.RebootAfterWhen = RebootWhenOption.RebootSafeTimeSpan;
							this._deploymentTemplate.RebootAfterEarliestTime =
								this._postInstallRebootOptions.RebootWhenOptions.RebootWhenTime;
							break;
					}
					break;
			}

			this._deploymentTemplate.TargetPowerState = this._postInstallRebootOptions.PowerStateOptions.TargetPowerState;
			// Reset to None before the flags are OR-ed in, so a flag turned off since the last
			// save does not survive. With AllowCancelReboot and AllowExtension set, the result is
			// CancelReboot | ExtendReboot.
			this._deploymentTemplate.RebootAfterSafeOptions = RebootInteractionOptions.None;
			if (this._postInstallRebootOptions.InteractionOptions.AllowCancelReboot)
			{
				this._deploymentTemplate.RebootAfterSafeOptions |= RebootInteractionOptions.CancelReboot;
			}

			if (this._postInstallRebootOptions.InteractionOptions.AllowCancelTimeout)
			{
				this._deploymentTemplate.RebootAfterSafeOptions |= RebootInteractionOptions.CancelTimeout;
			}

			if (this._postInstallRebootOptions.InteractionOptions.AllowExtension)
			{
				this._deploymentTemplate.RebootAfterSafeOptions |= RebootInteractionOptions.ExtendReboot;
			}

			// This value is provisional: for every InteractionType handled below, the switch sets
			// RebootAfterMaxMinutes again.
			this._deploymentTemplate.RebootAfterMaxMinutes =
				(short)((int?)this._postInstallRebootOptions.InteractionOptions.AfterMaximumMinutes);
			this._deploymentTemplate.RebootAfterInitialMinutes = (short)this._postInstallRebootOptions.InteractionOptions.CountdownTimerStartMinutes;
			this._deploymentTemplate.RebootAfterDialogSeconds = (short?)this._postInstallRebootOptions.InteractionOptions.ShutdownDialogDisplaySeconds;
			this._deploymentTemplate.RebootAfterExtendMinutes =
				(short?)this._postInstallRebootOptions.InteractionOptions.ExtensionIncrementMinutes;
			// The interaction type decides which limit survives. LatestTime keeps the time and
			// zeroes max minutes. AfterMaximumMinutes clears the time. Countdown clears both and
			// replaces all flags with IndefiniteCountdown, discarding the cancel and extend flags
			// set above, so this switch must run after them.
			switch (this._postInstallRebootOptions.InteractionOptions.InteractionType)
			{
				case InteractionType.LatestTime:
					this._deploymentTemplate.RebootAfterLatestTime =
						this._postInstallRebootOptions.InteractionOptions.InteractionTime;
					this._deploymentTemplate.RebootAfterMaxMinutes = 0;
					break;

				case InteractionType.AfterMaximumMinutes:
					this._deploymentTemplate.RebootAfterLatestTime = null;
					this._deploymentTemplate.RebootAfterMaxMinutes =
						(short)((int?)this._postInstallRebootOptions.InteractionOptions.AfterMaximumMinutes);
					break;

				case InteractionType.Countdown:
					this._deploymentTemplate.RebootAfterLatestTime = null;
					this._deploymentTemplate.RebootAfterMaxMinutes = 0;
					this._deploymentTemplate.RebootAfterSafeOptions = RebootInteractionOptions.IndefiniteCountdown;
					break;
			}
		}

		private void SavePreInstallRebootTab()
		{
            preRebootControl.CommitChanges();
            // Pre-install reboots have no schedule, only immediate variants. Only DontReboot
            // clears RebootBeforeLatestTime here; the other actions leave it for the interaction
            // switch below.
            switch (this._preInstallRebootOptions.ForceRebootOptions.RebootAction)
			{
				case RebootAction.DontReboot:
					this._deploymentTemplate.RebootBeforeWhen = RebootWhenOption.RebootNever;
					this._deploymentTemplate.RebootBeforeLatestTime = null;
					break;

				case RebootAction.RebootNoMessage:
					this._deploymentTemplate.RebootBeforeWhen = RebootWhenOption.RebootImmediate;
					break;

				case RebootAction.RebootWarnUser:
					this._deploymentTemplate.RebootBeforeWhen = RebootWhenOption.RebootSafeImmediate;
					break;
			}

			// Same reset-then-OR pattern as the post-install tab, so stale flags from an earlier
			// save are dropped.
			this._deploymentTemplate.RebootBeforeSafeOptions = RebootInteractionOptions.None;
			if (this._preInstallRebootOptions.InteractionOptions.AllowCancelReboot)
			{
				this._deploymentTemplate.RebootBeforeSafeOptions |= RebootInteractionOptions.CancelReboot;
			}

			if (this._preInstallRebootOptions.InteractionOptions.AllowCancelTimeout)
			{
				this._deploymentTemplate.RebootBeforeSafeOptions |= RebootInteractionOptions.CancelTimeout;
			}

			if (this._preInstallRebootOptions.InteractionOptions.AllowExtension)
			{
				this._deploymentTemplate.RebootBeforeSafeOptions |= RebootInteractionOptions.ExtendReboot;
			}

			this._deploymentTemplate.RebootBeforeMaxMinutes =
				(short)((int?)this._preInstallRebootOptions.InteractionOptions.AfterMaximumMinutes);
			this._deploymentTemplate.RebootBeforeInitialMinutes =
				(short)this._preInstallRebootOptions.InteractionOptions.CountdownTimerStartMinutes;
			this._deploymentTemplate.RebootBeforeExtendMinutes =
				(short?)this._preInstallRebootOptions.InteractionOptions.ExtensionIncrementMinutes;
			this._deploymentTemplate.RebootBeforeDialogSeconds =
				(short?)this._preInstallRebootOptions.InteractionOptions.ShutdownDialogDisplaySeconds;
			// Runs after the flags and minute fields for the same reason as the post-install
			// switch: Countdown overwrites the flags and zeroes max minutes.
			switch (this._preInstallRebootOptions.InteractionOptions.InteractionType)
			{
				case InteractionType.LatestTime:
					this._deploymentTemplate.RebootBeforeLatestTime = this._preInstallRebootOptions.InteractionOptions.InteractionTime;
					this._deploymentTemplate.RebootBeforeMaxMinutes = 0;
					break;
				case InteractionType.AfterMaximumMinutes:
					this._deploymentTemplate.RebootBeforeLatestTime = null;
					this._deploymentTemplate.RebootBeforeMaxMinutes =
						(short)((int?)this._preInstallRebootOptions.InteractionOptions.AfterMaximumMinutes);
					break;
				case InteractionType.Countdown:
					this._deploymentTemplate.RebootBeforeLatestTime = null;
					this._deploymentTemplate.RebootBeforeMaxMinutes = 0;
					this._deploymentTemplate.RebootBeforeSafeOptions = RebootInteractionOptions.IndefiniteCountdown;
					break;
			}
		}

		/// <summary>
		/// Returns false when validation fails, when the user cancels the policy prompt, or when an
		/// editable template uses a reserved name; otherwise it returns what TrySave reports.
		/// </summary>
		private async Task<bool> SaveTemplateAsync()
		{
			if (!this.IsValid())
			{
				return false;
			}

			// None means no prompt was shown. When policies are affected, a None answer from the
			// prompt means the user cancelled.
			var decision = PolicyComponentSaveOption.None;

			// ConfigureAwait(true) resumes on the UI thread, which is needed because form controls
			// are read and prompts are shown afterwards.
			var affectedPolicies =
				await
					DeploymentTemplatesController.FindRelatedPoliciesAsync(this._deploymentTemplate.Id)
						.ConfigureAwait(true);
			if (affectedPolicies.Count > 0)
			{
				decision = UserPrompt.PolicyEntitySaveDecision(
					this,
					FormResources.DeploymentTemplateTitle,
					PropertiesController.GetApplicationName(),
					affectedPolicies);
				if (decision == PolicyComponentSaveOption.None)
				{
					return false;
				}
			}

			// Read-only templates skip copying the text fields and the reserved-name check. Name
			// and description go through Chop(255); the path goes through TrimDirectories and
			// Chop(500).
			if (!this._readOnly)
			{
                this._deploymentTemplate.Name = this.txtName.Text.Trim().Chop(255);
                this._deploymentTemplate.Description = this.txtDescription.Text.Trim().Chop(255);
                this._deploymentTemplate.SetPath(this.uxPath.Text.TrimDirectories().Chop(500));

				// The reserved-name check applies only to editable templates. A match shows the
				// duplicate-name notice and aborts before anything is written.
				if (this._deploymentTemplate.Editable && ForbiddenItemNames.DeploymentTemplates.Contains(this._deploymentTemplate.Name))
				{
					UserPrompt.DuplicateNameNotification(this, FormResources.PatchDeploymentTemplateTitle, this._deploymentTemplate.Name);
					return false;
				}
			}

            // The tab savers copy every field into the template before SaveInternal persists it
            // with the prompt decision and the affected policies, so SaveInternal must stay last.
            return MultiUserPresenter.TrySave(this, () =>
            {
                this.SaveGeneralTab();
                this.SaveDistroServerTab();
                this.SavePreInstallRebootTab();
                this.SavePostInstallRebootTab();
				this.SaveOfflineVirtualMachineTab();
				this.SaveInternal(decision, affectedPolicies);
			}, FormResources.PatchDeploymentTemplateTitle, this._deploymentTemplate.Name);
		}

		private void SetAllowDialogInfo(bool value)
		{
            this.txtRemoteDialogTitle.Enabled = value;
            this.txtRemoteDialogCaption.Enabled = value;
            this.lblRemoteDialogNotUsed.Enabled = value;
		}

		/// <summary>
		/// Used for the initial state. Besides enabling the controls, it clears the selection when
		/// no specific server applies. The combo is enabled only if it has items, so zero servers
		/// leaves it disabled even when both boxes are checked.
		/// </summary>
		private void SetInitialDistributionServerControlStates()
		{
			var pushToDistroServer = rbUseDistroServer.Checked;

			if (pushToDistroServer && chkUseDSSpecific.Checked)
			{
				cmbDistroServers.Enabled = cmbDistroServers.Items.Count > 0;
				cmbDistroServers.FindBestSelectedItem();
			}
			else
			{
				cmbDistroServers.SelectedIndex = -1;
				cmbDistroServers.Enabled = false;
			}

			// Only enable these options if pushing to a distro server
			chkUseDSByRange.Enabled = pushToDistroServer;
			chkUseDSSpecific.Enabled = pushToDistroServer;
			chkUseVendorSite.Enabled = pushToDistroServer;
			rbPatchNotOnDistroRetryNever.Enabled = pushToDistroServer;
			rbDistroRebootAndMinutes.Enabled = pushToDistroServer;
			rbDistroAfterReboot.Enabled = pushToDistroServer;
			chkStaggerStarts.Enabled = pushToDistroServer;
			// The stagger minutes are editable only when pushing to a server and staggering is
			// checked.
			numStaggerMinutes.Enabled = pushToDistroServer && chkStaggerStarts.Checked;
			lblPatchNotObtained.Enabled = pushToDistroServer;
		}

		private void SetReadOnlyView()
		{
            lcTxtName.Enabled = false;
			lcTxtDescription.Enabled = false;
			lcUxPath.Enabled = false;
			this.grpRemoteDialog.Enabled = false;
			this.grpDeploymentActions.Enabled = false;
			this.grpGeneralSettings.Enabled = false;
			this.grpRemoteDialog.Enabled = false;
			this.pnlOfflineVMs.Enabled = false;
			this.tsCustomActions.Enabled = false;
			this.gdCustomActions.Enabled = false;
			this.pnlDistroServers.Enabled = false;
			this.preRebootControl.Enabled = false;
			this.postRebootControl.Enabled = false;
		}

		/// <summary>
		/// A double-click reuses the edit button's click path, and only when the grid accepts the
		/// click and at least one row is selected.
		/// </summary>
		private void TlCustomActionsMouseDoubleClick(object sender, MouseEventArgs e)
		{
			if (!this.gdCustomActions.IsDoubleClickable(e))
			{
				return;
			}

			if (this.gvCustomActions.SelectedRowsCount > 0)
			{
				btnEditCustomAction.PerformClick();
			}
		}

		private void TlCustomActionsSelectionChanged(object sender, EventArgs e)
		{
			// Edit, copy and delete need exactly one selected action: two selected rows disable
			// all three, the same as none.
			var oneSelected = GetSelectedCustomActions().Count == 1;
			btnEditCustomAction.Enabled = oneSelected;
			btnCopyCustomAction.Enabled = oneSelected;
			btnDeleteCustomAction.Enabled = oneSelected;
		}

		/// <summary>
		/// Unlike SetInitialDistributionServerControlStates, this leaves the server selection and
		/// the item count alone. It only enables or disables controls.
		/// </summary>
		private void ToggleDistributionServerChosenState()
		{
			// Disable all DS options under "Use distribution server when..."
			var distributionServerOn = this.rbUseDistroServer.Checked;
			this.chkUseDSByRange.Enabled = distributionServerOn;
			this.chkUseDSSpecific.Enabled = distributionServerOn;
			this.chkUseVendorSite.Enabled = distributionServerOn;
			this.rbPatchNotOnDistroRetryNever.Enabled = distributionServerOn;
			this.rbDistroRebootAndMinutes.Enabled = distributionServerOn;
			this.rbDistroAfterReboot.Enabled = distributionServerOn;
			this.cmbDistroServers.Enabled = distributionServerOn && this.chkUseDSSpecific.Checked;
			this.chkStaggerStarts.Enabled = distributionServerOn;
			this.numStaggerMinutes.Enabled = distributionServerOn && this.chkStaggerStarts.Checked;
			this.lblPatchNotObtained.Enabled = distributionServerOn;
		}

		private void ToggleDistributionServerSelectorState()
		{
			// A specific server applies only when both the distribution-server option and the
			// specific-server box are checked; otherwise the selection is cleared with index -1.
			var pushToDistroServer = chkUseDSSpecific.Checked && rbUseDistroServer.Checked;

			if (pushToDistroServer)
			{
				cmbDistroServers.Enabled = cmbDistroServers.Items.Count > 0;

				// Page load has to happen before a proper selection can be done.
				cmbDistroServers.FindBestSelectedItem();
			}
			else
			{
				cmbDistroServers.SelectedIndex = -1;
				cmbDistroServers.Enabled = false;
			}
		}

		private void TxtTemplateNameTextChanged(object sender, EventArgs e)
		{
            // Keeps the template name in step while typing, with the same trim and Chop(255) used
            // at save.
            this._deploymentTemplate.Name = this.txtName.Text.Trim().Chop(255);
		}

		/// <summary>
		/// Numbers each source in the order it is tried. With range and vendor checked but not
		/// specific, the range block is 1 and vendor is 2. The flag is reset first and set true
		/// only when no source is chosen.
		/// </summary>
		private async Task UpdateDistributionServerPreviewSummaryAsync()
		{
			_currentDsConfigWillFail = false;
			txtDsPreview.Text = string.Empty;

			// Console push needs no source list, so this returns early with the flag left false.
			if (rbDsConsolePush.Checked)
			{
				txtDsPreview.Text = FormResources.ConsoleWillPushFilesToDistroServer;
				return;
			}

			// Assume no configuration for now, then
			// show the options in their order of usage...
			bool useRange = this.chkUseDSByRange.Checked;
			bool useSpecific = this.chkUseDSSpecific.Checked;
			string specificName = string.Empty;
			if (useSpecific)
			{
				var item = this.cmbDistroServers.SelectedItem as DistributionServerItem;
				specificName = item == null ? string.Empty : item.Name;
			}

			bool useVendor = this.chkUseVendorSite.Checked;

			int priority = 1;
			StringBuilder summary = new StringBuilder();
			if (useRange)
			{
				summary.AppendLine(FormResources.IPRangeDistributionServerExplanation).AppendLine();

				// NOTE: need to get all servers, and match them to ranges
				var model = await DistributionServerController.SelectAllServerDataAsync().ConfigureAwait(true);
				// Each range is paired with the full server list so the item can supply its
				// primary and secondary servers.
				var ranges = model.IPRanges
					.Select(range =>
					{
						return new DistributionServerIPRangeItem(range, model.Servers);
					})
					.ToArray();

				// Apply the range data summaries
				if (ranges.AnyFast())
				{
					summary.AppendFormat(CultureInfo.CurrentCulture, FormResources.SequenceAllApplicableIPRanges_1, priority).AppendLine();
					foreach (var item in ranges)
					{
						summary.AppendFormat(CultureInfo.CurrentCulture, FormResources.IndentRange_1, item.Range).AppendLine();
						summary.AppendFormat(CultureInfo.CurrentCulture, FormResources.IndentPrimary_1, item.Primary).AppendLine();
						summary.AppendFormat(CultureInfo.CurrentCulture, FormResources.IndentSecondary_1, item.Secondary).AppendLine();
						summary.AppendLine();
					}
				}
				else
				{
					summary.AppendFormat(CultureInfo.CurrentCulture, FormResources.SequenceNoIPRanges_1, priority).AppendLine();
				}

				priority++;
			}

			if (useSpecific)
			{
				summary.AppendFormat(CultureInfo.CurrentCulture, FormResources.SequenceSpecificDistroServer_1, priority, specificName).AppendLine();
				priority++;
			}

			if (useVendor)
			{
				summary.AppendFormat(CultureInfo.CurrentCulture, FormResources.SequenceVendor_1, priority).AppendLine();
				priority++;
			}

			// An empty summary means none of the three options was checked, because each checked
			// option appends at least one line.
			if (summary.Length == 0)
			{
				_currentDsConfigWillFail = true;
				summary.AppendLine(FormResources.CurrentDsSelectionWillFailDeploy);
			}

			txtDsPreview.Text = summary.ToString();
		}

		/// <summary>
		/// Removes the tabs the client's permissions do not allow. It then disables the
		/// custom-action buttons until a selection enables them, and the retry radios until the
		/// distribution-server state methods enable them.
		/// </summary>
		private void UpdateViewBasedOnLicense()
		{
			if (!ClientPermissions.CanModifyConfiguration)
			{
				this.RemoveTabPage(this.tpEmail);
			}

			if (!ClientPermissions.CanDeploy)
			{
				this.RemoveTabPage(this.tpPreDeployReboot);
				this.RemoveTabPage(this.tpPostDeployReboot);
				this.RemoveTabPage(this.tpCustomActions);
			}

            this.preRebootControl.SetReadOnly(ClientPermissions.CanDeploy);

            this.btnEditCustomAction.Enabled = false;
			this.btnCopyCustomAction.Enabled = false;
			this.btnDeleteCustomAction.Enabled = false;

			this.rbPatchNotOnDistroRetryNever.Enabled = false;
			this.rbDistroAfterReboot.Enabled = false;
			this.rbDistroRebootAndMinutes.Enabled = false;
		}

		/// <summary>
		/// Enabling happens synchronously before the preview is awaited, so controls react at once
		/// while the server data loads.
		/// </summary>
		private async void UseDsCheckedChanged(object sender, EventArgs e)
		{
			ToggleDistributionServerChosenState();
			await UpdateDistributionServerPreviewSummaryAsync().ConfigureAwait(true);
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// SetCanceled runs whether or not disposing is true; the managed cleanup below runs
			// only when disposing.
			SetCanceled();
			if (disposing)
			{
				StopBusyIndicator();

				// Detaches the grid handlers before the container disposes its components, so no
				// selection or click events reach this form during teardown.
				gvCustomActions.SelectionChanged -= TlCustomActionsSelectionChanged;
				gdCustomActions.MouseDoubleClick -= TlCustomActionsMouseDoubleClick;

				if (components != null)
					components.Dispose();
			}

			base.Dispose(disposing);
		}
    }
}
