/*
 * Shows detected patches in a read-only grid with a search box above it, and exposes the grid's
 * key, mouse and selection events, its view and its selection state as members of the control.
 * Rows are held in a keyed binding list that OnLoadAsync binds to the grid. SetPatches passes each
 * new collection to Send with SetPatchesInternal. That method applies a default sort when none
 * exists, replaces the bound rows, and resets selection, grouping, scroll position and painting.
 * CVSS fill rules are built on load and rebuilt whenever the default look-and-feel style changes.
 * Dispose detaches that handler.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading.Tasks;
using DevExpress.Data;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using MELRERO.UI.Controllers.Patches;
using MELRERO.UI.UserControls;

namespace MELRERO.Protect.Forms
{
    public sealed class DetectedPatchesView : STUserControl
    {
        /// <summary>
        /// Handlers are attached straight to the grid, so they receive key events raised by the
        /// grid itself rather than by this user control.
        /// </summary>
        public event System.Windows.Forms.KeyEventHandler KeyUp
        {
            add => gdPatches.KeyUp += value;
            remove => gdPatches.KeyUp -= value;
        }

        public event System.Windows.Forms.MouseEventHandler MouseUp
        {
            add => gdPatches.MouseUp += value;
            remove => gdPatches.MouseUp -= value;
        }

        /// <summary>
        /// Selection changes are raised by the view, gvPatches, not by the grid control, so
        /// subscriptions are forwarded there.
        /// </summary>
        public event SelectionChangedEventHandler SelectionChanged
        {
            add => gvPatches.SelectionChanged += value;
            remove => gvPatches.SelectionChanged -= value;
        }

        public STGridView Grid => gdPatches.MainGridView;
        public bool HasSelection => gdPatches.HasSelection;

        /// <summary>
        /// Rows are keyed by UniqueId. SetBindingValues updates this list in place from each new
        /// collection, and the grid stays bound to it from OnLoadAsync onward.
        /// </summary>
        readonly ConcurrentFastBindingList<DetectedPatchKey, DetectedPatchDetailComposite> _patches = new(f => f.UniqueId);

        public DetectedPatchesView()
        {
            InitializeComponent();
        }

        protected override void LoadLayout()
        {
            // The saved layout is looked up by this control's Name, so renaming the control
            // changes which stored layout it restores.
            gdPatches.LoadLayout(LayoutConfigurationStore.NamedLayout(Name));
        }

        protected override Task OnLoadAsync()
        {
            // The grid is bound before appearance, column defaults and format rules are applied,
            // so those steps act on a grid that already has its data source.
            gdPatches.Bind(_patches, this);

            gdPatches.SetDefaultAppearance();
            gdPatches.SetDefaultColumnValues();
            gdPatches.RemoveBorder();

            SetGridFormatRules();

            // UserLookAndFeel.Default is static. Without the matching unsubscribe in Dispose, this
            // handler would keep the control referenced after it closes.
            UserLookAndFeel.Default.ActiveLookAndFeel.StyleChanged += ActiveLookAndFeelStyleChanged;

            return Task.CompletedTask;
        }

        protected override void SaveLayout()
        {
            gdPatches.SaveLayout();
        }

        protected override void SetResources()
        {
            // Each FieldName must match a member name on the bound row type. If a property is
            // renamed, its column shows no values.
            colPatchOriginalState.FieldName = "OriginalPatchStatus";
            colPatchCurrentStatus.FieldName = "CurrentPatchStatus";
            colPatchProduct.FieldName = "ProductInstanceName";
            colPatchProductLevel.FieldName = "ServicePackName";
            colPatchAffectedMachineCount.FieldName = "MachineCount";
            colCves.FieldName = "CvesFormatted";
            colPatchType.FieldName = "PatchTypeDescription";
            colPatchBulletinId.FieldName = "BulletinId";
            colPatchKB.FieldName = "KB";
            colPatchBulletinTitle.FieldName = "BulletinTitle";
            colPatchIavaId.FieldName = "IavaId";
            colPatchVendorSeverity.FieldName = "VendorSeverity";
            colPatchUninstallable.FieldName = "Uninstallable";
            colPatchDownloaded.FieldName = "Downloaded";
            colPatchEndOfLife.FieldName = "EndOfLife";
            colPatchUpdated.FieldName = "Updated";
            colPatchReleaseDate.FieldName = "ReleaseDate";
            colPatchBulletinReleaseDate.FieldName = "BulletinReleaseDate";
            colPatchComment.FieldName = "UserComment";
            colPatchFileName.FieldName = "DownloadFileName";
            colPatchReplacedBy.FieldName = "ReplacedBy";
            colPatchDetectedCulture.FieldName = "DetectedCulture";
            colDownloadMethod.FieldName = "DownloadMethod";
            colPatchCvssHighest.FieldName = "CvssHighest";
            colFileSize.FieldName = "FileSizeLabel";
            // The Tag sends this column through the grid's custom sort, reached via
            // GvPatchesCustomColumnSort, instead of plain sorting on the label text.
            colFileSize.Tag = STGrid.UseChildCustomColumnSort;
            colFileSize.RightAlign();

            LoadImages();
        }

        internal IReadOnlyCollection<DetectedPatchDetailComposite> GetSelectedPatches()
        {
            return gdPatches.GetSelectedEntities<DetectedPatchKey, DetectedPatchDetailComposite>();
        }

        internal void SetPatches(IReadOnlyCollection<DetectedPatchDetailComposite> patches)
        {
            Send(SetPatchesInternal, patches);
        }

        internal void SetupLicensedColumns()
        {
            // The IAVA column is shown only when PermittedViews.IsIavaEnabled is true.
            gdPatches.ToggleColumn(colPatchIavaId, PermittedViews.IsIavaEnabled);
        }

        void ActiveLookAndFeelStyleChanged(object sender, EventArgs e)
        {
            SetGridFormatRules();
        }

        void GvPatchesCustomColumnSort(object sender, CustomColumnSortEventArgs e)
        {
            gdPatches.CustomColumnSort(e);
        }

        void GvPatchesCustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
        {
            gdPatches.CustomDrawCell(e);
        }

        void GvPatchesCustomDrawGroupRow(object sender, RowObjectCustomDrawEventArgs e)
        {
            gdPatches.CustomDrawGroupRow(e);
        }

        void LoadImages()
        {
            colPatchDownloaded.SetImage(SvgImages.DownloadGreen);
            colPatchEndOfLife.SetImage(SvgImages.EndOfLife);
            colPatchVendorSeverity.SetImage(SvgImages.LightningGray);
        }

        void SetGridFormatRules()
        {
            // Existing rules are cleared first, so each style change rebuilds the set instead of
            // adding duplicate rules.
            gvPatches.FormatRules.Clear();

            /* Patch columns */
            gvPatches.ApplyRedFillRule(colPatchCvssHighest, DevExpress.XtraEditors.FormatCondition.GreaterOrEqual, 7.0);
            // With these thresholds, a highest CVSS of 9.8 gets the red fill, 5.0 gets the yellow
            // fill, and 3.1 gets no fill.
            gvPatches.ApplyYellowFillBetweenRule(colPatchCvssHighest, 4.0, 6.9);
        }

        void SetPatchesInternal(IReadOnlyCollection<DetectedPatchDetailComposite> patches)
        {
            // The default order applies only when no column is sorted yet, whether by the user or
            // by a restored layout. It sorts ascending by current status, then by affected machine
            // count. BeginSort and EndSort batch both changes into one resort.
            if (gvPatches.SortedColumns.Count == 0)
            {
                gvPatches.BeginSort();
                colPatchCurrentStatus.SortOrder = ColumnSortOrder.Ascending;
                colPatchAffectedMachineCount.SortOrder = ColumnSortOrder.Ascending;
                colPatchCurrentStatus.SortIndex = 0;
                colPatchAffectedMachineCount.SortIndex = 1;
                gvPatches.EndSort();
            }

            // Selection is cleared before the rows are replaced, so entries from the old
            // collection do not stay selected.
            gvPatches.ClearSelection();
            SetBindingValues(gdPatches, _patches, patches);
            // After the update, groups are collapsed, the view scrolls back to the first row and
            // the grid is repainted, so each new collection starts from the same view.
            gdPatches.CollapseAll();
            gvPatches.TopRowIndex = 0;
            gdPatches.Invalidate();
        }

        protected override void Dispose(bool disposing)
        {
            SetCanceled();

            // The static style handler is removed only on the managed disposal path, mirroring its
            // subscription in OnLoadAsync.
            if (disposing)
            {
                UserLookAndFeel.Default.ActiveLookAndFeel.StyleChanged -= ActiveLookAndFeelStyleChanged;
            }

            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DetectedPatchesView));
            colPatchCvssHighest = new STGridColumn();
            ttc = new DefaultToolTipController(components);
            gdPatches = new DetectedPatchesGrid();
            gvPatches = new STGridView();
            colPatchCurrentStatus = new STGridColumn();
            colPatchOriginalState = new STGridColumn();
            colPatchProduct = new STGridColumn();
            colPatchProductLevel = new STGridColumn();
            colPatchBulletinId = new STGridColumn();
            colPatchBulletinTitle = new STGridColumn();
            colPatchKB = new STGridColumn();
            colCves = new STGridColumn();
            colPatchIavaId = new STGridColumn();
            colPatchType = new STGridColumn();
            colPatchAffectedMachineCount = new STGridColumn();
            colPatchVendorSeverity = new STGridColumn();
            colPatchDownloaded = new STGridColumn();
            colPatchFileName = new STGridColumn();
            colPatchEndOfLife = new STGridColumn();
            colPatchUninstallable = new STGridColumn();
            colPatchUpdated = new STGridColumn();
            colPatchReleaseDate = new STGridColumn();
            colPatchBulletinReleaseDate = new STGridColumn();
            colPatchComment = new STGridColumn();
            colPatchReplacedBy = new STGridColumn();
            colPatchDetectedCulture = new STGridColumn();
            colDownloadMethod = new STGridColumn();
            colFileSize = new STGridColumn();
            uxSearch = new STSearchControl();
            pnlDetectedPatches = new STLayoutControl();
            grpDetectedPatches = new STLayoutControlGroup();
            lcSearch = new DevExpress.XtraLayout.LayoutControlItem();
            lcPatches = new DevExpress.XtraLayout.LayoutControlItem();
            ((ISupportInitialize)gdPatches).BeginInit();
            ((ISupportInitialize)gvPatches).BeginInit();
            ((ISupportInitialize)uxSearch.Properties).BeginInit();
            ((ISupportInitialize)pnlDetectedPatches).BeginInit();
            pnlDetectedPatches.SuspendLayout();
            ((ISupportInitialize)grpDetectedPatches).BeginInit();
            ((ISupportInitialize)lcSearch).BeginInit();
            ((ISupportInitialize)lcPatches).BeginInit();
            SuspendLayout();
            // 
            // colPatchCvssHighest
            // 
            resources.ApplyResources(colPatchCvssHighest, "colPatchCvssHighest");
            colPatchCvssHighest.DisplayFormat.FormatString = "N";
            colPatchCvssHighest.DisplayFormat.FormatType = FormatType.Numeric;
            colPatchCvssHighest.GroupInterval = ColumnGroupInterval.Range;
            colPatchCvssHighest.Name = "colPatchCvssHighest";
            colPatchCvssHighest.SortMode = ColumnSortMode.Value;
            // 
            // ttc
            // 
            ttc.SetAllowHtmlText(this, ((DefaultBoolean)(resources.GetObject("$this.AllowHtmlText"))));
            // 
            // gdPatches
            // 
            resources.ApplyResources(gdPatches, "gdPatches");
            gdPatches.MainView = gvPatches;
            gdPatches.Name = "gdPatches";
            gdPatches.ViewCollection.AddRange(new BaseView[] { gvPatches });
            // 
            // gvPatches
            // 
            gvPatches.Columns.AddRange(new GridColumn[] { colPatchCurrentStatus, colPatchOriginalState, colPatchProduct, colPatchProductLevel, colPatchBulletinId, colPatchBulletinTitle, colPatchKB, colPatchCvssHighest, colCves, colPatchIavaId, colPatchType, colPatchAffectedMachineCount, colPatchVendorSeverity, colPatchDownloaded, colPatchFileName, colPatchEndOfLife, colPatchUninstallable, colPatchUpdated, colPatchReleaseDate, colPatchBulletinReleaseDate, colPatchComment, colPatchReplacedBy, colPatchDetectedCulture, colDownloadMethod, colFileSize });
            gvPatches.GridControl = gdPatches;
            gvPatches.Name = "gvPatches";
            gvPatches.OptionsFind.AllowFindPanel = false;
            gvPatches.OptionsView.ColumnAutoWidth = false;
            gvPatches.OptionsView.ShowGroupPanel = false;
            gvPatches.OptionsView.ShowIndicator = false;
            gvPatches.CustomDrawCell += GvPatchesCustomDrawCell;
            gvPatches.CustomDrawGroupRow += GvPatchesCustomDrawGroupRow;
            gvPatches.CustomColumnSort += GvPatchesCustomColumnSort;
            // 
            // colPatchCurrentStatus
            // 
            resources.ApplyResources(colPatchCurrentStatus, "colPatchCurrentStatus");
            colPatchCurrentStatus.GroupInterval = ColumnGroupInterval.Range;
            colPatchCurrentStatus.Name = "colPatchCurrentStatus";
            colPatchCurrentStatus.OptionsColumn.AllowEdit = false;
            colPatchCurrentStatus.OptionsColumn.AllowFocus = false;
            colPatchCurrentStatus.OptionsColumn.ReadOnly = true;
            colPatchCurrentStatus.SortMode = ColumnSortMode.Value;
            // 
            // colPatchOriginalState
            // 
            resources.ApplyResources(colPatchOriginalState, "colPatchOriginalState");
            colPatchOriginalState.GroupInterval = ColumnGroupInterval.Range;
            colPatchOriginalState.Name = "colPatchOriginalState";
            colPatchOriginalState.OptionsColumn.AllowEdit = false;
            colPatchOriginalState.OptionsColumn.AllowFocus = false;
            colPatchOriginalState.OptionsColumn.ReadOnly = true;
            colPatchOriginalState.SortMode = ColumnSortMode.Value;
            // 
            // colPatchProduct
            // 
            resources.ApplyResources(colPatchProduct, "colPatchProduct");
            colPatchProduct.GroupInterval = ColumnGroupInterval.Range;
            colPatchProduct.Name = "colPatchProduct";
            colPatchProduct.OptionsColumn.AllowEdit = false;
            colPatchProduct.OptionsColumn.AllowFocus = false;
            colPatchProduct.OptionsColumn.ReadOnly = true;
            colPatchProduct.SortMode = ColumnSortMode.Value;
            // 
            // colPatchProductLevel
            // 
            resources.ApplyResources(colPatchProductLevel, "colPatchProductLevel");
            colPatchProductLevel.GroupInterval = ColumnGroupInterval.Range;
            colPatchProductLevel.Name = "colPatchProductLevel";
            colPatchProductLevel.OptionsColumn.AllowEdit = false;
            colPatchProductLevel.OptionsColumn.AllowFocus = false;
            colPatchProductLevel.OptionsColumn.ReadOnly = true;
            colPatchProductLevel.SortMode = ColumnSortMode.Value;
            // 
            // colPatchBulletinId
            // 
            resources.ApplyResources(colPatchBulletinId, "colPatchBulletinId");
            colPatchBulletinId.GroupInterval = ColumnGroupInterval.Range;
            colPatchBulletinId.Name = "colPatchBulletinId";
            colPatchBulletinId.OptionsColumn.AllowEdit = false;
            colPatchBulletinId.OptionsColumn.AllowFocus = false;
            colPatchBulletinId.OptionsColumn.ReadOnly = true;
            colPatchBulletinId.SortMode = ColumnSortMode.Value;
            // 
            // colPatchBulletinTitle
            // 
            resources.ApplyResources(colPatchBulletinTitle, "colPatchBulletinTitle");
            colPatchBulletinTitle.GroupInterval = ColumnGroupInterval.Range;
            colPatchBulletinTitle.Name = "colPatchBulletinTitle";
            colPatchBulletinTitle.OptionsColumn.AllowEdit = false;
            colPatchBulletinTitle.OptionsColumn.AllowFocus = false;
            colPatchBulletinTitle.OptionsColumn.ReadOnly = true;
            colPatchBulletinTitle.SortMode = ColumnSortMode.Value;
            // 
            // colPatchKB
            // 
            resources.ApplyResources(colPatchKB, "colPatchKB");
            colPatchKB.GroupInterval = ColumnGroupInterval.Range;
            colPatchKB.Name = "colPatchKB";
            colPatchKB.OptionsColumn.AllowEdit = false;
            colPatchKB.OptionsColumn.AllowFocus = false;
            colPatchKB.OptionsColumn.ReadOnly = true;
            colPatchKB.SortMode = ColumnSortMode.Value;
            // 
            // colCves
            // 
            colCves.AppearanceCell.Options.UseTextOptions = true;
            colCves.AppearanceCell.TextOptions.Trimming = Trimming.EllipsisCharacter;
            resources.ApplyResources(colCves, "colCves");
            colCves.GroupInterval = ColumnGroupInterval.Range;
            colCves.Name = "colCves";
            colCves.OptionsColumn.AllowEdit = false;
            colCves.OptionsColumn.AllowFocus = false;
            colCves.OptionsColumn.AllowGroup = DefaultBoolean.False;
            colCves.OptionsColumn.ReadOnly = true;
            colCves.SortMode = ColumnSortMode.Value;
            // 
            // colPatchIavaId
            // 
            resources.ApplyResources(colPatchIavaId, "colPatchIavaId");
            colPatchIavaId.GroupInterval = ColumnGroupInterval.Range;
            colPatchIavaId.Name = "colPatchIavaId";
            colPatchIavaId.OptionsColumn.AllowEdit = false;
            colPatchIavaId.OptionsColumn.AllowFocus = false;
            colPatchIavaId.OptionsColumn.ReadOnly = true;
            colPatchIavaId.SortMode = ColumnSortMode.Value;
            // 
            // colPatchType
            // 
            resources.ApplyResources(colPatchType, "colPatchType");
            colPatchType.GroupInterval = ColumnGroupInterval.Range;
            colPatchType.Name = "colPatchType";
            colPatchType.OptionsColumn.AllowEdit = false;
            colPatchType.OptionsColumn.AllowFocus = false;
            colPatchType.OptionsColumn.ReadOnly = true;
            colPatchType.SortMode = ColumnSortMode.Value;
            // 
            // colPatchAffectedMachineCount
            // 
            resources.ApplyResources(colPatchAffectedMachineCount, "colPatchAffectedMachineCount");
            colPatchAffectedMachineCount.GroupInterval = ColumnGroupInterval.Range;
            colPatchAffectedMachineCount.Name = "colPatchAffectedMachineCount";
            colPatchAffectedMachineCount.OptionsColumn.AllowEdit = false;
            colPatchAffectedMachineCount.OptionsColumn.AllowFocus = false;
            colPatchAffectedMachineCount.OptionsColumn.ReadOnly = true;
            colPatchAffectedMachineCount.SortMode = ColumnSortMode.Value;
            // 
            // colPatchVendorSeverity
            // 
            resources.ApplyResources(colPatchVendorSeverity, "colPatchVendorSeverity");
            colPatchVendorSeverity.GroupInterval = ColumnGroupInterval.Range;
            colPatchVendorSeverity.Name = "colPatchVendorSeverity";
            colPatchVendorSeverity.OptionsColumn.AllowEdit = false;
            colPatchVendorSeverity.OptionsColumn.AllowFocus = false;
            colPatchVendorSeverity.OptionsColumn.ReadOnly = true;
            colPatchVendorSeverity.SortMode = ColumnSortMode.Value;
            // 
            // colPatchDownloaded
            // 
            resources.ApplyResources(colPatchDownloaded, "colPatchDownloaded");
            colPatchDownloaded.GroupInterval = ColumnGroupInterval.Range;
            colPatchDownloaded.Name = "colPatchDownloaded";
            colPatchDownloaded.OptionsColumn.AllowEdit = false;
            colPatchDownloaded.OptionsColumn.AllowFocus = false;
            colPatchDownloaded.OptionsColumn.ReadOnly = true;
            colPatchDownloaded.SortMode = ColumnSortMode.Value;
            // 
            // colPatchFileName
            // 
            resources.ApplyResources(colPatchFileName, "colPatchFileName");
            colPatchFileName.GroupInterval = ColumnGroupInterval.Range;
            colPatchFileName.Name = "colPatchFileName";
            colPatchFileName.OptionsColumn.AllowEdit = false;
            colPatchFileName.OptionsColumn.AllowFocus = false;
            colPatchFileName.OptionsColumn.ReadOnly = true;
            colPatchFileName.SortMode = ColumnSortMode.Value;
            // 
            // colPatchEndOfLife
            // 
            resources.ApplyResources(colPatchEndOfLife, "colPatchEndOfLife");
            colPatchEndOfLife.DisplayFormat.FormatString = "d";
            colPatchEndOfLife.DisplayFormat.FormatType = FormatType.DateTime;
            colPatchEndOfLife.GroupInterval = ColumnGroupInterval.Range;
            colPatchEndOfLife.Name = "colPatchEndOfLife";
            colPatchEndOfLife.OptionsColumn.AllowEdit = false;
            colPatchEndOfLife.OptionsColumn.AllowFocus = false;
            colPatchEndOfLife.OptionsColumn.ReadOnly = true;
            colPatchEndOfLife.SortMode = ColumnSortMode.Value;
            // 
            // colPatchUninstallable
            // 
            resources.ApplyResources(colPatchUninstallable, "colPatchUninstallable");
            colPatchUninstallable.GroupInterval = ColumnGroupInterval.Range;
            colPatchUninstallable.Name = "colPatchUninstallable";
            colPatchUninstallable.OptionsColumn.AllowEdit = false;
            colPatchUninstallable.OptionsColumn.AllowFocus = false;
            colPatchUninstallable.OptionsColumn.ReadOnly = true;
            colPatchUninstallable.SortMode = ColumnSortMode.Value;
            // 
            // colPatchUpdated
            // 
            resources.ApplyResources(colPatchUpdated, "colPatchUpdated");
            colPatchUpdated.DisplayFormat.FormatString = "d";
            colPatchUpdated.DisplayFormat.FormatType = FormatType.DateTime;
            colPatchUpdated.GroupInterval = ColumnGroupInterval.Range;
            colPatchUpdated.Name = "colPatchUpdated";
            colPatchUpdated.OptionsColumn.AllowEdit = false;
            colPatchUpdated.OptionsColumn.AllowFocus = false;
            colPatchUpdated.OptionsColumn.ReadOnly = true;
            colPatchUpdated.SortMode = ColumnSortMode.Value;
            // 
            // colPatchReleaseDate
            // 
            resources.ApplyResources(colPatchReleaseDate, "colPatchReleaseDate");
            colPatchReleaseDate.DisplayFormat.FormatString = "d";
            colPatchReleaseDate.DisplayFormat.FormatType = FormatType.DateTime;
            colPatchReleaseDate.GroupInterval = ColumnGroupInterval.Range;
            colPatchReleaseDate.Name = "colPatchReleaseDate";
            colPatchReleaseDate.OptionsColumn.AllowEdit = false;
            colPatchReleaseDate.OptionsColumn.AllowFocus = false;
            colPatchReleaseDate.OptionsColumn.ReadOnly = true;
            colPatchReleaseDate.SortMode = ColumnSortMode.Value;
            // 
            // colPatchBulletinReleaseDate
            // 
            resources.ApplyResources(colPatchBulletinReleaseDate, "colPatchBulletinReleaseDate");
            colPatchBulletinReleaseDate.DisplayFormat.FormatString = "d";
            colPatchBulletinReleaseDate.DisplayFormat.FormatType = FormatType.DateTime;
            colPatchBulletinReleaseDate.GroupInterval = ColumnGroupInterval.Range;
            colPatchBulletinReleaseDate.Name = "colPatchBulletinReleaseDate";
            colPatchBulletinReleaseDate.OptionsColumn.AllowEdit = false;
            colPatchBulletinReleaseDate.OptionsColumn.AllowFocus = false;
            colPatchBulletinReleaseDate.OptionsColumn.ReadOnly = true;
            colPatchBulletinReleaseDate.SortMode = ColumnSortMode.Value;
            // 
            // colPatchComment
            // 
            resources.ApplyResources(colPatchComment, "colPatchComment");
            colPatchComment.GroupInterval = ColumnGroupInterval.Range;
            colPatchComment.Name = "colPatchComment";
            colPatchComment.OptionsColumn.AllowEdit = false;
            colPatchComment.OptionsColumn.AllowFocus = false;
            colPatchComment.OptionsColumn.ReadOnly = true;
            colPatchComment.SortMode = ColumnSortMode.Value;
            // 
            // colPatchReplacedBy
            // 
            resources.ApplyResources(colPatchReplacedBy, "colPatchReplacedBy");
            colPatchReplacedBy.GroupInterval = ColumnGroupInterval.Range;
            colPatchReplacedBy.Name = "colPatchReplacedBy";
            colPatchReplacedBy.OptionsColumn.AllowEdit = false;
            colPatchReplacedBy.OptionsColumn.AllowFocus = false;
            colPatchReplacedBy.OptionsColumn.ReadOnly = true;
            colPatchReplacedBy.SortMode = ColumnSortMode.Value;
            // 
            // colPatchDetectedCulture
            // 
            resources.ApplyResources(colPatchDetectedCulture, "colPatchDetectedCulture");
            colPatchDetectedCulture.GroupInterval = ColumnGroupInterval.Range;
            colPatchDetectedCulture.Name = "colPatchDetectedCulture";
            colPatchDetectedCulture.OptionsColumn.AllowEdit = false;
            colPatchDetectedCulture.OptionsColumn.AllowFocus = false;
            colPatchDetectedCulture.OptionsColumn.ReadOnly = true;
            colPatchDetectedCulture.SortMode = ColumnSortMode.Value;
            // 
            // colDownloadMethod
            // 
            resources.ApplyResources(colDownloadMethod, "colDownloadMethod");
            colDownloadMethod.GroupInterval = ColumnGroupInterval.Range;
            colDownloadMethod.Name = "colDownloadMethod";
            colDownloadMethod.OptionsColumn.AllowEdit = false;
            colDownloadMethod.OptionsColumn.AllowFocus = false;
            colDownloadMethod.OptionsColumn.ReadOnly = true;
            colDownloadMethod.SortMode = ColumnSortMode.Value;
            // 
            // colFileSize
            // 
            resources.ApplyResources(colFileSize, "colFileSize");
            colFileSize.GroupInterval = ColumnGroupInterval.Range;
            colFileSize.Name = "colFileSize";
            colFileSize.OptionsColumn.AllowEdit = false;
            colFileSize.OptionsColumn.AllowFocus = false;
            colFileSize.OptionsColumn.AllowGroup = DefaultBoolean.True;
            colFileSize.OptionsColumn.ReadOnly = true;
            colFileSize.SortMode = ColumnSortMode.Value;
            // 
            // uxSearch
            // 
            uxSearch.Client = gdPatches;
            resources.ApplyResources(uxSearch, "uxSearch");
            uxSearch.Name = "uxSearch";
            uxSearch.Properties.Buttons.AddRange(new EditorButton[] { new ClearButton(), new SearchButton() });
            uxSearch.Properties.Client = gdPatches;
            uxSearch.Properties.EditValueChangedDelay = 120;
            uxSearch.Properties.EditValueChangedFiringMode = EditValueChangedFiringMode.Buffered;
            uxSearch.StyleController = pnlDetectedPatches;
            // 
            // pnlDetectedPatches
            // 
            pnlDetectedPatches.AllowCustomization = false;
            pnlDetectedPatches.Controls.Add(gdPatches);
            pnlDetectedPatches.Controls.Add(uxSearch);
            resources.ApplyResources(pnlDetectedPatches, "pnlDetectedPatches");
            pnlDetectedPatches.Name = "pnlDetectedPatches";
            pnlDetectedPatches.Root = grpDetectedPatches;
            // 
            // grpDetectedPatches
            // 
            resources.ApplyResources(grpDetectedPatches, "grpDetectedPatches");
            grpDetectedPatches.EnableIndentsWithoutBorders = DefaultBoolean.False;
            grpDetectedPatches.GroupBordersVisible = false;
            grpDetectedPatches.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] { lcSearch, lcPatches });
            grpDetectedPatches.Name = "grpDetectedPatches";
            grpDetectedPatches.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            grpDetectedPatches.Size = new System.Drawing.Size(1150, 477);
            grpDetectedPatches.TextVisible = false;
            // 
            // lcSearch
            // 
            lcSearch.Control = uxSearch;
            resources.ApplyResources(lcSearch, "lcSearch");
            lcSearch.Location = new System.Drawing.Point(0, 0);
            lcSearch.Name = "lcSearch";
            lcSearch.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 2, 3, 4);
            lcSearch.Size = new System.Drawing.Size(1150, 27);
            lcSearch.TextSize = new System.Drawing.Size(0, 0);
            lcSearch.TextVisible = false;
            // 
            // lcPatches
            // 
            lcPatches.Control = gdPatches;
            lcPatches.Location = new System.Drawing.Point(0, 27);
            lcPatches.Name = "lcPatches";
            lcPatches.Size = new System.Drawing.Size(1150, 450);
            resources.ApplyResources(lcPatches, "lcPatches");
            lcPatches.TextSize = new System.Drawing.Size(0, 0);
            lcPatches.TextVisible = false;
            // 
            // DetectedPatchesView
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(pnlDetectedPatches);
            Name = "DetectedPatchesView";
            ((ISupportInitialize)gdPatches).EndInit();
            ((ISupportInitialize)gvPatches).EndInit();
            ((ISupportInitialize)uxSearch.Properties).EndInit();
            ((ISupportInitialize)pnlDetectedPatches).EndInit();
            pnlDetectedPatches.ResumeLayout(false);
            ((ISupportInitialize)grpDetectedPatches).EndInit();
            ((ISupportInitialize)lcSearch).EndInit();
            ((ISupportInitialize)lcPatches).EndInit();
            ResumeLayout(false);
        }
        #endregion

        IContainer components;
        DefaultToolTipController ttc;
        /// <summary>
        /// The grid control carries the data binding, layout, search client and custom drawing. Its
        /// main view, gvPatches, holds the columns, sorting and format rules.
        /// </summary>
        DetectedPatchesGrid gdPatches;
        STGridView gvPatches;
        STGridColumn colPatchOriginalState;
        STGridColumn colPatchCurrentStatus;
        STGridColumn colPatchProduct;
        STGridColumn colPatchProductLevel;
        STGridColumn colPatchAffectedMachineCount;
        STGridColumn colPatchType;
        STGridColumn colPatchBulletinId;
        STGridColumn colPatchBulletinTitle;
        STGridColumn colPatchKB;
        STGridColumn colPatchIavaId;
        STGridColumn colPatchVendorSeverity;
        STGridColumn colPatchUninstallable;
        STGridColumn colPatchDownloaded;
        STGridColumn colPatchEndOfLife;
        STGridColumn colPatchUpdated;
        STGridColumn colPatchReleaseDate;
        STGridColumn colPatchBulletinReleaseDate;
        STGridColumn colPatchComment;
        STGridColumn colPatchFileName;
        STGridColumn colPatchReplacedBy;
        STGridColumn colPatchDetectedCulture;
        STSearchControl uxSearch;
        STLayoutControl pnlDetectedPatches;
        STLayoutControlGroup grpDetectedPatches;
        DevExpress.XtraLayout.LayoutControlItem lcSearch;
        DevExpress.XtraLayout.LayoutControlItem lcPatches;
        STGridColumn colDownloadMethod;
        STGridColumn colCves;
        STGridColumn colPatchCvssHighest;
        STGridColumn colFileSize;
    }
}
