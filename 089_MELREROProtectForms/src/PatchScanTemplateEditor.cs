/*
 * Code-behind for a modal dialog that edits or views one patch scan template in place.
 * EditTemplate or ViewTemplate stores the template, the known paths and the view-only flag, then
 * shows the dialog. OnLoadAsync starts the catalog, patch group, patch type, e-mail and policy
 * lookups together, fills the controls, and copies the template into them with LoadTemplate and
 * LoadProductFiltersAsync. It then attaches the change handlers and applies the read-only and
 * enable rules. On save, IsValid and a policy prompt run first; then CopySettingsToTemplate writes
 * the control state back to the template before MultiUserPresenter.TrySave stores it. Throughout,
 * the three patch group radio buttons decide which controls are enabled, what is validated and
 * which settings are written.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using MELRERO.CatalogData;
using MELRERO.Core;
using MELRERO.Data.CatalogData.Assessment;
using MELRERO.Data.Protect;
using MELRERO.Data.Protect.Emails;
using MELRERO.Data.Protect.Patches;
using MELRERO.Data.Protect.Policies;
using MELRERO.Data.Protect.Scans;
using MELRERO.Engines.Policy.Capabilities.Patch;
using MELRERO.Licensing.Protect;
using MELRERO.Protect.Forms.Email;
using MELRERO.Protect.Forms.PatchGroups;
using MELRERO.Protect.Forms.Reports;
using MELRERO.UI.Controllers;
using MELRERO.UI.Controllers.Configuration;
using MELRERO.UI.Controllers.Patches;
using MELRERO.UI.Controllers.Scans;
using MELRERO.UI.UserControls;
using MELRERO.Telemetry.Protect;

namespace MELRERO.Protect.Forms
{
    /// <summary>
    /// Used to edit patch scan templates.
    /// </summary>
    internal sealed partial class PatchScanTemplateEditor : STForm
    {
        #region Fields

        /// <summary>
        /// Paths offered in the uxPath drop-down; SetViewOnly adds them only in edit mode, and
        /// ViewTemplate always leaves this empty.
        /// </summary>
        private string[] _paths;
        /// <summary>
        /// The template being shown; every load, enable and save step reads or writes this object
        /// directly, so it must be set by EditTemplate or ViewTemplate before the form loads, since
        /// OnLoadAsync dereferences it immediately.
        /// </summary>
        private PatchScanTemplate _scanTemplate;
        /// <summary>
        /// Set only by ViewTemplate; OnLoadAsync uses it to force SetViewOnly(true) regardless of
        /// the template's IsSystem flag.
        /// </summary>
        private bool _viewOnly;

        #endregion Fields

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="PatchScanTemplateEditor"/> class.
        /// </summary>
        internal PatchScanTemplateEditor()
        {
            // InitializeComponent must run first, because the settings below overwrite values it
            // assigns: it sets the name limit to 200 and the description limit to 0. The 255 and
            // 500 limits here match the Chop(255) and Chop(500) calls in CopySettingsToTemplate.
            this.InitializeComponent();
            this.txtName.MaxLength = 255;
            this.txtDescription.MaxLength = 255;
            this.uxPath.Properties.MaxLength = 500;
            
            this.tvPatchTypeFilter.DisableDoubleClick = true;

            // Both trees start with search input changes turned off; LoadProductFiltersAsync turns
            // them back on only after the template's filters have been applied.
            this.uxProductVendorWhitelist.AllowSearchInputChanged = false;
            this.uxProductVendorBlacklist.AllowSearchInputChanged = false;

            // InitializeComponent puts rbPatchGroupDoNotUse in radio group 1 and leaves the other
            // two at their defaults; placing all three in group 0 makes them one exclusive set.
            // PatchGroupEnableOptions, IsValid and UpdatePatchGroupConfiguration all expect
            // exactly one of them to be checked.
            this.rbPatchGroupDoNotUse.Properties.RadioGroupIndex = 0;
            this.rbPatchGroupBaseline.Properties.RadioGroupIndex = 0;
            this.rbPatchGroupExceptions.Properties.RadioGroupIndex = 0;

            // Only the whitelist shows the parent node; UpdateProductVersionsConfiguration reads
            // IsAllParentNodeChecked on it to decide whether any include filters are written at
            // all.
            this.uxProductVendorWhitelist.ShowAllParentNode = true;
            this.uxProductVendorBlacklist.ShowAllParentNode = false;
            // A starting value only: LoadTemplate always checks one of the three radios from the
            // template's PatchesFilter.
            this.rbPatchGroupExceptions.Checked = true;
        }

        #endregion Constructors

        #region Present

        /// <inheritdoc />
        [SuppressMessage("Microsoft.Reliability", "CA2007:Consider calling ConfigureAwait on the awaited task", Justification = "Executed on main thread.")]
        protected override async Task OnLoadAsync()
        {
            this.btnSave.Focus();
            // Index 0 is tpFiltering, the first page added to navPatchScanTemplate.
            this.navPatchScanTemplate.SelectedTabPageIndex = 0;

            // The vendor hierarchy is awaited before the other lookups start, and the same list is
            // bound to both product trees.
            IReadOnlyList<ProductVendorHierarchy> vendors = await CatalogDataController.SelectVendorsAsync(
                StateEventAggregator.Default,
                CancellationToken.None);
            this.uxProductVendorBlacklist.Bind(vendors);
            this.uxProductVendorWhitelist.Bind(vendors);

            // These tasks are started without being awaited, so the lookups run concurrently; each
            // is awaited further down only when its result is needed.
            Task<IReadOnlyList<PatchGroupItem>> findPatchGroups = PatchGroupController.FindAllSummariesAsync();
            Task<IReadOnlyList<PatchTypeItem>> findPatchTypes = PatchScanTemplatePresenter.SelectPatchTypesAsync(
                StateEventAggregator.Default,
                CancellationToken.None);
            Task<HashSet<string>> findSoftwareDistro = PatchScanTemplatePresenter.BuildSoftwareDistributionStringAsync();
            Task<IList<EmailRecipient>> findEmail = RecipientController.FindEmailRecipientsAsync();
            Task<IReadOnlyList<Policy>> findPolicies = PatchScanTemplateController.FindRelatedPoliciesAsync(
                this._scanTemplate.Id,
                CancellationToken.None);
            // The only lookup awaited as soon as it is started; the Used By favorites text is
            // filled before the remaining tasks are awaited.
            IReadOnlyList<INamedEntity> findFavorites = await PatchScanTemplateController.FindEntitiesAffectedByDeleteAsync(
                this._scanTemplate.Id,
                CancellationToken.None);

            this.PopulateUsedByFavorites(findFavorites);

            // The e-mail page's buttons are wired here rather than in InitializeComponent; each
            // handler works on emailOptions and, for cancel, on the whole dialog.
            this.emailOptions.NewContactClick += this.ReportConfigOnNewContactClick;
            this.emailOptions.CloseClick += this.ReportConfigOnCancelClick;
            this.emailOptions.PropertiesClick += this.ReportConfigOnPropertiesClick;


            // Because the awaits have no ConfigureAwait, each continuation resumes on the UI
            // thread, so the populate calls below can touch controls directly.
            IReadOnlyList<Policy> relatedPolicies = await findPolicies;
            this.PopulateUsedByPolicies(relatedPolicies);

            IReadOnlyList<PatchGroupItem> availablePatchGroups = await findPatchGroups;
            this.DisplayPatchGroupSelection(availablePatchGroups);

            IReadOnlyList<PatchTypeItem> patchTypes = await findPatchTypes;
            this.PopulatePatchTypeListInternal(patchTypes);

            HashSet<string> softwareDistro = await findSoftwareDistro;
            this.AddSoftwareDistributionItemsToView(softwareDistro);

            IList<EmailRecipient> details = await findEmail;
            this.PopulateEmail(details);

            // Runs after the lists are filled and before LoadProductFiltersAsync, which reads
            // rbPatchGroupBaseline.Checked as set here to decide whether to check all products.
            this.LoadTemplate();

            await this.LoadProductFiltersAsync();

            // Handlers are attached only after LoadTemplate has set the radios and check boxes, so
            // those programmatic changes do not trigger enable logic while the template is still
            // being copied in.
            this.rbMissingPatchesOnly.CheckedChanged += this.OptBulletinCheckedChanged;
            this.rbMissingAndInstalled.CheckedChanged += this.OptBulletinCheckedChanged;
            
            this.txtName.Enter += this.TxtEnter;
            this.txtDescription.Enter += this.TxtEnter;
            this.txtFile.Enter += this.TxtEnter;

            this.rbPatchGroupDoNotUse.CheckedChanged += this.RbPatchGroupDoNotUseCheckedChanged;
            this.rbPatchGroupExceptions.CheckedChanged += this.RbPatchGroupExceptionsCheckedChanged;
            this.rbPatchGroupBaseline.CheckedChanged += this.RbPatchGroupBaselineCheckedChanged;
            
            // View mode from ViewTemplate always wins, even for a template that is not a system
            // template.
            if (this._viewOnly == true)
            {
                this.SetViewOnly(true);
            }
            else
            {
                // System templates are shown read-only even when opened through EditTemplate.
                this.SetViewOnly(this._scanTemplate.IsSystem);
                // This is skipped in read-only mode and for system templates so it does not
                // re-enable the groups SetViewOnly has just disabled.
                if (!this._scanTemplate.IsSystem)
                    this.PatchGroupEnableOptions();
            }

            // Passing true ends the busy indicator and moves focus to the name box; it is the last
            // step so the user cannot type before loading finishes.
            this.ToggleUIWhileLoading(true);
        }

        /// <inheritdoc />
        protected override void SetResources()
        {
            // Called by the base form; the annotations must be appended once only, because each
            // call formats the current caption again.
            this.numThreads.SetNumberOnlyMode();
            this.btnHelp.SetImage(SvgImages.Help);

            this.SetAppliesToAgentsAnnotations();
            this.lblThreadWarning.ApplyWarningStyle();
            this.lblSoftwareDistroWarning.ApplyWarningStyle();

            // Users who may not change configuration never see the e-mail page.
            if (!ClientPermissions.CanModifyConfiguration)
                this.navPatchScanTemplate.RemovePage(this.tpEmail);

            //Register on the help provider.
            this.GetHelpProvider().Register(this, 155);
        }

        /// <inheritdoc />
        protected override void SetWindowSizeAndLocation()
        {
            // Sizes the dialog from the owner's bounds and location.
            this.SetWindowSizeAndLocation(this.Owner.Bounds, this.Owner.Location, 95);
        }

        /// <inheritdoc />
        protected override void ToggleUIWhileLoading(bool enabled)
        {
            // True means loading has finished; false starts the busy indicator and leaves focus
            // where it is.
            if (enabled)
            {
                this.StopBusyIndicator();
                this.txtName.Focus();
                return;
            }

            this.StartBusyIndicator();
        }

        /// <summary>
        /// Checks whether a name has been entered.
        /// </summary>
        /// <param name="errorMessage">Optional error message output.</param>
        /// <returns>Whether the prompt has a valid state for saving.</returns>
        protected override bool ValidForSave(out string errorMessage)
        {
            // A name of only spaces fails the same way as an empty name.
            if (String.IsNullOrWhiteSpace(this.txtName.Text))
            {
                errorMessage = FormResources.ANameMustBeEntered;
                return false;
            }

            errorMessage = String.Empty;
            return true;
        }

        #endregion Present

        #region Internal Methods

        /// <summary>
        /// Opens this control as a dialog.
        /// </summary>
        /// <param name="owner">Window showing the dialog.</param>
        /// <param name="template">The template to edit.</param>
        /// <param name="paths">Discovered WSUS server paths.</param>
        /// <returns>The edited template, or null when it was never saved.</returns>
        internal PatchScanTemplate EditTemplate(IWin32Window owner, PatchScanTemplate template, string[] paths)
        {
            // The template is not checked for null here, but OnLoadAsync dereferences it during
            // load.
            Argument.NotNull(owner, nameof(owner));

            this._scanTemplate = template;
            // A null paths array becomes empty, so SetViewOnly can add the range without a null
            // check.
            this._paths = paths ?? Array.Empty<string>();
            //Opens the dialog to edit the template.
            this.ShowDialog(owner);
            // IsNew stays true when the template was never saved, for example after Cancel, and
            // the caller gets null instead of the unsaved object.
            return this._scanTemplate.IsNew ? null : this._scanTemplate;
        }

        /// <summary>
        /// Opens this control as a dialog.
        /// </summary>
        /// <param name="owner">Window showing the dialog.</param>
        /// <param name="template">Item to be seen.</param>
        internal void ViewTemplate(IWin32Window owner, PatchScanTemplate template)
        {
            Argument.NotNull(owner, nameof(owner));

            this._scanTemplate = template;
            this._paths = Array.Empty<string>();
            // Must be set before ShowDialog, because OnLoadAsync reads it during load.
            this._viewOnly = true;
            //Opens the dialog to view the template.
            this.ShowDialog(owner);
        }

        #endregion Internal Methods

        #region Private Methods

        private void AddSoftwareDistributionItemsToView(IEnumerable<String> hashSet)
        {
            // The supported products text is always filled, even when software distribution is
            // off.
            this.txtSupportedProducts.Text = hashSet.FormatByNewLines();

            // Detaching stops the Checked assignment below from raising the confirmation prompt
            // for a value that was already stored in the template.
            this.chkSoftwareDistribution.CheckedChanged -= this.ChkSoftwareDistributionCheckedChanged;

            try
            {
                // System templates cannot toggle software distribution from this page.
                this.lcChkSoftwareDistribution.Enabled = !this._scanTemplate.IsSystem;
                // The assignment chains right to left: the memo box's Enabled gets the template
                // value first, then the check box gets the same value.
                this.chkSoftwareDistribution.Checked = this.txtSupportedProducts.Enabled = this._scanTemplate.SoftwareDistribution;
            }
            finally
            {
                // Re-attached in finally so the prompt still works for user clicks even if setting
                // the values throws.
                this.chkSoftwareDistribution.CheckedChanged += this.ChkSoftwareDistributionCheckedChanged;
            }
        }

        /// <summary>
        /// Cancels the changes and closes this instance.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">Describes the event.</param>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", Justification = "Only called by form.")]
        private void BtnCancelClick(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Shows a file browser for selecting a KBs file.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">Describes the event.</param>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", Justification = "Only called by form.")]
        private void BtnFqFileClick(object sender, EventArgs e)
        {
            var title = String.Empty;
            var types = FormResources.FilterTextAndAllFiles;

            // When rbPatchGroupDoNotUse is checked the title stays empty; PatchGroupEnableOptions
            // disables this button's item in that mode.
            if (this.rbPatchGroupBaseline.Checked)
            {
                title = FormResources.SelectKBsFile;
            }
            else if (this.rbPatchGroupExceptions.Checked)
            {
                title = FormResources.FileSkipKBs;
            }

            var path = FileDialogExtensions.OpenFile(true, types, 0, title, PropertiesController.ApplicationPath, string.Empty);
            // A null or empty result, as when the dialog is cancelled, leaves the current file
            // path unchanged.
            if (!String.IsNullOrEmpty(path))
                this.txtFile.Text = path;
        }

        /// <summary>
        /// Shows help for this window.
        /// </summary>
        /// <param name="sender">The object creating the event.</param>
        /// <param name="e">Represents the event.</param>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", Justification = "Only called by form.")]
        private void BtnHelpClick(object sender, EventArgs e)
        {
            HelpController.ShowHelp(155);
        }

        /// <summary>
        /// Shows an editor for creating a new KBs file.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">Describes the event.</param>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", Justification = "Only called by form.")]
        [SuppressMessage("Microsoft.Reliability", "CA2000:Dispose objects before losing scope", Justification = "Managed by the base system.")]
        private void BtnNewFileClick(object sender, EventArgs e)
        {
            var title = String.Empty;

            if (this.rbPatchGroupBaseline.Checked)
            {
                title = FormResources.KBsFileToScan;
            }
            else if (this.rbPatchGroupExceptions.Checked)
            {
                title = FormResources.KBsFileToSkip;
            }

            // As in BtnFqFileClick, the title follows the checked radio and an empty result keeps
            // the old path.
            var path = TextEditor.CreateFile(this, FormResources.KBFileInstruction, title, PropertiesController.ApplicationPath);
            if (!String.IsNullOrEmpty(path))
                this.txtFile.Text = path;
        }

        /// <summary>
        /// Validates and saves the scan template.
        /// </summary>
        /// <param name="sender">The object creating the event.</param>
        /// <param name="e">Represents the event.</param>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", Justification = "Only called by form.")]
        [SuppressMessage("Design", "CA1031:Avoid general catch.", Justification = "generic for user")]
        [SuppressMessage("Microsoft.Reliability", "CA1508:Avoid dead conditional code", Justification = "analyzer bug")]
        private async void BtnSaveClick(object sender, EventArgs e)
        {
            // The base check routes through ValidForSave, so an empty name stops here before any
            // of the checks in IsValid run.
            if (!base.ValidForSaveWithErrorMessage())
                return;

            // The form closes only when SaveTemplateAsync returns true; on false the user stays in
            // the dialog with the edits intact.
            var result = await SaveTemplateAsync();

            if (result)
                this.Close();
        }

        /// <summary>
        /// Confirms that the user wants to use software distribution.
        /// </summary>
        /// <param name="sender">The object checking the software distribution option.</param>
        /// <param name="e">Describes the event.</param>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", Justification = "Only called by form.")]
        private void ChkSoftwareDistributionCheckedChanged(object sender, EventArgs e)
        {
            // Detached because the handler sets Checked itself, which would otherwise raise this
            // event again and repeat the prompt.
            this.chkSoftwareDistribution.CheckedChanged -= this.ChkSoftwareDistributionCheckedChanged;
            try
            {
                var allowDistroScans = false;

                // Only turning the option on asks for confirmation; turning it off goes straight
                // through with allowDistroScans left false.
                if (this.chkSoftwareDistribution.Checked)
                {
                    allowDistroScans = UserPrompt.ConfirmUseOfSoftwareDistribution(
                        this,
                       FormResources.SoftwareDistributionScanWarning);
                }

                // A declined prompt forces the box back to unchecked, and the warning label and
                // product list follow the final state.
                this.chkSoftwareDistribution.Checked = allowDistroScans;
                this.lblSoftwareDistroWarning.Enabled = allowDistroScans;
                this.txtSupportedProducts.Enabled = allowDistroScans;
            }
            finally
            {
                this.chkSoftwareDistribution.CheckedChanged += this.ChkSoftwareDistributionCheckedChanged;
            }
        }

        /// <summary>
        /// Sets the contacts available for selection.
        /// </summary>
        /// <param name="result">Contacts from the service to use.</param>
        private void ContactsReceived(IList<EmailRecipient> result)
        {
            this.emailOptions.SetRecipients(result);
        }

        /// <summary>
        /// Copies the settings from the controls to the template.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", Justification = "Only called internally.")]
        private void CopySettingsToTemplate(string nameCutToMaxDbLength)
        {
            // The name is trimmed, then cut to 255 characters, the same limit set on txtName in
            // the constructor.
            this._scanTemplate.Name = nameCutToMaxDbLength.Trim().Chop(255);
            this._scanTemplate.Description = this.txtDescription.Text.Trim().Chop(255);
            this._scanTemplate.HistoryType = this.GetBulletinsToReport();
            // The path text is passed through TrimDirectories and then cut to 500 characters,
            // matching uxPath's MaxLength.
            this._scanTemplate.SetPath(ViewExtensions.TrimDirectories(this.uxPath.Text).Chop(500));
            // An empty numThreads box stores null, not a count, and LoadTemplate turns a null
            // count back into an empty box.
            this._scanTemplate.MaxThreadCount = this.numThreads.EditValue != null
              ? (int?) (int)this.numThreads.Value
              : null;

            // All three updates read rbPatchGroupBaseline.Checked; with a baseline they clear
            // patch types, software distribution and product filters.
            this.UpdatePatchGroupConfiguration();

            this.UpdatePatchTypeFilterConfiguration();

            this.UpdateProductVersionsConfiguration();

        }

        /// <summary>
        /// Checks patch groups that are selected for this scan.
        /// </summary>
        /// <param name="availablePatchGroups">Items to be enabled for this specific scan.</param>
        private void DisplayPatchGroupSelection(IEnumerable<PatchGroupItem> availablePatchGroups)
        {
            this.DisplayPatchGroupSelection(this.clbPatchGroups, availablePatchGroups);
        }

        /// <summary>
        /// Checks patch groups that are selected for this scan.
        /// </summary>
        /// <param name="listBox">List to fill with the patch groups.</param>
        /// <param name="availablePatchGroups">Items to be enabled for this specific scan.</param>
        [SuppressMessage("design", "CA1062:Validate arguments of public methods", Justification = "Only called by form. Null reference ok, IList has no null entries.")]
        private void DisplayPatchGroupSelection(
            DevExpress.XtraEditors.BaseCheckedListBoxControl listBox,
            IEnumerable<PatchGroupItem> availablePatchGroups)
        {
            // Read before the list is cleared; these are the groups the template is linked to when
            // the page opens.
            var currentSelections = this._scanTemplate.SelectRelatedPatchGroups();

            // BeginUpdate and EndUpdate wrap the clear and refill so the list does not redraw once
            // for each item.
            listBox.BeginUpdate();
            listBox.Items.Clear();

            // Items are ordered by name with LogicalStringComparer, so the list order does not
            // depend on the order the service returns.
            foreach (var groupSummary in availablePatchGroups.OrderBy(group => group.Name, LogicalStringComparer.Default))
            {
                int itemIndex = listBox.Items.Add(new PatchGroupSummaryItem(groupSummary));

                // An item is checked when any linked group's UniqueId equals its Id; linked groups
                // missing from the available list simply have no row.
                if (currentSelections.FirstOrDefault(item => item.UniqueId == groupSummary.Id) != null)
                {
                    listBox.SetItemChecked(itemIndex, true);
                }
            }

            listBox.EndUpdate();
        }

        /// <summary>
        /// Gets the patch history type from the controls, based on the current user configuration.
        /// </summary>
        /// <returns>History type.</returns>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", Justification = "Only called internally.")]
        private HistoryType GetBulletinsToReport()
        {
            // HideBulletins is returned only when neither scan-for radio is checked.
            HistoryType history = HistoryType.HideBulletins;

            // Mapping: missing only gives ShowBulletinsThatAreMissing; missing and installed gives
            // ShowBulletinsThatAreMissingAndInstalled with the box checked and
            // ShowAllInstalledAndMissingBulletins without it, the reverse of SetBulletinsToReport.
            if (this.rbMissingPatchesOnly.Checked)
                history = HistoryType.ShowBulletinsThatAreMissing;
            else if (this.rbMissingAndInstalled.Checked)
                history = this.chkIncludeEffectivelyInstalledPatches.Checked ?
                    HistoryType.ShowBulletinsThatAreMissingAndInstalled :
                    HistoryType.ShowAllInstalledAndMissingBulletins;

            return history;
        }

        /// <summary>
        /// Gets the selected patch groups from the user interface.
        /// </summary>
        /// <returns>Selected groups in the list that are to be saved to the template.</returns>
        private PatchGroupSummary[] GetSelectedGroups()
        {
            // Takes the Data of every checked PatchGroupSummaryItem in list order.
            var summaries = clbPatchGroups.SelectCheckedValues<PatchGroupSummaryItem>()
                .Select(item => item.Data);

            // The cast assumes each Data is a PatchGroupSummary; any other type throws
            // InvalidCastException here.
            return summaries.Cast<PatchGroupSummary>().ToArray();
        }

        /// <summary>
        /// Checks whether the entered data is valid for saving.
        /// </summary>
        /// <returns>Whether the prompt has a valid state for the database.</returns>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Unexpected exception handling. Logs exception and misbehaves gracefully")]
        [SuppressMessage("Microsoft.Globalization", "CA1307:SpecifyStringComparison", Justification = "Security bulletins and doKB ids will be compared to produce a sorted list.")]
        private bool IsValid()
        {
            // Two lists are kept because problems in patchScanDataInvalidMsg block saving, while a
            // missing file only produces a warning the user may accept.
            StringBuilder patchScanDataInvalidMsg = new StringBuilder();
            StringBuilder fileInvalidMsg = new StringBuilder();

            if (String.IsNullOrWhiteSpace(this.txtName.Text))
                patchScanDataInvalidMsg.AppendLine(FormResources.YouMustProvideAName);

            // A missing file is reported only when a path is entered and patch groups are used;
            // with rbPatchGroupDoNotUse the path is ignored.
            if (!string.IsNullOrEmpty(this.txtFile.Text) && !File.Exists(this.txtFile.Text) &&
                !this.rbPatchGroupDoNotUse.Checked)
            {
                fileInvalidMsg.AppendFormat(CultureInfo.CurrentCulture,
                    FormResources.TheFileXDoesNotExistOnThisComputerY, this.txtFile.Text).AppendLine();
            }

            string fileContent = this.txtFile.Text;
            // A baseline needs either a file path or at least one checked patch group, since
            // otherwise it names no patches at all.
            if (this.rbPatchGroupBaseline.Checked
                     && string.IsNullOrWhiteSpace(fileContent)
                     && this.GetSelectedGroups().Length == 0)
            {
                patchScanDataInvalidMsg.AppendLine(FormResources.BaselineNoPatches);
            }

            // Outside baseline mode at least one patch type node must be checked, unless software
            // distribution is on.
            if (!this.rbPatchGroupBaseline.Checked && this.tvPatchTypeFilter.SelectCheckedNodes().Count == 0 && !this.chkSoftwareDistribution.Checked)
            {
                patchScanDataInvalidMsg.AppendLine(FormResources.ScanNoPatchTypesSelected);
            }

            // Errors win: any missing-file text is appended to the error box, and no continue
            // prompt follows. The three inserts at index 0 run in reverse, so the result reads:
            // YouCannotSaveTemplate, a blank line, then the error lines.
            if (patchScanDataInvalidMsg.Length > 0)
            {
                patchScanDataInvalidMsg.AppendLine(fileInvalidMsg.ToString());
                patchScanDataInvalidMsg.Insert(0, Environment.NewLine);
                patchScanDataInvalidMsg.Insert(0, Environment.NewLine);
                patchScanDataInvalidMsg.Insert(0, FormResources.YouCannotSaveTemplate);

                STMessageBox.ShowError(this, patchScanDataInvalidMsg.ToString(), FormResources.InvalidEntry);

                return false;
            }


            // Reached only with no blocking errors; the layout is the warning, a blank line, the
            // file lines, a new line and the question, and only Yes lets the save go on.
            if (fileInvalidMsg.Length > 0)
            {
                string message = String.Format(
                        CultureInfo.CurrentCulture,
                        "{0}{1}{1}{2}{1}{3}",
                        FormResources.ScannerInputWarning,
                        Environment.NewLine,
                        fileInvalidMsg.ToString(),
                        FormResources.WishToContinue);

                return STMessageBox.ShowContinueQuestion(
                        this,
                        message,
                        FormResources.Warnings) == DialogResult.Yes;

            }

            return true;
        }

        /// <summary>
        /// Asynchronously loads the product vendor and family trees and applies the template's product filters.
        /// When no included filters exist and no baseline is used, all products are selected.
        /// </summary>
        private async Task
            LoadProductFiltersAsync()
        {
            // ConfigureAwait(true) keeps the rest of the method on the UI thread, which the tree
            // calls below need.
            await Task.WhenAll(this.uxProductVendorWhitelist.LoadAsync(), this.uxProductVendorBlacklist.LoadAsync())
                .ConfigureAwait(true);

            // Both trees start cleared so that only the template's filters decide what is checked.
            this.uxProductVendorWhitelist.UncheckAll();
            this.uxProductVendorBlacklist.UncheckAll();

            var whiteListFilters = new List<ProductHierarchyFilter>();
            var blackListFilters = new List<ProductHierarchyFilter>();
            // Each filter goes to exactly one list: IsIncluded filters to the whitelist, the rest
            // to the blacklist.
            foreach (var filter in this._scanTemplate.ProductFilters.Filters)
            {
                if (filter.IsIncluded)
                    whiteListFilters.Add(filter);
                else
                    blackListFilters.Add(filter);
            }

            // No include filters means all products, matching UpdateProductVersionsConfiguration,
            // which writes no include filters while the all node is checked. In baseline mode the
            // whitelist is left empty.
            if (whiteListFilters.IsEmpty())
            {
                if(this.rbPatchGroupBaseline.Checked == false)
                {
                    this.uxProductVendorWhitelist.CheckAll();
                }
            }
            else
            {
                this.uxProductVendorWhitelist.SelectFilters(whiteListFilters);
            }
            
            // Exclusions are not shown in baseline mode even if the template still holds some.
            if (blackListFilters.IsEmpty() || this.rbPatchGroupBaseline.Checked)
            {
                this.uxProductVendorBlacklist.UncheckAll();
            }
            else
            {
                this.uxProductVendorBlacklist.SelectFilters(blackListFilters);
            }

            // Turned on only now, after the constructor turned it off, so the filter changes made
            // above happen with it off.
            this.uxProductVendorWhitelist.AllowSearchInputChanged = true;
            this.uxProductVendorBlacklist.AllowSearchInputChanged = true;
        }

        /// <summary>
        /// Loads the template.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", Justification = "Only called by form.")]
        private void LoadTemplate()
        {
            // Name and description pass through extension methods that also take the template's
            // Uid.
            txtName.Text = this._scanTemplate.Name.ToScanTemplateName(this._scanTemplate.Uid);
            txtDescription.Text = this._scanTemplate.Description.ToScanTemplateDescription(this._scanTemplate.Uid);
            SetBulletinsToReport(this._scanTemplate.HistoryType);
            this.txtFile.Text = this._scanTemplate.PatchFilePath;
            // The box is cleared first so that a template without a thread count shows an empty
            // box, not the designer's value of 1.
            this.numThreads.Properties.AllowNullInput = DefaultBoolean.True;
            this.numThreads.EditValue = null;
            if (this._scanTemplate.MaxThreadCount != null)
                this.numThreads.UpgradeValue((int) this._scanTemplate.MaxThreadCount);
            // Only the two specified filter types map to their own radio; any other value,
            // including FilterType.Default, checks rbPatchGroupDoNotUse.
            switch (this._scanTemplate.PatchesFilter)
            {
                case FilterType.SpecifiedBaselinePatches:
                    rbPatchGroupBaseline.Checked = true;
                    break;
                case FilterType.SpecifiedPatchesOnly:
                    rbPatchGroupExceptions.Checked = true;
                    break;

                default:
                    rbPatchGroupDoNotUse.Checked = true;
                    break;
            }
        }

        /// <summary>
        /// Enables other options when other check options are checked.
        /// </summary>
        /// <param name="sender">Triggered event by the check event.</param>
        /// <param name="e">Optional parameters.</param>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", Justification = "Only called by form.")]
        private void OptBulletinCheckedChanged(object sender, EventArgs e)
        {
            // The effectively installed box only applies to the missing and installed choice, so
            // it follows that radio.
            chkIncludeEffectivelyInstalledPatches.Enabled = rbMissingAndInstalled.Checked;
        }

        /// <summary>
        /// Enables the patch group text file and selection based on the type of selection by the user.
        /// </summary>
        private void PatchGroupEnableOptions()
        {
            // Outcomes: Baseline enables the file and group controls but disables vendors, patch
            // properties and software distribution; Exceptions enables everything; DoNotUse
            // disables the file and group controls and enables the rest.
            var useGroups = rbPatchGroupBaseline.Checked || rbPatchGroupExceptions.Checked;
            var enableVendors = rbPatchGroupDoNotUse.Checked || rbPatchGroupExceptions.Checked;

            lcFile.Enabled = useGroups;
            lcNewFile.Enabled = useGroups;
            lcFileBrowse.Enabled = useGroups;
            this.lcPatchGroups.Enabled = useGroups;
            
            this.lcChkSoftwareDistribution.Enabled = enableVendors;

            // Vendors and patch properties are enabled unless a baseline is used
            this.grpVendorsAndFamilies.Enabled = this.grpPatchProperties.Enabled = enableVendors;
        }

        /// <summary>
        /// Loads the e-mail report configuration controls.
        /// </summary>
        /// <param name="details">The recipients available for selection.</param>
        private void PopulateEmail(IList<EmailRecipient> details)
        {
            // The owner is bound before the recipients and the Windows patch scan report list; the
            // close button is hidden because this page lives inside the editor.
            emailOptions.BindOwner(_scanTemplate);
            emailOptions.Bind(details, ReportPresenter.GetWindowsPatchScanReports());
            emailOptions.HideCloseButton();
        }

        /// <summary>
        /// Populates the lists used by the user interface.
        /// </summary>
        /// <param name="patchTypes">Patch types to be included in the list.</param>
        private void PopulatePatchTypeListInternal(IEnumerable<PatchTypeItem> patchTypes)
        {
            this.PopulatePatchTypes(this.tvPatchTypeFilter, patchTypes, this.TvPatchTypeFilterAfterCheck);
        }

        /// <summary>
        /// Populates the list of patch types for the selected filter tree, and sets initial checked state based
        /// on the current parameters of the scan template.
        /// </summary>
        /// <param name="filterTree">Patch types region in the form.</param>
        /// <param name="patchTypes">Types to be included in the tree. Software distribution is excluded.</param>
        /// <param name="afterCheckHandler">Checking method when instructed directly.</param>
        private void PopulatePatchTypes(STBaseTreeView filterTree, IEnumerable<PatchTypeItem> patchTypes, TreeViewEventHandler afterCheckHandler)
        {
            // The handler is detached while nodes are built so that setting Checked from the
            // template does not cascade to child nodes.
            filterTree.AfterCheck -= afterCheckHandler;

            filterTree.BeginUpdate();
            filterTree.ShowPlusMinus = false;
            filterTree.Nodes.Clear();

            // Software distribution types are left out because the software distribution page
            // controls them; the rest are ordered by Bit.
            foreach (PatchTypeItemTreeNode node
                in patchTypes.Where(pt => !pt.IsSoftwareDistribution).OrderBy(pt => pt.Bit).Select(PatchTypeItemTreeNode.Create))
            {
                filterTree.Nodes.Add(node);

                switch (node.PatchTypeValue)
                {
                    // None shares the security severity list with Security; each severity child's
                    // state comes from that list.
                    case PatchCategory.None:
                    case PatchCategory.Security:
                        PatchScanTemplatePresenter.AddVendorSeverityNodes(filterTree, node, this._scanTemplate.SecurityPatches);
                        break;

                    case PatchCategory.NonSecurity:
                        PatchScanTemplatePresenter.AddVendorSeverityNodes(filterTree, node, this._scanTemplate.NonSecurityPatches);
                        break;

                    default:
                        // Checked only when all of the node's bits are set in the mask; for
                        // example a value with bits 4 and a mask of 6 gives 4 & 6 = 4, so checked,
                        // while a mask of 2 gives 0, so unchecked.
                        node.Checked = ((((int)node.PatchTypeValue) & _scanTemplate.PatchTypeMask) == (int)node.PatchTypeValue);
                        break;
                }
            }

            // Assumes at least one node was added; on an empty tree, Nodes[0] throws.
            filterTree.ExpandAll();
            filterTree.TopNode = filterTree.Nodes[0];
            filterTree.EndUpdate();

            // Re-attached only after EndUpdate, so later user checks cascade through
            // TvPatchTypeFilterAfterCheck.
            filterTree.AfterCheck += afterCheckHandler;
        }

        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", Justification = "Only called internally.")]
        private void PopulateUsedByFavorites(IReadOnlyCollection<INamedEntity> favoritesList)
        {
            lbFavorites.Text = null;
            // An empty list shows the NoItem text instead of a blank box.
            lbFavorites.Text = favoritesList.IsEmpty() ? FormResources.NoItem : favoritesList.FormatNameWithNewLines();
        }

        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", Justification = "Only called internally.")]
        private void PopulateUsedByPolicies(IReadOnlyCollection<INamedEntity> policies)
        {
            lbPolicies.Text = null;
            // Same rule as the favorites box, tested with Count instead of IsEmpty.
            lbPolicies.Text = policies.Count > 0 ? policies.FormatNameWithNewLines() : FormResources.NoItem;
        }

        /// <summary>
        /// Respond to the baseline check changed.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", Justification = "Only called internally.")]
        private void RbPatchGroupBaselineCheckedChanged(object sender, EventArgs e)
        {
            // CheckedChanged fires on the radio being unchecked as well as the one being checked,
            // so one switch runs PatchGroupEnableOptions twice; it only reads the current states,
            // so the second run gives the same result.
            this.PatchGroupEnableOptions();
        }

        /// <summary>
        /// Responds to the do not use checked changed.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", Justification = "Only called internally.")]
        private void RbPatchGroupDoNotUseCheckedChanged(object sender, EventArgs e)
        {
            this.PatchGroupEnableOptions();
        }

        /// <summary>
        /// Responds to the scan only control state changes.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", Justification = "Only called internally.")]
        private void RbPatchGroupExceptionsCheckedChanged(object sender, EventArgs e)
        {
            this.PatchGroupEnableOptions();
        }

        /// <summary>
        /// Cancels the changes and closes this instance.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">Describes the event.</param>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", Justification = "Only called by form.")]
        private void ReportConfigOnCancelClick(object sender, EventArgs e)
        {
            // Setting DialogResult before Close makes closing from the e-mail page look the same
            // as the Cancel button.
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        /// <summary>
        /// Adds a contact quickly.
        /// </summary>
        /// <param name="sender">Control sender from class.</param>
        /// <param name="e">Describes the event.</param>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", Justification = "Only called by form.")]
        private async void ReportConfigOnNewContactClick(object sender, EventArgs e)
        {
            // A null result means no contact was added and the recipient list is left as it was.
            var result = await RecipientPresenter.NewContactAsync(this);

            if (result != null)
            {
                this.emailOptions.SetRecipients(result);
            }
        }

        /// <summary>
        /// Opens the properties of the selected contact for editing.
        /// </summary>
        /// <param name="sender">Control sender from class.</param>
        /// <param name="e">Describes the event.</param>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", Justification = "Only called by form.")]
        private async void ReportConfigOnPropertiesClick(object sender, EventArgs e)
        {
            // Edits whichever contact is selected on the e-mail page; a null result leaves the
            // list unchanged.
            var result = await RecipientPresenter.EditPropertiesAsync(this, emailOptions.SelectedContact);

            if (result != null)
            {
                this.ContactsReceived(result);
            }
        }

        /// <summary>
        /// Saves the template and notifies the affected policies.
        /// </summary>
        /// <param name="result">Saving option chosen for the affected policies.</param>
        /// <param name="affectedPolicies">Policies affected by this template.</param>
        private void SaveInternal(PolicyComponentSaveOption result, IReadOnlyCollection<Policy> affectedPolicies)
        {
            // Runs inside MultiUserPresenter.TrySave; the affected policies are notified only
            // after the template's Save returns.
            this._scanTemplate.Save();

            PolicyChangePresenter.Notify(affectedPolicies, result);
        }

        /// <summary>
        /// Saves the legacy patch configurations that are associated with this scan template.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", Justification = "Only called internally.")]
        private void SaveScanSelectedPatchTypes()
        {
            // The mask and both severity lists are rebuilt from the tree; the mask is reset first
            // so that unchecked types drop out.
            _scanTemplate.PatchTypeMask = 0;
            var securityPatches = new List<PatchSeverity>();
            var nonSecurityPatches = new List<PatchSeverity>();
            // With a baseline the mask stays 0 and the return skips the assignments at the end, so
            // the template's existing severity lists are left as they were.
            if (this.rbPatchGroupBaseline.Checked)
            {
                return;
            }

            foreach (PatchTypeItemTreeNode node in this.tvPatchTypeFilter.Nodes.OfType<PatchTypeItemTreeNode>().ToArray())
            {
                // Only ServiceRelease and Driver add mask bits; for example, both checked gives
                // the OR of their two values.
                if (node.PatchTypeValue == PatchCategory.ServiceRelease || node.PatchTypeValue == PatchCategory.Driver)
                {
                    if (node.Checked)
                        _scanTemplate.PatchTypeMask |= (short)node.PatchTypeValue;

                    continue;
                }

                // For Security and NonSecurity the parent's own check state is ignored; only
                // checked severity children are collected.
                if (node.PatchTypeValue == PatchCategory.Security)
                {
                    foreach (PatchScanTemplateSeverityTreeNode severityNode in node.Nodes.OfType<PatchScanTemplateSeverityTreeNode>())
                    {
                        if (severityNode.Checked)
                            securityPatches.Add(severityNode.Severity);
                    }

                    continue;
                }

                if (node.PatchTypeValue == PatchCategory.NonSecurity)
                {
                    foreach (PatchScanTemplateSeverityTreeNode severityNode in node.Nodes.OfType<PatchScanTemplateSeverityTreeNode>())
                    {
                        if (severityNode.Checked)
                            nonSecurityPatches.Add(severityNode.Severity);
                    }

                    continue;
                }
            }
            // Top-level categories not matched above, including None, add nothing to the mask or
            // the lists.
            _scanTemplate.SecurityPatches = securityPatches;
            _scanTemplate.NonSecurityPatches = nonSecurityPatches;
        }

        /// <summary>
        /// Asynchronously saves the configuration to the database.
        /// </summary>
        /// <returns>Whether the template was saved.</returns>
        [SuppressMessage("Microsoft.Design", "CA1002:DoNotExposeGenericLists")]
        private async Task<bool> SaveTemplateAsync()
        {
            // A disabled Save button returns true without saving, so BtnSaveClick simply closes
            // the dialog.
            if (!this.btnSave.Enabled)
                return true;

            // IsValid shows its own error or warning boxes, so a false result needs no further
            // message here.
            if (this.IsValid())
            {
                var result = PolicyComponentSaveOption.None;

                // Policies are looked up again at save time instead of reusing the list read
                // during load.
                IReadOnlyList<Policy> affectedPolicies = await PatchScanTemplateController.FindRelatedPoliciesAsync(
                    this._scanTemplate.Id,
                    CancellationToken.None);

                if (affectedPolicies.Count > 0)
                {
                    result = UserPrompt.PolicyEntitySaveDecision(
                        this,
                        FormResources.ScanTemplate,
                        PropertiesController.GetApplicationName(),
                        affectedPolicies);

                    // Answering None to the prompt cancels the save, and the dialog stays open.
                    if (result == PolicyComponentSaveOption.None)
                        return false;
                }

                // The settings are copied before the name check, so the forbidden-name test sees
                // the trimmed, chopped name that would be stored.
                this.CopySettingsToTemplate(this.txtName.Text);

                // System templates may keep reserved names; other templates may not use a name in
                // ForbiddenItemNames.
                if (!this._scanTemplate.IsSystem && ForbiddenItemNames.PatchScanTemplates.Contains(this._scanTemplate.Name))
                {
                    UserPrompt.DuplicateNameNotification(this, FormResources.ScanTemplate, this._scanTemplate.Name);
                    return false;
                }

                // The result of TrySave becomes the method's result, which decides whether
                // BtnSaveClick closes the dialog.
                return MultiUserPresenter.TrySave(
                    this,
                    () => SaveInternal(result, affectedPolicies),
                    FormResources.ScanTemplate,
                    this._scanTemplate.Name);
            }

            return false;
        }

        /// <summary>
        /// Shows help when F1 is pressed.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">Describes the event.</param>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", Justification = "Only called by form.")]
        private void ScanTemplateEditorKeyDown(object sender, KeyEventArgs e)
        {
            // Uses the same help topic id as BtnHelpClick and the provider registered in
            // SetResources.
            if (e.KeyCode == Keys.F1)
                HelpController.ShowHelp(155);
        }

        /// <summary>
        /// Appends the "applies to agents" annotation to the captions of the groups that also apply to agents.
        /// </summary>
        private void SetAppliesToAgentsAnnotations()
        {
            // Each caption is formatted from its current text, so running this a second time would
            // append the annotation again.
            this.grpPatchGroups.Text = string.Format(CultureInfo.CurrentCulture, FormResources.XDashY_2, this.grpPatchGroups.Text, FormResources.AppliesToAgents);
            this.grpScanFor.Text = string.Format(CultureInfo.CurrentCulture, FormResources.XDashY_2, this.grpScanFor.Text, FormResources.AppliesToAgents);
            this.grpPatchProperties.Text = string.Format(CultureInfo.CurrentCulture, FormResources.XDashY_2, this.grpPatchProperties.Text, FormResources.AppliesToAgents);
            this.grpVendorsAndFamilies.Text = string.Format(CultureInfo.CurrentCulture, FormResources.XDashY_2, this.grpVendorsAndFamilies.Text, FormResources.AppliesToAgents);
        }

        /// <summary>
        /// Sets the bulletins to report with specific checked controls.
        /// </summary>
        /// <param name="value">Initial values for check boxes.</param>
        private void SetBulletinsToReport(HistoryType value)
        {
            switch (value)
            {
                // The check box is set before its radio for the two missing and installed cases.
                // Any other value, including HideBulletins, throws ArgumentOutOfRangeException, so
                // only these three history types can be loaded.
                case HistoryType.ShowBulletinsThatAreMissing:
                    this.rbMissingPatchesOnly.Checked = true;
                    break;

                case HistoryType.ShowAllInstalledAndMissingBulletins:
                    this.chkIncludeEffectivelyInstalledPatches.Checked = false;
                    this.rbMissingAndInstalled.Checked = true;
                    break;
                
                case HistoryType.ShowBulletinsThatAreMissingAndInstalled:
                    this.chkIncludeEffectivelyInstalledPatches.Checked = true;
                    this.rbMissingAndInstalled.Checked = true;
                    break;

            default:
                    throw new ArgumentOutOfRangeException(nameof(value), value, FormResources.InvalidHistoryType);
            }
        }

        /// <summary>
        /// Enables or disables the filtering groups.
        /// </summary>
        /// <param name="value">Whether the filters and properties are enabled.</param>
        private void SetFilteringEnabled(bool value)
        {
            // Patch properties stay disabled in baseline mode even when filtering is enabled.
            this.grpPatchProperties.Enabled = value && !this.rbPatchGroupBaseline.Checked;
            this.grpPatchGroups.Enabled = value;
            this.grpVendorsAndFamilies.Enabled = value;
        }

        /// <summary>
        /// Enables or disables editing of the template.
        /// </summary>
        /// <param name="readOnly">Whether the template is shown read-only.</param>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", Justification = "Called internally.")]
        [SuppressMessage("design", "CA1062:Validate arguments of public methods", Justification = "Only called by form. Null reference ok, IList has no null entries.")]
        private void SetViewOnly(bool readOnly)
        {
            // Later assignments below override earlier ones for the same control, so the order of
            // these lines decides the final enabled states.
            var edit = !readOnly;
            if (edit)
            {
                // Only editable templates get the path list and the template's path; in read-only
                // mode uxPath keeps whatever text it had.
                this.uxPath.AddRange(this._paths);
                this.uxPath.Text = this._scanTemplate.Path;
            }

            this.uxPath.Enabled = edit;
            this.grpScanFor.Enabled = edit;
            this.grpThread.Enabled = edit;
            this.grpVendorsAndFamilies.Enabled = edit;
            this.grpPatchProperties.Enabled = edit && !this.rbPatchGroupBaseline.Checked;
            this.lcName.Enabled = edit;
            this.lcDescription.Enabled = edit;
            this.txtFile.Enabled = edit;
            this.lcChkSoftwareDistribution.Enabled = edit;
            this.rbMissingPatchesOnly.Enabled = edit;
            this.rbMissingAndInstalled.Enabled = edit;
            this.btnNewFile.Enabled = edit;
            // This repeats the group assignments above, and grpPatchGroups is then overridden
            // again by menuItemsEnabled.
            this.SetFilteringEnabled(edit);
            this.chkIncludeEffectivelyInstalledPatches.Enabled = edit && this.rbMissingAndInstalled.Checked;
            // Without CanModifyConfiguration the patch group controls stay disabled.
            // PatchGroupEnableOptions later resets the file and group items from the radios, but
            // it never touches grpPatchGroups itself, so the group stays disabled.
            var menuItemsEnabled = edit && ClientPermissions.CanModifyConfiguration;
            this.grpPatchGroups.Enabled = menuItemsEnabled;
            this.lcFile.Enabled = menuItemsEnabled;
            this.lcNewFile.Enabled = menuItemsEnabled;
            this.lcFileBrowse.Enabled = menuItemsEnabled;
            this.lcPatchGroups.Enabled = menuItemsEnabled;
        }

        /// <summary>
        /// Checks the child nodes.
        /// </summary>
        /// <param name="sender">Item being checked.</param>
        /// <param name="e">Information regarding the event.</param>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", Justification = "Only called internally.")]
        private void TvPatchTypeFilterAfterCheck(object sender, TreeViewEventArgs e)
        {
            // The handler passes itself with the event so CheckChildrenBasedOnParent can cascade
            // the parent's state to its children.
            tvPatchTypeFilter.CheckChildrenBasedOnParent(e, TvPatchTypeFilterAfterCheck);
        }

        /// <summary>
        /// Selects the text box on enter.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">Describes the event.</param>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", Justification = "Only called internally.")]
        private void TxtEnter(object sender, EventArgs e)
        {
            // The direct cast holds because OnLoadAsync attaches this handler only to txtName,
            // txtDescription and txtFile, which are all STTextBox controls.
            var textBox = (STTextBox)sender;
            textBox.SelectionStart = 0;
            textBox.SelectionLength = textBox.Text.Length;
        }

        /// <summary>
        /// Updates the business object with the state of the user interface with regards to external patches.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", Justification = "Only called internally.")]
        private void UpdatePatchGroupConfiguration()
        {
            // DoNotUse also clears the stored file path, so a path typed before switching modes is
            // discarded.
            if (this.rbPatchGroupDoNotUse.Checked)
            {
                this._scanTemplate.PatchFilePath = string.Empty;
                this._scanTemplate.PatchesFilter = FilterType.Default;
            }
            else if (this.rbPatchGroupBaseline.Checked)
            {
                this._scanTemplate.PatchFilePath = this.txtFile.Text.Trim();
                this._scanTemplate.PatchesFilter = FilterType.SpecifiedBaselinePatches;
            }
            else if (this.rbPatchGroupExceptions.Checked)
            {
                this._scanTemplate.PatchFilePath = this.txtFile.Text.Trim();
                this._scanTemplate.PatchesFilter = FilterType.SpecifiedPatchesOnly;
            }

            // Every existing link is removed first, so the template ends up with exactly the
            // checked groups and never keeps old ones alongside new ones.
            IList<IPatchGroup> previousLinks = _scanTemplate.SelectRelatedPatchGroups();
            foreach (IPatchGroup group in previousLinks)
            {
                _scanTemplate.RemovePatchGroupLink(group.UniqueId); // Remove currently assigned patch groups
            }

            // In DoNotUse mode no links are added back, even if the list still shows checked
            // groups.
            if (this.rbPatchGroupBaseline.Checked || this.rbPatchGroupExceptions.Checked)
            {
                PatchGroupSummary[] selection = this.GetSelectedGroups();
                foreach (PatchGroupSummary item in selection)
                {
                    this._scanTemplate.AddPatchGroupLink(item); // Select new ones
                }
            }
        }

        /// <summary>
        /// Updates the business logic with what the user selected.
        /// </summary>
        private void UpdatePatchTypeFilterConfiguration()
        {
            this.SaveScanSelectedPatchTypes();
            // Software distribution is stored as off in baseline mode whatever the check box
            // shows.
            this._scanTemplate.SoftwareDistribution = !this.rbPatchGroupBaseline.Checked && this.chkSoftwareDistribution.Checked;
        }

        /// <summary>
        /// Updates the product versions configuration.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Unexpected exceptions must be handled. Exception is logged and misbehaves gracefully.")]
        [SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification = "Reviewed. Suppression is OK here.")]
        private void UpdateProductVersionsConfiguration()
        {
            // Filters are cleared first, so a baseline template is saved with no product filters
            // at all.
            _scanTemplate.ProductFilters.Clear();

            if (rbPatchGroupBaseline.Checked)
                return;

            // With the all node checked no include filters are written, which
            // LoadProductFiltersAsync reads back as all products checked.
            if (!uxProductVendorWhitelist.IsAllParentNodeChecked)
            {
                PatchScanTemplatePresenter.ConvertFilters(uxProductVendorWhitelist.GetSelectedFilters(), _scanTemplate.ProductFilters, true);
            }

            // Exclusions are always written outside baseline mode, marked as not included.
            PatchScanTemplatePresenter.ConvertFilters(uxProductVendorBlacklist.GetSelectedFilters(), _scanTemplate.ProductFilters, false);

            // The telemetry counts come from the stored filters; for example, 3 included and 2
            // excluded filters publish 3 for the whitelist and 5 − 3 = 2 for the blacklist.
            var whitelist = _scanTemplate.ProductFilters.Filters.Count(f => f.IsIncluded);

            StateEventAggregator.Publish(new BulkTelemetryMetricMessage(new[]
            {
                new TelemetryMetricMessage("win.patchScanWhiteListItemCount", whitelist),
                new TelemetryMetricMessage("win.patchScanBlackListItemCount", _scanTemplate.ProductFilters.Filters.Count - whitelist),
            }));
        }
        #endregion Private Methods
    }
}
