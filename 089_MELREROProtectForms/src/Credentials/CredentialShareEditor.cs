/*
 * Dialog for choosing which users a credential is shared with, whether background services may use
 * it, and whether usage changes propagate. The constructor snapshots the SKIs of the users allowed
 * before editing. OnShownAsync loads one share row per user and binds the rows to the grid.
 * Ticking a row is posted straight to that row, which raises ListChanged and keeps the propagate
 * checkbox in step. Save compares the ticked SKIs with the snapshot, warns about anyone losing
 * access, and closes with OK. BuildResult then packages the ticked SKIs and both checkbox values.
 */
using MELRERO.Data.Services.Credentials;

using MELRERO.UI.Controllers.Credentials;
using MELRERO.UI.UserControls;

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace MELRERO.Protect.Forms.Credentials {

	public partial class CredentialShareEditor : STForm {

		private readonly ConcurrentFastBindingList<String, CredentialShareItem> _credentialShares;
		/// <summary>
		/// Snapshot taken once in the constructor; DeduceUsernamesLosingAccess compares the current
		/// ticks against it.
		/// </summary>
		private readonly IReadOnlyList<String> _originalAllowedUserSkis;
		private readonly ShareCredentialsInputState _state;

		private CredentialShareEditor() {
			InitializeComponent();

			_credentialShares = new ConcurrentFastBindingList<String, CredentialShareItem>(s => s.UniqueId);
			_credentialShares.ListChanged += OnCredentialSharesListChanged;
		}

		/// <summary>
		/// Chains to the private constructor first, so the list and its ListChanged handler exist
		/// before the state is read.
		/// </summary>
		internal CredentialShareEditor(ShareCredentialsInputState state) : this() {
			_state = state;
			_originalAllowedUserSkis = _state.AllowedUsers.Select<CredentialUser, String>(user => user.SubjectKeyIdentifier).ToArray();
		}

		protected override async Task OnShownAsync() {
			try {
				IReadOnlyList<CredentialShareItem> credentialShares = await CredentialController.Create()
					.FindSharesAsync(_state.AllowedUsers, CancellationToken.None)
					.ConfigureAwait(true);

				_credentialShares.AddOrUpdateBatch(credentialShares, resetBindingAfterUpdate: false);
				gdSharedUsers.Bind(_credentialShares);

				chkBackgroundServices.Checked = _state.IsSharedWithService;
				// Propagation is offered only when at least one row is shared;
				// OnCredentialSharesListChanged keeps this rule after edits.
				chkPropagateUsages.Enabled = _credentialShares.Any(user => user.IsShared);
			} finally {
				// Runs even if loading throws; passing true means enabled, which stops the busy
				// indicator.
				ToggleUIWhileLoading(true);
			}
		}

		protected override void SetResources() {
			Text = String.Format(CultureInfo.CurrentCulture, FormResources.ShareCredentialsTitle_1, _state.CredentialName);

			colIsShared.FieldName = nameof(CredentialShareItem.IsShared);
			colUserName.FieldName = nameof(CredentialShareItem.UserName);

			btnHelp.SetImage(SvgImages.Help);
			GetHelpProvider().Register(this, HelpTopicIds.ShareCredentialsEditor);
		}

		protected override void ToggleUIWhileLoading(Boolean enabled) {
			if (enabled) StopBusyIndicator(); else StartBusyIndicator();
		}

		internal CredentialShareInputResult BuildResult() {
			String[] newSharedUserSkis = BuildNewSharedSkis();
			Boolean isSharedWithService = chkBackgroundServices.Checked;
			Boolean propagateChanges = chkPropagateUsages.Checked;

			return new CredentialShareInputResult(newSharedUserSkis, isSharedWithService, propagateChanges);
		}

		private void BtnCancelClick(Object sender, EventArgs e) {
			DialogResult = DialogResult.Cancel;
			Close();
		}

		private void BtnHelpClick(Object sender, EventArgs e) {
			HelpController.ShowHelp(HelpTopicIds.ShareCredentialsEditor);
		}

		private void BtnSaveClick(Object sender, EventArgs e) {
			// Example: originally shared with A and B, and only A still ticked, gives B's user
			// name; answering No returns early and leaves the dialog open.
			List<String> impactedUsernames = DeduceUsernamesLosingAccess();

			if (impactedUsernames.Count > 0) {
				String consolidatedUsernames = String.Join(Environment.NewLine, impactedUsernames);
				String message = String.Format(CultureInfo.CurrentCulture, FormResources.CredentialAcccessRemovalWarning_1, consolidatedUsernames);
				DialogResult result = STMessageBox.ShowContinueQuestion(this, message, FormResources.CredentialAccessRemovalTitle);
				if (result == DialogResult.No) return;
			}

			DialogResult = DialogResult.OK;
			Close();
		}

		private String[] BuildNewSharedSkis() {
			return _credentialShares.Where(share => share.IsShared)
				.Select<CredentialShareItem, String>(share => share.SubjectKeyIdentifier)
				.ToArray();
		}

		private List<String> DeduceUsernamesLosingAccess() {
			String[] newSharedSkis = BuildNewSharedSkis();

			var droppedSkis = _originalAllowedUserSkis.ToHashSet<String>();
			// Removes every original SKI that is still ticked, comparing without regard to case;
			// what remains are users being unshared.
			droppedSkis.RemoveWhere(ski => newSharedSkis.Contains(ski, StringComparer.OrdinalIgnoreCase));

			// Turns the remaining SKIs into display names by matching them to loaded rows; an SKI
			// with no matching row adds no name.
			List<String> impactedUsernames = droppedSkis.Join(
				_credentialShares,
				ski => ski,
				shareItem => shareItem.SubjectKeyIdentifier,
				(ski, share) => share.UserName
			).ToList();

			// Turning off background-service sharing counts as a loss of access and adds one extra
			// entry.
			if (_state.IsSharedWithService && !chkBackgroundServices.Checked) {
				impactedUsernames.Add(FormResources.BackgroundServices);
			}

			return impactedUsernames;
		}

		private void LnkSecurityImplicationsClick(Object sender, DevExpress.XtraEditors.Controls.OpenLinkEventArgs e) {
			HelpController.ShowHelp(HelpTopicIds.Credentials);
		}

		private void OnCredentialSharesListChanged(Object sender, ListChangedEventArgs e) {
			// Only IsShared changes matter here; resets and other events carry no descriptor and
			// are ignored.
			if (e.PropertyDescriptor?.DisplayName != nameof(CredentialShareItem.IsShared)) return;

			Boolean hasShares = _credentialShares.Any(share => share.IsShared);
			chkPropagateUsages.Enabled = hasShares;
			// Clears the tick so a disabled box cannot carry true into BuildResult.
			if (!hasShares) chkPropagateUsages.Checked = false;
		}

		private void RepoSharedCheckChanged(Object sender, EventArgs e) {
			// Commits the check value to its row at once, so IsShared and ListChanged update
			// before the cell loses focus.
			gvSharedUsers.PostEditor();
		}

	}

}
