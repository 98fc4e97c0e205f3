/*
 * Edits or shows one patch scan configuration in a modal dialog. EditConfiguration or
 * ViewConfiguration stores the configuration and path list, sets the read-only state, then calls
 * ShowDialog. OnLoadAsync reads _scanConfiguration to fill the policy list, the patch type
 * checklist, the name, description, patch groups and path, so one of those two methods must run
 * before the form loads. Save goes through BtnSaveClick and SaveConfigurationAsync. That path runs
 * IsValid, asks how to treat policies that use the configuration, and copies the controls into the
 * same configuration object. It then rejects forbidden names and saves through MultiUserPresenter.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using MELRERO.Core;
using MELRERO.Data.Protect.Nix;
using MELRERO.Data.Protect.Policies;
using MELRERO.Engines.Policy.Capabilities.LinuxPatch;
using MELRERO.Engines.Policy.Capabilities.Patch;
using MELRERO.UI.Controllers;
using MELRERO.UI.Controllers.Configuration;
using MELRERO.UI.Controllers.Nix;
using MELRERO.UI.UserControls;

namespace MELRERO.Protect.Forms
{
    /// <summary>
    /// Linux Patch Scan Configuration Editor.
    /// </summary>
    internal sealed partial class NixPatchScanConfigurationEditor : STForm
    {
        /// <summary>
        /// Items for the path drop-down; kept non-null, since the constructor and both entry
        /// methods store an empty array instead of null.
        /// </summary>
        private string[] _paths;
        /// <summary>
        /// The configuration being shown or edited; CopySettingsToConfiguration changes this same
        /// instance in place.
        /// </summary>
        private PatchScanConfiguration _scanConfiguration;

        /// <summary>
        /// Initializes a new instance of the <see cref="NixPatchScanConfigurationEditor"/> class.
        /// </summary>
        internal NixPatchScanConfigurationEditor()
        {
            InitializeComponent();
            _paths = Array.Empty<string>();
            // These limits replace the designer values (200 for the name, 0 for the description)
            // and match the Chop lengths 100, 255 and 500 used in CopySettingsToConfiguration.
            txtName.MaxLength = 100;
            txtDescription.MaxLength = 255;
            uxPath.Properties.MaxLength = 500;
        }

        /// <summary>
        /// Occurs when asynchronously loading data before form is shown.
        /// </summary>
        protected override async Task OnLoadAsync()
        {
            // ConfigureAwait(true) resumes on the UI thread, which the control updates below need.
            var relatedPolicies = await NixPatchScanConfigurationController.FindRelatedPoliciesAsync(_scanConfiguration.Id, CancellationToken.None)
                .ConfigureAwait(true);
            PopulateUsedByPolicies(relatedPolicies);
            PopulatePatchTypeList();
            LoadConfiguration();
            // The patch group box is set only when the configuration has whitelist groups;
            // otherwise it keeps its designer state.
            var selectWhitelistPatchGroups = _scanConfiguration.SelectWhitelistPatchGroups();
            if (selectWhitelistPatchGroups.Count > 0)
            {
                chkScanByPatchGroup.Checked = true;
                ucPatchGroupSelection.SetFromModel(selectWhitelistPatchGroups);
            }

            // The type filter is off only when PatchTypes is exactly one None entry: [None] gives
            // unchecked, [None, X] has count 2 and gives checked, and an empty list has count 0
            // and also gives checked.
            chkScanByPatchType.Checked = _scanConfiguration.PatchTypes.Count != 1 ||
                                         !_scanConfiguration.PatchTypes.Contains(PatchType.None);

            uxPath.AddRange(_paths);
            uxPath.Text = _scanConfiguration.Path;
            // The select-all handlers are attached after LoadConfiguration has filled the text.
            txtName.Enter += TxtEnter;
            txtDescription.Enter += TxtEnter;
            // Passing true stops the busy indicator and moves focus to the name box.
            ToggleUIWhileLoading(true);
        }

        /// <summary>
        /// Performs any extra work required to define the user interface image- and helpfile resources.
        /// </summary>
        /// <remarks>
        /// Called once after the form is loaded.
        /// Do any resource loading and assignments here.
        /// </remarks>
        protected override void SetResources()
        {
            btnHelp.SetImage(SvgImages.Help);

            // Topic 803 is the same number that BtnHelpClick and the F1 key handler open.
            GetHelpProvider().Register(this, 803);
        }

        /// <summary>
        /// When finished loading the user interface view, allows any finishing actions to occur.
        /// </summary>
        protected override void ToggleUIWhileLoading(bool enabled)
        {
            if (enabled)
            {
                StopBusyIndicator();
                txtName.Focus();
            }
            else
            {
                StartBusyIndicator();
            }
        }

        /// <summary>
        /// Called to confirm the form is ready for save.
        /// </summary>
        /// <param name="errorMessage">The error message text if the data entry is not valid.</param>
        /// <returns>True if the data on the form is valid; otherwise false.</returns>
        protected override bool ValidForSave(out string errorMessage)
        {
            if (string.IsNullOrWhiteSpace(txtName.Text))
            {
                errorMessage = FormResources.ANameMustBeEntered;
                return false;
            }

            // At least one of the two filters must be on, or the configuration would scan for
            // nothing.
            if (!chkScanByPatchType.Checked && !chkScanByPatchGroup.Checked)
            {
                errorMessage = FormResources.NixNoPatchsBeingScannedFor;
                return false;
            }

            errorMessage = string.Empty;
            return true;
        }

        /// <summary>
        /// Displays the <see cref="NixPatchScanConfigurationEditor"/> form for editing the specified configuration.
        /// The form is always shown as a dialog and this method will block until the form is closed, even if
        /// a non-modal owner is specified.
        /// </summary>
        /// <param name="owner">Any object that implements <see cref="IWin32Window"/> that represents the top-level window that will own
        /// the modal dialog box.</param>
        /// <param name="configuration">The configuration to edit.</param>
        /// <param name="paths">The paths to include in the path drop-down list.</param>
        /// <returns>Changes to the configuration or null if the editor is canceled.</returns>
        internal PatchScanConfiguration EditConfiguration(IWin32Window owner, PatchScanConfiguration configuration, string[] paths)
        {
            Argument.NotNull(owner, nameof(owner));
            _scanConfiguration = configuration;
            _paths = paths ?? Array.Empty<string>();
            // System configurations always open read-only.
            SetViewOnly(_scanConfiguration.IsSystem);
            ShowDialog(owner);
            // Returns null while the configuration still reports IsNew after the dialog closes.
            // Otherwise it returns the same instance, which may have been changed by
            // CopySettingsToConfiguration even when the save then stopped.
            return _scanConfiguration.IsNew ? null : _scanConfiguration;
        }

        /// <summary>
        /// Displays the <see cref="NixPatchScanConfigurationEditor"/> form in view-only mode for viewing the specified configuration.
        /// The form is always shown as a dialog and this method will block until the form is closed, even if
        /// a non-modal owner is specified.
        /// </summary>
        /// <param name="owner">Any object that implements <see cref="IWin32Window"/> that represents the top-level window that will own
        /// the modal dialog box.</param>
        /// <param name="configuration">The configuration to view.</param>
        internal void ViewConfiguration(IWin32Window owner, PatchScanConfiguration configuration)
        {
            Argument.NotNull(owner, nameof(owner));
            _scanConfiguration = configuration;
            // View mode ignores any path list and shows no drop-down items.
            _paths = Array.Empty<string>();
            SetViewOnly(true);
            ShowDialog(owner);
        }

        private void BtnCancelClick(object sender, EventArgs e)
        {
            Close();
        }

        private void BtnHelpClick(object sender, EventArgs e)
        {
            HelpController.ShowHelp(803);
        }

        /// <summary>
        /// This async void handler leaves the dialog open when validation fails or when
        /// SaveConfigurationAsync returns false.
        /// </summary>
        private async void BtnSaveClick(object sender, EventArgs e)
        {
            if (!ValidForSaveWithErrorMessage())
            {
                return;
            }

            if (await SaveConfigurationAsync().ConfigureAwait(true))
            {
                Close();
            }
        }

        /// <summary>
        /// Subscribed only in editable mode; it keeps the group picker enabled in step with its
        /// checkbox.
        /// </summary>
        private void ChkScanByPatchGroupCheckStateChanged(object sender, EventArgs e)
        {
            ucPatchGroupSelection.Enabled = chkScanByPatchGroup.Checked;
        }

        private void ChkScanByPatchTypeCheckStateChanged(object sender, EventArgs e)
        {
            clbPatchTypeFilter.Enabled = chkScanByPatchType.Checked;
        }

        /// <summary>
        /// Overwrites the configuration from the controls: values are trimmed and cut to the field
        /// limits, and whitelist groups are cleared first, so an unchecked group box leaves none.
        /// </summary>
        private void CopySettingsToConfiguration()
        {
            _scanConfiguration.Name = txtName.Text.Trim().Chop(100);
            _scanConfiguration.Description = txtDescription.Text.Trim().Chop(255);
            _scanConfiguration.SetPath(uxPath.Text.TrimDirectories().Chop(500));
            _scanConfiguration.ClearWhitelistPatchGroup();

            // Both lists are rebuilt from scratch. For checked items (VulnerabilityManagement, S1)
            // and (T, s), PatchTypes becomes [VulnerabilityManagement, T] and SecuritySeverities
            // becomes [S1]. Two VulnerabilityManagement items add that type twice. An unchecked
            // type box leaves both lists empty.
            var selectedPatchTypes = new List<PatchType>();
            var selectedSeverities = new List<PatchSeverity>();
            if (chkScanByPatchGroup.Checked)
            {
                var patchGroups = ucPatchGroupSelection.ReadWhiteListPatchGroupFromControl();
                foreach (var patchGroup in patchGroups)
                {
                    _scanConfiguration.AddWhitelistPatchGroupLink(patchGroup);
                }
            }

            if (chkScanByPatchType.Checked)
            {
                var patchTypePatchSecurityItems = clbPatchTypeFilter.SelectCheckedValues<NixPatchTypePatchSecurityItem>();
                foreach (var item in patchTypePatchSecurityItems)
                {
                    selectedPatchTypes.Add(item.PatchType);

                    if (item.PatchType == PatchType.VulnerabilityManagement)
                    {
                        selectedSeverities.Add(item.NixPatchSeverity);
                    }
                }
            }

            _scanConfiguration.PatchTypes = selectedPatchTypes;
            _scanConfiguration.SecuritySeverities = selectedSeverities;
        }

        /// <summary>
        /// Collects every error into one message rather than stopping at the first; the patch group
        /// control appends its own errors through the ref argument.
        /// </summary>
        private bool IsValid()
        {
            var errorMessage = new StringBuilder();
            var warningMessage = new StringBuilder();

            if (string.IsNullOrWhiteSpace(txtName.Text))
            {
                errorMessage.AppendLine(FormResources.YouMustProvideAName);
            }

            if (chkScanByPatchGroup.Checked)
            {
                ucPatchGroupSelection.ValidateData(ref errorMessage);
            }

            if (chkScanByPatchType.Checked && !clbPatchTypeFilter.SelectCheckedValues<NixPatchTypePatchSecurityItem>().AnyFast())
            {
                errorMessage.AppendLine(FormResources.NoNixPatchTypeSelected);
            }

            // Any error shows the heading, a blank line and the gathered lines in an error box,
            // then returns false.
            if (errorMessage.Length > 0)
            {
                errorMessage.AppendLine(warningMessage.ToString());
                errorMessage.Insert(0, $"{Environment.NewLine}{Environment.NewLine}");
                errorMessage.Insert(0, FormResources.YouCannotSaveTemplate);
                STMessageBox.ShowError(this, errorMessage.ToString(), FormResources.InvalidEntry);
                return false;
            }

            // With no errors, warnings ask the user to continue, and only a Yes answer counts as
            // valid.
            if (warningMessage.Length > 0)
            {
                var confirm =
                    $"{FormResources.ScannerInputWarning}{Environment.NewLine}{Environment.NewLine}{warningMessage}{Environment.NewLine}{FormResources.WishToContinue}";
                return STMessageBox.ShowContinueQuestion(this, confirm, FormResources.Warnings) == DialogResult.Yes;
            }

            return true;
        }

        private void LoadConfiguration()
        {
            txtName.Text = _scanConfiguration.Name.ToScanTemplateName(_scanConfiguration.Uid);
            txtDescription.Text = _scanConfiguration.Description.ToScanTemplateDescription(_scanConfiguration.Uid);
        }

        private void PopulatePatchTypeList()
        {
            // The checklist first gets one item for each valid type and severity pair, then the
            // items matching the configuration's types and severities are checked.
            clbPatchTypeFilter.Fill(PatchScanConfiguration.BuildValidPatchTypePatchSeverityTuples().Select(NixPatchTypePatchSecurityItem.Create).ToArray());
            clbPatchTypeFilter.CheckItems(NixPatchTypePatchSecurityItem.CreateListOfEnabledBits(_scanConfiguration.PatchTypes, _scanConfiguration.SecuritySeverities));
        }

        private void PopulateUsedByPolicies(IReadOnlyCollection<Policy> policies)
        {
            txtPolicies.Text = null;
            // An empty policy collection shows the NoItem text instead of a blank box.
            txtPolicies.Text = policies.Count > 0
                ? policies.FormatNameWithNewLines()
                : FormResources.NoItem;
        }

        private async Task<bool> SaveConfigurationAsync()
        {
            // With Save disabled, this reports success without saving, so BtnSaveClick just closes
            // the dialog.
            if (!btnSave.Enabled)
            {
                return true;
            }

            if (IsValid())
            {
                var result = PolicyComponentSaveOption.None;
                // Related policies are queried again at save time. If there are any, the user
                // chooses how to handle them, and None keeps the dialog open without saving.
                var affectedPolicies =
                    await NixPatchScanConfigurationController.FindRelatedPoliciesAsync(_scanConfiguration.Id, CancellationToken.None)
                    .ConfigureAwait(true);
                if (affectedPolicies.Count > 0)
                {
                    result = UserPrompt.PolicyEntitySaveDecision(this, FormResources.NixPatchScanConfiguration,
                        PropertiesController.GetApplicationName(), affectedPolicies);
                    if (result == PolicyComponentSaveOption.None)
                    {
                        return false;
                    }
                }

                // Settings are copied before the forbidden-name check, so a rejected name still
                // leaves the configuration object changed.
                CopySettingsToConfiguration();
                // The forbidden-name list is applied only to non-system configurations.
                if (!_scanConfiguration.IsSystem && ForbiddenItemNames.NixPatchScanConfigurations.Contains(_scanConfiguration.Name))
                {
                    UserPrompt.DuplicateNameNotification(this, FormResources.NixPatchScanConfiguration,
                        _scanConfiguration.Name);
                    return false;
                }

                // The result of TrySave decides whether the dialog closes; SaveInternal runs
                // inside it.
                return MultiUserPresenter.TrySave(this, () => SaveInternal(result, affectedPolicies), FormResources.NixPatchScanConfiguration,
                    _scanConfiguration.Name);
            }

            return false;
        }

        private void SaveInternal(PolicyComponentSaveOption result, IReadOnlyCollection<Policy> affectedPolicies)
        {
            // Affected policies are notified after the save with the option the user chose, which
            // stays None when no policy uses the configuration.
            _scanConfiguration.Save();
            PolicyChangePresenter.Notify(affectedPolicies, result);
        }

        private void ScanTemplateEditorKeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F1)
            {
                HelpController.ShowHelp(803);
            }
        }

        /// <summary>
        /// Read-only mode disables the layout items. Editable mode instead subscribes the checkbox
        /// handlers and sets each picker's enabled state from its checkbox. OnLoadAsync changes the
        /// checkboxes later, and those handlers keep the pickers in step.
        /// </summary>
        private void SetViewOnly(bool readOnly)
        {
            if (readOnly)
            {
                uxPath.Enabled = false;
                lcName.Enabled = false;
                lcDescription.Enabled = false;
                lcScanByPatchType.Enabled = false;
                lcPatchTypeFilter.Enabled = false;
                lcScanByPatchGroup.Enabled = false;
                lcPatchGroupSelection.Enabled = false;
            }
            else
            {
                chkScanByPatchGroup.CheckStateChanged += ChkScanByPatchGroupCheckStateChanged;
                chkScanByPatchType.CheckStateChanged += ChkScanByPatchTypeCheckStateChanged;
                ucPatchGroupSelection.Enabled = chkScanByPatchGroup.CheckState == CheckState.Checked;
                clbPatchTypeFilter.Enabled = chkScanByPatchType.CheckState == CheckState.Checked;
            }
        }

        private void TxtEnter(object sender, EventArgs e)
        {
            // The cast needs a TextEdit sender; this handler is attached only to the name and
            // description boxes. Entering a box selects all of its text.
            var textEdit = (TextEdit)sender;
            textEdit.SelectionStart = 0;
            textEdit.SelectionLength = textEdit.Text.Length;
        }
    }
}
