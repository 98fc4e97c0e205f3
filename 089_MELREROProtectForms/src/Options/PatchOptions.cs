/*
 * Presents and saves the patch scan, thread and deployment settings of an options page. Field
 * initializers start three loads (deploy templates, patch scan templates and scan options) as soon
 * as the page object is created, and OnLoadAsync later awaits or reads them to fill the controls.
 * OnLoadAsync copies stored values into the controls before it subscribes the change handlers, so
 * filling the page does not report a change. Save writes the control values back to the
 * environment settings, the scan options and the deployment options, and flags the shared
 * OptionsContainerResult when a UI refresh or an engine host change is needed.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Threading;
using System.Threading.Tasks;

using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;

using MELRERO.BusinessObjects;
using MELRERO.BusinessObjects.Configuration;
using MELRERO.Data.Services.Machines;
using MELRERO.Licensing.Protect;
using MELRERO.UI.Controllers.Configuration;
using MELRERO.UI.Controllers.Deploy;
using MELRERO.UI.Controllers.Scans;
using MELRERO.UI.UserControls;

namespace MELRERO.Protect.Forms.Options
{
    #region Public Class: PatchOptions

    public sealed partial class PatchOptions : OptionsPageBase
    {
        /// <summary>
        /// Deployment options supplied by the caller; Save writes the admin share flag into this
        /// object.
        /// </summary>
        private readonly DeploymentOptions _deploymentOptions;
        private readonly EnvironmentSettingsController _environmentSettings;
        /// <summary>
        /// Shared with the options container; Save sets its NeedUiRefresh and
        /// EngineHostSettingChanged flags.
        /// </summary>
        private readonly OptionsContainerResult _result;

        #region Task: LoadDeployTemplatesViewAsync

        /// <summary>
        /// Started by the field initializer, before the constructor body runs, so the query can run
        /// while the page is being built; LoadDeployTemplatesViewAsync awaits it.
        /// </summary>
        private readonly Task<IReadOnlyList<PatchDeploymentTemplateItem>> _deployTemplates =
            DeploymentTemplatesController.FindAllPatchDeploymentTemplateItemsAsync(CancellationToken.None);

        #endregion // Task: LoadDeployTemplatesViewAsync

        #region Task: LoadTemplatesViewAsync

        private readonly Task<IReadOnlyList<PatchScanTemplateItem>> _patchScanTemplates =
            PatchScanTemplateController.FindAllAsync(CancellationToken.None);

        #endregion // Task: LoadTemplatesViewAsync

        #region Task: LoadScanOptionsAsync

        /// <summary>
        /// Started the same way; OnLoadAsync and Save read its Result, which waits for the load if
        /// it has not finished and throws if the load failed.
        /// </summary>
        private readonly Task<ScanOptions> _scanOptions =
            ConsoleOptionsController.LoadScanOptionsAsync(CancellationToken.None);

        #endregion // Task LoadScanOptionsAsync

        #region Construction

        internal PatchOptions(
            OptionsContainerResult result,
            EnvironmentSettingsController environmentSettings,
            DeploymentOptions deploymentOptions)
        {
            // Must run first, because the assignments and calls below use controls created here.
            InitializeComponent();
            _result = result;
            _environmentSettings = environmentSettings;
            _deploymentOptions = deploymentOptions;
            // Bounds the timeout editor to 1 through 300, a range that fits the short cast in
            // Save.
            SetConnectionTimeOut();
            // The flyout's more-info link opens a help topic through HelpController.
            fpHelpMeChooseConnectionMethod.SetMoreInfoLinkAction(() => HelpController.ShowHelp(431));
        }

        #endregion // Construction

        #region Protected Method: OnLoadAsync

        /// <summary>
        /// Loads view of this page.
        /// </summary>
        protected override async Task OnLoadAsync()
        {
            // The controls are filled before any change handler is attached below, so these
            // assignments do not fire OnChangeMade.
            chkKeepImportedFiles.Checked = _environmentSettings.KeepImportedFiles;
            chkUBO.Checked = _scanOptions.Result.BrowseListOnly;
            chkUseReplacementPatches.Checked = _scanOptions.Result.UseReplacementPatches;
            numConnectionTimeout.UpgradeValue(_scanOptions.Result.ConnectionTimeout);
            numPatchScanResultsImportTimeout.UpgradeValue(_scanOptions.Result.PatchScanResultsImportTimeout.TotalMinutes);
            chkEnforceNestedGroupExclusion.Checked = _scanOptions.Result.UseGlobalExclusion;
            // The editor shows threads per processor, so a pool of 16 on 8 processors shows 2; the
            // float division keeps fractions such as 1.5.
            numMaxThreads.Value = _environmentSettings.ConsoleThreadPoolCount / (float) Environment.ProcessorCount;
            UpdateThreadDisplay();

            // ConfigureAwait(true) resumes on the UI thread, which the combo updates after the
            // await need.
            await LoadTemplatesViewAsync().ConfigureAwait(true);
            cmbDefaultPatchScanTemplate.SelectSummaryItem(_scanOptions.Result.DefaultPatchScanTemplateId);
            cmbDefaultPatchScanTemplate.SelectedIndexChanged += OnChangeMade;

            chkUseReplacementPatches.CheckedChanged += OnChangeMade;
            chkUBO.CheckedChanged += OnChangeMade;
            chkKeepImportedFiles.CheckedChanged += ChkKeepImportedFilesChanged;
            numConnectionTimeout.ValueChanged += OnChangeMade;
            // Clearing first keeps the list at exactly the two connection methods; BeginUpdate and
            // EndUpdate hold repainting until the selection has been made.
            cmbConnectionMethod.BeginUpdate();
            cmbConnectionMethod.Items.Clear();
            cmbConnectionMethod.Items.Add(new ComboBoxItem<ConnectionMethod>(FormResources.IpAddress, ConnectionMethod.IPAddress));
            cmbConnectionMethod.Items.Add(new ComboBoxItem<ConnectionMethod>(FormResources.FullyQualifiedDomainName, ConnectionMethod.FullQualifiedDomainName));
            cmbConnectionMethod.SelectIndexWithValue(_environmentSettings.ConnectionMethod);
            cmbConnectionMethod.EndUpdate();

            // The deploy template list is awaited only after the scan controls are set up, and its
            // selection is made before the handlers are attached.
            await LoadDeployTemplatesViewAsync().ConfigureAwait(true);
            chkCreateAdminShare.Checked = _deploymentOptions.CreateAdminShare;
            cmbDefaultDeploymentTemplate.SelectSummaryItem(_deploymentOptions.DefaultDeploymentTemplateId);
            cmbDefaultDeploymentTemplate.SelectedIndexChanged += OnChangeMade;
            chkCreateAdminShare.CheckedChanged += OnChangeMade;
        }

        #endregion // Protected Method: OnLoadAsync

        #region Protected Method: RestrictViewByLicense

        /// <summary>
        /// Restricts view by current license.
        /// </summary>
        protected override void RestrictViewByLicense()
        {
            bool canScan = ClientPermissions.CanScan;
            bool canDeploy = ClientPermissions.CanDeploy;

            // Without deploy permission, the default deployment template combo is both disabled
            // and hidden.
            cmbDefaultDeploymentTemplate.Enabled = canDeploy;
            lcCmbDefaultDeploymentTemplate.SetVisibility(canDeploy);

            // The scan template and connection method items are hidden only when neither scanning
            // nor deploying is permitted; either permission keeps them visible.
            if (!canScan && !canDeploy)
            {
                lcCmbDefaultPatchScanTemplate.SetVisibility(false);
                lcCmbConnectionMethod.SetVisibility(false);
                lcLblConnectionMethodInfo.SetVisibility(false);
            }
        }

        #endregion // Protected Method: RestrictViewByLicense

        #region Protected Method: SetResources

        /// <summary>
        /// Sets resources.
        /// </summary>
        protected override void SetResources() => btnHelp.SetImage(SvgImages.Help);

        #endregion // Protected Method: SetResources

        #region Public Method: Save

        /// <summary>
        /// Saves changes.
        /// </summary>
        public void Save()
        {
            _environmentSettings.KeepImportedFiles = chkKeepImportedFiles.Checked;
            // SelectedIndex -1 means no template is selected, and the stored id is then left as it
            // was; any selection, even an unchanged one, requests a UI refresh.
            if (cmbDefaultPatchScanTemplate.SelectedIndex > -1)
            {
                _scanOptions.Result.DefaultPatchScanTemplateId = ((SummaryItem) cmbDefaultPatchScanTemplate.SelectedItem).SummaryId;
                _result.NeedUiRefresh = true;
            }

            // The per-processor value is multiplied first and the product rounded to a whole
            // number. For example, 2.5 on 4 processors stores 10.
            int threadCount = (int) Math.Round(numMaxThreads.Value * Environment.ProcessorCount);
            // The engine host flag is raised only when the rounded count differs from the stored
            // one.
            if (_environmentSettings.ConsoleThreadPoolCount != threadCount)
            {
                _environmentSettings.ConsoleThreadPoolCount = threadCount;
                _result.EngineHostSettingChanged = true;
            }
            // Assumes OnLoadAsync selected an item; the cast reads the enum value held by the
            // chosen item.
            ConnectionMethod connectionMethod = ((ComboBoxItem<ConnectionMethod>) cmbConnectionMethod.SelectedItem).Value;

            if(_environmentSettings.ConnectionMethod != connectionMethod)
            {
                _environmentSettings.ConnectionMethod = connectionMethod;
            }

            _scanOptions.Result.BrowseListOnly = chkUBO.Checked;
            _scanOptions.Result.UseReplacementPatches = chkUseReplacementPatches.Checked;
            // The editor's 1 to 300 range fits in a short.
            _scanOptions.Result.ConnectionTimeout = (short) numConnectionTimeout.Value;
            // The editor holds minutes, so 20 becomes a 20-minute span; OnLoadAsync reverses this
            // with TotalMinutes.
            _scanOptions.Result.PatchScanResultsImportTimeout = TimeSpan.FromMinutes(numPatchScanResultsImportTimeout.Value);
            _scanOptions.Result.UseGlobalExclusion = chkEnforceNestedGroupExclusion.Checked;
            // Persists all the scan option fields set above in one call.
            ConsoleOptionsController.Save(_scanOptions.Result);

            // The admin share flag goes into the supplied deployment options, while the default
            // template id is written to the user registry settings instead.
            _deploymentOptions.CreateAdminShare = chkCreateAdminShare.Checked;
            if (cmbDefaultDeploymentTemplate.SelectedIndex > -1)
            {
                UserRegistryConfigurationSettings.DefaultPatchDeploymentTemplateId = ((SummaryItem) cmbDefaultDeploymentTemplate.SelectedItem).SummaryId;
                _result.NeedUiRefresh = true;
            }
        }

        #endregion // Public Method: Save
        
        #region Private Method: BtnHelpScansClick

        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "General exception caught by design.")]
        private void BtnHelpScansClick(object sender, EventArgs e) => HelpController.ShowHelp(430);

        #endregion // Private Method: BtnHelpScansClick

        #region Private Method: ChkKeepImportedFilesChanged

        private void ChkKeepImportedFilesChanged(object sender, EventArgs e)
        {
            // Changing this flag also marks the start configuration as changed, and then the
            // common change handling runs.
            AdministrationServiceController.RequiresStartConfigurationChanged = true;
            OnChangeMade(sender, e);
        }

        #endregion // Private Method: ChkKeepImportedFilesChanged

        #region Private Method: LnkHelpMeChooseConnectionMethodClick

        /// <summary>
        /// Opens the flyout that explains the connection methods.
        /// </summary>
        private void LnkHelpMeChooseConnectionMethodClick(object sender, OpenLinkEventArgs e) => fpHelpMeChooseConnectionMethod.ShowPopup();

        #endregion // Private Method: LnkHelpMeChooseConnectionMethodClick

        #region Private Method: LoadDeployTemplatesViewAsync

        private async Task LoadDeployTemplatesViewAsync()
        {
            IReadOnlyList<PatchDeploymentTemplateItem> templates = await _deployTemplates.ConfigureAwait(true);
            cmbDefaultDeploymentTemplate.Fill(templates.ToDeployTemplateSummaryItems());
        }

        #endregion // Private Method: LoadDeployTemplatesViewAsync

        #region Private Method: LoadTemplatesViewAsync

        private async Task LoadTemplatesViewAsync()
        {
            IReadOnlyList<PatchScanTemplateItem> items = await _patchScanTemplates.ConfigureAwait(true);
            cmbDefaultPatchScanTemplate.Fill(items.ToPatchTemplateSummaryItems());
        }

        #endregion // Private Method: LoadTemplatesViewAsync

        #region Private Method: NumMaxThreadsEditValueChanged

        private void NumMaxThreadsEditValueChanged(object sender, EventArgs e) => UpdateThreadDisplay();

        #endregion // Private Method: NumMaxThreadsEditValueChanged

        #region Private Method: PageResize

        /// <summary>
        /// Repositions the flyout after the page size changes, because the flyout is owned by this
        /// page.
        /// </summary>
        private void PageResize(object sender, EventArgs e) => fpHelpMeChooseConnectionMethod.SetLocation();

        #endregion // Private Method: PageResize

        #region Private Method: SetConnectionTimeOut

        private void SetConnectionTimeOut()
        {
            numConnectionTimeout.Properties.MinValue = 1;
            numConnectionTimeout.Properties.MaxValue = 300;
        }

        #endregion // Private Method: SetConnectionTimeOut

        #region Private Method: UpdateThreadDisplay

        private void UpdateThreadDisplay()
        {
            double totalThreads = numMaxThreads.Value * Environment.ProcessorCount;
            // For example, 1.5 per processor on 8 processors shows a total of 12 together with
            // both inputs; unlike Save, this total is not rounded.
            lblThreadInfo.Text = string.Format(CultureInfo.CurrentCulture, FormResources.ThreadPoolSummary_3, totalThreads, Environment.ProcessorCount, numMaxThreads.Value);
        }

        #endregion // Private Method: UpdateThreadDisplay
    }

    #endregion // Public Class: PatchOptions
}
