/*
 * A grid control lists detected patch records and lets the user open a packages dialog for the
 * selected rows. Callers replace the rows through SetPatches, which passes the work to Send;
 * SetPatchesInternal then applies a default sort if none is set, clears the selection, refills the
 * bound list, collapses groups and scrolls to the top. Each selection change enables the packages
 * button only when some selected record carries packages. Clicking it flattens those packages into
 * PackageItem entries for NixPackagesPresenter. Colour rules for the highest CVSS column are built
 * on load and rebuilt whenever the global look-and-feel style changes; Dispose removes that
 * subscription.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraLayout;
using MELRERO.Data.CatalogData.Nix;
using MELRERO.Data.Protect;
using MELRERO.UI.Controllers.Nix;
using MELRERO.UI.UserControls;

namespace MELRERO.Protect.Forms
{
    public class NixDetectedPatchesView : STUserControl
    {
        #region State

        /// <summary>
        /// Rows are keyed by each record's UniqueId. This one list is bound to the grid in
        /// LoadLayout and refilled through SetBindingValues in SetPatchesInternal.
        /// </summary>
        private readonly ConcurrentFastBindingList<DetectedPatchDeploymentKey, DetectedPatchDetailComposite> _patches = new ConcurrentFastBindingList<DetectedPatchDeploymentKey, DetectedPatchDetailComposite>(f => f.UniqueId);

        #endregion

        #region Constructor

        public NixDetectedPatchesView()
        {
            InitializeComponent();
        }

        #endregion

        #region Events

        /// <summary>
        /// Handlers are attached straight to the inner grid control, so they fire for keys released
        /// inside the grid, and the grid is the sender rather than this view.
        /// </summary>
        public event KeyEventHandler KeyUp
        {
            add => gdPatches.KeyUp += value;
            remove => gdPatches.KeyUp -= value;
        }

        public event MouseEventHandler MouseUp
        {
            add => gdPatches.MouseUp += value;
            remove => gdPatches.MouseUp -= value;
        }

        /// <summary>
        /// This forwards to the grid view's own event, the same one that drives the packages button
        /// in GvPatchesSelectedChanged.
        /// </summary>
        public event SelectionChangedEventHandler SelectionChanged
        {
            add => gvPatches.SelectionChanged += value;
            remove => gvPatches.SelectionChanged -= value;
        }

        /// <summary>
        /// MainGridView is gvPatches, which InitializeComponent assigns as the grid's main view.
        /// </summary>
        internal STGridView Grid => gdPatches.MainGridView;

        public bool HasSelection => gdPatches.HasSelection;

        #endregion

        #region User Control Methods

        /// <summary>
        /// The stored column layout is restored under its configuration key first, and then the
        /// patch list is bound with this view as owner.
        /// </summary>
        protected override void LoadLayout()
        {
            gdPatches.LoadLayout(LayoutConfigurationStore.MachineViewLinuxPatches);
            gdPatches.Bind(_patches, this);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // In the designer the global style event is not hooked and the grid is not restyled.
            if (!this.IsActuallyDesignMode())
            {
                // This is a static, application-wide event, so it holds a reference to this
                // control until Dispose unsubscribes it.
                UserLookAndFeel.Default.ActiveLookAndFeel.StyleChanged += ActiveLookAndFeelStyleChanged;
                gdPatches.SetDefaultAppearance();
                gdPatches.SetDefaultColumnValues();
                SetGridFormatRules();
                gdPatches.RemoveBorder();
            }
        }

        protected override void SaveLayout()
        {
            gdPatches.SaveLayout();
        }

        /// <summary>
        /// Binding columns with nameof keeps field names in step with the record's properties at
        /// compile time.
        /// </summary>
        protected override void SetResources()
        {
            colDistributionName.FieldName = nameof(DetectedPatchDetailComposite.DistributionDisplayString);
            colPatchName.FieldName = nameof(DetectedPatchDetailComposite.PatchName);
            colNotificationName.FieldName = nameof(DetectedPatchDetailComposite.Notifications);

            colPatchOriginalInstallStatus.FieldName = nameof(DetectedPatchDetailComposite.OriginalPatchInstallStatus);
            colPatchCurrentInstallStatus.FieldName = nameof(DetectedPatchDetailComposite.CurrentPatchInstallStatus);
            colPatchAffectedMachineCount.FieldName = nameof(DetectedPatchDetailComposite.AffectedMachineCount);
            colCves.FieldName = nameof(DetectedPatchDetailComposite.CvesFormatted);
            colPatchType.FieldName = nameof(DetectedPatchDetailComposite.PatchType);
            colPatchSeverity.FieldName = nameof(DetectedPatchDetailComposite.PatchSeverity);
            colPatchIssuedDate.FieldName = nameof(DetectedPatchDetailComposite.IssuedDate);
            colPatchRevisedDate.FieldName = nameof(DetectedPatchDetailComposite.RevisedDate);
            colPatchCvssHighest.FieldName = nameof(DetectedPatchDetailComposite.CvssHighest);
            colPackageCount.FieldName = nameof(DetectedPatchDetailComposite.PackageCount);
            colReplacedBy.FieldName = nameof(DetectedPatchDetailComposite.ReplacedBy);
            colRequiresReboot.FieldName = nameof(DetectedPatchDetailComposite.RequiresReboot);

            LoadImages();
        }

        #endregion

        #region Methods

        internal IReadOnlyCollection<DetectedPatchDetailComposite> GetSelectedPatches()
        {
            return gdPatches.GetSelectedEntities<DetectedPatchDeploymentKey, DetectedPatchDetailComposite>();
        }

        /// <summary>
        /// Send runs the update rather than this method doing it directly; SetPatchesInternal
        /// performs the update.
        /// </summary>
        internal void SetPatches(IReadOnlyCollection<DetectedPatchDetailComposite> patches)
        {
            Send(SetPatchesInternal, patches);
        }

        private void ActiveLookAndFeelStyleChanged(object sender, EventArgs e)
        {
            SetGridFormatRules();
        }

        private void BtnViewPackages(object sender, EventArgs e)
        {
            var packagesForSelectedPatches = GetPackagesForSelectedPatches();
            NixPackagesPresenter.ShowAffectedPackagesDialog(this, packagesForSelectedPatches);
        }

        /// <summary>
        /// An empty selection returns false. A null record, a null Patch or a null package list
        /// each counts as having no packages.
        /// </summary>
        private bool DoAnySelectedPatchesHaveAnyPackages()
        {
            bool containsValidPackages(DetectedPatchDetailComposite detectedPatch)
            {
                return detectedPatch?.Patch?.PatchPackages != null && detectedPatch.Patch.PatchPackages.Any();
            }

            var selectedPatches = GetSelectedDetectedPatches();

            if (selectedPatches.Count == 0)
            {
                return false;
            }

            // Any stops at the first selected record that has at least one package.
            return selectedPatches.Any(containsValidPackages);
        }

        /// <summary>
        /// For example, two selected patches with 3 and 2 packages yield 5 items, and each item is
        /// tagged with its own patch's notifications, platform, patch name and distribution string.
        /// A patch with a null package list adds nothing, and duplicates are not removed.
        /// </summary>
        private IReadOnlyList<PackageItem> GetPackagesForSelectedPatches()
        {
            var selectedPatches = GetSelectedDetectedPatches();

            if (selectedPatches.Count == 0)
            {
                return Array.Empty<PackageItem>();
            }

            var packages = new List<PackageItem>();

            foreach (var detectedPatch in selectedPatches)
            {
                if (detectedPatch?.Patch?.PatchPackages != null)
                {
                    packages.AddRange(detectedPatch.Patch.PatchPackages.Select(package => PackageItem.Create(package,
                                                                                                              detectedPatch.Notifications,
                                                                                                              detectedPatch.PlatformName,
                                                                                                              detectedPatch.PatchName,
                                                                                                              detectedPatch.DistributionDisplayString)));
                }
            }

            return packages;
        }

        /// <summary>
        /// This is the same query as GetSelectedPatches, used by the private package helpers.
        /// </summary>
        private IReadOnlyCollection<DetectedPatchDetailComposite> GetSelectedDetectedPatches()
        {
            return gdPatches.GetSelectedEntities<DetectedPatchDeploymentKey, DetectedPatchDetailComposite>();
        }

        private void GvPatchesCustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
        {
            gdPatches.CustomDrawCell(e);
        }

        private void GvPatchesCustomDrawGroupRow(object sender, RowObjectCustomDrawEventArgs e)
        {
            gdPatches.CustomDrawGroupRow(e);
        }

        /// <summary>
        /// The button's enabled state is recomputed on every selection change, so it is off
        /// whenever no selected patch has packages.
        /// </summary>
        private void GvPatchesSelectedChanged(object sender, SelectionChangedEventArgs e)
        {
            btnViewPackages.Enabled = DoAnySelectedPatchesHaveAnyPackages();
        }

        private void LoadImages()
        {
            btnViewPackages.SetImage(SvgImages.Search);
        }

        /// <summary>
        /// The rules are cleared first so that repeated calls after style changes do not stack
        /// duplicates. For example, a CVSS of 7.5 gets the red fill, 5.0 gets yellow, and 3.9 gets
        /// neither.
        /// </summary>
        private void SetGridFormatRules()
        {
            gvPatches.FormatRules.Clear();
            gvPatches.ApplyRedFillRule(colPatchCvssHighest, FormatCondition.GreaterOrEqual, 7.0);
            gvPatches.ApplyYellowFillBetweenRule(colPatchCvssHighest, 4.0, 6.9);
        }

        private void SetPatchesInternal(IReadOnlyCollection<DetectedPatchDetailComposite> patches)
        {
            // The default sort is applied only when no column is sorted, so a sort the user chose
            // survives later refreshes. The result orders by original install status descending,
            // then breaks ties by affected machine count descending.
            if (gvPatches.SortedColumns.Count == 0)
            {
                // BeginSort and EndSort batch both sort changes, so the view re-sorts once rather
                // than after each property.
                gvPatches.BeginSort();
                colPatchOriginalInstallStatus.SortOrder = ColumnSortOrder.Descending;
                colPatchAffectedMachineCount.SortOrder = ColumnSortOrder.Descending;
                colPatchOriginalInstallStatus.SortIndex = 0;
                colPatchAffectedMachineCount.SortIndex = 1;
                gvPatches.EndSort();
            }

            // The selection is cleared before the rows are replaced, so no selection carries over
            // from the previous set.
            gvPatches.ClearSelection();
            SetBindingValues(gdPatches, _patches, patches);
            // After refilling, every group is collapsed and the view scrolls back to the first row
            // before repainting.
            gdPatches.CollapseAll();
            gvPatches.TopRowIndex = 0;
            gdPatches.Invalidate();
        }

        #endregion

        #region Dispose Handling

        /// <summary>
        /// The global style handler is detached here because the static event would otherwise keep
        /// this control reachable after disposal.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                UserLookAndFeel.Default.ActiveLookAndFeel.StyleChanged -= ActiveLookAndFeelStyleChanged;

                if (components != null)
                {
                    components.Dispose();
                }
            }

            base.Dispose(disposing);
        }

        #endregion

        #region Designer Generated Code

        /// <summary>
        ///     Required method for Designer support - do not modify
        ///     the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NixDetectedPatchesView));
            this.txtSearchValue = new DevExpress.XtraEditors.Repository.RepositoryItemSearchControl();
            this.pnlNixDetectedPatches = new MELRERO.UI.UserControls.STLayoutControl();
            this.btnViewPackages = new MELRERO.UI.UserControls.STSimpleButton();
            this.uxSearch = new MELRERO.UI.UserControls.STSearchControl();
            this.gdPatches = new MELRERO.Protect.Forms.NixDetectedPatchesGrid();
            this.gvPatches = new MELRERO.UI.UserControls.STGridView();
            this.colPatchOriginalInstallStatus = new MELRERO.UI.UserControls.STGridColumn();
            this.colPatchCurrentInstallStatus = new MELRERO.UI.UserControls.STGridColumn();
            this.colNotificationName = new MELRERO.UI.UserControls.STGridColumn();
            this.colDistributionName = new MELRERO.UI.UserControls.STGridColumn();
            this.colPatchCvssHighest = new MELRERO.UI.UserControls.STGridColumn();
            this.colCves = new MELRERO.UI.UserControls.STGridColumn();
            this.colPatchAffectedMachineCount = new MELRERO.UI.UserControls.STGridColumn();
            this.colPatchType = new MELRERO.UI.UserControls.STGridColumn();
            this.colPatchSeverity = new MELRERO.UI.UserControls.STGridColumn();
            this.colPackageCount = new MELRERO.UI.UserControls.STGridColumn();
            this.colRequiresReboot = new MELRERO.UI.UserControls.STGridColumn();
            this.colPatchName = new MELRERO.UI.UserControls.STGridColumn();
            this.colPatchIssuedDate = new MELRERO.UI.UserControls.STGridColumn();
            this.colPatchRevisedDate = new MELRERO.UI.UserControls.STGridColumn();
            this.colReplacedBy = new MELRERO.UI.UserControls.STGridColumn();
            this.grpRoot = new MELRERO.UI.UserControls.STLayoutControlGroup();
            this.lcGdPatches = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcUxSearch = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcBtnViewPackages = new DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)(this.txtSearchValue)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlNixDetectedPatches)).BeginInit();
            this.pnlNixDetectedPatches.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.uxSearch.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gdPatches)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvPatches)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpRoot)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcGdPatches)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcUxSearch)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcBtnViewPackages)).BeginInit();
            this.SuspendLayout();
            // 
            // txtSearchValue
            // 
            resources.ApplyResources(this.txtSearchValue, "txtSearchValue");
            this.txtSearchValue.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Repository.ClearButton(),
            new DevExpress.XtraEditors.Repository.SearchButton()});
            this.txtSearchValue.Name = "txtSearchValue";
            // 
            // pnlNixDetectedPatches
            // 
            this.pnlNixDetectedPatches.AllowCustomization = false;
            this.pnlNixDetectedPatches.Controls.Add(this.btnViewPackages);
            this.pnlNixDetectedPatches.Controls.Add(this.uxSearch);
            this.pnlNixDetectedPatches.Controls.Add(this.gdPatches);
            resources.ApplyResources(this.pnlNixDetectedPatches, "pnlNixDetectedPatches");
            this.pnlNixDetectedPatches.Name = "pnlNixDetectedPatches";
            this.pnlNixDetectedPatches.Root = this.grpRoot;
            // 
            // btnViewPackages
            // 
            this.btnViewPackages.AutoWidthInLayoutControl = true;
            resources.ApplyResources(this.btnViewPackages, "btnViewPackages");
            this.btnViewPackages.Name = "btnViewPackages";
            this.btnViewPackages.StyleController = this.pnlNixDetectedPatches;
            this.btnViewPackages.Click += new System.EventHandler(this.BtnViewPackages);
            // 
            // uxSearch
            // 
            this.uxSearch.Client = this.gdPatches;
            resources.ApplyResources(this.uxSearch, "uxSearch");
            this.uxSearch.Name = "uxSearch";
            this.uxSearch.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Repository.ClearButton(),
            new DevExpress.XtraEditors.Repository.SearchButton()});
            this.uxSearch.Properties.Client = this.gdPatches;
            this.uxSearch.Properties.EditValueChangedDelay = 1000;
            this.uxSearch.Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Buffered;
            this.uxSearch.StyleController = this.pnlNixDetectedPatches;
            // 
            // gdPatches
            // 
            resources.ApplyResources(this.gdPatches, "gdPatches");
            this.gdPatches.MainView = this.gvPatches;
            this.gdPatches.Name = "gdPatches";
            this.gdPatches.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvPatches});
            // 
            // gvPatches
            // 
            this.gvPatches.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colPatchOriginalInstallStatus,
            this.colPatchCurrentInstallStatus,
            this.colNotificationName,
            this.colDistributionName,
            this.colPatchCvssHighest,
            this.colCves,
            this.colPatchAffectedMachineCount,
            this.colPatchType,
            this.colPatchSeverity,
            this.colPackageCount,
            this.colRequiresReboot,
            this.colPatchName,
            this.colPatchIssuedDate,
            this.colPatchRevisedDate,
            this.colReplacedBy});
            this.gvPatches.GridControl = this.gdPatches;
            this.gvPatches.Name = "gvPatches";
            this.gvPatches.OptionsFind.AllowFindPanel = false;
            this.gvPatches.OptionsView.ColumnAutoWidth = false;
            this.gvPatches.OptionsView.GroupDrawMode = DevExpress.XtraGrid.Views.Grid.GroupDrawMode.Default;
            this.gvPatches.OptionsView.ShowGroupPanel = false;
            this.gvPatches.OptionsView.ShowIndicator = false;
            this.gvPatches.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.GvPatchesCustomDrawCell);
            this.gvPatches.CustomDrawGroupRow += new DevExpress.XtraGrid.Views.Base.RowObjectCustomDrawEventHandler(this.GvPatchesCustomDrawGroupRow);
            this.gvPatches.SelectionChanged += new DevExpress.Data.SelectionChangedEventHandler(this.GvPatchesSelectedChanged);
            // 
            // colPatchOriginalInstallStatus
            // 
            resources.ApplyResources(this.colPatchOriginalInstallStatus, "colPatchOriginalInstallStatus");
            this.colPatchOriginalInstallStatus.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
            this.colPatchOriginalInstallStatus.Name = "colPatchOriginalInstallStatus";
            this.colPatchOriginalInstallStatus.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // colPatchCurrentInstallStatus
            // 
            resources.ApplyResources(this.colPatchCurrentInstallStatus, "colPatchCurrentInstallStatus");
            this.colPatchCurrentInstallStatus.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
            this.colPatchCurrentInstallStatus.Name = "colPatchCurrentInstallStatus";
            this.colPatchCurrentInstallStatus.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // colNotificationName
            // 
            resources.ApplyResources(this.colNotificationName, "colNotificationName");
            this.colNotificationName.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
            this.colNotificationName.Name = "colNotificationName";
            this.colNotificationName.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // colDistributionName
            // 
            resources.ApplyResources(this.colDistributionName, "colDistributionName");
            this.colDistributionName.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
            this.colDistributionName.Name = "colDistributionName";
            this.colDistributionName.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // colPatchCvssHighest
            // 
            resources.ApplyResources(this.colPatchCvssHighest, "colPatchCvssHighest");
            this.colPatchCvssHighest.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
            this.colPatchCvssHighest.Name = "colPatchCvssHighest";
            this.colPatchCvssHighest.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // colCves
            // 
            resources.ApplyResources(this.colCves, "colCves");
            this.colCves.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
            this.colCves.Name = "colCves";
            this.colCves.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // colPatchAffectedMachineCount
            // 
            resources.ApplyResources(this.colPatchAffectedMachineCount, "colPatchAffectedMachineCount");
            this.colPatchAffectedMachineCount.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
            this.colPatchAffectedMachineCount.Name = "colPatchAffectedMachineCount";
            this.colPatchAffectedMachineCount.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // colPatchType
            // 
            resources.ApplyResources(this.colPatchType, "colPatchType");
            this.colPatchType.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
            this.colPatchType.Name = "colPatchType";
            this.colPatchType.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // colPatchSeverity
            // 
            resources.ApplyResources(this.colPatchSeverity, "colPatchSeverity");
            this.colPatchSeverity.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
            this.colPatchSeverity.Name = "colPatchSeverity";
            this.colPatchSeverity.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // colPackageCount
            // 
            resources.ApplyResources(this.colPackageCount, "colPackageCount");
            this.colPackageCount.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
            this.colPackageCount.Name = "colPackageCount";
            this.colPackageCount.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // colRequiresReboot
            // 
            resources.ApplyResources(this.colRequiresReboot, "colRequiresReboot");
            this.colRequiresReboot.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
            this.colRequiresReboot.Name = "colRequiresReboot";
            this.colRequiresReboot.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // colPatchName
            // 
            resources.ApplyResources(this.colPatchName, "colPatchName");
            this.colPatchName.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
            this.colPatchName.Name = "colPatchName";
            this.colPatchName.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // colPatchIssuedDate
            // 
            resources.ApplyResources(this.colPatchIssuedDate, "colPatchIssuedDate");
            this.colPatchIssuedDate.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
            this.colPatchIssuedDate.Name = "colPatchIssuedDate";
            this.colPatchIssuedDate.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // colPatchRevisedDate
            // 
            resources.ApplyResources(this.colPatchRevisedDate, "colPatchRevisedDate");
            this.colPatchRevisedDate.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
            this.colPatchRevisedDate.Name = "colPatchRevisedDate";
            this.colPatchRevisedDate.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // colReplacedBy
            // 
            resources.ApplyResources(this.colReplacedBy, "colReplacedBy");
            this.colReplacedBy.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
            this.colReplacedBy.Name = "colReplacedBy";
            this.colReplacedBy.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // grpRoot
            // 
            resources.ApplyResources(this.grpRoot, "grpRoot");
            this.grpRoot.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.grpRoot.GroupBordersVisible = false;
            this.grpRoot.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lcGdPatches,
            this.lcUxSearch,
            this.lcBtnViewPackages});
            this.grpRoot.Name = "grpRoot";
            this.grpRoot.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.grpRoot.Size = new System.Drawing.Size(946, 395);
            this.grpRoot.TextVisible = false;
            // 
            // lcGdPatches
            // 
            this.lcGdPatches.Control = this.gdPatches;
            this.lcGdPatches.Location = new System.Drawing.Point(0, 27);
            this.lcGdPatches.Name = "lcGdPatches";
            this.lcGdPatches.Size = new System.Drawing.Size(946, 368);
            this.lcGdPatches.TextSize = new System.Drawing.Size(0, 0);
            this.lcGdPatches.TextVisible = false;
            // 
            // lcUxSearch
            // 
            this.lcUxSearch.ContentVertAlignment = DevExpress.Utils.VertAlignment.Center;
            this.lcUxSearch.Control = this.uxSearch;
            resources.ApplyResources(this.lcUxSearch, "lcUxSearch");
            this.lcUxSearch.Location = new System.Drawing.Point(0, 0);
            this.lcUxSearch.Name = "lcUxSearch";
            this.lcUxSearch.Size = new System.Drawing.Size(254, 27);
            this.lcUxSearch.TextSize = new System.Drawing.Size(0, 0);
            this.lcUxSearch.TextVisible = false;
            // 
            // lcBtnViewPackages
            // 
            this.lcBtnViewPackages.ContentVertAlignment = DevExpress.Utils.VertAlignment.Center;
            this.lcBtnViewPackages.Control = this.btnViewPackages;
            resources.ApplyResources(this.lcBtnViewPackages, "lcBtnViewPackages");
            this.lcBtnViewPackages.Location = new System.Drawing.Point(254, 0);
            this.lcBtnViewPackages.Name = "lcBtnViewPackages";
            this.lcBtnViewPackages.Padding = new DevExpress.XtraLayout.Utils.Padding(11, 2, 2, 2);
            this.lcBtnViewPackages.Size = new System.Drawing.Size(692, 27);
            this.lcBtnViewPackages.TextSize = new System.Drawing.Size(0, 0);
            this.lcBtnViewPackages.TextVisible = false;
            // 
            // NixDetectedPatchesView
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlNixDetectedPatches);
            this.Name = "NixDetectedPatchesView";
            ((System.ComponentModel.ISupportInitialize)(this.txtSearchValue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlNixDetectedPatches)).EndInit();
            this.pnlNixDetectedPatches.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.uxSearch.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gdPatches)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvPatches)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpRoot)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcGdPatches)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcUxSearch)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcBtnViewPackages)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.ComponentModel.IContainer components;
        /// <summary>
        /// This grid control's main view is gvPatches. uxSearch names it as its client, so typed
        /// search text applies to this grid after the buffered delay.
        /// </summary>
        private NixDetectedPatchesGrid gdPatches;
        private STGridView gvPatches;
        private STLayoutControl pnlNixDetectedPatches;
        private LayoutControlItem lcGdPatches;
        private STGridColumn colPatchOriginalInstallStatus;
        private STGridColumn colPatchCvssHighest;
        private STGridColumn colCves;
        private STGridColumn colPatchAffectedMachineCount;
        private STGridColumn colPatchSeverity;
        private STGridColumn colPackageCount;
        private STGridColumn colPatchRevisedDate;
        private STGridColumn colPatchType;
        private STGridColumn colPatchName;
        private RepositoryItemSearchControl txtSearchValue;
        private STSimpleButton btnViewPackages;
        private STSearchControl uxSearch;
        private LayoutControlItem lcUxSearch;
        private STLayoutControlGroup grpRoot;
        private LayoutControlItem lcBtnViewPackages;
        private STGridColumn colReplacedBy;
        private STGridColumn colPatchIssuedDate;
        private STGridColumn colNotificationName;
        private STGridColumn colDistributionName;
        private STGridColumn colPatchCurrentInstallStatus;
        private STGridColumn colRequiresReboot;
    }
}
