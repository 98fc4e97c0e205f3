/*
 * A user control that shows patch deployment rows in a grid with a search box above it. Rows come
 * in through SetItems into a concurrent binding list keyed by each item's UniqueId, and OnLoad
 * binds that list to the grid. The view's cell and group-row draw events are forwarded to the
 * grid, which paints the Downloaded column with an icon. The column field names set in
 * SetResources must match the names used by the grid's drawing code, the yellow fill rules and the
 * download-method filter.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using MELRERO.UI.UserControls;

namespace MELRERO.Protect.Forms.Deploy
{
    /// <summary>
    /// Represents the control for viewing a patch deployment information item grid view.
    /// </summary>
    /// <seealso cref="STUserControl" />
    public sealed class PatchDeploymentInformationItemGridView : STUserControl
    {
        /// <summary>
        /// The items (current data).
        /// </summary>
        private readonly ConcurrentFastBindingList<long, PatchDeploymentInformationItem> _items = new ConcurrentFastBindingList<long, PatchDeploymentInformationItem>(f => f.UniqueId);

        /// <summary>
        /// Occurs when a key is released in the grid.
        /// </summary>
        public event KeyEventHandler KeyUp
        {
            // The handler is attached to the inner grid, not to this control, so it only fires for
            // keys released while the grid has focus.
            add => gdDeployReview.KeyUp += value;
            remove => gdDeployReview.KeyUp -= value;
        }

        /// <summary>
        /// Occurs when a mouse button is released over the grid.
        /// </summary>
        public event MouseEventHandler MouseUp
        {
            add => gdDeployReview.MouseUp += value;
            remove => gdDeployReview.MouseUp -= value;
        }

        /// <summary>
        /// Occurs when the grid selection changes.
        /// </summary>
        public event SelectionChangedEventHandler SelectionChanged
        {
            // Subscribes straight to the view's SelectionChanged, so the view is what raises the
            // event.
            add => gvDeployReview.SelectionChanged += value;
            remove => gvDeployReview.SelectionChanged -= value;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PatchDeploymentInformationItemGridView"/> class.
        /// </summary>
        public PatchDeploymentInformationItemGridView()
        {
            InitializeComponent();
            // Both draw events are routed to the grid so that it can paint the Downloaded column
            // and group rows; without them those cells fall back to default drawing.
            gvDeployReview.CustomDrawCell += GvCustomDrawCell;
            gvDeployReview.CustomDrawGroupRow += GvCustomDrawGroupRow;
        }

        /// <exclude />
        protected override void LoadLayout()
        {
            gdDeployReview.LoadLayout(LayoutConfigurationStore.NamedLayout(gdDeployReview.Name));
        }

        /// <exclude />
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // In design mode the binding and formatting steps are skipped, so the designer shows
            // the control without live data.
            if (!IsActuallyDesignMode())
            {
                gdDeployReview.Bind(_items);
                gdDeployReview.SetDefaultAppearance();
                gdDeployReview.SetDefaultColumnValues();

                // Agent rows whose value equals the localized Yes get a yellow fill. The
                // comparison is against the displayed resource text, not a boolean.
                gvDeployReview.ApplyYellowFillRule(colAgent, FormatCondition.Equal, FormResources.Yes);
                // Highlights every row whose download method differs from the localized Automatic
                // text. ShowNonAutomaticPatches filters on the same test, so that filter leaves
                // exactly the rows this rule colours.
                gvDeployReview.ApplyYellowFillRule(colDownloadMethod, FormatCondition.NotEqual, FormResources.Automatic);
            }
        }

        /// <exclude />
        protected override void SaveLayout()
        {
            gdDeployReview.SaveLayout();
        }

        /// <summary>
        /// Sets the resources.
        /// </summary>
        protected override void SetResources()
        {
            LoadImages();
            // These field names bind the columns to item properties. They must stay in step with
            // the names the grid, the fill rules and the filter compare against.
            colBulletin.FieldName = "PatchBulletinId";
            colIPAddress.FieldName = "ScanMachineIPAddress";
            colKB.FieldName = "PatchKb";
            colProduct.FieldName = "ProductName";
            colMachineName.FieldName = "ScanMachineName";
            colAgent.FieldName = "IsAgent";
            colDownloadMethod.FieldName = "DownloadMethod";
            colDownloadFileName.FieldName = "DownloadFileName";
            // The grid compares against the literal "Downloaded" in its CustomDrawCell and
            // GetImage, so renaming this field turns off the icon drawing.
            colDownloaded.FieldName = "Downloaded";
        }

        /// <summary>
        /// Does a best fit.
        /// </summary>
        internal void BestFit()
        {
            gdDeployReview.BestFitColumns();
        }

        /// <summary>
        /// Sets the items.
        /// </summary>
        /// <param name="items">The items.</param>
        internal void SetItems(IReadOnlyCollection<PatchDeploymentInformationItem> items)
        {
            // A null argument is passed on as an empty array. Columns are refitted after every
            // update so that widths follow the new content.
            SetBindingValues(gdDeployReview, _items, items ?? Array.Empty<PatchDeploymentInformationItem>());
            gdDeployReview.BestFitColumns();
        }

        /// <summary>
        /// Shows all patches.
        /// </summary>
        internal void ShowAllPatches()
        {
            // Clearing the criteria removes the download-method filter and shows every row again.
            gvDeployReview.ActiveFilterCriteria = null;
        }

        /// <summary>
        /// Shows the non automatic patches.
        /// </summary>
        internal void ShowNonAutomaticPatches()
        {
            // Builds the criteria from colDownloadMethod.FieldName, so it follows whatever field
            // name SetResources assigned. Example: a row whose DownloadMethod is the localized
            // Automatic text is hidden, and any other value stays.
            gvDeployReview.ActiveFilterCriteria = new DevExpress.Data.Filtering.BinaryOperator(new DevExpress.Data.Filtering.OperandProperty(colDownloadMethod.FieldName), new DevExpress.Data.Filtering.OperandValue(FormResources.Automatic), DevExpress.Data.Filtering.BinaryOperatorType.NotEqual);
        }

        #region Private Methods

        /// <summary>
        /// Gs the v custom draw cell.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventArgs"/> instance containing the event data.</param>
        private void GvCustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
        {
            gdDeployReview.CustomDrawCell(e);
        }

        /// <summary>
        /// Gs the v custom draw group row.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="DevExpress.XtraGrid.Views.Base.RowObjectCustomDrawEventArgs"/> instance containing the event data.</param>
        private void GvCustomDrawGroupRow(object sender, RowObjectCustomDrawEventArgs e)
        {
            gdDeployReview.CustomDrawGroupRow(e);
        }

        /// <summary>
        /// Loads the images.
        /// </summary>
        private void LoadImages()
        {
            // The Downloaded column is given the green download image.
            colDownloaded.SetImage(SvgImages.DownloadGreen);
        }

        #endregion

        #region Autogenerated

        /// <summary>
        /// Releases unmanaged and - optionally - managed resources.
        /// </summary>
        /// <param name="disposing">true to release both managed and unmanaged resources; false to release only unmanaged resources.</param>
        protected override void Dispose(bool disposing)
        {
            // SetCanceled runs on every Dispose call, whether disposing is true or false, and
            // before the designer components are released.
            SetCanceled();
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PatchDeploymentInformationItemGridView));
            this.ttc = new DevExpress.Utils.DefaultToolTipController(this.components);
            this.gdDeployReview = new PatchDeploymentInformationItemGrid();
            this.gvDeployReview = new STGridView();
            this.colMachineName = new STGridColumn();
            this.colIPAddress = new STGridColumn();
            this.colDownloadFileName = new STGridColumn();
            this.colDownloadMethod = new STGridColumn();
            this.colDownloaded = new STGridColumn();
            this.colProduct = new STGridColumn();
            this.colKB = new STGridColumn();
            this.colBulletin = new STGridColumn();
            this.colAgent = new STGridColumn();
            this.uxSearch = new STSearchControl();
            this.pnlDeployReview = new STLayoutControl();
            this.Root = new STLayoutControlGroup();
            this.lcUxSearch = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcGdDeployReview = new DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)(this.gdDeployReview)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvDeployReview)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.uxSearch.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlDeployReview)).BeginInit();
            this.pnlDeployReview.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Root)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcUxSearch)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcGdDeployReview)).BeginInit();
            this.SuspendLayout();
            // 
            // gdDeployReview
            // 
            resources.ApplyResources(this.gdDeployReview, "gdDeployReview");
            this.gdDeployReview.MainView = this.gvDeployReview;
            this.gdDeployReview.Name = "gdDeployReview";
            this.gdDeployReview.ShowOnlyPredefinedDetails = true;
            this.gdDeployReview.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvDeployReview});
            // 
            // gvDeployReview
            // 
            this.gvDeployReview.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colMachineName,
            this.colIPAddress,
            this.colDownloadFileName,
            this.colDownloadMethod,
            this.colDownloaded,
            this.colProduct,
            this.colKB,
            this.colBulletin,
            this.colAgent});
            this.gvDeployReview.GridControl = this.gdDeployReview;
            this.gvDeployReview.Name = "gvDeployReview";
            this.gvDeployReview.OptionsView.GroupDrawMode = DevExpress.XtraGrid.Views.Grid.GroupDrawMode.Default;
            this.gvDeployReview.OptionsView.ShowGroupPanel = false;
            this.gvDeployReview.OptionsView.ShowIndicator = false;
            this.gvDeployReview.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.colProduct, DevExpress.Data.ColumnSortOrder.Ascending),
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.colBulletin, DevExpress.Data.ColumnSortOrder.Ascending),
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.colKB, DevExpress.Data.ColumnSortOrder.Ascending)});
            // 
            // colMachineName
            // 
            resources.ApplyResources(this.colMachineName, "colMachineName");
            this.colMachineName.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
            this.colMachineName.Name = "colMachineName";
            this.colMachineName.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // colIPAddress
            // 
            resources.ApplyResources(this.colIPAddress, "colIPAddress");
            this.colIPAddress.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
            this.colIPAddress.Name = "colIPAddress";
            this.colIPAddress.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // colDownloadFileName
            // 
            resources.ApplyResources(this.colDownloadFileName, "colDownloadFileName");
            this.colDownloadFileName.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
            this.colDownloadFileName.Name = "colDownloadFileName";
            this.colDownloadFileName.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // colDownloadMethod
            // 
            resources.ApplyResources(this.colDownloadMethod, "colDownloadMethod");
            this.colDownloadMethod.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
            this.colDownloadMethod.Name = "colDownloadMethod";
            this.colDownloadMethod.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // colDownloaded
            // 
            resources.ApplyResources(this.colDownloaded, "colDownloaded");
            this.colDownloaded.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
            this.colDownloaded.Name = "colDownloaded";
            this.colDownloaded.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // colProduct
            // 
            resources.ApplyResources(this.colProduct, "colProduct");
            this.colProduct.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
            this.colProduct.Name = "colProduct";
            this.colProduct.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // colKB
            // 
            resources.ApplyResources(this.colKB, "colKB");
            this.colKB.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
            this.colKB.Name = "colKB";
            this.colKB.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // colBulletin
            // 
            resources.ApplyResources(this.colBulletin, "colBulletin");
            this.colBulletin.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
            this.colBulletin.Name = "colBulletin";
            this.colBulletin.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // colAgent
            // 
            resources.ApplyResources(this.colAgent, "colAgent");
            this.colAgent.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
            this.colAgent.Name = "colAgent";
            this.colAgent.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // uxSearch
            // 
            this.uxSearch.Client = this.gdDeployReview;
            resources.ApplyResources(this.uxSearch, "uxSearch");
            this.uxSearch.Name = "uxSearch";
            this.uxSearch.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Repository.ClearButton(),
            new DevExpress.XtraEditors.Repository.SearchButton()});
            this.uxSearch.Properties.Client = this.gdDeployReview;
            this.uxSearch.Properties.EditValueChangedDelay = 120;
            this.uxSearch.Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Buffered;
            this.uxSearch.StyleController = this.pnlDeployReview;
            // 
            // pnlDeployReview
            // 
            this.pnlDeployReview.AllowCustomization = false;
            this.pnlDeployReview.Controls.Add(this.gdDeployReview);
            this.pnlDeployReview.Controls.Add(this.uxSearch);
            resources.ApplyResources(this.pnlDeployReview, "pnlDeployReview");
            this.pnlDeployReview.Name = "pnlDeployReview";
            this.pnlDeployReview.Root = this.Root;
            // 
            // Root
            // 
            resources.ApplyResources(this.Root, "Root");
            this.Root.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.Root.GroupBordersVisible = false;
            this.Root.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lcUxSearch,
            this.lcGdDeployReview});
            this.Root.Name = "Root";
            this.Root.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.Root.Size = new System.Drawing.Size(1100, 331);
            this.Root.TextVisible = false;
            // 
            // lcUxSearch
            // 
            this.lcUxSearch.Control = this.uxSearch;
            this.lcUxSearch.Location = new System.Drawing.Point(0, 0);
            this.lcUxSearch.Name = "lcUxSearch";
            this.lcUxSearch.Size = new System.Drawing.Size(1100, 24);
            this.lcUxSearch.TextSize = new System.Drawing.Size(0, 0);
            this.lcUxSearch.TextVisible = false;
            // 
            // lcGdDeployReview
            // 
            this.lcGdDeployReview.Control = this.gdDeployReview;
            this.lcGdDeployReview.Location = new System.Drawing.Point(0, 24);
            this.lcGdDeployReview.Name = "lcGdDeployReview";
            this.lcGdDeployReview.Size = new System.Drawing.Size(1100, 307);
            this.lcGdDeployReview.TextSize = new System.Drawing.Size(0, 0);
            this.lcGdDeployReview.TextVisible = false;
            // 
            // PatchDeploymentInformationItemGridView
            // 
            this.ttc.SetAllowHtmlText(this, ((DevExpress.Utils.DefaultBoolean)(resources.GetObject("$this.AllowHtmlText"))));
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.pnlDeployReview);
            this.Name = "PatchDeploymentInformationItemGridView";
            ((System.ComponentModel.ISupportInitialize)(this.gdDeployReview)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvDeployReview)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.uxSearch.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlDeployReview)).EndInit();
            this.pnlDeployReview.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.Root)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcUxSearch)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcGdDeployReview)).EndInit();
            this.ResumeLayout(false);
        }

        private DevExpress.Utils.DefaultToolTipController ttc;
        /// <summary>
        /// The components
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// The grid subclass that draws the Downloaded column and serves UI Automation for this
        /// control.
        /// </summary>
        private PatchDeploymentInformationItemGrid gdDeployReview;
        private STGridView gvDeployReview;
        private STGridColumn colMachineName;
        private STGridColumn colIPAddress;
        private STGridColumn colProduct;
        private STGridColumn colBulletin;
        private STGridColumn colKB;
        private STGridColumn colAgent;
        private STGridColumn colDownloadMethod;
        private STGridColumn colDownloadFileName;
        private STSearchControl uxSearch;
        private STLayoutControl pnlDeployReview;
        private STLayoutControlGroup Root;
        private DevExpress.XtraLayout.LayoutControlItem lcUxSearch;
        private DevExpress.XtraLayout.LayoutControlItem lcGdDeployReview;
        private STGridColumn colDownloaded;

        #endregion
    }
}
