/*
 * Shows the details of one detected hypervisor bulletin in two layers. A layout panel holds a
 * column of labels (bulletin link, replaced-by link, severity, missing-bundle count) beside a
 * summary area (title, description, first link found in the description, bundle grid). A message
 * container sits behind or in front of it. SetState is the entry point: it fills each section from
 * the given bulletin or hides it when given null, then swaps which layer is in front. Every link
 * click is forwarded through the one LinkClicked event as a Uri, so the host decides how to open
 * it.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Columns;
using MELRERO.Core;
using MELRERO.Data;
using MELRERO.Data.Protect.Virtual;
using MELRERO.UI.Controllers;
using MELRERO.UI.Controllers.Patches;
using MELRERO.UI.Controllers.Virtual;
using MELRERO.UI.UserControls;
using Resources = MELRERO.Protect.Forms.FormResources;

namespace MELRERO.Protect.Forms.SummaryViews {
    public sealed class HypervisorBulletinDetailView : STUserControl {
        #region Events
        /// <summary>
        /// Raised with the Uri taken from the clicked link's Tag, or parsed from the description
        /// link's text. The Uri is null when a Tag holds something other than a Uri.
        /// </summary>
        public event EventHandler<GenericEventArgs<Uri>> LinkClicked;
        #endregion Events

        #region Fields
        /// <summary>
        /// Bulletin last passed to SetState. It is used only to skip the refresh when the same
        /// non-null bulletin is set again.
        /// </summary>
        private DetectedHypervisorBulletinItem _bulletin;
        
        private IContainer components;
        /// <summary>
        /// Message shown when no bulletin is selected. It is switched with pnlBulletinDetail only
        /// by changing z-order, not visibility.
        /// </summary>
        private NoItemsMessageContainer uxNoneSelected;
        private STLabel lblSeverityValue;
        private STLabel lblBundlesMissingValue;
        private STLinkLabel lnkReplacedBy;
        private STLinkLabel lnkKb;
        private STLayoutControl pnlBulletinDetail;
        private STLayoutControlGroup root;
        private DevExpress.XtraLayout.LayoutControlItem lcBulletinId;
        private DevExpress.XtraLayout.LayoutControlItem lcReplacedBy;
        private DevExpress.XtraLayout.LayoutControlItem lcSeverity;
        private DevExpress.XtraLayout.LayoutControlItem lcBundles;
        private STLayoutControlGroup grpDetails;
        private STLayoutControlGroup grpSummary;
        private STLabel txtTitle;
        private DevExpress.XtraLayout.LayoutControlItem lcTitle;
        private DetectedBundleGrid gdBundleDetails;
        private STGridView gvBundleDetails;
        private STGridColumn colBundleName;
        private STGridColumn colBundleState;
        private STGridColumn colBundleVersion;
        private STGridColumn colBundleVersionInstalled;
        private STGridColumn colBundleFileSize;
        private STGridColumn colBundleImpact;
        private DevExpress.XtraLayout.LayoutControlItem lcBundleDetails;
        private STMemoEdit txtDescription;
        private DevExpress.XtraLayout.LayoutControlItem lcDescription;
        /// <summary>
        /// Shows the first link that HyperLinkParser finds in the description text. Its row is
        /// hidden when there is none.
        /// </summary>
        private STLinkLabel lnkDescription;
        private DevExpress.XtraLayout.LayoutControlItem lcLnkDescription;
        #endregion
        
        #region Constructors
        public HypervisorBulletinDetailView() {
            InitializeComponent();
            // The description link is wired here, while the bulletin and replaced-by links are
            // wired in InitializeComponent.
            lnkDescription.OpenLink += TxtDescriptionLinkClicked;
        }
        #endregion Constructors
        
        #region Public/Internal Methods
        /// <param name="bulletin">The current bulletin rapper <see cref="DetectedHypervisorBulletinItem"/> that is being displayed.</param>
        /// <param name="replacedByBulletin">The replaced by bulletin is exist and its patch reference has been found.</param>
        public void SetState(DetectedHypervisorBulletinItem bulletin, DetectedHypervisorBulletinItem replacedByBulletin) {
            // If the bulletin equals the current one, the view is left untouched, even when
            // replacedByBulletin has changed. Null never takes this path, so clearing is always
            // reapplied.
            if (bulletin != null && bulletin.Equals(_bulletin)) { return; }
            _bulletin = bulletin;

            // With null, the message is brought forward first and each section hides itself. With
            // a bulletin, the sections are filled before the panel is brought forward.
            if (bulletin == null) {
                ShowInstruction();
                SetVendorSeverity(null);
                SetReplacedBy(null);
                SetBulletin(null);
                BuildBundleTreeList(null);
            } else {
                SetVendorSeverity(bulletin);
                SetReplacedBy(replacedByBulletin);
                SetBulletin(bulletin);
                BuildBundleTreeList(bulletin);
                HideInstruction();
            }
        }
        #endregion Public/Internal Methods

        #region Protected Methods
        protected override void OnLoad(EventArgs e) {
            base.OnLoad(e);
            // Grid appearance is applied only at run time, not in the designer.
            if (!IsActuallyDesignMode()) {
                gdBundleDetails.SetDefaultAppearance();
            }
        }
        
        protected override void SetResources() {
            lblSeverityValue.SetImage(SvgImages.LightningRed);
            uxNoneSelected.Text = Resources.PleaseClickBulletin;
            colBundleName.FieldName = nameof(DetectedBundleItem.BundleName);
            colBundleState.FieldName = nameof(DetectedBundleItem.BundleState);
            colBundleVersion.FieldName = nameof(DetectedBundleItem.BundleVersion);
            colBundleVersionInstalled.FieldName = nameof(DetectedBundleItem.InstalledVersion);
            colBundleFileSize.FieldName = nameof(DetectedBundleItem.FileSizeLabel);
            colBundleImpact.FieldName = nameof(DetectedBundleItem.Impacts);
            // The Tag marks this column for the grid's child custom sort. Every column is set to
            // SortMode.Custom in InitializeComponent, so all sorting goes through
            // GvBundleDetailsCustomColumnSort.
            colBundleFileSize.Tag = STGrid.UseChildCustomColumnSort;
            colBundleFileSize.RightAlign();
        }

        protected override void OnSizeChanged(EventArgs e) {
            if (IsHandleCreated) {
                // The base handler is queued with BeginInvoke, so it runs after the current
                // message. Before the handle exists, it is not called at all.
                BeginInvoke(new System.Windows.Forms.MethodInvoker(() => { base.OnSizeChanged(e); }));
            }
        }
        #endregion Protected Methods

        #region Private/Services Methods
        private void BuildBundleTreeList(DetectedHypervisorBulletinItem bulletin) {
            // An empty bundle list hides the grid row instead of binding an empty list.
            if (bulletin == null || bulletin.Bundles.IsEmpty()) {
                lcBundleDetails.SetVisibility(false);
                return;
            }
            lcBundleDetails.SetVisibility(true);
            // Each bundle is wrapped in a DetectedBundleItem, whose property names are the column
            // FieldNames set in SetResources.
            gdBundleDetails.BindWithBestFit(bulletin.Bundles.Select(i => new DetectedBundleItem(i)).ToBindingList());
        }
                
        private void GvBundleDetailsCustomColumnSort(object sender, DevExpress.XtraGrid.Views.Base.CustomColumnSortEventArgs e) {
            gdBundleDetails.CustomColumnSort(e);
        }

        private void HideInstruction() {
            // Brings the layout panel in front of the message container, since both are children
            // of this control.
            lblBundlesMissingValue.SendToBack();
            pnlBulletinDetail.BringToFront();
        }

        private void LnkKbLinkClicked(object sender, EventArgs e) {
            // SetBulletin stores KBUrl in the Tag. The "as" cast yields null when it is not a Uri.
            OnLinkClicked(lnkKb.Tag as Uri);
        }
        
        private void LnkReplacedByLinkClicked(object sender, EventArgs e) {
            var addtLinkTag = lnkReplacedBy.Tag;
            var linkTag = addtLinkTag as Uri;
            OnLinkClicked(linkTag);
        }

        private void OnLinkClicked(Uri location) {
            // With no subscribers, the click is dropped.
            LinkClicked?.Invoke(this, GenericEventArgs.Create(location));
        }
        
        private void SetBulletin(DetectedHypervisorBulletinItem patch) {
            // Hidden up front so the link row appears only when the current description contains a
            // match.
            lcLnkDescription.SetVisibility(false);
            bool show = patch != null;
            if (show) {
                lnkKb.Text = patch.BulletinName;
                lnkKb.Tag = patch.KBUrl;
                txtTitle.Text = patch.Summary;
                txtDescription.Text = patch.Description;
                // Only the first match is shown. A description with two links displays just the
                // first.
                var possibleMatch = ViewExtensions.HyperLinkParser.Matches(patch.Description);
                if (possibleMatch.Count > 0) {
                    lnkDescription.Text = possibleMatch[0].Value;
                    lcLnkDescription.SetVisibility(true);
                }
                // Counts bundles whose RequiredBundleState is Missing, using invariant culture.
                // For example, 3 missing out of 5 bundles gives "3".
                lblBundlesMissingValue.Text = patch.Bundles.Count(bundle => bundle.RequiredBundleState == InstallState.Missing).ToString(CultureInfo.InvariantCulture);
            }
            lcTitle.SetVisibility(show);
            lcDescription.SetVisibility(show);
        }

        private void SetReplacedBy(DetectedHypervisorBulletinItem patch) {
            bool show = false;
            if (patch != null) {
                show = true;
                lnkReplacedBy.Text = patch.BulletinName;
                lnkReplacedBy.Tag = patch.KBUrl;
            }

            // The row is shown only when the caller supplied a replacing bulletin.
            lcReplacedBy.SetVisibility(show);
        }

        private void SetVendorSeverity(DetectedHypervisorBulletinItem patch) {
            bool show = false;
            if (patch != null) {
                show = true;
                // The icon comes from Urgency and the text from the separate Severity string.
                lblSeverityValue.SetImage(patch.Urgency.ToImage());
                lblSeverityValue.Text = patch.Severity;
            }
            lcSeverity.SetVisibility(show);
        }
        
        private void ShowInstruction() {
            // Covers the layout panel with the message container. The panel's contents stay loaded
            // underneath.
            uxNoneSelected.BringToFront();
        }
        
        private void TxtDescriptionLinkClicked(object sender, OpenLinkEventArgs e) {
            // The Uri is rebuilt from the shown text. new Uri throws UriFormatException if that
            // text is not an absolute URI.
            OnLinkClicked(new Uri(lnkDescription.Text));
        }
        #endregion Private/Services Methods

        #region Dispose/InitializeComponent Methods
        protected override void Dispose(bool disposing) {
            // The designer container is disposed only on explicit disposal and only when it was
            // created.
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        
        /// <summary>
        /// Builds the layout: grpDetails on the left and grpSummary on the right inside root. Texts
        /// and sizes come from the resource file through ApplyResources.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HypervisorBulletinDetailView));
            this.uxNoneSelected = new MELRERO.UI.UserControls.NoItemsMessageContainer();
            this.lblBundlesMissingValue = new MELRERO.UI.UserControls.STLabel();
            this.pnlBulletinDetail = new MELRERO.UI.UserControls.STLayoutControl();
            this.lnkDescription = new MELRERO.UI.UserControls.STLinkLabel();
            this.txtDescription = new MELRERO.UI.UserControls.STMemoEdit();
            this.gdBundleDetails = new MELRERO.Protect.Forms.SummaryViews.DetectedBundleGrid();
            this.gvBundleDetails = new MELRERO.UI.UserControls.STGridView();
            this.colBundleName = new MELRERO.UI.UserControls.STGridColumn();
            this.colBundleState = new MELRERO.UI.UserControls.STGridColumn();
            this.colBundleVersion = new MELRERO.UI.UserControls.STGridColumn();
            this.colBundleVersionInstalled = new MELRERO.UI.UserControls.STGridColumn();
            this.colBundleFileSize = new MELRERO.UI.UserControls.STGridColumn();
            this.colBundleImpact = new MELRERO.UI.UserControls.STGridColumn();
            this.txtTitle = new MELRERO.UI.UserControls.STLabel();
            this.lnkKb = new MELRERO.UI.UserControls.STLinkLabel();
            this.lblSeverityValue = new MELRERO.UI.UserControls.STLabel();
            this.lnkReplacedBy = new MELRERO.UI.UserControls.STLinkLabel();
            this.root = new MELRERO.UI.UserControls.STLayoutControlGroup();
            this.grpSummary = new MELRERO.UI.UserControls.STLayoutControlGroup();
            this.lcTitle = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcBundleDetails = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcDescription = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcLnkDescription = new DevExpress.XtraLayout.LayoutControlItem();
            this.grpDetails = new MELRERO.UI.UserControls.STLayoutControlGroup();
            this.lcBundles = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcSeverity = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcReplacedBy = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcBulletinId = new DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)(this.pnlBulletinDetail)).BeginInit();
            this.pnlBulletinDetail.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lnkDescription.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDescription.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gdBundleDetails)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvBundleDetails)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lnkKb.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lnkReplacedBy.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.root)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpSummary)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcTitle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcBundleDetails)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcDescription)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLnkDescription)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpDetails)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcBundles)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcSeverity)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcReplacedBy)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcBulletinId)).BeginInit();
            this.SuspendLayout();
            // 
            // uxNoneSelected
            // 
            resources.ApplyResources(this.uxNoneSelected, "uxNoneSelected");
            this.uxNoneSelected.Name = "uxNoneSelected";
            // 
            // lblBundlesMissingValue
            // 
            resources.ApplyResources(this.lblBundlesMissingValue, "lblBundlesMissingValue");
            this.lblBundlesMissingValue.Name = "lblBundlesMissingValue";
            this.lblBundlesMissingValue.StyleController = this.pnlBulletinDetail;
            // 
            // pnlBulletinDetail
            // 
            this.pnlBulletinDetail.AllowCustomization = false;
            this.pnlBulletinDetail.Controls.Add(this.lnkDescription);
            this.pnlBulletinDetail.Controls.Add(this.txtDescription);
            this.pnlBulletinDetail.Controls.Add(this.gdBundleDetails);
            this.pnlBulletinDetail.Controls.Add(this.txtTitle);
            this.pnlBulletinDetail.Controls.Add(this.lnkKb);
            this.pnlBulletinDetail.Controls.Add(this.lblBundlesMissingValue);
            this.pnlBulletinDetail.Controls.Add(this.lblSeverityValue);
            this.pnlBulletinDetail.Controls.Add(this.lnkReplacedBy);
            resources.ApplyResources(this.pnlBulletinDetail, "pnlBulletinDetail");
            this.pnlBulletinDetail.Name = "pnlBulletinDetail";
            this.pnlBulletinDetail.Root = this.root;
            // 
            // lnkDescription
            // 
            this.lnkDescription.CausesValidation = false;
            resources.ApplyResources(this.lnkDescription, "lnkDescription");
            this.lnkDescription.Name = "lnkDescription";
            this.lnkDescription.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.lnkDescription.Properties.Appearance.Options.UseBackColor = true;
            this.lnkDescription.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.lnkDescription.Properties.ReadOnly = true;
            this.lnkDescription.StyleController = this.pnlBulletinDetail;
            // 
            // txtDescription
            // 
            resources.ApplyResources(this.txtDescription, "txtDescription");
            this.txtDescription.Name = "txtDescription";
            this.txtDescription.Properties.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.txtDescription.StyleController = this.pnlBulletinDetail;
            // 
            // gdBundleDetails
            // 
            resources.ApplyResources(this.gdBundleDetails, "gdBundleDetails");
            this.gdBundleDetails.MainView = this.gvBundleDetails;
            this.gdBundleDetails.Name = "gdBundleDetails";
            this.gdBundleDetails.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvBundleDetails});
            // 
            // gvBundleDetails
            // 
            this.gvBundleDetails.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colBundleName,
            this.colBundleState,
            this.colBundleVersion,
            this.colBundleVersionInstalled,
            this.colBundleFileSize,
            this.colBundleImpact});
            this.gvBundleDetails.GridControl = this.gdBundleDetails;
            this.gvBundleDetails.Name = "gvBundleDetails";
            this.gvBundleDetails.CustomColumnSort += new DevExpress.XtraGrid.Views.Base.CustomColumnSortEventHandler(this.GvBundleDetailsCustomColumnSort);
            // 
            // colBundleName
            // 
            resources.ApplyResources(this.colBundleName, "colBundleName");
            this.colBundleName.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.ExactValue;
            this.colBundleName.Name = "colBundleName";
            this.colBundleName.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // colBundleState
            // 
            resources.ApplyResources(this.colBundleState, "colBundleState");
            this.colBundleState.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.ExactValue;
            this.colBundleState.Name = "colBundleState";
            this.colBundleState.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // colBundleVersion
            // 
            resources.ApplyResources(this.colBundleVersion, "colBundleVersion");
            this.colBundleVersion.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.ExactValue;
            this.colBundleVersion.Name = "colBundleVersion";
            this.colBundleVersion.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // colBundleVersionInstalled
            // 
            resources.ApplyResources(this.colBundleVersionInstalled, "colBundleVersionInstalled");
            this.colBundleVersionInstalled.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.ExactValue;
            this.colBundleVersionInstalled.Name = "colBundleVersionInstalled";
            this.colBundleVersionInstalled.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // colBundleFileSize
            // 
            resources.ApplyResources(this.colBundleFileSize, "colBundleFileSize");
            this.colBundleFileSize.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.ExactValue;
            this.colBundleFileSize.Name = "colBundleFileSize";
            this.colBundleFileSize.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // colBundleImpact
            // 
            resources.ApplyResources(this.colBundleImpact, "colBundleImpact");
            this.colBundleImpact.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.ExactValue;
            this.colBundleImpact.Name = "colBundleImpact";
            this.colBundleImpact.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // txtTitle
            // 
            this.txtTitle.Appearance.FontSizeDelta = ((int)(resources.GetObject("txtTitle.Appearance.FontSizeDelta")));
            this.txtTitle.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("txtTitle.Appearance.FontStyleDelta")));
            this.txtTitle.Appearance.Options.UseFont = true;
            resources.ApplyResources(this.txtTitle, "txtTitle");
            this.txtTitle.Name = "txtTitle";
            this.txtTitle.StyleController = this.pnlBulletinDetail;
            // 
            // lnkKb
            // 
            resources.ApplyResources(this.lnkKb, "lnkKb");
            this.lnkKb.CausesValidation = false;
            this.lnkKb.Name = "lnkKb";
            this.lnkKb.Properties.ReadOnly = true;
            this.lnkKb.StyleController = this.pnlBulletinDetail;
            this.lnkKb.OpenLink += new DevExpress.XtraEditors.Controls.OpenLinkEventHandler(this.LnkKbLinkClicked);
            // 
            // lblSeverityValue
            // 
            resources.ApplyResources(this.lblSeverityValue, "lblSeverityValue");
            this.lblSeverityValue.Name = "lblSeverityValue";
            this.lblSeverityValue.StyleController = this.pnlBulletinDetail;
            // 
            // lnkReplacedBy
            // 
            resources.ApplyResources(this.lnkReplacedBy, "lnkReplacedBy");
            this.lnkReplacedBy.CausesValidation = false;
            this.lnkReplacedBy.Name = "lnkReplacedBy";
            this.lnkReplacedBy.Properties.ReadOnly = true;
            this.lnkReplacedBy.StyleController = this.pnlBulletinDetail;
            this.lnkReplacedBy.OpenLink += new DevExpress.XtraEditors.Controls.OpenLinkEventHandler(this.LnkReplacedByLinkClicked);
            // 
            // root
            // 
            resources.ApplyResources(this.root, "root");
            this.root.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.False;
            this.root.GroupBordersVisible = false;
            this.root.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.grpSummary,
            this.grpDetails});
            this.root.Name = "root";
            this.root.Size = new System.Drawing.Size(1005, 589);
            this.root.TextVisible = false;
            // 
            // grpSummary
            // 
            resources.ApplyResources(this.grpSummary, "grpSummary");
            this.grpSummary.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lcTitle,
            this.lcBundleDetails,
            this.lcDescription,
            this.lcLnkDescription});
            this.grpSummary.Location = new System.Drawing.Point(135, 0);
            this.grpSummary.Name = "grpSummary";
            this.grpSummary.Size = new System.Drawing.Size(850, 569);
            // 
            // lcTitle
            // 
            this.lcTitle.Control = this.txtTitle;
            this.lcTitle.Location = new System.Drawing.Point(0, 0);
            this.lcTitle.Name = "lcTitle";
            this.lcTitle.Size = new System.Drawing.Size(826, 23);
            this.lcTitle.TextSize = new System.Drawing.Size(0, 0);
            this.lcTitle.TextVisible = false;
            // 
            // lcBundleDetails
            // 
            this.lcBundleDetails.Control = this.gdBundleDetails;
            this.lcBundleDetails.Location = new System.Drawing.Point(0, 100);
            this.lcBundleDetails.Name = "lcBundleDetails";
            this.lcBundleDetails.Size = new System.Drawing.Size(826, 426);
            this.lcBundleDetails.TextSize = new System.Drawing.Size(0, 0);
            this.lcBundleDetails.TextVisible = false;
            // 
            // lcDescription
            // 
            this.lcDescription.Control = this.txtDescription;
            this.lcDescription.Location = new System.Drawing.Point(0, 23);
            this.lcDescription.Name = "lcDescription";
            this.lcDescription.Size = new System.Drawing.Size(826, 55);
            resources.ApplyResources(this.lcDescription, "lcDescription");
            this.lcDescription.TextSize = new System.Drawing.Size(0, 0);
            this.lcDescription.TextVisible = false;
            // 
            // lcLnkDescription
            // 
            this.lcLnkDescription.Control = this.lnkDescription;
            this.lcLnkDescription.Location = new System.Drawing.Point(0, 78);
            this.lcLnkDescription.Name = "lcLnkDescription";
            this.lcLnkDescription.Size = new System.Drawing.Size(826, 22);
            this.lcLnkDescription.TextSize = new System.Drawing.Size(0, 0);
            this.lcLnkDescription.TextVisible = false;
            // 
            // grpDetails
            // 
            resources.ApplyResources(this.grpDetails, "grpDetails");
            this.grpDetails.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lcBundles,
            this.lcSeverity,
            this.lcReplacedBy,
            this.lcBulletinId});
            this.grpDetails.Location = new System.Drawing.Point(0, 0);
            this.grpDetails.Name = "grpDetails";
            this.grpDetails.Size = new System.Drawing.Size(135, 569);
            // 
            // lcBundles
            // 
            this.lcBundles.Control = this.lblBundlesMissingValue;
            this.lcBundles.Location = new System.Drawing.Point(0, 65);
            this.lcBundles.Name = "lcBundles";
            this.lcBundles.Size = new System.Drawing.Size(111, 461);
            resources.ApplyResources(this.lcBundles, "lcBundles");
            this.lcBundles.TextSize = new System.Drawing.Size(80, 13);
            // 
            // lcSeverity
            // 
            this.lcSeverity.Control = this.lblSeverityValue;
            this.lcSeverity.Location = new System.Drawing.Point(0, 48);
            this.lcSeverity.Name = "lcSeverity";
            this.lcSeverity.Size = new System.Drawing.Size(111, 17);
            resources.ApplyResources(this.lcSeverity, "lcSeverity");
            this.lcSeverity.TextSize = new System.Drawing.Size(80, 13);
            // 
            // lcReplacedBy
            // 
            this.lcReplacedBy.Control = this.lnkReplacedBy;
            this.lcReplacedBy.Location = new System.Drawing.Point(0, 24);
            this.lcReplacedBy.Name = "lcReplacedBy";
            this.lcReplacedBy.Size = new System.Drawing.Size(111, 24);
            resources.ApplyResources(this.lcReplacedBy, "lcReplacedBy");
            this.lcReplacedBy.TextSize = new System.Drawing.Size(80, 13);
            // 
            // lcBulletinId
            // 
            this.lcBulletinId.Control = this.lnkKb;
            this.lcBulletinId.Location = new System.Drawing.Point(0, 0);
            this.lcBulletinId.Name = "lcBulletinId";
            this.lcBulletinId.Size = new System.Drawing.Size(111, 24);
            resources.ApplyResources(this.lcBulletinId, "lcBulletinId");
            this.lcBulletinId.TextSize = new System.Drawing.Size(80, 13);
            // 
            // HypervisorBulletinDetailView
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.pnlBulletinDetail);
            this.Controls.Add(this.uxNoneSelected);
            this.Name = "HypervisorBulletinDetailView";
            ((System.ComponentModel.ISupportInitialize)(this.pnlBulletinDetail)).EndInit();
            this.pnlBulletinDetail.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.lnkDescription.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDescription.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gdBundleDetails)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvBundleDetails)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lnkKb.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lnkReplacedBy.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.root)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpSummary)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcTitle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcBundleDetails)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcDescription)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLnkDescription)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpDetails)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcBundles)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcSeverity)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcReplacedBy)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcBulletinId)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion Dispose/InitializeComponent Methods
    }
}
