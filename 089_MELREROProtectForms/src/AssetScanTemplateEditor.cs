/*
 * Modal dialog that edits one AssetScanTemplate held in _details. The two-argument constructor
 * binds the email options to the template. OnLoadAsync runs four lookups concurrently and then
 * fills the name, description, category list, "used by" lists and email options. From then on
 * every change handler writes straight into _details. Save checks policy references and reserved
 * names before persisting through MultiUserPresenter. SetCategoryCheckState keeps the hardware
 * checkbox and the category list in step, detaching handlers while it does so to avoid feedback
 * loops.
 */
using MELRERO.Data.Protect;
using MELRERO.Protect.Forms.SummaryViews;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;


namespace MELRERO.Protect.Forms
{
    using MELRERO.CatalogData;
    using MELRERO.Core;
    using MELRERO.Data.CatalogData.AssetInventory;
    using MELRERO.Data.DbAccessLayer;
    using MELRERO.Data.Protect.Emails;
    using MELRERO.Data.Protect.Policies;
    using MELRERO.Data.Protect.Scans;
    using MELRERO.Protect.Forms.Email;
    using MELRERO.Protect.Forms.Reports;
    using MELRERO.UI.Controllers;
    using MELRERO.UI.Controllers.Configuration;
    using MELRERO.UI.Controllers.Scans;
    using MELRERO.UI.UserControls;

    internal sealed partial class AssetScanTemplateEditor : STForm
    {
        /// <summary>
        /// Edited in place by the text, checkbox and category handlers; Cancel only closes the
        /// form, so in-memory changes are not rolled back here.
        /// </summary>
        private readonly AssetScanTemplate _details;
        private readonly IWin32Window _parentForm;

        /// <summary>
        /// Chains to the parameterless constructor first, so the controls exist and handlers are
        /// wired before _details is assigned; BindOwner must follow the assignment because it
        /// receives _details.
        /// </summary>
        internal AssetScanTemplateEditor(AssetScanTemplate details, IWin32Window owner)
            : this()
        {
            _details = details;
            _parentForm = owner;

            emailOptions.BindOwner(_details);
        }

        /// <summary>
        /// Builds the controls and wires the handlers only; _details stays null unless the
        /// two-argument constructor sets it.
        /// </summary>
        internal AssetScanTemplateEditor()
        {
            InitializeComponent();

            chkHardwareAssets.CheckedChanged += ChkHardwareAssetsCheckedChanged;
            chkSoftwareAssets.CheckedChanged += ChkSoftwareAssetsCheckedChanged;
            emailOptions.CloseClick += EmailOptionsCloseClick;
            emailOptions.NewContactClick += EmailOptionsNewContactClick;
            emailOptions.PropertiesClick += EmailOptionsPropertiesClick;
            btnSave.Click += BtnSaveClick;
            btnCancel.Click += BtnCancelClick;
            btnHelp.Click += BtnHelpClick;

            // Replaces the 200-character limit set in InitializeComponent with 255, matching the
            // Chop(255) in TxtNameTextChanged.
            txtName.MaxLength = 255;
            txtName.TextChanged += TxtNameTextChanged;

            txtDescription.MaxLength = 255;
            txtDescription.TextChanged += TxtDescriptionTextChanged;

            HelpRequested += AssetScanTemplateEditorHelpRequested;
        }

        /// <summary>
        /// All four tasks are started before any await so they run concurrently, and
        /// HideCloseButton runs while they are in flight.
        /// </summary>
        protected override async Task OnLoadAsync()
        {
            var loadPolicies = AssetScanTemplateController.FindRelatedPoliciesAsync(_details.Id, CancellationToken.None);
            var loadEmail = RecipientController.FindEmailRecipientsAsync();
            var loadFavorites = AssetScanTemplateController.FindEntitiesAffectedByDeleteAsync(_details.Id, CancellationToken.None);
            var findModel = CatalogDataController.FindAssetInventoryDataModelAsync(StateEventAggregator.Default, CancellationToken.None);

            emailOptions.HideCloseButton();

            // ConfigureAwait(true) resumes on the UI thread, which the control updates below
            // require.
            await Task.WhenAll(loadPolicies, loadEmail, loadFavorites, findModel).ConfigureAwait(true);

            // If the form was canceled during the wait, no result is applied.
            if (Canceled)
                return;

            LoadSettings(findModel.Result);
            PopulateUsedByFavorites(loadFavorites.Result);
            PopulateUsedByPolicies(loadPolicies.Result);
            LoadEmailOptionsInternal(loadEmail.Result);

            txtName.Focus();

        }

        protected override void SetResources()
        {
            btnHelp.SetImage(SvgImages.Help);
        }

        /// <summary>
        /// Fails when either the stored name is empty or the box is blank; for example, typing "
        /// " is trimmed to "" by TxtNameTextChanged, so both checks reject it.
        /// </summary>
        protected override bool ValidForSave(out string errorMessage)
        {
            errorMessage = string.Empty;

            if (string.IsNullOrEmpty(_details.Name) || string.IsNullOrWhiteSpace(txtName.Text))
            {
                errorMessage = FormResources.ANameMustBeEntered;

                return false;
            }

            return true;
        }

        internal static void EditAssetScanTemplate(IWin32Window owner, AssetScanTemplate template)
        {
            using (var dialog = new AssetScanTemplateEditor(template, owner))
            {
                dialog.ShowDialog(owner);
            }
        }

        /// <summary>
        /// System templates open read-only. Returns null when _details.IsNew is still true after
        /// the dialog closes.
        /// </summary>
        internal AssetScanTemplate EditTemplate()
        {
            SetViewOnly(_details.IsSystem);
            ShowDialog(_parentForm);

            return _details.IsNew ? null : _details;
        }

        internal void ViewTemplate()
        {
            SetViewOnly(true);
            ShowDialog(_parentForm);
        }

        private void AssetScanTemplateEditorHelpRequested(object sender, HelpEventArgs e)
        {
            HelpController.ShowHelp(275);
        }

        private void BtnCancelClick(object sender, EventArgs e)
        {
            Close();
        }

        private void BtnHelpClick(object sender, EventArgs e)
        {
            HelpController.ShowHelp(275);
        }

        /// <summary>
        /// Steps run in order: field validation, a fresh policy-reference lookup, the user's save
        /// decision, the reserved-name check, then TrySave. Policies are notified only after a
        /// successful save. Only DuplicateKeyException is caught here.
        /// </summary>
        private async void BtnSaveClick(object sender, EventArgs e)
        {
            if (!ValidForSaveWithErrorMessage())
                return;

            try
            {
                var policySaveOption = PolicyComponentSaveOption.None;
                var references = await AssetScanTemplateController.FindRelatedPoliciesAsync(_details.Id, CancellationToken.None).ConfigureAwait(true);
                if (references.Count > 0)
                {
                    policySaveOption = UserPrompt.PolicyEntitySaveDecision(this, FormResources.AssetScanTemplate, PropertiesController.GetApplicationName(), references);

                    // None means the user declined the prompt, so nothing is saved.
                    if (policySaveOption == PolicyComponentSaveOption.None)
                        return;
                }

                // Reserved names are rejected only for non-system templates.
                if (!_details.IsSystem && ForbiddenItemNames.AssetScanTemplates.Contains(_details.Name))
                {
                    UserPrompt.DuplicateNameNotification(this, FormResources.AssetScanTemplate, _details.Name);
                    return;
                }

                var result = MultiUserPresenter.TrySave(this, () => _details.Save(), FormResources.AssetScanTemplate, _details.Name);
                if (result)
                {
                    PolicyChangePresenter.Notify(references, policySaveOption);
                    Close();
                }
            }
            catch (DuplicateKeyException)
            {
                UserPrompt.DuplicateNameNotification(this, FormResources.AssetScanTemplate, _details.Name);
            }
        }

        /// <summary>
        /// The checkbox drives the whole list: checked selects every category, unchecked clears
        /// them all.
        /// </summary>
        private void ChkHardwareAssetsCheckedChanged(object sender, EventArgs e)
        {
            _details.ScanHardwareAssets = chkHardwareAssets.Checked;

            if (chkHardwareAssets.Checked)
                clbHardwareCategories.CheckAll();
            else
                clbHardwareCategories.UnCheckAll();
        }

        private void ChkSoftwareAssetsCheckedChanged(object sender, EventArgs e)
        {
            _details.ScanSoftwareAssets = chkSoftwareAssets.Checked;
        }

        /// <summary>
        /// e.State is the item's new state. Items that are not AssetCategoryItem change no links
        /// but still update the summary; for example, 3 of 5 checked sets the checkbox to
        /// Indeterminate and ScanAllHardware to false.
        /// </summary>
        private void ClbHardwareCategoriesItemCheck(object sender, DevExpress.XtraEditors.Controls.ItemCheckEventArgs e)
        {
            if (clbHardwareCategories.Items[e.Index] is AssetCategoryItem contentItem)
            {
                var linkedCategory = contentItem.Category.Id;
                if (e.State == CheckState.Checked)
                    _details.AddCategoryLink(linkedCategory);
                else
                    _details.RemoveCategoryLink(linkedCategory);
            }

            var totalChecked = clbHardwareCategories.CheckedIndices.Count;
            SetCategoryCheckState(totalChecked);
        }

        private void ContactsReceived(IList<EmailRecipient> result)
        {
            emailOptions.SetRecipients(result);
        }

        private void EmailOptionsCloseClick(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        /// <summary>
        /// When the presenter returns null the recipient list is left unchanged.
        /// </summary>
        private async void EmailOptionsNewContactClick(object sender, EventArgs e)
        {
            var recipients = await RecipientPresenter.NewContactAsync(this).ConfigureAwait(true);
            if (recipients != null)
                emailOptions.SetRecipients(recipients);
        }

        private async void EmailOptionsPropertiesClick(object sender, EventArgs e)
        {
            var recipients = await RecipientPresenter.EditPropertiesAsync(this, emailOptions.SelectedContact).ConfigureAwait(true);
            if (recipients != null)
                ContactsReceived(recipients);
        }

        private void LoadEmailOptionsInternal(IList<EmailRecipient> recipients)
        {
            emailOptions.Bind(recipients, ReportPresenter.GetAssetScanReports());
        }

        /// <summary>
        /// Setting the Text properties raises the TextChanged handlers, which write the converted
        /// values back into _details. Setting chkHardwareAssets here runs its handler while the
        /// list is still empty.
        /// </summary>
        private void LoadSettings(AssetInventoryData model)
        {
            txtName.Text = _details.Name.ToScanTemplateName(_details.Uid);
            txtDescription.Text = _details.Description.ToScanTemplateDescription(_details.Uid);

            chkHardwareAssets.Checked = _details.ScanHardwareAssets;
            chkSoftwareAssets.Checked = _details.ScanSoftwareAssets;
            // Categories are sorted by Description with LogicalStringComparer.
            var items = model.SelectHardwareAssetInventoryCategories().Select((category) => new AssetCategoryItem(category)).OrderBy((c) => c.Description, LogicalStringComparer.Default).ToArray();

            // ItemCheck is detached during population, so SetItemChecked changes no links; new
            // templates get their links added explicitly instead.
            clbHardwareCategories.ItemCheck -= ClbHardwareCategoriesItemCheck;
            foreach (var contentItem in items)
            {
                var index = clbHardwareCategories.Items.Add(contentItem);
                // New templates start with every category checked and linked. Existing ones are
                // checked either because ScanAllHardware is set or because they match a stored
                // category link.
                if (_details.IsNew)
                {
                    clbHardwareCategories.SetItemChecked(index, true);
                    _details.AddCategoryLink(contentItem.Id);
                }
                else if (_details.ScanAllHardware)
                    clbHardwareCategories.SetItemChecked(index, true);
                else if (_details.CategoryLinks.Any((link) => link.AssetCategoryId == contentItem.Category.Id))
                    clbHardwareCategories.SetItemChecked(index, true);
            }

            // Reconciles the checkbox and the scan flags with the loaded selection; for example, a
            // new template with 4 categories ends up Checked with ScanAllHardware true.
            SetCategoryCheckState(clbHardwareCategories.CheckedItems.Count);
            clbHardwareCategories.ItemCheck += ClbHardwareCategoriesItemCheck;

            // System templates also lock the editing controls, in addition to what SetViewOnly
            // does.
            if (_details.IsSystem)
            {
                chkHardwareAssets.Enabled = chkSoftwareAssets.Enabled = clbHardwareCategories.Enabled = txtName.Enabled = txtDescription.Enabled = false;
            }
        }

        /// <summary>
        /// Skips the update if the form was canceled; an empty list shows the NoItem text.
        /// </summary>
        private void PopulateUsedByFavorites(IReadOnlyCollection<INamedEntity> favoritesList)
        {
            if (Canceled)
                return;

            txtFavorites.Text = favoritesList.IsEmpty() ? FormResources.NoItem : favoritesList.FormatNameWithNewLines();
        }

        private void PopulateUsedByPolicies(IReadOnlyCollection<INamedEntity> policies)
        {
            if (Canceled)
                return;

            txtPolicies.Text = policies.Count > 0 ? policies.FormatNameWithNewLines() : FormResources.NoItem;
        }

        /// <summary>
        /// CheckedChanged is detached so that setting the checkbox does not run CheckAll or
        /// UnCheckAll, which would overwrite a partial selection. Zero checked clears both flags.
        /// Some checked gives Indeterminate with ScanHardwareAssets true and ScanAllHardware false.
        /// All checked sets both flags true.
        /// </summary>
        private void SetCategoryCheckState(int checkedCount)
        {
            chkHardwareAssets.CheckedChanged -= ChkHardwareAssetsCheckedChanged;
            if (checkedCount == 0)
            {
                chkHardwareAssets.Checked = false;
                chkHardwareAssets.CheckState = CheckState.Unchecked;

                _details.ScanHardwareAssets = false;
                _details.ScanAllHardware = false;
            }
            else if (checkedCount < clbHardwareCategories.Items.Count)
            {
                chkHardwareAssets.CheckState = CheckState.Indeterminate;
                _details.ScanHardwareAssets = true;
                _details.ScanAllHardware = false;
            }
            else
            {
                chkHardwareAssets.Checked = true;
                chkHardwareAssets.CheckState = CheckState.Checked;
                _details.ScanHardwareAssets = true;
                _details.ScanAllHardware = true;
            }
            chkHardwareAssets.CheckedChanged += ChkHardwareAssetsCheckedChanged;
        }

        /// <summary>
        /// grpFiltering is enabled only when value is false; the local named viewOnly holds that
        /// enabled state.
        /// </summary>
        private void SetViewOnly(bool value)
        {
            var viewOnly = !value;

            grpFiltering.Enabled = viewOnly;
        }

        /// <summary>
        /// Runs on every edit, so _details always has the trimmed text passed through Chop(255).
        /// </summary>
        private void TxtDescriptionTextChanged(object sender, EventArgs e)
        {
            _details.Description = txtDescription.Text.Trim().Chop(255);
        }

        private void TxtNameTextChanged(object sender, EventArgs e)
        {
            _details.Name = txtName.Text.Trim().Chop(255);
        }
    }
}
