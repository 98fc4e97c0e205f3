/*
 * Shows the stored settings of one patch deployment in a DevExpress layout panel, wraps file test
 * records for display, and exposes a file test grid to UI Automation. A caller passes a deployment
 * id to SetDeploymentAsync, which replaces the presenter, starts two controller lookups at once
 * and clears the rules view. Once both lookups finish, the view fills its labels and rules view
 * from the patch deployment record. The send-report link's visibility is re-checked on load and on
 * every options refresh. A click on the link reads the deployment and machines held by the
 * presenter. FileTestItem turns a FileTest into yes/no text and a lazily parsed Version, and
 * FileTestItemGrid answers automation grid and selection queries from its main grid view.
 */
#pragma warning disable IDE0002

namespace MELRERO.Protect.Forms.SummaryViews
{
    using Trace = MELRERO.Protect.Forms.Trace;
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Linq;
    using System.Threading.Tasks;
    using System.Windows.Automation.Provider;
    using System.Windows.Forms;
    using DevExpress.XtraLayout;
    using MELRERO.BusinessObjects;
    using MELRERO.Console.Client.Messaging;
    using MELRERO.Core;
    using MELRERO.Core.Collections.Generic;
    using MELRERO.Data.CatalogData.Assessment;
    using MELRERO.Data.Protect.Deployments;
    using MELRERO.Engines.Client;
    using MELRERO.Licensing.Common;
    using MELRERO.Protect.Forms.Deploy;
    using MELRERO.ReportEngine;
    using MELRERO.UI.Controllers;
    using MELRERO.UI.Controllers.Deploy;
    using MELRERO.UI.UserControls;

    /// <summary>
    /// User control that holds the presenter for the shown deployment and the labels, rules view
    /// and send link laid out in InitializeComponent.
    /// </summary>
    public sealed class DeploymentSummary : SummaryView
    {
        public DeploymentSummary()
        {
            InitializeComponent();
        }

        #region Public Methods

        /// <summary>
        /// Runs the same email-enabled check as on load each time an options refresh arrives;
        /// ConfigureAwait(true) resumes on the captured context before the layout item is changed.
        /// </summary>
        public override async void Receive(RefreshOptionsMessage receivedEvent)
        {
            await this.UpdateOptionalViewItemsAsync().ConfigureAwait(true);
        }

        /// <summary>
        /// License refreshes leave this view unchanged.
        /// </summary>
        public override void Receive(RefreshLicenseMessage receivedEvent)
        {
        }

        #endregion Public Methods
        
        #region Protected Methods

        /// <summary>
        /// Load only settles the send link's visibility; deployment data arrives later through
        /// SetDeploymentAsync.
        /// </summary>
        protected override Task OnLoadAsync()
        {
            return this.UpdateOptionalViewItemsAsync();
        }

        protected override void SetResources()
        {
            this.GetHelpProvider().Bind(this, HelpTopicIds.DeploySummaryViewFilesPlugins);
            this.lnkSend.SetImage(SvgImages.MailYellow);
        }

        #endregion Protected Methods

        #region Methods

        /// <summary>
        /// Every later member reads _presenter, so this must be called before any of them runs.
        /// </summary>
        internal void Bind(DeploymentSummaryPresenter presenter)
        {
            this._presenter = presenter;
        }

        /// <summary>
        /// Only the rules view is cleared here; the label texts stay until
        /// UpdateViewWithDeploymentAsync assigns new ones.
        /// </summary>
        internal void Clear()
        {
            this.deploymentRulesView.Clear();
        }

        /// <summary>
        /// Each call replaces the presenter before the lookups start, so the machines and record of
        /// an earlier deployment are not carried into the new one.
        /// </summary>
        internal Task SetDeploymentAsync(int deploymentId)
        {
            this.Bind(new DeploymentSummaryPresenter());
            return this.BuildViewAsync(deploymentId);
        }

        private async Task BuildViewAsync(int deploymentId)
        {
            // Both lookups are started before anything is awaited, so they run at the same time
            // and are joined at the WhenAll below.
            var deploymentSettingsRecord = DeploymentController.FindPatchDeploymentAsync(deploymentId);
            var deployDetail = DeploymentController.FindDeploymentAsync(deploymentId);
            
            this.ClearScreen();
            
            try
            {
                // If either lookup faults, awaiting WhenAll rethrows; only ArgumentException is
                // handled here, and any other exception goes on to the caller.
                await Task.WhenAll(deploymentSettingsRecord, deployDetail).ConfigureAwait(true);

                // When there are no patch deployment settings, the screen is left cleared and the
                // new presenter holds no deployment record.
                if (deploymentSettingsRecord.Result == null)
                {
                    return;
                }

                // The deployment detail is bound first, then the patch record is stored and the
                // labels and rules view are filled from it.
                this._presenter.BindDeployment(deployDetail.Result);
                await this.SetDeploymentAsync(deploymentSettingsRecord.Result).ConfigureAwait(true);
            }
            catch (ArgumentException e)
            {
                // An ArgumentException is traced and swallowed, which leaves the view as it was
                // after the clear.
                Trace.Out().Error(e);
            }
        }

        private void ClearScreen()
        {
            this.Clear();
        }

        private static string FormatDate(DateTime? date)
        {
            // A null date gives an empty string; otherwise the value is converted with
            // DateTime.ToLocalTime and then formatted as a general date.
            return date?.ToLocalTime().ToGeneralDateString() ?? string.Empty;
        }

        private int[] GetAllScanMachineIds()
        {
            // Yields one scan machine id per deploy machine, in presenter order, with no
            // duplicates removed.
            return this._presenter.DeployMachines.Select(m => m.ScanMachineId).ToArray();
        }

        private static string GetDeploymentType(DeploymentType deploymentType)
        {
            return deploymentType.ToLocalizedString();
        }

        private static string GetStatus(string status)
        {
            // A null or empty status shows the localized no-status text; otherwise each U+0080
            // character in the status is replaced by a space.
            return !string.IsNullOrEmpty(status) ? status.Replace('\u0080', ' ') : FormResources.NoAdditionalStatus;
        }

        /// <summary>
        /// Wired to the send link's Click event in InitializeComponent.
        /// </summary>
        private void LnkSendReportToLinkClicked(object sender, EventArgs e)
        {
            // Nothing happens when no presenter is bound or the presenter has no current
            // deployment.
            if (this._presenter?.CurrentDeployment == null)
            {
                return;
            }

            var scanMachineIds = this.GetAllScanMachineIds();
            // CurrentDeployment and DeployMachines come from the presenter set up in
            // BuildViewAsync; nothing is sent while no deployment is bound.
            SendEmailPresenter.SelectEmailRecipients(this.ParentForm, scanMachineIds, this._presenter.CurrentDeployment.Id);
        }

        private Task SetDeploymentAsync(PatchDeployment deployment)
        {
            // The record must be stored before the update, because UpdateViewWithDeploymentAsync
            // reads every value from _presenter.DeploymentRecord.
            this._presenter.DeploymentRecord = deployment;
            return this.UpdateViewWithDeploymentAsync();
        }

        private Task UpdateDeploymentRulesViewAsync(IDeployTemplateSummary rules)
        {
            return this.deploymentRulesView.SetStateAsync(rules);
        }

        /// <summary>
        /// The email-enabled check runs through ThreadingExtensions.RunOnDefaultAsync; its bool
        /// result then shows or hides the layout item that holds the send link.
        /// </summary>
        private async Task UpdateOptionalViewItemsAsync()
        {
            this.lcLnkSend.SetVisibility(await ThreadingExtensions.RunOnDefaultAsync<bool>(EmailManager.IsEmailEnabledAsync).ConfigureAwait(true));
        }

        private Task UpdateViewWithDeploymentAsync()
        {
            // EscapeAmpersand is applied to the template and deployment names only; the user,
            // date, status and type values are assigned without it.
            this.lblTemplateValue.Text = this._presenter.DeploymentRecord.TemplateName.EscapeAmpersand();
            this.lblDeployNameValue.Text = this._presenter.DeploymentRecord.Name.EscapeAmpersand();
            this.lblDeployByValue.Text = this._presenter.DeploymentRecord.DeployedBy;
            this.lblDeployDateValue.Text = FormatDate(this._presenter.DeploymentRecord.Date);
            this.lblDeployStatusValue.Text = GetStatus(this._presenter.DeploymentRecord.Status);
            this.lblDeployTypeValue.Text = GetDeploymentType(this._presenter.DeploymentRecord.DeploymentType);

            // The rules view is filled from the same record, wrapped in DeploymentRules, and the
            // returned task completes when the rules view has taken the new state.
            return this.UpdateDeploymentRulesViewAsync(new DeploymentRules(this._presenter.DeploymentRecord));
        }

        #endregion

        #region Dispose

        /// <summary>
        /// Disposes the designer container when one exists, then lets the base class release the
        /// rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            
            base.Dispose(disposing);
        }

        #endregion Dispose

        #region InitializeComponents

        /// <summary>
        /// Positions come from each item's Location, not from the AddRange order. Reading top to
        /// bottom: date at 0, name at 17, template at 34, user at 51, type at 68 and status at 85,
        /// each 17 high. The send link follows at 102 with height 27, and the rules view at 129
        /// with height 234, so 129 + 234 = 363 fills the root group's height.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(DeploymentSummary));
            this.pnlDeploymentSummary = new MELRERO.UI.UserControls.STLayoutControl();
            this.lblDeployNameValue = new MELRERO.UI.UserControls.STLabel();
            this.lnkSend = new MELRERO.UI.UserControls.STSimpleButton();
            this.deploymentRulesView = new MELRERO.Protect.Forms.SummaryViews.DeploymentRulesView();
            this.lblDeployTypeValue = new MELRERO.UI.UserControls.STLabel();
            this.lblDeployDateValue = new MELRERO.UI.UserControls.STLabel();
            this.lblDeployStatusValue = new MELRERO.UI.UserControls.STLabel();
            this.lblDeployByValue = new MELRERO.UI.UserControls.STLabel();
            this.lblTemplateValue = new MELRERO.UI.UserControls.STLabel();
            this.grpRoot = new MELRERO.UI.UserControls.STLayoutControlGroup();
            this.lcLblDeployDateValue = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcLblTemplateValue = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcLblDeployByValue = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcLblDeployTypeValue = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcLblDeployStatusValue = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcDeploymentRulesView = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcLnkSend = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcLblDeployNameValue = new DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)(this.pnlDeploymentSummary)).BeginInit();
            this.pnlDeploymentSummary.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grpRoot)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLblDeployDateValue)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLblTemplateValue)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLblDeployByValue)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLblDeployTypeValue)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLblDeployStatusValue)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcDeploymentRulesView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLnkSend)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLblDeployNameValue)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlDeploymentSummary
            // 
            this.pnlDeploymentSummary.AllowCustomization = false;
            this.pnlDeploymentSummary.Controls.Add(this.lblDeployNameValue);
            this.pnlDeploymentSummary.Controls.Add(this.lnkSend);
            this.pnlDeploymentSummary.Controls.Add(this.deploymentRulesView);
            this.pnlDeploymentSummary.Controls.Add(this.lblDeployTypeValue);
            this.pnlDeploymentSummary.Controls.Add(this.lblDeployDateValue);
            this.pnlDeploymentSummary.Controls.Add(this.lblDeployStatusValue);
            this.pnlDeploymentSummary.Controls.Add(this.lblDeployByValue);
            this.pnlDeploymentSummary.Controls.Add(this.lblTemplateValue);
            resources.ApplyResources(this.pnlDeploymentSummary, "pnlDeploymentSummary");
            this.pnlDeploymentSummary.Name = "pnlDeploymentSummary";
            this.pnlDeploymentSummary.Root = this.grpRoot;
            // 
            // lblDeployNameValue
            // 
            resources.ApplyResources(this.lblDeployNameValue, "lblDeployNameValue");
            this.lblDeployNameValue.Name = "lblDeployNameValue";
            this.lblDeployNameValue.StyleController = this.pnlDeploymentSummary;
            // 
            // lnkSend
            // 
            this.lnkSend.AutoWidthInLayoutControl = true;
            resources.ApplyResources(this.lnkSend, "lnkSend");
            this.lnkSend.Name = "lnkSend";
            this.lnkSend.PaintStyle = DevExpress.XtraEditors.Controls.PaintStyles.Light;
            this.lnkSend.StyleController = this.pnlDeploymentSummary;
            this.lnkSend.Click += new System.EventHandler(this.LnkSendReportToLinkClicked);
            // 
            // deploymentRulesView
            // 
            resources.ApplyResources(this.deploymentRulesView, "deploymentRulesView");
            this.deploymentRulesView.Name = "deploymentRulesView";
            // 
            // lblDeployTypeValue
            // 
            resources.ApplyResources(this.lblDeployTypeValue, "lblDeployTypeValue");
            this.lblDeployTypeValue.Name = "lblDeployTypeValue";
            this.lblDeployTypeValue.StyleController = this.pnlDeploymentSummary;
            // 
            // lblDeployDateValue
            // 
            resources.ApplyResources(this.lblDeployDateValue, "lblDeployDateValue");
            this.lblDeployDateValue.Name = "lblDeployDateValue";
            this.lblDeployDateValue.StyleController = this.pnlDeploymentSummary;
            // 
            // lblDeployStatusValue
            // 
            resources.ApplyResources(this.lblDeployStatusValue, "lblDeployStatusValue");
            this.lblDeployStatusValue.Name = "lblDeployStatusValue";
            this.lblDeployStatusValue.StyleController = this.pnlDeploymentSummary;
            // 
            // lblDeployByValue
            // 
            resources.ApplyResources(this.lblDeployByValue, "lblDeployByValue");
            this.lblDeployByValue.Name = "lblDeployByValue";
            this.lblDeployByValue.StyleController = this.pnlDeploymentSummary;
            // 
            // lblTemplateValue
            // 
            resources.ApplyResources(this.lblTemplateValue, "lblTemplateValue");
            this.lblTemplateValue.Name = "lblTemplateValue";
            this.lblTemplateValue.StyleController = this.pnlDeploymentSummary;
            // 
            // grpRoot
            // 
            resources.ApplyResources(this.grpRoot, "grpRoot");
            this.grpRoot.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.grpRoot.GroupBordersVisible = false;
            this.grpRoot.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lcLblDeployDateValue,
            this.lcLblTemplateValue,
            this.lcLblDeployByValue,
            this.lcLblDeployTypeValue,
            this.lcLblDeployStatusValue,
            this.lcDeploymentRulesView,
            this.lcLnkSend,
            this.lcLblDeployNameValue});
            this.grpRoot.Name = "grpRoot";
            this.grpRoot.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.grpRoot.Size = new System.Drawing.Size(661, 363);
            this.grpRoot.TextVisible = false;
            // 
            // lcLblDeployDateValue
            // 
            this.lcLblDeployDateValue.Control = this.lblDeployDateValue;
            this.lcLblDeployDateValue.Location = new System.Drawing.Point(0, 0);
            this.lcLblDeployDateValue.Name = "lcLblDeployDateValue";
            this.lcLblDeployDateValue.Size = new System.Drawing.Size(661, 17);
            resources.ApplyResources(this.lcLblDeployDateValue, "lcLblDeployDateValue");
            this.lcLblDeployDateValue.TextSize = new System.Drawing.Size(64, 13);
            // 
            // lcLblTemplateValue
            // 
            this.lcLblTemplateValue.Control = this.lblTemplateValue;
            this.lcLblTemplateValue.Location = new System.Drawing.Point(0, 34);
            this.lcLblTemplateValue.Name = "lcLblTemplateValue";
            this.lcLblTemplateValue.Size = new System.Drawing.Size(661, 17);
            resources.ApplyResources(this.lcLblTemplateValue, "lcLblTemplateValue");
            this.lcLblTemplateValue.TextSize = new System.Drawing.Size(64, 13);
            // 
            // lcLblDeployByValue
            // 
            this.lcLblDeployByValue.Control = this.lblDeployByValue;
            this.lcLblDeployByValue.Location = new System.Drawing.Point(0, 51);
            this.lcLblDeployByValue.Name = "lcLblDeployByValue";
            this.lcLblDeployByValue.Size = new System.Drawing.Size(661, 17);
            resources.ApplyResources(this.lcLblDeployByValue, "lcLblDeployByValue");
            this.lcLblDeployByValue.TextSize = new System.Drawing.Size(64, 13);
            // 
            // lcLblDeployTypeValue
            // 
            this.lcLblDeployTypeValue.Control = this.lblDeployTypeValue;
            this.lcLblDeployTypeValue.Location = new System.Drawing.Point(0, 68);
            this.lcLblDeployTypeValue.Name = "lcLblDeployTypeValue";
            this.lcLblDeployTypeValue.Size = new System.Drawing.Size(661, 17);
            resources.ApplyResources(this.lcLblDeployTypeValue, "lcLblDeployTypeValue");
            this.lcLblDeployTypeValue.TextSize = new System.Drawing.Size(64, 13);
            // 
            // lcLblDeployStatusValue
            // 
            this.lcLblDeployStatusValue.Control = this.lblDeployStatusValue;
            this.lcLblDeployStatusValue.Location = new System.Drawing.Point(0, 85);
            this.lcLblDeployStatusValue.Name = "lcLblDeployStatusValue";
            this.lcLblDeployStatusValue.Size = new System.Drawing.Size(661, 17);
            resources.ApplyResources(this.lcLblDeployStatusValue, "lcLblDeployStatusValue");
            this.lcLblDeployStatusValue.TextSize = new System.Drawing.Size(64, 13);
            // 
            // lcDeploymentRulesView
            // 
            this.lcDeploymentRulesView.Control = this.deploymentRulesView;
            this.lcDeploymentRulesView.Location = new System.Drawing.Point(0, 129);
            this.lcDeploymentRulesView.Name = "lcDeploymentRulesView";
            this.lcDeploymentRulesView.Size = new System.Drawing.Size(661, 234);
            this.lcDeploymentRulesView.TextSize = new System.Drawing.Size(0, 0);
            this.lcDeploymentRulesView.TextVisible = false;
            // 
            // lcLnkSend
            // 
            this.lcLnkSend.Control = this.lnkSend;
            this.lcLnkSend.Location = new System.Drawing.Point(0, 102);
            this.lcLnkSend.Name = "lcLnkSend";
            this.lcLnkSend.Size = new System.Drawing.Size(661, 27);
            this.lcLnkSend.TextSize = new System.Drawing.Size(0, 0);
            this.lcLnkSend.TextVisible = false;
            // 
            // lcLblDeployNameValue
            // 
            this.lcLblDeployNameValue.Control = this.lblDeployNameValue;
            this.lcLblDeployNameValue.Location = new System.Drawing.Point(0, 17);
            this.lcLblDeployNameValue.Name = "lcLblDeployNameValue";
            this.lcLblDeployNameValue.Size = new System.Drawing.Size(661, 17);
            resources.ApplyResources(this.lcLblDeployNameValue, "lcLblDeployNameValue");
            this.lcLblDeployNameValue.TextSize = new System.Drawing.Size(64, 13);
            // 
            // DeploymentSummary
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlDeploymentSummary);
            this.Name = "DeploymentSummary";
            ((System.ComponentModel.ISupportInitialize)(this.pnlDeploymentSummary)).EndInit();
            this.pnlDeploymentSummary.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grpRoot)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLblDeployDateValue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLblTemplateValue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLblDeployByValue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLblDeployTypeValue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLblDeployStatusValue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcDeploymentRulesView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLnkSend)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLblDeployNameValue)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion InitializeComponents

        #region Fields

        /// <summary>
        /// Null until Bind runs, and replaced with a fresh presenter on every
        /// SetDeploymentAsync(int) call.
        /// </summary>
        private DeploymentSummaryPresenter _presenter;

        #endregion Fields

        #region Designer

        private System.ComponentModel.IContainer components;
        private STLabel lblDeployDateValue;
        private STLabel lblDeployByValue;
        private STLabel lblDeployTypeValue;
        private STLabel lblDeployStatusValue;
        private DeploymentRulesView deploymentRulesView;
        private STLabel lblTemplateValue;
        private STLayoutControl pnlDeploymentSummary;
        private STLayoutControlGroup grpRoot;
        private LayoutControlItem lcLblDeployDateValue;
        private LayoutControlItem lcLblTemplateValue;
        private LayoutControlItem lcLblDeployByValue;
        private LayoutControlItem lcLblDeployTypeValue;
        private LayoutControlItem lcLblDeployStatusValue;
        private LayoutControlItem lcDeploymentRulesView;
        private STSimpleButton lnkSend;
        private LayoutControlItem lcLnkSend;
        private STLabel lblDeployNameValue;
        private LayoutControlItem lcLblDeployNameValue;
        #endregion
    }

    /// <summary>
    /// Read-only display wrapper over one FileTest. The yes/no strings and the Version are derived
    /// from the wrapped record.
    /// </summary>
    public sealed class FileTestItem : UniqueObject
    {
        #region Fields

        private readonly FileTest _fileTest;
        /// <summary>
        /// Holds the Version once it has been parsed; stays null until the Version property is
        /// first read.
        /// </summary>
        private Version _version;
        #endregion Fields

        #region Constructors

        public FileTestItem(FileTest fileTest)
        {
            // A null FileTest is rejected here, so every property can read _fileTest without a
            // null check.
            Argument.NotNull(fileTest, nameof(fileTest));
            this._fileTest = fileTest;
        }

        #endregion Constructors

        #region Properties

        /// <summary>
        /// Text form of MustNotExistValue; ToYesNo maps the bool to display text, and Required
        /// follows the same pattern.
        /// </summary>
        public string MustNotExist => this.MustNotExistValue.ToYesNo();

        public bool MustNotExistValue => this._fileTest.MustNotExist;
        public string Name => this._fileTest.AssessmentFile.Name;
        public string Path => this._fileTest.AssessmentFile.Path;
        public string Required => this.RequiredValue.ToYesNo();
        public bool RequiredValue => this._fileTest.Required;
        /// <summary>
        /// ExpectedVersion is parsed by the System.Version constructor on first access and cached;
        /// for example "1.2.3" gives major 1, minor 2, build 3. A null or malformed string throws,
        /// and because nothing is cached then, the same exception is thrown again on each later
        /// read.
        /// </summary>
        public Version Version => this._version ?? (this._version = new Version(this._fileTest.ExpectedVersion));

        #endregion Properties

        #region Methods

        internal static IReadOnlyList<FileTestItem> Map(IEnumerable<FileTest> files)
        {
            // One item per input FileTest, in input order; a null entry fails in the constructor.
            return files.Select(entry => new FileTestItem(entry)).AsReadOnlyList();
        }

        #endregion Methods
    }

    /// <summary>
    ///     Overrides <see cref="STGrid"/> and implements the <see cref="IGridProvider"/>, <see cref="ISelectionProvider"/> to
    ///     provide our own implementation of UI automation.
    /// </summary>
    public sealed class FileTestItemGrid : STGrid, ISTGridProvider, ITableProvider, IGridProvider, ISelectionProvider, IRawElementProviderSimple
    {
        #region Properties

        /// <summary>
        ///     Gets the total number of columns in the grid.
        /// </summary>
        int IGridProvider.ColumnCount => this.MainGridView.Columns.Count;

        /// <summary>
        ///     Gets the total number of rows in a non-hierarchical grid.
        /// </summary>
        int IGridProvider.RowCount => this.MainGridView.RowCount;

        #endregion Properties

        #region Public Methods

        /// <summary>
        ///     Returns an element at the specified row and column position.
        /// </summary>
        /// <returns>
        ///     The element at the specified row and column position.
        /// </returns>
        /// <param name="row">The 0-based row index.</param>
        /// <param name="column">The 0-based column index.</param>
        IRawElementProviderSimple IGridProvider.GetItem(int row, int column)
        {
            // The indexes are validated first, then the element is looked up by row and column
            // with the item type FileTestItem.
            this.ValidateGetItem(row, column);
            return this.FindElement<Guid, FileTestItem>(row, column);
        }

        /// <summary>
        ///     Called by UIA to get the provider interface for an element.
        /// </summary>
        /// <returns>
        ///     An object implementing an interface that derives from ISimpleProvider or one
        ///     of the other UI Automation provider interfaces.
        /// </returns>
        /// <param name="patternId">Identifies the pattern that carries the interface.</param>
        object IRawElementProviderSimple.GetPatternProvider(int patternId)
        {
            // For any pattern the peer reports as supported, the grid itself is returned as the
            // provider; otherwise null is returned, which UI Automation reads as the pattern being
            // unsupported.
            return !STGridProviderPeer.IsPatternProvider(patternId) ? null : this;
        }

        /// <summary>
        ///     Called by UIA to request information about an element property.
        /// </summary>
        /// <returns>
        ///     A boxed object containing the value of the requested property.
        /// </returns>
        /// <param name="propertyId">The automation identifier for the property being requested.</param>
        object IRawElementProviderSimple.GetPropertyValue(int propertyId)
        {
            // Property answers come from the shared peer, keyed by this grid's type name.
            return STGridProviderPeer.GetPropertyValue(nameof(FileTestItemGrid), propertyId);
        }

        /// <summary>
        ///     Returns whether and how this element is a proxy.
        /// </summary>
        ProviderOptions IRawElementProviderSimple.ProviderOptions => STGridProviderPeer.ProviderOptions;

        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        IRawElementProviderSimple IRawElementProviderSimple.HostRawElementProvider
        {
            get
            {
                // Invoke runs the lambda on the thread that owns the control and blocks until it
                // is done, so hwnd holds the window handle before HostProviderFromHandle is
                // called.
                var hwnd = IntPtr.Zero;
                this.Invoke((MethodInvoker) (() => hwnd = this.Handle));
                return AutomationInteropProvider.HostProviderFromHandle(hwnd);
            }
        }

        /// <summary>
        ///     Lets the UI automation provider handle window messages before the grid does.
        /// </summary>
        /// <param name="m">The Win32 message.</param>
        protected override void WndProc(ref Message m)
        {
            // The base grid sees the message only when the automation handler does not report it
            // as handled.
            if (!this.AutomationProviderWndProc(ref m))
            {
                base.WndProc(ref m);
            }
        }

        /// <summary>
        ///     Returns a set of currently selected items.
        /// </summary>
        /// <returns>
        ///     A set of currently selected items.
        /// </returns>
        IRawElementProviderSimple[] ISelectionProvider.GetSelection()
        {
            var selection = new List<IRawElementProviderSimple>();

            // GetSelectedRows yields row handles; a handle whose row object is not a FileTestItem
            // is skipped, and each other row becomes an element named by the item's Name.
            foreach (var item in this.MainGridView.GetSelectedRows())
            {
                if (!(this.MainGridView.GetRow(item) is FileTestItem row))
                {
                    continue;
                }
                selection.Add(new STGridElement<FileTestItem>(this, item, row.Name));
            }

            // With no selected FileTestItem rows this is an empty array, not null.
            return selection.ToArray();
        }

        /// <summary>
        ///     Indicates whether multiple items are selectable.
        /// </summary>
        bool ISelectionProvider.CanSelectMultiple => STGridProviderPeer.CanSelectMultiple;

        /// <summary>
        ///     Gets whether selection is required.
        /// </summary>
        bool ISelectionProvider.IsSelectionRequired => STGridProviderPeer.IsSelectionRequired;

        /// <summary>
        ///     Indicates whether navigation is more efficient when element peers are retrieved
        ///     by row or by column.
        /// </summary>
        public System.Windows.Automation.RowOrColumnMajor RowOrColumnMajor => STGridProviderPeer.RowOrColumnMajor;

        /// <summary>
        ///     Returns empty row header elements. This control does not implement row
        ///     headers.
        /// </summary>
        public IRawElementProviderSimple[] GetRowHeaders()
        {
            // Row headers are not implemented, so this returns the peer's empty row header set.
            return STGridProviderPeer.GetEmptyRowHeaders();
        }

        /// <summary>
        ///     Gets the column headers for an element.
        /// </summary>
        /// <returns>
        ///     An array of headers for an element.
        /// </returns>
        public IRawElementProviderSimple[] GetColumnHeaders()
        {
            // Column header elements are built by the shared peer from this grid.
            return STGridProviderPeer.GetColumnHeaders(this);
        }

        #endregion Public Methods
    }
}
