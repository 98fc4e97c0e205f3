/*
 * Shows a dialog that edits or views one patch deployment configuration. EditConfiguration or
 * ViewConfiguration stores the model and the path list in fields and then calls ShowDialog;
 * OnLoadAsync reads those fields to fetch the policies that use the configuration, fill the
 * controls and choose the filtering mode. On save, the name and patch group selection are
 * validated and the user confirms any change to affected policies. The control values are then
 * copied back into the same model object, names reserved for non-system configurations are
 * refused, and the model is saved through MultiUserPresenter, after which the affected policies
 * are notified.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;
using MELRERO.Core;
using MELRERO.Data.Protect;
using MELRERO.Data.Protect.Nix;
using MELRERO.Data.Protect.Policies;
using MELRERO.UI.Controllers;
using MELRERO.UI.Controllers.Configuration;
using MELRERO.UI.Controllers.Nix;
using MELRERO.UI.UserControls;

namespace MELRERO.Protect.Forms.Deploy
{
    /// <summary>  A Nix patch deployment configuration editor. </summary>
    internal sealed partial class NixPatchDeploymentConfigurationEditor : STForm
    {
        #region - Private Members -

        /// <summary>
        /// The model being edited, set by EditConfiguration or ViewConfiguration before ShowDialog;
        /// OnLoadAsync dereferences it, so the dialog must be opened through one of those two
        /// methods.
        /// </summary>
        private PatchDeploymentConfiguration _deploymentConfiguration;
        /// <summary>
        /// Entries offered by the uxPath drop-down; never null once either entry method has run.
        /// </summary>
        private string[] _paths;
        /// <summary>
        /// Set only by ViewConfiguration; OnLoadAsync combines it with IsSystem to decide whether
        /// editing is disabled.
        /// </summary>
        private bool _viewOnly;

        #endregion

        #region - Constructors -

        internal NixPatchDeploymentConfigurationEditor()
        {
            // Runs first so that the limits below replace the designer values, e.g. the designer's
            // 200 for the name box becomes 100.
            InitializeComponent();

            // These properties cannot be set through the designer as they are populated from the database.
            txtName.MaxLength = 100;
            // These limits match the Chop lengths in CopySettingsToConfiguration (100, 255, 500),
            // so text that fits the box is not cut again on save.
            txtDescription.MaxLength = 255;
            uxPath.Properties.MaxLength = 500;
        }

        #endregion

        #region - Protected Methods -

        protected override async Task OnLoadAsync()
        {
            btnSave.Focus();

            // ConfigureAwait(true) resumes on the UI thread, which the following control updates
            // require.
            var policies = await PatchDeploymentConfigurationController.FindRelatedPoliciesAsync(
                _deploymentConfiguration.Id).ConfigureAwait(true);

            PopulateUsedByPolicies(policies);

            LoadConfiguration();
            // A non-empty whitelist selects by-group mode and preloads the selection control; an
            // empty one means all missing patches are deployed.
            var patchGroups = _deploymentConfiguration.SelectWhitelistPatchGroups();
            if (patchGroups.Any())
            {
                rbDeployByPatchGroup.Checked = true;
                ucPatchGroupSelection.SetFromModel(patchGroups);
            }
            else
            {
                rbDeployAllMissingPatches.Checked = true;
            }

            uxPath.AddRange(_paths);
            uxPath.Text = _deploymentConfiguration.Path;

            txtName.Enter += TxtEnter;
            txtDescription.Enter += TxtEnter;

            // Sets the enable state once by hand, because the check-state handlers are not
            // attached yet.
            PatchGroupEnableOptions();


            // Must attach events after initialization to prevent firing.
            rbDeployAllMissingPatches.CheckStateChanged += RbDeploAllCheckStateChanged;
            rbDeployByPatchGroup.CheckStateChanged += RbDeployByPatchGroupCheckStateChanged;

            // System configurations are shown read-only even when opened through
            // EditConfiguration.
            SetViewOnly(_viewOnly || _deploymentConfiguration.IsSystem);
            // Stops the busy indicator and moves focus to txtName, replacing the focus given to
            // btnSave at the start.
            ToggleUIWhileLoading(true);
        }


        protected override void SetResources()
        {
            btnHelp.SetImage(SvgImages.Help);
            GetHelpProvider().Register(this, HelpTopicIds.DeploymentTemplateEditor);
        }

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
        /// Only the name is checked here: empty or whitespace-only text such as "   " fails with a
        /// message.
        /// </summary>
        protected override bool ValidForSave(out string errorMessage)
        {
            if (string.IsNullOrWhiteSpace(txtName.Text))
            {
                errorMessage = FormResources.ANameMustBeEntered;
                return false;
            }

            errorMessage = string.Empty;
            return true;
        }

        #endregion

        #region - Internal Subs and Functions -

        /// <summary>
        /// Begins the edit configuration.
        /// </summary>
        /// <param name="owner">      The owner.</param>
        /// <param name="template">   The template.</param>
        /// <param name="paths">      The paths.</param>
        /// <returns>The saved configuration, or null if it was never saved.</returns>
        internal PatchDeploymentConfiguration EditConfiguration(IWin32Window owner,
            PatchDeploymentConfiguration template, string[] paths)
        {
            Argument.NotNull(owner, nameof(owner));

            _deploymentConfiguration = template;
            _paths = paths ?? Array.Empty<string>();
            ShowDialog(owner);

            // An existing configuration is returned even when the user cancelled, because the same
            // object was passed in; only a model that still reports IsNew yields null.
            if (!_deploymentConfiguration.IsNew)
            {
                return _deploymentConfiguration;
            }

            return null;
        }

        internal void ViewConfiguration(IWin32Window owner, PatchDeploymentConfiguration template)
        {
            Argument.NotNull(owner, nameof(owner));

            _deploymentConfiguration = template;
            // View mode offers no path history.
            _paths = Array.Empty<string>();
            _viewOnly = true;
            ShowDialog(owner);
        }

        #endregion

        #region - Private Subs and Functions -

        private void BtnCancelClick(object sender, EventArgs e)
        {
            Close();
        }

        private void BtnHelpClick(object sender, EventArgs e)
        {
            HelpController.ShowHelp(HelpTopicIds.DeploymentTemplateEditor);
        }

        /// <summary>
        /// The dialog closes only when SaveConfigurationAsync reports true; a failed or declined
        /// save leaves it open for corrections.
        /// </summary>
        private async void BtnSaveClick(object sender, EventArgs e)
        {
            if (!ValidForSaveWithErrorMessage()) return;
            if (await SaveConfigurationAsync().ConfigureAwait(true)) Close();
        }

        /// <summary>
        /// Writes every control back into the model, trimming and chopping each text to its
        /// database length; the path is also passed through TrimDirectories.
        /// </summary>
        private void CopySettingsToConfiguration()
        {
            _deploymentConfiguration.Name = txtName.Text.Trim().Chop(100);
            _deploymentConfiguration.Description = txtDescription.Text.Trim().Chop(255);
            _deploymentConfiguration.SetPath(uxPath.Text.TrimDirectories().Chop(500));
            _deploymentConfiguration.DeployOnlyExplicitVersion = chkDeployOnlyExplicitVersion.Checked;
            _deploymentConfiguration.PostDeployReboot = cbPostdeployReboot.Checked;
            // The whitelist is cleared first so it holds only the current selection; in
            // all-missing mode it stays empty, which OnLoadAsync reads as all-missing on the next
            // open.
            _deploymentConfiguration.ClearWhitelistPatchGroup();
            if (rbDeployByPatchGroup.Checked)
            {
                foreach (var id in ucPatchGroupSelection.ReadWhiteListPatchGroupFromControl())
                {
                    _deploymentConfiguration.AddWhitelistPatchGroupLink(id);
                }
            }
        }

        /// <summary>
        /// Collects validation errors into one message box; any error blocks the save.
        /// </summary>
        private bool IsValid()
        {
            var errorsText = new StringBuilder();
            var warningsText = new StringBuilder();

            if (string.IsNullOrWhiteSpace(txtName.Text))
            {
                errorsText.AppendLine(FormResources.YouMustProvideAName);
            }

            if (rbDeployByPatchGroup.Checked)
            {
                ucPatchGroupSelection.ValidateData(ref errorsText);
            }

            if (errorsText.Length > 0)
            {
                errorsText.AppendLine(warningsText.ToString());
                // The three inserts at index 0 run in reverse order, so the message reads: the
                // YouCannotSaveTemplate header, a blank line, then the error lines.
                errorsText.Insert(0, Environment.NewLine);
                errorsText.Insert(0, Environment.NewLine);
                errorsText.Insert(0, FormResources.YouCannotSaveTemplate);

                STMessageBox.ShowError(this, errorsText.ToString(), FormResources.InvalidEntry);

                return false;
            }

            if (warningsText.Length > 0)
            {
                var message = string.Format(CultureInfo.CurrentCulture, "{0}{1}{1}{2}{1}{3}",
                    FormResources.ScannerInputWarning,
                    Environment.NewLine,
                    warningsText,
                    FormResources.WishToContinue);

                return STMessageBox.ShowContinueQuestion(this, message, FormResources.Warnings) == DialogResult.Yes;
            }

            return true;
        }

        private void LoadConfiguration()
        {
            txtName.Text = _deploymentConfiguration.Name.ToDeploymentTemplateName(_deploymentConfiguration.Uid);
            txtDescription.Text = _deploymentConfiguration.Description.ToDeploymentTemplateDescription(
                _deploymentConfiguration.Uid);
            chkDeployOnlyExplicitVersion.Checked = _deploymentConfiguration.DeployOnlyExplicitVersion;
            cbPostdeployReboot.Checked = _deploymentConfiguration.PostDeployReboot;
        }

        /// <summary>
        /// One chained assignment keeps both the explicit-version check box and the group selector
        /// enabled only while by-group mode is checked.
        /// </summary>
        private void PatchGroupEnableOptions()
        {
            chkDeployOnlyExplicitVersion.Enabled = ucPatchGroupSelection.Enabled = rbDeployByPatchGroup.Checked;
        }

        private void PopulateUsedByPolicies(IReadOnlyCollection<Policy> policies)
        {
            txtPolicies.Text = null;
            // An empty collection shows the NoItem text instead of a blank box.
            txtPolicies.Text = policies.Count > 0
                ? policies.FormatNameWithNewLines()
                : FormResources.NoItem;
        }

        private void RbDeploAllCheckStateChanged(object sender, EventArgs e)
        {
            PatchGroupEnableOptions();
        }

        private void RbDeployByPatchGroupCheckStateChanged(object sender, EventArgs e)
        {
            PatchGroupEnableOptions();
        }

        private async Task<bool> SaveConfigurationAsync()
        {
            // Returning true makes BtnSaveClick close the dialog even though nothing was saved.
            if (!btnSave.Enabled) return true; // We can't save right now.

            if (IsValid())
            {
                var result = PolicyComponentSaveOption.None;

                // Policies are fetched again at save time, not reused from load, so the prompt
                // lists the current set.
                var affectedPolicies =
                    await PatchDeploymentConfigurationController
                          .FindRelatedPoliciesAsync(_deploymentConfiguration.Id)
                          .ConfigureAwait(true);

                // The user is asked only when policies use this configuration; choosing None
                // cancels and keeps the dialog open.
                if (affectedPolicies.Count > 0)
                {
                    result = UserPrompt.PolicyEntitySaveDecision(this, FormResources.NixPatchDeploymentConfiguration,
                        PropertiesController.GetApplicationName(), affectedPolicies);

                    if (result == PolicyComponentSaveOption.None) return false;
                }

                // Runs after the prompt, so cancelling there leaves the model untouched; the name
                // check below sees the trimmed, chopped name.
                CopySettingsToConfiguration();

                // Known name, but only prevent duplicate if the template is not a system template
                if (!_deploymentConfiguration.IsSystem && ForbiddenItemNames.NixPatchDeploymentConfigurations.Contains(_deploymentConfiguration.Name))
                {
                    UserPrompt.DuplicateNameNotification(this, FormResources.NixPatchDeploymentConfiguration, _deploymentConfiguration.Name);
                    return false;
                }

                // TrySave runs SaveInternal through the delegate, and its result decides whether
                // the dialog closes.
                return MultiUserPresenter.TrySave(this,
                    delegate { SaveInternal(result, affectedPolicies); },
                    FormResources.NixPatchDeploymentConfiguration,
                    _deploymentConfiguration.Name);
            }

            return false;
        }

        /// <summary>
        /// Saves first, then passes the user's policy choice to the notification; the choice stays
        /// None when no policies were affected.
        /// </summary>
        private void SaveInternal(PolicyComponentSaveOption result, IReadOnlyCollection<Policy> affectedPolicies)
        {
            _deploymentConfiguration.Save();
            PolicyChangePresenter.Notify(affectedPolicies, result);
        }

        /// <summary>
        /// F1 opens the same help topic as the help button.
        /// </summary>
        private void ScanTemplateEditorKeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.F1:
                    HelpController.ShowHelp(HelpTopicIds.DeploymentTemplateEditor);
                    break;
            }
        }

        /// <summary>
        /// Name, description, filtering and reboot are disabled through their layout items, while
        /// the path editor is disabled directly.
        /// </summary>
        private void SetViewOnly(bool readOnly)
        {
            var enabled = !readOnly;
            uxPath.Enabled = enabled;
            lcTxtName.Enabled = enabled;
            lcTxtDescription.Enabled = enabled;
            lcGpFiltering.Enabled = enabled;
            lcCbPostdeployReboot.Enabled = enabled;
        }

        /// <summary>
        /// Selects all text on entry, so typing replaces the whole name or description.
        /// </summary>
        private void TxtEnter(object sender, EventArgs e)
        {
            var textbox = (STTextBox)sender;
            textbox.SelectionStart = 0;
            textbox.SelectionLength = textbox.Text.Length;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Clicking X (close button) on the window
                // (i.e. using alt-f4 on the window)
                // will cancel the operation by employing a current
                // implementation detail of the appliance dispose methods.
                this.SetCanceled();
            }

            base.Dispose(disposing);
        }
        #endregion
    }
}
