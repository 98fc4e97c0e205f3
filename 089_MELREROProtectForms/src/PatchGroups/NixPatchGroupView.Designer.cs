#pragma warning disable

namespace MELRERO.Protect.Forms.PatchGroups
{
    internal partial class NixPatchGroupView
    {
        private System.ComponentModel.IContainer components;
        private MELRERO.UI.UserControls.STLayoutControlGroup stLayoutControlGroup1;
        private MELRERO.UI.UserControls.STLayoutControl pnlNixPatchGroup;
        private DevExpress.XtraLayout.LayoutControlItem lcName;
        private MELRERO.UI.UserControls.STTextBox txtName;
        private MELRERO.UI.UserControls.STHelpButton btnHelp;
        private DevExpress.XtraLayout.LayoutControlItem lcHelp;
        private MELRERO.UI.UserControls.STSimpleButton btnClose;
        private DevExpress.XtraLayout.LayoutControlItem lcClose;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
        private MELRERO.UI.UserControls.STTabControl tcNavigation;
        private DevExpress.XtraTab.XtraTabPage tpFilter;
        private DevExpress.XtraTab.XtraTabPage tpUsedBy;
        private DevExpress.XtraLayout.LayoutControlItem lcNavigation;
        private MELRERO.UI.UserControls.STLayoutControl stLayoutControl2;
        private MELRERO.UI.UserControls.STLayoutControlGroup stLayoutControlGroup2;
        private MELRERO.UI.UserControls.STTextBox txtPath;
        private DevExpress.XtraLayout.LayoutControlItem lcPath;
        private MELRERO.UI.UserControls.STSimpleButton btnSave;
        private DevExpress.XtraLayout.LayoutControlItem lcSave;
        private MELRERO.UI.UserControls.STLayoutControl stLayoutControl3;
        private MELRERO.UI.UserControls.STLayoutControlGroup stLayoutControlGroup3;
        private MELRERO.UI.UserControls.STMemoEdit txtEntities;
        private MELRERO.UI.UserControls.STMemoEdit txtUsedByPolicies;
        private DevExpress.XtraLayout.LayoutControlItem lcUsedByPolicies;
        private MELRERO.UI.UserControls.STMemoEdit txtUsedByScanConfigs;
        private DevExpress.XtraLayout.LayoutControlItem lcUsedByScanConfigs;
        private MELRERO.UI.UserControls.STMemoEdit txtUsedByDeployConfigs;
        private DevExpress.XtraLayout.LayoutControlItem lcUsedByDeployConfigs;
        private MELRERO.UI.UserControls.STSimpleButton btnViewPackages;
        private MELRERO.UI.UserControls.STSimpleButton btnRemovePatches;
        private MELRERO.UI.UserControls.STSimpleButton btnAddPatch;
        private MELRERO.UI.UserControls.STSearchControl uxSearchPatch;
        private DevExpress.XtraLayout.LayoutControlItem lcSearchPatch;
        private DevExpress.XtraLayout.LayoutControlItem lcAddPatch;
        private DevExpress.XtraLayout.LayoutControlItem lcRemovePatches;
        private DevExpress.XtraLayout.LayoutControlItem lcViewPackages;
        private MELRERO.UI.UserControls.STPanel stPanel1;
        private NixPatchGrid gdPatches;
        private MELRERO.UI.UserControls.STGridView gvPatches;
        private MELRERO.UI.UserControls.STGridColumn colPatchName;
        private MELRERO.UI.UserControls.STGridColumn colDistributionName;
        private MELRERO.UI.UserControls.STGridColumn colIssuedDate;
        private MELRERO.UI.UserControls.NoItemsMessageContainer uxNoItemsMessage;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private MELRERO.UI.UserControls.STGridColumn colRevisedDate;
        private MELRERO.UI.UserControls.STGridColumn colNotifications;
        private DevExpress.XtraBars.PopupMenu cmPatches;
        private DevExpress.XtraBars.BarButtonItem miExportSelected;
        private DevExpress.XtraBars.BarManager bm;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                SetCanceled();
                gdPatches.SaveLayout();

                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NixPatchGroupView));
            this.stLayoutControlGroup1 = new MELRERO.UI.UserControls.STLayoutControlGroup();
            this.lcName = new DevExpress.XtraLayout.LayoutControlItem();
            this.txtName = new MELRERO.UI.UserControls.STTextBox();
            this.pnlNixPatchGroup = new MELRERO.UI.UserControls.STLayoutControl();
            this.btnSave = new MELRERO.UI.UserControls.STSimpleButton();
            this.txtPath = new MELRERO.UI.UserControls.STTextBox();
            this.tcNavigation = new MELRERO.UI.UserControls.STTabControl();
            this.tpFilter = new DevExpress.XtraTab.XtraTabPage();
            this.stLayoutControl2 = new MELRERO.UI.UserControls.STLayoutControl();
            this.stPanel1 = new MELRERO.UI.UserControls.STPanel();
            this.gdPatches = new MELRERO.Protect.Forms.PatchGroups.NixPatchGrid();
            this.gvPatches = new MELRERO.UI.UserControls.STGridView();
            this.colNotifications = new MELRERO.UI.UserControls.STGridColumn();
            this.colDistributionName = new MELRERO.UI.UserControls.STGridColumn();
            this.colPatchName = new MELRERO.UI.UserControls.STGridColumn();
            this.colIssuedDate = new MELRERO.UI.UserControls.STGridColumn();
            this.colRevisedDate = new MELRERO.UI.UserControls.STGridColumn();
            this.uxNoItemsMessage = new MELRERO.UI.UserControls.NoItemsMessageContainer();
            this.btnViewPackages = new MELRERO.UI.UserControls.STSimpleButton();
            this.btnRemovePatches = new MELRERO.UI.UserControls.STSimpleButton();
            this.btnAddPatch = new MELRERO.UI.UserControls.STSimpleButton();
            this.uxSearchPatch = new MELRERO.UI.UserControls.STSearchControl();
            this.stLayoutControlGroup2 = new MELRERO.UI.UserControls.STLayoutControlGroup();
            this.lcSearchPatch = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcAddPatch = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcRemovePatches = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcViewPackages = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            this.tpUsedBy = new DevExpress.XtraTab.XtraTabPage();
            this.stLayoutControl3 = new MELRERO.UI.UserControls.STLayoutControl();
            this.txtUsedByPolicies = new MELRERO.UI.UserControls.STMemoEdit();
            this.txtUsedByScanConfigs = new MELRERO.UI.UserControls.STMemoEdit();
            this.txtUsedByDeployConfigs = new MELRERO.UI.UserControls.STMemoEdit();
            this.stLayoutControlGroup3 = new MELRERO.UI.UserControls.STLayoutControlGroup();
            this.lcUsedByPolicies = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcUsedByScanConfigs = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcUsedByDeployConfigs = new DevExpress.XtraLayout.LayoutControlItem();
            this.btnClose = new MELRERO.UI.UserControls.STSimpleButton();
            this.btnHelp = new MELRERO.UI.UserControls.STHelpButton();
            this.lcHelp = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcClose = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.lcNavigation = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcPath = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcSave = new DevExpress.XtraLayout.LayoutControlItem();
            this.txtEntities = new MELRERO.UI.UserControls.STMemoEdit();
            this.cmPatches = new DevExpress.XtraBars.PopupMenu(this.components);
            this.miExportSelected = new DevExpress.XtraBars.BarButtonItem();
            this.bm = new DevExpress.XtraBars.BarManager(this.components);
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            ((System.ComponentModel.ISupportInitialize)(this.stLayoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlNixPatchGroup)).BeginInit();
            this.pnlNixPatchGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtPath.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tcNavigation)).BeginInit();
            this.tcNavigation.SuspendLayout();
            this.tpFilter.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.stLayoutControl2)).BeginInit();
            this.stLayoutControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.stPanel1)).BeginInit();
            this.stPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gdPatches)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvPatches)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.uxSearchPatch.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.stLayoutControlGroup2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcSearchPatch)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcAddPatch)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcRemovePatches)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcViewPackages)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
            this.tpUsedBy.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.stLayoutControl3)).BeginInit();
            this.stLayoutControl3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtUsedByPolicies.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtUsedByScanConfigs.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtUsedByDeployConfigs.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.stLayoutControlGroup3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcUsedByPolicies)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcUsedByScanConfigs)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcUsedByDeployConfigs)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcHelp)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcClose)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcNavigation)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcPath)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcSave)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtEntities.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmPatches)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bm)).BeginInit();
            this.SuspendLayout();
            //
            // stLayoutControlGroup1
            //
            resources.ApplyResources(this.stLayoutControlGroup1, "stLayoutControlGroup1");
            this.stLayoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.stLayoutControlGroup1.GroupBordersVisible = false;
            this.stLayoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lcName,
            this.lcHelp,
            this.lcClose,
            this.emptySpaceItem1,
            this.lcNavigation,
            this.lcPath,
            this.lcSave});
            this.stLayoutControlGroup1.Name = "Root";
            this.stLayoutControlGroup1.Size = new System.Drawing.Size(822, 520);
            this.stLayoutControlGroup1.TextVisible = false;
            //
            // lcName
            //
            this.lcName.Control = this.txtName;
            this.lcName.ContentVertAlignment = DevExpress.Utils.VertAlignment.Center;
            resources.ApplyResources(this.lcName, "lcName");
            this.lcName.Location = new System.Drawing.Point(0, 0);
            this.lcName.Name = "lcName";
            this.lcName.Size = new System.Drawing.Size(774, 24);
            this.lcName.TextSize = new System.Drawing.Size(31, 13);
            //
            // txtName
            //
            resources.ApplyResources(this.txtName, "txtName");
            this.txtName.MaxLength = 0;
            this.txtName.Name = "txtName";
            this.txtName.StyleController = this.pnlNixPatchGroup;
            this.txtName.UseSystemPasswordChar = false;
            //
            // pnlNixPatchGroup
            //
            this.pnlNixPatchGroup.AllowCustomization = false;
            this.pnlNixPatchGroup.Controls.Add(this.btnSave);
            this.pnlNixPatchGroup.Controls.Add(this.txtPath);
            this.pnlNixPatchGroup.Controls.Add(this.tcNavigation);
            this.pnlNixPatchGroup.Controls.Add(this.btnClose);
            this.pnlNixPatchGroup.Controls.Add(this.btnHelp);
            this.pnlNixPatchGroup.Controls.Add(this.txtName);
            resources.ApplyResources(this.pnlNixPatchGroup, "pnlNixPatchGroup");
            this.pnlNixPatchGroup.Name = "pnlNixPatchGroup";
            this.pnlNixPatchGroup.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(945, 157, 650, 400);
            this.pnlNixPatchGroup.Root = this.stLayoutControlGroup1;
            //
            // btnSave
            //
            this.btnSave.AutoWidthInLayoutControl = true;
            resources.ApplyResources(this.btnSave, "btnSave");
            this.btnSave.Name = "btnSave";
            this.btnSave.StyleController = this.pnlNixPatchGroup;
            this.btnSave.Click += new System.EventHandler(this.BtnSaveClick);
            //
            // txtPath
            //
            resources.ApplyResources(this.txtPath, "txtPath");
            this.txtPath.MaxLength = 0;
            this.txtPath.Name = "txtPath";
            this.txtPath.StyleController = this.pnlNixPatchGroup;
            this.txtPath.UseSystemPasswordChar = false;
            //
            // tcNavigation
            //
            resources.ApplyResources(this.tcNavigation, "tcNavigation");
            this.tcNavigation.Name = "tcNavigation";
            this.tcNavigation.SelectedTabPage = this.tpFilter;
            this.tcNavigation.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.tpFilter,
            this.tpUsedBy});
            //
            // tpFilter
            //
            this.tpFilter.Controls.Add(this.stLayoutControl2);
            this.tpFilter.Name = "tpFilter";
            resources.ApplyResources(this.tpFilter, "tpFilter");
            //
            // stLayoutControl2
            //
            this.stLayoutControl2.AllowCustomization = false;
            this.stLayoutControl2.Controls.Add(this.stPanel1);
            this.stLayoutControl2.Controls.Add(this.btnViewPackages);
            this.stLayoutControl2.Controls.Add(this.btnRemovePatches);
            this.stLayoutControl2.Controls.Add(this.btnAddPatch);
            this.stLayoutControl2.Controls.Add(this.uxSearchPatch);
            resources.ApplyResources(this.stLayoutControl2, "stLayoutControl2");
            this.stLayoutControl2.Name = "stLayoutControl2";
            this.stLayoutControl2.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(622, 221, 650, 400);
            this.stLayoutControl2.Root = this.stLayoutControlGroup2;
            //
            // stPanel1
            //
            this.stPanel1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.stPanel1.Controls.Add(this.gdPatches);
            this.stPanel1.Controls.Add(this.uxNoItemsMessage);
            resources.ApplyResources(this.stPanel1, "stPanel1");
            this.stPanel1.Name = "stPanel1";
            //
            // gdPatches
            //
            resources.ApplyResources(this.gdPatches, "gdPatches");
            this.gdPatches.MainView = this.gvPatches;
            this.gdPatches.Name = "gdPatches";
            this.gdPatches.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvPatches});
            this.gdPatches.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.GdPatchesMouseDoubleClick);
            //
            // gvPatches
            //
            this.gvPatches.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colNotifications,
            this.colDistributionName,
            this.colPatchName,
            this.colIssuedDate,
            this.colRevisedDate});
            this.gvPatches.GridControl = this.gdPatches;
            this.gvPatches.Name = "gvPatches";
            this.gvPatches.OptionsBehavior.AutoExpandAllGroups = true;
            this.gvPatches.OptionsFind.AllowFindPanel = false;
            this.gvPatches.OptionsSelection.MultiSelect = true;
            this.gvPatches.OptionsView.GroupDrawMode = DevExpress.XtraGrid.Views.Grid.GroupDrawMode.Default;
            this.gvPatches.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.colIssuedDate, DevExpress.Data.ColumnSortOrder.Descending)});
            this.gvPatches.SelectionChanged += new DevExpress.Data.SelectionChangedEventHandler(this.GvPatchesSelectionChanged);
            this.gvPatches.ColumnFilterChanged += new System.EventHandler(this.GvPatchesColumnFilterChanged);
            //
            // colNotifications
            //
            resources.ApplyResources(this.colNotifications, "colNotifications");
            this.colNotifications.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
            this.colNotifications.Name = "colNotifications";
            this.colNotifications.OptionsColumn.AllowEdit = false;
            this.colNotifications.OptionsColumn.AllowShowHide = false;
            this.colNotifications.OptionsColumn.ReadOnly = true;
            this.colNotifications.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            //
            // colDistributionName
            //
            resources.ApplyResources(this.colDistributionName, "colDistributionName");
            this.colDistributionName.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
            this.colDistributionName.Name = "colDistributionName";
            this.colDistributionName.OptionsColumn.AllowEdit = false;
            this.colDistributionName.OptionsColumn.AllowShowHide = false;
            this.colDistributionName.OptionsColumn.ReadOnly = true;
            this.colDistributionName.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            //
            // colPatchName
            //
            resources.ApplyResources(this.colPatchName, "colPatchName");
            this.colPatchName.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
            this.colPatchName.Name = "colPatchName";
            this.colPatchName.OptionsColumn.AllowEdit = false;
            this.colPatchName.OptionsColumn.AllowShowHide = false;
            this.colPatchName.OptionsColumn.ReadOnly = true;
            this.colPatchName.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            //
            // colIssuedDate
            //
            resources.ApplyResources(this.colIssuedDate, "colIssuedDate");
            this.colIssuedDate.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
            this.colIssuedDate.Name = "colIssuedDate";
            this.colIssuedDate.OptionsColumn.AllowEdit = false;
            this.colIssuedDate.OptionsColumn.AllowShowHide = false;
            this.colIssuedDate.OptionsColumn.ReadOnly = true;
            this.colIssuedDate.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            //
            // colRevisedDate
            //
            resources.ApplyResources(this.colRevisedDate, "colRevisedDate");
            this.colRevisedDate.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
            this.colRevisedDate.Name = "colRevisedDate";
            this.colRevisedDate.OptionsColumn.AllowEdit = false;
            this.colRevisedDate.OptionsColumn.AllowShowHide = false;
            this.colRevisedDate.OptionsColumn.ReadOnly = true;
            this.colRevisedDate.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            //
            // uxNoItemsMessage
            //
            resources.ApplyResources(this.uxNoItemsMessage, "uxNoItemsMessage");
            this.uxNoItemsMessage.Name = "uxNoItemsMessage";
            //
            // btnViewPackages
            //
            this.btnViewPackages.AutoWidthInLayoutControl = true;
            resources.ApplyResources(this.btnViewPackages, "btnViewPackages");
            this.btnViewPackages.Name = "btnViewPackages";
            this.btnViewPackages.StyleController = this.stLayoutControl2;
            this.btnViewPackages.Click += new System.EventHandler(this.BtnViewPackagesClick);
            //
            // btnRemovePatches
            //
            this.btnRemovePatches.AutoWidthInLayoutControl = true;
            resources.ApplyResources(this.btnRemovePatches, "btnRemovePatches");
            this.btnRemovePatches.Name = "btnRemovePatches";
            this.btnRemovePatches.StyleController = this.stLayoutControl2;
            this.btnRemovePatches.Click += new System.EventHandler(this.BtnRemovePatchClick);
            //
            // btnAddPatch
            //
            this.btnAddPatch.AutoWidthInLayoutControl = true;
            resources.ApplyResources(this.btnAddPatch, "btnAddPatch");
            this.btnAddPatch.Name = "btnAddPatch";
            this.btnAddPatch.StyleController = this.stLayoutControl2;
            this.btnAddPatch.Click += new System.EventHandler(this.BtnAddPatchClick);
            //
            // uxSearchPatch
            //
            this.uxSearchPatch.Client = this.gdPatches;
            resources.ApplyResources(this.uxSearchPatch, "uxSearchPatch");
            this.uxSearchPatch.Name = "uxSearchPatch";
            // 
            // uxSearchPatch.Properties
            // 
            this.uxSearchPatch.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Repository.ClearButton(),
            new DevExpress.XtraEditors.Repository.SearchButton()});
            this.uxSearchPatch.Properties.Client = this.gdPatches;
            this.uxSearchPatch.Properties.EditValueChangedDelay = 1000;
            this.uxSearchPatch.Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Buffered;
            this.uxSearchPatch.StyleController = this.stLayoutControl2;
            //
            // stLayoutControlGroup2
            //
            resources.ApplyResources(this.stLayoutControlGroup2, "stLayoutControlGroup2");
            this.stLayoutControlGroup2.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.stLayoutControlGroup2.GroupBordersVisible = false;
            this.stLayoutControlGroup2.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lcSearchPatch,
            this.lcAddPatch,
            this.lcRemovePatches,
            this.lcViewPackages,
            this.layoutControlItem1});
            this.stLayoutControlGroup2.Name = "Root";
            this.stLayoutControlGroup2.Size = new System.Drawing.Size(796, 396);
            this.stLayoutControlGroup2.TextVisible = false;
            //
            // lcSearchPatch
            //
            this.lcSearchPatch.Control = this.uxSearchPatch;
            this.lcSearchPatch.ContentVertAlignment = DevExpress.Utils.VertAlignment.Center;
            resources.ApplyResources(this.lcSearchPatch, "lcSearchPatch");
            this.lcSearchPatch.Location = new System.Drawing.Point(0, 0);
            this.lcSearchPatch.Name = "lcSearchPatch";
            this.lcSearchPatch.Size = new System.Drawing.Size(254, 27);
            this.lcSearchPatch.TextSize = new System.Drawing.Size(0, 0);
            this.lcSearchPatch.TextVisible = false;
            //
            // lcAddPatch
            //
            this.lcAddPatch.Control = this.btnAddPatch;
            this.lcAddPatch.ContentVertAlignment = DevExpress.Utils.VertAlignment.Center;
            resources.ApplyResources(this.lcAddPatch, "lcAddPatch");
            this.lcAddPatch.Location = new System.Drawing.Point(254, 0);
            this.lcAddPatch.Name = "lcAddPatch";
            this.lcAddPatch.Padding = new DevExpress.XtraLayout.Utils.Padding(11, 2, 2, 2);
            this.lcAddPatch.Size = new System.Drawing.Size(88, 27);
            this.lcAddPatch.TextSize = new System.Drawing.Size(0, 0);
            this.lcAddPatch.TextVisible = false;
            //
            // lcRemovePatches
            //
            this.lcRemovePatches.Control = this.btnRemovePatches;
            this.lcRemovePatches.ContentVertAlignment = DevExpress.Utils.VertAlignment.Center;
            resources.ApplyResources(this.lcRemovePatches, "lcRemovePatches");
            this.lcRemovePatches.Location = new System.Drawing.Point(342, 0);
            this.lcRemovePatches.Name = "lcRemovePatches";
            this.lcRemovePatches.Size = new System.Drawing.Size(79, 27);
            this.lcRemovePatches.TextSize = new System.Drawing.Size(0, 0);
            this.lcRemovePatches.TextVisible = false;
            //
            // lcViewPackages
            //
            this.lcViewPackages.Control = this.btnViewPackages;
            this.lcViewPackages.ContentVertAlignment = DevExpress.Utils.VertAlignment.Center;
            resources.ApplyResources(this.lcViewPackages, "lcViewPackages");
            this.lcViewPackages.Location = new System.Drawing.Point(421, 0);
            this.lcViewPackages.Name = "lcViewPackages";
            this.lcViewPackages.Size = new System.Drawing.Size(355, 27);
            this.lcViewPackages.TextSize = new System.Drawing.Size(0, 0);
            this.lcViewPackages.TextVisible = false;
            //
            // layoutControlItem1
            //
            this.layoutControlItem1.Control = this.stPanel1;
            this.layoutControlItem1.Location = new System.Drawing.Point(0, 27);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Size = new System.Drawing.Size(776, 349);
            this.layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem1.TextVisible = false;
            //
            // tpUsedBy
            //
            this.tpUsedBy.Controls.Add(this.stLayoutControl3);
            this.tpUsedBy.Name = "tpUsedBy";
            resources.ApplyResources(this.tpUsedBy, "tpUsedBy");
            //
            // stLayoutControl3
            //
            this.stLayoutControl3.AllowCustomization = false;
            this.stLayoutControl3.Controls.Add(this.txtUsedByPolicies);
            this.stLayoutControl3.Controls.Add(this.txtUsedByScanConfigs);
            this.stLayoutControl3.Controls.Add(this.txtUsedByDeployConfigs);
            resources.ApplyResources(this.stLayoutControl3, "stLayoutControl3");
            this.stLayoutControl3.Name = "stLayoutControl3";
            this.stLayoutControl3.Root = this.stLayoutControlGroup3;
            //
            // txtUsedByPolicies
            //
            resources.ApplyResources(this.txtUsedByPolicies, "txtUsedByPolicies");
            this.txtUsedByPolicies.Name = "txtUsedByPolicies";
            this.txtUsedByPolicies.Properties.ReadOnly = true;
            this.txtUsedByPolicies.Properties.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.txtUsedByPolicies.StyleController = this.stLayoutControl3;
            //
            // txtUsedByScanConfigs
            //
            resources.ApplyResources(this.txtUsedByScanConfigs, "txtUsedByScanConfigs");
            this.txtUsedByScanConfigs.Name = "txtUsedByScanConfigs";
            this.txtUsedByScanConfigs.Properties.ReadOnly = true;
            this.txtUsedByScanConfigs.Properties.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.txtUsedByScanConfigs.StyleController = this.stLayoutControl3;
            //
            // txtUsedByDeployConfigs
            //
            resources.ApplyResources(this.txtUsedByDeployConfigs, "txtUsedByDeployConfigs");
            this.txtUsedByDeployConfigs.Name = "txtUsedByDeployConfigs";
            this.txtUsedByDeployConfigs.Properties.ReadOnly = true;
            this.txtUsedByDeployConfigs.Properties.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.txtUsedByDeployConfigs.StyleController = this.stLayoutControl3;
            //
            // stLayoutControlGroup3
            //
            resources.ApplyResources(this.stLayoutControlGroup3, "stLayoutControlGroup3");
            this.stLayoutControlGroup3.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.stLayoutControlGroup3.GroupBordersVisible = false;
            this.stLayoutControlGroup3.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lcUsedByPolicies,
            this.lcUsedByScanConfigs,
            this.lcUsedByDeployConfigs});
            this.stLayoutControlGroup3.Name = "Root";
            this.stLayoutControlGroup3.Size = new System.Drawing.Size(796, 396);
            this.stLayoutControlGroup3.TextVisible = false;
            //
            // lcUsedByPolicies
            //
            this.lcUsedByPolicies.Control = this.txtUsedByPolicies;
            this.lcUsedByPolicies.Location = new System.Drawing.Point(0, 0);
            this.lcUsedByPolicies.Name = "lcUsedByPolicies";
            this.lcUsedByPolicies.Size = new System.Drawing.Size(776, 123);
            resources.ApplyResources(this.lcUsedByPolicies, "lcUsedByPolicies");
            this.lcUsedByPolicies.TextLocation = DevExpress.Utils.Locations.Top;
            this.lcUsedByPolicies.TextSize = new System.Drawing.Size(180, 13);
            //
            // lcUsedByScanConfigs
            //
            this.lcUsedByScanConfigs.Control = this.txtUsedByScanConfigs;
            this.lcUsedByScanConfigs.Location = new System.Drawing.Point(0, 123);
            this.lcUsedByScanConfigs.Name = "lcUsedByScanConfigs";
            this.lcUsedByScanConfigs.Size = new System.Drawing.Size(776, 126);
            resources.ApplyResources(this.lcUsedByScanConfigs, "lcUsedByScanConfigs");
            this.lcUsedByScanConfigs.TextLocation = DevExpress.Utils.Locations.Top;
            this.lcUsedByScanConfigs.TextSize = new System.Drawing.Size(180, 13);
            //
            // lcUsedByDeployConfigs
            //
            this.lcUsedByDeployConfigs.Control = this.txtUsedByDeployConfigs;
            resources.ApplyResources(this.lcUsedByDeployConfigs, "lcUsedByDeployConfigs");
            this.lcUsedByDeployConfigs.Location = new System.Drawing.Point(0, 249);
            this.lcUsedByDeployConfigs.Name = "lcUsedByDeployConfigs";
            this.lcUsedByDeployConfigs.Size = new System.Drawing.Size(776, 127);
            this.lcUsedByDeployConfigs.TextLocation = DevExpress.Utils.Locations.Top;
            this.lcUsedByDeployConfigs.TextSize = new System.Drawing.Size(180, 13);
            //
            // btnClose
            //
            resources.ApplyResources(this.btnClose, "btnClose");
            this.btnClose.AutoWidthInLayoutControl = true;
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnClose.Name = "btnClose";
            this.btnClose.StyleController = this.pnlNixPatchGroup;
            this.btnClose.Click += new System.EventHandler(this.BtnCloseClick);
            //
            // btnHelp
            //
            this.btnHelp.AllowFocus = false;
            resources.ApplyResources(this.btnHelp, "btnHelp");
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.StyleController = this.pnlNixPatchGroup;
            this.btnHelp.Click += new System.EventHandler(this.BtnHelpClick);
            //
            // lcHelp
            //
            this.lcHelp.Control = this.btnHelp;
            this.lcHelp.ContentHorzAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.lcHelp.ContentVertAlignment = DevExpress.Utils.VertAlignment.Top;
            this.lcHelp.Location = new System.Drawing.Point(774, 0);
            this.lcHelp.Name = "lcHelp";
            this.lcHelp.Size = new System.Drawing.Size(28, 48);
            resources.ApplyResources(this.lcHelp, "lcHelp");
            this.lcHelp.TextSize = new System.Drawing.Size(0, 0);
            this.lcHelp.TextVisible = false;
            //
            // lcClose
            //
            this.lcClose.Control = this.btnClose;
            this.lcClose.Location = new System.Drawing.Point(723, 473);
            this.lcClose.Name = "lcClose";
            this.lcClose.Size = new System.Drawing.Size(79, 27);
            this.lcClose.TextSize = new System.Drawing.Size(0, 0);
            this.lcClose.TextVisible = false;
            //
            // emptySpaceItem1
            //
            this.emptySpaceItem1.AllowHotTrack = false;
            this.emptySpaceItem1.Location = new System.Drawing.Point(0, 473);
            this.emptySpaceItem1.Name = "emptySpaceItem1";
            this.emptySpaceItem1.Size = new System.Drawing.Size(644, 27);
            this.emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
            //
            // lcNavigation
            //
            this.lcNavigation.Control = this.tcNavigation;
            this.lcNavigation.Location = new System.Drawing.Point(0, 48);
            this.lcNavigation.Name = "lcNavigation";
            this.lcNavigation.Size = new System.Drawing.Size(802, 425);
            this.lcNavigation.TextSize = new System.Drawing.Size(0, 0);
            this.lcNavigation.TextVisible = false;
            //
            // lcPath
            //
            this.lcPath.Control = this.txtPath;
            this.lcPath.ContentVertAlignment = DevExpress.Utils.VertAlignment.Center;
            this.lcPath.Location = new System.Drawing.Point(0, 24);
            this.lcPath.Name = "lcPath";
            this.lcPath.Size = new System.Drawing.Size(774, 24);
            resources.ApplyResources(this.lcPath, "lcPath");
            this.lcPath.TextSize = new System.Drawing.Size(31, 13);
            //
            // lcSave
            //
            this.lcSave.Control = this.btnSave;
            this.lcSave.Location = new System.Drawing.Point(644, 473);
            this.lcSave.Name = "lcSave";
            this.lcSave.Size = new System.Drawing.Size(79, 27);
            this.lcSave.TextSize = new System.Drawing.Size(0, 0);
            this.lcSave.TextVisible = false;
            //
            // txtEntities
            //
            resources.ApplyResources(this.txtEntities, "txtEntities");
            this.txtEntities.Name = "txtEntities";
            this.txtEntities.Properties.ReadOnly = true;
            this.txtEntities.Properties.ScrollBars = System.Windows.Forms.ScrollBars.None;
            //
            // cmPatches
            //
            this.cmPatches.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.miExportSelected)});
            this.cmPatches.Manager = this.bm;
            this.cmPatches.Name = "cmPatches";
            //
            // miExportSelected
            //
            resources.ApplyResources(this.miExportSelected, "miExportSelected");
            this.miExportSelected.Id = 0;
            this.miExportSelected.Name = "miExportSelected";
            this.miExportSelected.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.MiExportSelected);
            //
            // bm
            //
            this.bm.DockControls.Add(this.barDockControlTop);
            this.bm.DockControls.Add(this.barDockControlBottom);
            this.bm.DockControls.Add(this.barDockControlLeft);
            this.bm.DockControls.Add(this.barDockControlRight);
            this.bm.Form = this;
            this.bm.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.miExportSelected});
            this.bm.MaxItemId = 1;
            //
            // barDockControlTop
            //
            this.barDockControlTop.CausesValidation = false;
            resources.ApplyResources(this.barDockControlTop, "barDockControlTop");
            this.barDockControlTop.Manager = this.bm;
            //
            // barDockControlBottom
            //
            this.barDockControlBottom.CausesValidation = false;
            resources.ApplyResources(this.barDockControlBottom, "barDockControlBottom");
            this.barDockControlBottom.Manager = this.bm;
            //
            // barDockControlLeft
            //
            this.barDockControlLeft.CausesValidation = false;
            resources.ApplyResources(this.barDockControlLeft, "barDockControlLeft");
            this.barDockControlLeft.Manager = this.bm;
            //
            // barDockControlRight
            //
            this.barDockControlRight.CausesValidation = false;
            resources.ApplyResources(this.barDockControlRight, "barDockControlRight");
            this.barDockControlRight.Manager = this.bm;
            //
            // NixPatchGroupView
            //
            this.AcceptButton = this.btnClose;
            resources.ApplyResources(this, "$this");
            this.CancelButton = this.btnClose;
            this.Controls.Add(this.pnlNixPatchGroup);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.IconOptions.ShowIcon = false;
            this.MinimizeBox = false;
            this.Name = "NixPatchGroupView";
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.PatchGroupViewKeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.stLayoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlNixPatchGroup)).EndInit();
            this.pnlNixPatchGroup.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txtPath.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tcNavigation)).EndInit();
            this.tcNavigation.ResumeLayout(false);
            this.tpFilter.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.stLayoutControl2)).EndInit();
            this.stLayoutControl2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.stPanel1)).EndInit();
            this.stPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gdPatches)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvPatches)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.uxSearchPatch.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.stLayoutControlGroup2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcSearchPatch)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcAddPatch)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcRemovePatches)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcViewPackages)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
            this.tpUsedBy.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.stLayoutControl3)).EndInit();
            this.stLayoutControl3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txtUsedByPolicies.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtUsedByScanConfigs.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtUsedByDeployConfigs.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.stLayoutControlGroup3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcUsedByPolicies)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcUsedByScanConfigs)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcUsedByDeployConfigs)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcHelp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcClose)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcNavigation)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcPath)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcSave)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtEntities.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmPatches)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bm)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
