namespace MELRERO.Protect.Forms.SummaryViews
{
    partial class MachineSummaryView
    {
        private System.ComponentModel.IContainer components;
        private MELRERO.UI.UserControls.STSplitContainer scMachines;
        private MELRERO.UI.UserControls.NoItemsMessageContainer pnlEmptyItems;
        private DetectedPatchesView uxWindowsPatches;
        private MELRERO.UI.UserControls.WhiteoutSpinner loadingSoftware;
        private MELRERO.UI.UserControls.WhiteoutSpinner loadingHardware;
        private MELRERO.UI.UserControls.WhiteoutSpinner loadingWindowsPatches;
        private SoftwareAssetsView uxSoftwareAssets;
        private MELRERO.UI.UserControls.STTabControl navMiddle;
        private DevExpress.XtraTab.XtraTabPage tpSoftware;
        private DevExpress.XtraTab.XtraTabPage tpHardware;
        private MELRERO.UI.UserControls.STBarManager bm;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private MELRERO.UI.UserControls.NoItemsMessageContainer pnlWindowsPatchDetailEmptyItem;
        private DevExpress.Utils.DefaultToolTipController ttc;
        private MachineGridView uxMachines;
        private HardwareAssetGrid gdHardwareAssets;
        private MELRERO.UI.UserControls.STGridView gvHardwareAssets;
        private DevExpress.XtraBars.BarButtonItem miHardwareAssetsExportSelected;
        private DevExpress.XtraBars.PopupMenu cmHardware;
        private DevExpress.XtraBars.PopupMenu cmSoftware;
        private DevExpress.XtraBars.BarButtonItem miSoftwareAssetsExportSelected;
        private DevExpress.XtraBars.BarDockControl barDockControl3;
        private DevExpress.XtraBars.BarDockControl barDockControl4;
        private DevExpress.XtraBars.BarDockControl barDockControl2;
        private DevExpress.XtraBars.BarDockControl barDockControl1;
        private DevExpress.XtraBars.PopupMenu cmWindowsPatches;
        private DevExpress.XtraBars.BarSubItem miWindowsPatchesDeploy;
        private DevExpress.XtraBars.BarButtonItem miWindowsPatchesDeploySelected;
        private DevExpress.XtraBars.BarButtonItem miWindowsPatchesDeployAllMissing;
        private DevExpress.XtraBars.BarSubItem miWindowsPatchesDeployServicePack;
        private DevExpress.XtraBars.BarButtonItem miWindowsPatchesUninstallSelected;
        private DevExpress.XtraBars.BarButtonItem miWindowsPatchesDownload;
        private DevExpress.XtraBars.BarButtonItem miWindowsPatchesDelete;
        private DevExpress.XtraBars.BarButtonItem miWindowsPatchesOpenBulletin;
        private DevExpress.XtraBars.BarSubItem miWindowsPatchesAddToPatchGroup;
        private DevExpress.XtraBars.BarButtonItem miWindowsPatchesNewPatchGroup;
        private DevExpress.XtraBars.BarButtonItem miWindowsPatchesAddComment;
        private DevExpress.XtraBars.BarButtonItem miWindowsPatchesExportSelected;
        private MELRERO.UI.UserControls.STLayoutControl pnlHardware;
        private MELRERO.UI.UserControls.STLayoutControlGroup rootHardware;
        private DevExpress.XtraLayout.LayoutControlItem lcGdHardwareAssets;
        private MELRERO.UI.UserControls.STComboBox cboHardwareAsset;
        private MELRERO.UI.UserControls.STSearchControl uxSearch;
        private DevExpress.XtraLayout.LayoutControlItem lcUxSearch;
        private DevExpress.XtraLayout.LayoutControlItem lcCboHardwareAsset;
        private MELRERO.UI.UserControls.STSplitContainer scWindowsPatches;
        private DevExpress.XtraBars.BarButtonItem miWindowsPatchesCreateDownloadPackage;
        private MELRERO.UI.UserControls.NoItemsMessageContainer pnlSoftwareEmptyItems;
        private MELRERO.UI.UserControls.NoItemsMessageContainer pnlHardwareEmptyItems;
        private MELRERO.Protect.Forms.SmartFilter.SearchBar searchBar;
        private MELRERO.UI.UserControls.WhiteoutSpinner loadingMachines;
        private MELRERO.UI.UserControls.STSplitContainer scLinuxPatches;
        private ScanResultPatchInformationDetails windowsPatchInformation;
        private NixDetectedPatchesView uxLinuxPatches;
        private MELRERO.UI.UserControls.WhiteoutSpinner loadingLinuxPatches;
        private MELRERO.UI.UserControls.NoItemsMessageContainer pnlLinuxPatchDetailEmptyItems;
        private NixPatchScanItemView uxLinuxPatchItem;
        private MELRERO.UI.UserControls.NoItemsMessageContainer pnlLinuxPatchGridEmptyItems;
        private DevExpress.XtraBars.PopupMenu cmLinuxPatches;
        private DevExpress.XtraBars.BarButtonItem miLinuxPatchesAddNewPatchGroup;
        private DevExpress.XtraBars.BarSubItem miLinuxPatchesAddToPatchGroup;
        private DevExpress.XtraBars.BarButtonItem miLinuxPatchesExportSelected;
        private DevExpress.XtraTab.XtraTabPage tpWindowsPatches;
        private DevExpress.XtraTab.XtraTabPage tpLinuxPatches;
        private DevExpress.XtraTab.XtraTabPage tpWindowsDeploymentHistory;
        private MELRERO.UI.UserControls.WhiteoutSpinner loadingWindowsDeploymentHistory;
        private DeploymentHistoryView uxWindowsDeploymentHistory;
        private DevExpress.XtraBars.BarButtonItem miWindowsDeploymentHistoryExportSelected;
        private DevExpress.XtraBars.PopupMenu cmWindowsDeploymentHistory;
        private DevExpress.XtraTab.XtraTabPage tpLinuxDeploymentHistory;
        private NixDeploymentHistoryView uxLinuxDeploymentHistory;
        private MELRERO.UI.UserControls.WhiteoutSpinner loadingLinuxDeploymentHistory;
        private DevExpress.XtraBars.BarButtonItem miLinuxDeploymentHistoryExportSelected;
        private DevExpress.XtraBars.PopupMenu cmLinuxDeploymentHistory;
        private MELRERO.UI.UserControls.NoItemsMessageContainer pnlWindowsPatchGridEmptyItems;
        private MELRERO.UI.UserControls.NoItemsMessageContainer pnlWindowsDeploymentHistoryEmptyItems;
        private MELRERO.UI.UserControls.NoItemsMessageContainer pnlLinuxDeploymentHistoryEmptyItems;

        protected override void Dispose(bool disposing)
        {
            if(disposing)
            {
                StopListening();
                searchBar.SmartFilterChanged -= SearchBarOnSmartFilterChanged;

                if(components != null)
                {
                    components.Dispose();
                }

                if(_presenter != null)
                {
                    _presenter.Dispose();
                }
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MachineSummaryView));
            scWindowsPatches = new MELRERO.UI.UserControls.STSplitContainer();
            uxWindowsPatches = new DetectedPatchesView();
            loadingWindowsPatches = new MELRERO.UI.UserControls.WhiteoutSpinner();
            windowsPatchInformation = new ScanResultPatchInformationDetails();
            pnlWindowsPatchDetailEmptyItem = new MELRERO.UI.UserControls.NoItemsMessageContainer();
            ttc = new DevExpress.Utils.DefaultToolTipController(components);
            loadingSoftware = new MELRERO.UI.UserControls.WhiteoutSpinner();
            uxSoftwareAssets = new SoftwareAssetsView();
            loadingHardware = new MELRERO.UI.UserControls.WhiteoutSpinner();
            pnlEmptyItems = new MELRERO.UI.UserControls.NoItemsMessageContainer();
            uxMachines = new MachineGridView();
            pnlSoftwareEmptyItems = new MELRERO.UI.UserControls.NoItemsMessageContainer();
            pnlHardwareEmptyItems = new MELRERO.UI.UserControls.NoItemsMessageContainer();
            searchBar = new MELRERO.Protect.Forms.SmartFilter.SearchBar();
            loadingMachines = new MELRERO.UI.UserControls.WhiteoutSpinner();
            uxLinuxPatches = new NixDetectedPatchesView();
            loadingLinuxPatches = new MELRERO.UI.UserControls.WhiteoutSpinner();
            uxLinuxPatchItem = new NixPatchScanItemView();
            pnlLinuxPatchDetailEmptyItems = new MELRERO.UI.UserControls.NoItemsMessageContainer();
            pnlLinuxPatchGridEmptyItems = new MELRERO.UI.UserControls.NoItemsMessageContainer();
            uxWindowsDeploymentHistory = new DeploymentHistoryView();
            loadingWindowsDeploymentHistory = new MELRERO.UI.UserControls.WhiteoutSpinner();
            loadingLinuxDeploymentHistory = new MELRERO.UI.UserControls.WhiteoutSpinner();
            uxLinuxDeploymentHistory = new NixDeploymentHistoryView();
            pnlWindowsPatchGridEmptyItems = new MELRERO.UI.UserControls.NoItemsMessageContainer();
            pnlWindowsDeploymentHistoryEmptyItems = new MELRERO.UI.UserControls.NoItemsMessageContainer();
            pnlLinuxDeploymentHistoryEmptyItems = new MELRERO.UI.UserControls.NoItemsMessageContainer();
            scLinuxPatches = new MELRERO.UI.UserControls.STSplitContainer();
            navMiddle = new MELRERO.UI.UserControls.STTabControl();
            tpWindowsPatches = new DevExpress.XtraTab.XtraTabPage();
            tpWindowsDeploymentHistory = new DevExpress.XtraTab.XtraTabPage();
            tpLinuxPatches = new DevExpress.XtraTab.XtraTabPage();
            tpLinuxDeploymentHistory = new DevExpress.XtraTab.XtraTabPage();
            tpSoftware = new DevExpress.XtraTab.XtraTabPage();
            tpHardware = new DevExpress.XtraTab.XtraTabPage();
            pnlHardware = new MELRERO.UI.UserControls.STLayoutControl();
            cboHardwareAsset = new MELRERO.UI.UserControls.STComboBox();
            bm = new MELRERO.UI.UserControls.STBarManager(components);
            barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            miHardwareAssetsExportSelected = new DevExpress.XtraBars.BarButtonItem();
            miSoftwareAssetsExportSelected = new DevExpress.XtraBars.BarButtonItem();
            miWindowsPatchesDeploy = new DevExpress.XtraBars.BarSubItem();
            miWindowsPatchesDeploySelected = new DevExpress.XtraBars.BarButtonItem();
            miWindowsPatchesDeployAllMissing = new DevExpress.XtraBars.BarButtonItem();
            miWindowsPatchesDeployServicePack = new DevExpress.XtraBars.BarSubItem();
            miWindowsPatchesUninstallSelected = new DevExpress.XtraBars.BarButtonItem();
            miWindowsPatchesDownload = new DevExpress.XtraBars.BarButtonItem();
            miWindowsPatchesDelete = new DevExpress.XtraBars.BarButtonItem();
            miWindowsPatchesOpenBulletin = new DevExpress.XtraBars.BarButtonItem();
            miWindowsPatchesAddToPatchGroup = new DevExpress.XtraBars.BarSubItem();
            miWindowsPatchesNewPatchGroup = new DevExpress.XtraBars.BarButtonItem();
            miWindowsPatchesAddComment = new DevExpress.XtraBars.BarButtonItem();
            miWindowsPatchesExportSelected = new DevExpress.XtraBars.BarButtonItem();
            miWindowsPatchesCreateDownloadPackage = new DevExpress.XtraBars.BarButtonItem();
            miLinuxPatchesAddNewPatchGroup = new DevExpress.XtraBars.BarButtonItem();
            miLinuxPatchesAddToPatchGroup = new DevExpress.XtraBars.BarSubItem();
            miLinuxPatchesExportSelected = new DevExpress.XtraBars.BarButtonItem();
            miWindowsDeploymentHistoryExportSelected = new DevExpress.XtraBars.BarButtonItem();
            miLinuxDeploymentHistoryExportSelected = new DevExpress.XtraBars.BarButtonItem();
            uxSearch = new MELRERO.UI.UserControls.STSearchControl();
            gdHardwareAssets = new HardwareAssetGrid();
            gvHardwareAssets = new MELRERO.UI.UserControls.STGridView();
            rootHardware = new MELRERO.UI.UserControls.STLayoutControlGroup();
            lcGdHardwareAssets = new DevExpress.XtraLayout.LayoutControlItem();
            lcUxSearch = new DevExpress.XtraLayout.LayoutControlItem();
            lcCboHardwareAsset = new DevExpress.XtraLayout.LayoutControlItem();
            scMachines = new MELRERO.UI.UserControls.STSplitContainer();
            cmHardware = new DevExpress.XtraBars.PopupMenu(components);
            cmSoftware = new DevExpress.XtraBars.PopupMenu(components);
            cmWindowsPatches = new DevExpress.XtraBars.PopupMenu(components);
            barDockControl1 = new DevExpress.XtraBars.BarDockControl();
            barDockControl2 = new DevExpress.XtraBars.BarDockControl();
            barDockControl3 = new DevExpress.XtraBars.BarDockControl();
            barDockControl4 = new DevExpress.XtraBars.BarDockControl();
            cmLinuxPatches = new DevExpress.XtraBars.PopupMenu(components);
            cmWindowsDeploymentHistory = new DevExpress.XtraBars.PopupMenu(components);
            cmLinuxDeploymentHistory = new DevExpress.XtraBars.PopupMenu(components);
            ((System.ComponentModel.ISupportInitialize)scWindowsPatches).BeginInit();
            scWindowsPatches.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)scLinuxPatches).BeginInit();
            scLinuxPatches.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)navMiddle).BeginInit();
            navMiddle.SuspendLayout();
            tpWindowsPatches.SuspendLayout();
            tpWindowsDeploymentHistory.SuspendLayout();
            tpLinuxPatches.SuspendLayout();
            tpLinuxDeploymentHistory.SuspendLayout();
            tpSoftware.SuspendLayout();
            tpHardware.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)pnlHardware).BeginInit();
            pnlHardware.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)cboHardwareAsset.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)bm).BeginInit();
            ((System.ComponentModel.ISupportInitialize)uxSearch.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)gdHardwareAssets).BeginInit();
            ((System.ComponentModel.ISupportInitialize)gvHardwareAssets).BeginInit();
            ((System.ComponentModel.ISupportInitialize)rootHardware).BeginInit();
            ((System.ComponentModel.ISupportInitialize)lcGdHardwareAssets).BeginInit();
            ((System.ComponentModel.ISupportInitialize)lcUxSearch).BeginInit();
            ((System.ComponentModel.ISupportInitialize)lcCboHardwareAsset).BeginInit();
            ((System.ComponentModel.ISupportInitialize)scMachines).BeginInit();
            scMachines.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)cmHardware).BeginInit();
            ((System.ComponentModel.ISupportInitialize)cmSoftware).BeginInit();
            ((System.ComponentModel.ISupportInitialize)cmWindowsPatches).BeginInit();
            ((System.ComponentModel.ISupportInitialize)cmLinuxPatches).BeginInit();
            ((System.ComponentModel.ISupportInitialize)cmWindowsDeploymentHistory).BeginInit();
            ((System.ComponentModel.ISupportInitialize)cmLinuxDeploymentHistory).BeginInit();
            SuspendLayout();
            // 
            // scWindowsPatches
            // 
            resources.ApplyResources(scWindowsPatches, "scWindowsPatches");
            scWindowsPatches.Horizontal = false;
            scWindowsPatches.Name = "scWindowsPatches";
            scWindowsPatches.Panel1.Controls.Add(uxWindowsPatches);
            scWindowsPatches.Panel1.Controls.Add(loadingWindowsPatches);
            scWindowsPatches.Panel1.MinSize = 200;
            resources.ApplyResources(scWindowsPatches.Panel1, "scWindowsPatches.Panel1");
            scWindowsPatches.Panel2.Controls.Add(windowsPatchInformation);
            scWindowsPatches.Panel2.Controls.Add(pnlWindowsPatchDetailEmptyItem);
            scWindowsPatches.Panel2.MinSize = 50;
            resources.ApplyResources(scWindowsPatches.Panel2, "scWindowsPatches.Panel2");
            scWindowsPatches.SplitterPosition = 260;
            scWindowsPatches.ToolTipController = ttc.DefaultController;
            // 
            // uxWindowsPatches
            // 
            ttc.SetAllowHtmlText(uxWindowsPatches, (DevExpress.Utils.DefaultBoolean)resources.GetObject("uxWindowsPatches.AllowHtmlText"));
            resources.ApplyResources(uxWindowsPatches, "uxWindowsPatches");
            uxWindowsPatches.Name = "uxWindowsPatches";
            uxWindowsPatches.KeyUp += UxWindowsPatchesKeyUp;
            uxWindowsPatches.MouseUp += UxWindowsPatchesMouseUp;
            // 
            // loadingWindowsPatches
            // 
            ttc.SetAllowHtmlText(loadingWindowsPatches, (DevExpress.Utils.DefaultBoolean)resources.GetObject("loadingWindowsPatches.AllowHtmlText"));
            resources.ApplyResources(loadingWindowsPatches, "loadingWindowsPatches");
            loadingWindowsPatches.Name = "loadingWindowsPatches";
            // 
            // windowsPatchInformation
            // 
            ttc.SetAllowHtmlText(windowsPatchInformation, (DevExpress.Utils.DefaultBoolean)resources.GetObject("windowsPatchInformation.AllowHtmlText"));
            resources.ApplyResources(windowsPatchInformation, "windowsPatchInformation");
            windowsPatchInformation.Name = "windowsPatchInformation";
            // 
            // pnlWindowsPatchDetailEmptyItem
            // 
            ttc.SetAllowHtmlText(pnlWindowsPatchDetailEmptyItem, (DevExpress.Utils.DefaultBoolean)resources.GetObject("pnlWindowsPatchDetailEmptyItem.AllowHtmlText"));
            resources.ApplyResources(pnlWindowsPatchDetailEmptyItem, "pnlWindowsPatchDetailEmptyItem");
            pnlWindowsPatchDetailEmptyItem.Name = "pnlWindowsPatchDetailEmptyItem";
            // 
            // loadingSoftware
            // 
            ttc.SetAllowHtmlText(loadingSoftware, (DevExpress.Utils.DefaultBoolean)resources.GetObject("loadingSoftware.AllowHtmlText"));
            resources.ApplyResources(loadingSoftware, "loadingSoftware");
            loadingSoftware.Name = "loadingSoftware";
            // 
            // uxSoftwareAssets
            // 
            ttc.SetAllowHtmlText(uxSoftwareAssets, (DevExpress.Utils.DefaultBoolean)resources.GetObject("uxSoftwareAssets.AllowHtmlText"));
            resources.ApplyResources(uxSoftwareAssets, "uxSoftwareAssets");
            uxSoftwareAssets.Name = "uxSoftwareAssets";
            // 
            // loadingHardware
            // 
            ttc.SetAllowHtmlText(loadingHardware, (DevExpress.Utils.DefaultBoolean)resources.GetObject("loadingHardware.AllowHtmlText"));
            resources.ApplyResources(loadingHardware, "loadingHardware");
            loadingHardware.Name = "loadingHardware";
            // 
            // pnlEmptyItems
            // 
            ttc.SetAllowHtmlText(pnlEmptyItems, (DevExpress.Utils.DefaultBoolean)resources.GetObject("pnlEmptyItems.AllowHtmlText"));
            resources.ApplyResources(pnlEmptyItems, "pnlEmptyItems");
            pnlEmptyItems.Name = "pnlEmptyItems";
            // 
            // uxMachines
            // 
            ttc.SetAllowHtmlText(uxMachines, (DevExpress.Utils.DefaultBoolean)resources.GetObject("uxMachines.AllowHtmlText"));
            resources.ApplyResources(uxMachines, "uxMachines");
            uxMachines.Name = "uxMachines";
            // 
            // pnlSoftwareEmptyItems
            // 
            ttc.SetAllowHtmlText(pnlSoftwareEmptyItems, (DevExpress.Utils.DefaultBoolean)resources.GetObject("pnlSoftwareEmptyItems.AllowHtmlText"));
            resources.ApplyResources(pnlSoftwareEmptyItems, "pnlSoftwareEmptyItems");
            pnlSoftwareEmptyItems.Name = "pnlSoftwareEmptyItems";
            // 
            // pnlHardwareEmptyItems
            // 
            ttc.SetAllowHtmlText(pnlHardwareEmptyItems, (DevExpress.Utils.DefaultBoolean)resources.GetObject("pnlHardwareEmptyItems.AllowHtmlText"));
            resources.ApplyResources(pnlHardwareEmptyItems, "pnlHardwareEmptyItems");
            pnlHardwareEmptyItems.Name = "pnlHardwareEmptyItems";
            // 
            // searchBar
            // 
            ttc.SetAllowHtmlText(searchBar, (DevExpress.Utils.DefaultBoolean)resources.GetObject("searchBar.AllowHtmlText"));
            resources.ApplyResources(searchBar, "searchBar");
            searchBar.Name = "searchBar";
            // 
            // loadingMachines
            // 
            ttc.SetAllowHtmlText(loadingMachines, (DevExpress.Utils.DefaultBoolean)resources.GetObject("loadingMachines.AllowHtmlText"));
            resources.ApplyResources(loadingMachines, "loadingMachines");
            loadingMachines.Name = "loadingMachines";
            // 
            // uxLinuxPatches
            // 
            ttc.SetAllowHtmlText(uxLinuxPatches, (DevExpress.Utils.DefaultBoolean)resources.GetObject("uxLinuxPatches.AllowHtmlText"));
            resources.ApplyResources(uxLinuxPatches, "uxLinuxPatches");
            uxLinuxPatches.Name = "uxLinuxPatches";
            uxLinuxPatches.KeyUp += UxLinuxPatchesKeyUp;
            uxLinuxPatches.MouseUp += UxLinuxPatchesMouseUp;
            // 
            // loadingLinuxPatches
            // 
            ttc.SetAllowHtmlText(loadingLinuxPatches, (DevExpress.Utils.DefaultBoolean)resources.GetObject("loadingLinuxPatches.AllowHtmlText"));
            resources.ApplyResources(loadingLinuxPatches, "loadingLinuxPatches");
            loadingLinuxPatches.Name = "loadingLinuxPatches";
            // 
            // uxLinuxPatchItem
            // 
            ttc.SetAllowHtmlText(uxLinuxPatchItem, (DevExpress.Utils.DefaultBoolean)resources.GetObject("uxLinuxPatchItem.AllowHtmlText"));
            resources.ApplyResources(uxLinuxPatchItem, "uxLinuxPatchItem");
            uxLinuxPatchItem.Name = "uxLinuxPatchItem";
            // 
            // pnlLinuxPatchDetailEmptyItems
            // 
            ttc.SetAllowHtmlText(pnlLinuxPatchDetailEmptyItems, (DevExpress.Utils.DefaultBoolean)resources.GetObject("pnlLinuxPatchDetailEmptyItems.AllowHtmlText"));
            resources.ApplyResources(pnlLinuxPatchDetailEmptyItems, "pnlLinuxPatchDetailEmptyItems");
            pnlLinuxPatchDetailEmptyItems.Name = "pnlLinuxPatchDetailEmptyItems";
            // 
            // pnlLinuxPatchGridEmptyItems
            // 
            ttc.SetAllowHtmlText(pnlLinuxPatchGridEmptyItems, (DevExpress.Utils.DefaultBoolean)resources.GetObject("pnlLinuxPatchGridEmptyItems.AllowHtmlText"));
            resources.ApplyResources(pnlLinuxPatchGridEmptyItems, "pnlLinuxPatchGridEmptyItems");
            pnlLinuxPatchGridEmptyItems.Name = "pnlLinuxPatchGridEmptyItems";
            // 
            // uxWindowsDeploymentHistory
            // 
            ttc.SetAllowHtmlText(uxWindowsDeploymentHistory, (DevExpress.Utils.DefaultBoolean)resources.GetObject("uxWindowsDeploymentHistory.AllowHtmlText"));
            resources.ApplyResources(uxWindowsDeploymentHistory, "uxWindowsDeploymentHistory");
            uxWindowsDeploymentHistory.Name = "uxWindowsDeploymentHistory";
            // 
            // loadingWindowsDeploymentHistory
            // 
            ttc.SetAllowHtmlText(loadingWindowsDeploymentHistory, (DevExpress.Utils.DefaultBoolean)resources.GetObject("loadingWindowsDeploymentHistory.AllowHtmlText"));
            resources.ApplyResources(loadingWindowsDeploymentHistory, "loadingWindowsDeploymentHistory");
            loadingWindowsDeploymentHistory.Name = "loadingWindowsDeploymentHistory";
            // 
            // loadingLinuxDeploymentHistory
            // 
            ttc.SetAllowHtmlText(loadingLinuxDeploymentHistory, (DevExpress.Utils.DefaultBoolean)resources.GetObject("loadingLinuxDeploymentHistory.AllowHtmlText"));
            resources.ApplyResources(loadingLinuxDeploymentHistory, "loadingLinuxDeploymentHistory");
            loadingLinuxDeploymentHistory.Name = "loadingLinuxDeploymentHistory";
            // 
            // uxLinuxDeploymentHistory
            // 
            ttc.SetAllowHtmlText(uxLinuxDeploymentHistory, (DevExpress.Utils.DefaultBoolean)resources.GetObject("uxLinuxDeploymentHistory.AllowHtmlText"));
            resources.ApplyResources(uxLinuxDeploymentHistory, "uxLinuxDeploymentHistory");
            uxLinuxDeploymentHistory.Name = "uxLinuxDeploymentHistory";
            // 
            // pnlWindowsPatchGridEmptyItems
            // 
            ttc.SetAllowHtmlText(pnlWindowsPatchGridEmptyItems, (DevExpress.Utils.DefaultBoolean)resources.GetObject("pnlWindowsPatchGridEmptyItems.AllowHtmlText"));
            resources.ApplyResources(pnlWindowsPatchGridEmptyItems, "pnlWindowsPatchGridEmptyItems");
            pnlWindowsPatchGridEmptyItems.Name = "pnlWindowsPatchGridEmptyItems";
            // 
            // pnlWindowsDeploymentHistoryEmptyItems
            // 
            ttc.SetAllowHtmlText(pnlWindowsDeploymentHistoryEmptyItems, (DevExpress.Utils.DefaultBoolean)resources.GetObject("pnlWindowsDeploymentHistoryEmptyItems.AllowHtmlText"));
            resources.ApplyResources(pnlWindowsDeploymentHistoryEmptyItems, "pnlWindowsDeploymentHistoryEmptyItems");
            pnlWindowsDeploymentHistoryEmptyItems.Name = "pnlWindowsDeploymentHistoryEmptyItems";
            // 
            // pnlLinuxDeploymentHistoryEmptyItems
            // 
            ttc.SetAllowHtmlText(pnlLinuxDeploymentHistoryEmptyItems, (DevExpress.Utils.DefaultBoolean)resources.GetObject("pnlLinuxDeploymentHistoryEmptyItems.AllowHtmlText"));
            resources.ApplyResources(pnlLinuxDeploymentHistoryEmptyItems, "pnlLinuxDeploymentHistoryEmptyItems");
            pnlLinuxDeploymentHistoryEmptyItems.Name = "pnlLinuxDeploymentHistoryEmptyItems";
            // 
            // scLinuxPatches
            // 
            resources.ApplyResources(scLinuxPatches, "scLinuxPatches");
            scLinuxPatches.Horizontal = false;
            scLinuxPatches.Name = "scLinuxPatches";
            scLinuxPatches.Panel1.Controls.Add(uxLinuxPatches);
            scLinuxPatches.Panel1.Controls.Add(loadingLinuxPatches);
            scLinuxPatches.Panel1.MinSize = 200;
            resources.ApplyResources(scLinuxPatches.Panel1, "scLinuxPatches.Panel1");
            scLinuxPatches.Panel2.Controls.Add(pnlLinuxPatchDetailEmptyItems);
            scLinuxPatches.Panel2.Controls.Add(uxLinuxPatchItem);
            scLinuxPatches.Panel2.MinSize = 50;
            resources.ApplyResources(scLinuxPatches.Panel2, "scLinuxPatches.Panel2");
            scLinuxPatches.SplitterPosition = 260;
            scLinuxPatches.ToolTipController = ttc.DefaultController;
            // 
            // navMiddle
            // 
            resources.ApplyResources(navMiddle, "navMiddle");
            navMiddle.Name = "navMiddle";
            navMiddle.SelectedTabPage = tpWindowsPatches;
            navMiddle.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
                tpWindowsPatches,
                tpWindowsDeploymentHistory,
                tpLinuxPatches,
                tpLinuxDeploymentHistory,
                tpSoftware,
                tpHardware});
            navMiddle.SelectedPageChanged += NavMiddleTabsSelectedPageChanged;
            // 
            // tpWindowsPatches
            // 
            tpWindowsPatches.Controls.Add(scWindowsPatches);
            tpWindowsPatches.Controls.Add(pnlWindowsPatchGridEmptyItems);
            tpWindowsPatches.Name = "tpWindowsPatches";
            resources.ApplyResources(tpWindowsPatches, "tpWindowsPatches");
            // 
            // tpWindowsDeploymentHistory
            // 
            tpWindowsDeploymentHistory.Controls.Add(uxWindowsDeploymentHistory);
            tpWindowsDeploymentHistory.Controls.Add(pnlWindowsDeploymentHistoryEmptyItems);
            tpWindowsDeploymentHistory.Controls.Add(loadingWindowsDeploymentHistory);
            tpWindowsDeploymentHistory.Name = "tpWindowsDeploymentHistory";
            resources.ApplyResources(tpWindowsDeploymentHistory, "tpWindowsDeploymentHistory");
            // 
            // tpLinuxPatches
            // 
            tpLinuxPatches.Controls.Add(scLinuxPatches);
            tpLinuxPatches.Controls.Add(pnlLinuxPatchGridEmptyItems);
            tpLinuxPatches.Name = "tpLinuxPatches";
            resources.ApplyResources(tpLinuxPatches, "tpLinuxPatches");
            // 
            // tpLinuxDeploymentHistory
            // 
            tpLinuxDeploymentHistory.Controls.Add(uxLinuxDeploymentHistory);
            tpLinuxDeploymentHistory.Controls.Add(pnlLinuxDeploymentHistoryEmptyItems);
            tpLinuxDeploymentHistory.Controls.Add(loadingLinuxDeploymentHistory);
            tpLinuxDeploymentHistory.Name = "tpLinuxDeploymentHistory";
            resources.ApplyResources(tpLinuxDeploymentHistory, "tpLinuxDeploymentHistory");
            // 
            // tpSoftware
            // 
            tpSoftware.Controls.Add(uxSoftwareAssets);
            tpSoftware.Controls.Add(pnlSoftwareEmptyItems);
            tpSoftware.Controls.Add(loadingSoftware);
            tpSoftware.Name = "tpSoftware";
            resources.ApplyResources(tpSoftware, "tpSoftware");
            // 
            // tpHardware
            // 
            tpHardware.Controls.Add(pnlHardware);
            tpHardware.Controls.Add(pnlHardwareEmptyItems);
            tpHardware.Controls.Add(loadingHardware);
            tpHardware.Name = "tpHardware";
            resources.ApplyResources(tpHardware, "tpHardware");
            // 
            // pnlHardware
            // 
            pnlHardware.AllowCustomization = false;
            pnlHardware.Controls.Add(cboHardwareAsset);
            pnlHardware.Controls.Add(uxSearch);
            pnlHardware.Controls.Add(gdHardwareAssets);
            resources.ApplyResources(pnlHardware, "pnlHardware");
            pnlHardware.Name = "pnlHardware";
            pnlHardware.Root = rootHardware;
            // 
            // cboHardwareAsset
            // 
            resources.ApplyResources(cboHardwareAsset, "cboHardwareAsset");
            cboHardwareAsset.MenuManager = bm;
            cboHardwareAsset.Name = "cboHardwareAsset";
            cboHardwareAsset.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            cboHardwareAsset.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton((DevExpress.XtraEditors.Controls.ButtonPredefines)resources.GetObject("cboHardwareAsset.Properties.Buttons"))});
            cboHardwareAsset.Properties.PopupSizeable = true;
            cboHardwareAsset.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            cboHardwareAsset.StyleController = pnlHardware;
            // 
            // bm
            // 
            bm.DockControls.Add(barDockControlTop);
            bm.DockControls.Add(barDockControlBottom);
            bm.DockControls.Add(barDockControlLeft);
            bm.DockControls.Add(barDockControlRight);
            bm.Form = this;
            bm.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
                miHardwareAssetsExportSelected,
                miSoftwareAssetsExportSelected,
                miWindowsPatchesDeploy,
                miWindowsPatchesDeploySelected,
                miWindowsPatchesDeployAllMissing,
                miWindowsPatchesUninstallSelected,
                miWindowsPatchesDownload,
                miWindowsPatchesDelete,
                miWindowsPatchesOpenBulletin,
                miWindowsPatchesAddToPatchGroup,
                miWindowsPatchesNewPatchGroup,
                miWindowsPatchesAddComment,
                miWindowsPatchesExportSelected,
                miWindowsPatchesDeployServicePack,
                miWindowsPatchesCreateDownloadPackage,
                miLinuxPatchesAddNewPatchGroup,
                miLinuxPatchesAddToPatchGroup,
                miLinuxPatchesExportSelected,
                miWindowsDeploymentHistoryExportSelected,
                miLinuxDeploymentHistoryExportSelected});
            bm.MaxItemId = 60;
            // 
            // barDockControlTop
            // 
            barDockControlTop.CausesValidation = false;
            resources.ApplyResources(barDockControlTop, "barDockControlTop");
            barDockControlTop.Manager = bm;
            // 
            // barDockControlBottom
            // 
            barDockControlBottom.CausesValidation = false;
            resources.ApplyResources(barDockControlBottom, "barDockControlBottom");
            barDockControlBottom.Manager = bm;
            // 
            // barDockControlLeft
            // 
            barDockControlLeft.CausesValidation = false;
            resources.ApplyResources(barDockControlLeft, "barDockControlLeft");
            barDockControlLeft.Manager = bm;
            // 
            // barDockControlRight
            // 
            barDockControlRight.CausesValidation = false;
            resources.ApplyResources(barDockControlRight, "barDockControlRight");
            barDockControlRight.Manager = bm;
            // 
            // miHardwareAssetsExportSelected
            // 
            resources.ApplyResources(miHardwareAssetsExportSelected, "miHardwareAssetsExportSelected");
            miHardwareAssetsExportSelected.Id = 4;
            miHardwareAssetsExportSelected.Name = "miHardwareAssetsExportSelected";
            miHardwareAssetsExportSelected.ItemClick += MiHardwareAssetsExportSelectedClick;
            // 
            // miSoftwareAssetsExportSelected
            // 
            resources.ApplyResources(miSoftwareAssetsExportSelected, "miSoftwareAssetsExportSelected");
            miSoftwareAssetsExportSelected.Id = 5;
            miSoftwareAssetsExportSelected.Name = "miSoftwareAssetsExportSelected";
            miSoftwareAssetsExportSelected.ItemClick += MiSoftwareAssetsExportClick;
            // 
            // miWindowsPatchesDeploy
            // 
            resources.ApplyResources(miWindowsPatchesDeploy, "miWindowsPatchesDeploy");
            miWindowsPatchesDeploy.Id = 9;
            miWindowsPatchesDeploy.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
                new DevExpress.XtraBars.LinkPersistInfo(miWindowsPatchesDeploySelected),
                new DevExpress.XtraBars.LinkPersistInfo(miWindowsPatchesDeployAllMissing),
                new DevExpress.XtraBars.LinkPersistInfo(miWindowsPatchesDeployServicePack)});
            miWindowsPatchesDeploy.Name = "miWindowsPatchesDeploy";
            // 
            // miWindowsPatchesDeploySelected
            // 
            resources.ApplyResources(miWindowsPatchesDeploySelected, "miWindowsPatchesDeploySelected");
            miWindowsPatchesDeploySelected.Id = 10;
            miWindowsPatchesDeploySelected.Name = "miWindowsPatchesDeploySelected";
            miWindowsPatchesDeploySelected.ItemClick += MiDeploySelectedClick;
            // 
            // miWindowsPatchesDeployAllMissing
            // 
            resources.ApplyResources(miWindowsPatchesDeployAllMissing, "miWindowsPatchesDeployAllMissing");
            miWindowsPatchesDeployAllMissing.Id = 11;
            miWindowsPatchesDeployAllMissing.Name = "miWindowsPatchesDeployAllMissing";
            miWindowsPatchesDeployAllMissing.ItemClick += MiDeployAllClick;
            // 
            // miWindowsPatchesDeployServicePack
            // 
            resources.ApplyResources(miWindowsPatchesDeployServicePack, "miWindowsPatchesDeployServicePack");
            miWindowsPatchesDeployServicePack.Id = 22;
            miWindowsPatchesDeployServicePack.Name = "miWindowsPatchesDeployServicePack";
            miWindowsPatchesDeployServicePack.ItemClick += MiDeploySpecificServicePackClick;
            // 
            // miWindowsPatchesUninstallSelected
            // 
            resources.ApplyResources(miWindowsPatchesUninstallSelected, "miWindowsPatchesUninstallSelected");
            miWindowsPatchesUninstallSelected.Id = 13;
            miWindowsPatchesUninstallSelected.Name = "miWindowsPatchesUninstallSelected";
            miWindowsPatchesUninstallSelected.ItemClick += MiUninstallSelectedClick;
            // 
            // miWindowsPatchesDownload
            // 
            resources.ApplyResources(miWindowsPatchesDownload, "miWindowsPatchesDownload");
            miWindowsPatchesDownload.Id = 14;
            miWindowsPatchesDownload.Name = "miWindowsPatchesDownload";
            miWindowsPatchesDownload.ItemClick += MiDownloadSelectedClick;
            // 
            // miWindowsPatchesDelete
            // 
            resources.ApplyResources(miWindowsPatchesDelete, "miWindowsPatchesDelete");
            miWindowsPatchesDelete.Id = 15;
            miWindowsPatchesDelete.Name = "miWindowsPatchesDelete";
            miWindowsPatchesDelete.ItemClick += MiDeletePatchesClick;
            // 
            // miWindowsPatchesOpenBulletin
            // 
            resources.ApplyResources(miWindowsPatchesOpenBulletin, "miWindowsPatchesOpenBulletin");
            miWindowsPatchesOpenBulletin.Id = 16;
            miWindowsPatchesOpenBulletin.Name = "miWindowsPatchesOpenBulletin";
            miWindowsPatchesOpenBulletin.ItemClick += MiOpenBulletinClick;
            // 
            // miWindowsPatchesAddToPatchGroup
            // 
            resources.ApplyResources(miWindowsPatchesAddToPatchGroup, "miWindowsPatchesAddToPatchGroup");
            miWindowsPatchesAddToPatchGroup.Id = 17;
            miWindowsPatchesAddToPatchGroup.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
                new DevExpress.XtraBars.LinkPersistInfo(miWindowsPatchesNewPatchGroup)});
            miWindowsPatchesAddToPatchGroup.Name = "miWindowsPatchesAddToPatchGroup";
            // 
            // miWindowsPatchesNewPatchGroup
            // 
            resources.ApplyResources(miWindowsPatchesNewPatchGroup, "miWindowsPatchesNewPatchGroup");
            miWindowsPatchesNewPatchGroup.Id = 18;
            miWindowsPatchesNewPatchGroup.Name = "miWindowsPatchesNewPatchGroup";
            miWindowsPatchesNewPatchGroup.ItemClick += MiNewWindowsPatchGroupClick;
            // 
            // miWindowsPatchesAddComment
            // 
            resources.ApplyResources(miWindowsPatchesAddComment, "miWindowsPatchesAddComment");
            miWindowsPatchesAddComment.Id = 19;
            miWindowsPatchesAddComment.Name = "miWindowsPatchesAddComment";
            miWindowsPatchesAddComment.ItemClick += MiAddCommentClick;
            // 
            // miWindowsPatchesExportSelected
            // 
            resources.ApplyResources(miWindowsPatchesExportSelected, "miWindowsPatchesExportSelected");
            miWindowsPatchesExportSelected.Id = 20;
            miWindowsPatchesExportSelected.Name = "miWindowsPatchesExportSelected";
            miWindowsPatchesExportSelected.ItemClick += MiPatchesExportClick;
            // 
            // miWindowsPatchesCreateDownloadPackage
            // 
            resources.ApplyResources(miWindowsPatchesCreateDownloadPackage, "miWindowsPatchesCreateDownloadPackage");
            miWindowsPatchesCreateDownloadPackage.Id = 54;
            miWindowsPatchesCreateDownloadPackage.Name = "miWindowsPatchesCreateDownloadPackage";
            miWindowsPatchesCreateDownloadPackage.ItemClick += MiPatchesCreateDownloadPackageItemClick;
            // 
            // miLinuxPatchesAddNewPatchGroup
            // 
            resources.ApplyResources(miLinuxPatchesAddNewPatchGroup, "miLinuxPatchesAddNewPatchGroup");
            miLinuxPatchesAddNewPatchGroup.Id = 55;
            miLinuxPatchesAddNewPatchGroup.Name = "miLinuxPatchesAddNewPatchGroup";
            miLinuxPatchesAddNewPatchGroup.ItemClick += MiNewLinuxPatchGroupClick;
            // 
            // miLinuxPatchesAddToPatchGroup
            // 
            resources.ApplyResources(miLinuxPatchesAddToPatchGroup, "miLinuxPatchesAddToPatchGroup");
            miLinuxPatchesAddToPatchGroup.Id = 56;
            miLinuxPatchesAddToPatchGroup.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
                new DevExpress.XtraBars.LinkPersistInfo(miLinuxPatchesAddNewPatchGroup)});
            miLinuxPatchesAddToPatchGroup.Name = "miLinuxPatchesAddToPatchGroup";
            // 
            // miLinuxPatchesExportSelected
            // 
            resources.ApplyResources(miLinuxPatchesExportSelected, "miLinuxPatchesExportSelected");
            miLinuxPatchesExportSelected.Id = 57;
            miLinuxPatchesExportSelected.Name = "miLinuxPatchesExportSelected";
            miLinuxPatchesExportSelected.ItemClick += MiLinuxPatchesExportClick;
            // 
            // miWindowsDeploymentHistoryExportSelected
            // 
            resources.ApplyResources(miWindowsDeploymentHistoryExportSelected, "miWindowsDeploymentHistoryExportSelected");
            miWindowsDeploymentHistoryExportSelected.Id = 58;
            miWindowsDeploymentHistoryExportSelected.Name = "miWindowsDeploymentHistoryExportSelected";
            miWindowsDeploymentHistoryExportSelected.ItemClick += MiWindowsDeploymentHistoryExportSelectedClick;
            // 
            // miLinuxDeploymentHistoryExportSelected
            // 
            resources.ApplyResources(miLinuxDeploymentHistoryExportSelected, "miLinuxDeploymentHistoryExportSelected");
            miLinuxDeploymentHistoryExportSelected.Id = 59;
            miLinuxDeploymentHistoryExportSelected.Name = "miLinuxDeploymentHistoryExportSelected";
            miLinuxDeploymentHistoryExportSelected.ItemClick += MiLinuxDeploymentHistoryExportSelectedClick;
            // 
            // uxSearch
            // 
            resources.ApplyResources(uxSearch, "uxSearch");
            uxSearch.Name = "uxSearch";
            uxSearch.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Repository.ClearButton(),
                new DevExpress.XtraEditors.Repository.SearchButton()});
            uxSearch.Properties.DropDownRows = 10;
            uxSearch.Properties.EditValueChangedDelay = 120;
            uxSearch.Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Buffered;
            uxSearch.Properties.FilterCondition = DevExpress.Data.Filtering.FilterCondition.Contains;
            uxSearch.StyleController = pnlHardware;
            // 
            // gdHardwareAssets
            // 
            resources.ApplyResources(gdHardwareAssets, "gdHardwareAssets");
            gdHardwareAssets.MainView = gvHardwareAssets;
            gdHardwareAssets.MenuManager = bm;
            gdHardwareAssets.Name = "gdHardwareAssets";
            gdHardwareAssets.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
                gvHardwareAssets});
            // 
            // gvHardwareAssets
            // 
            gvHardwareAssets.GridControl = gdHardwareAssets;
            gvHardwareAssets.Name = "gvHardwareAssets";
            gvHardwareAssets.OptionsFind.AllowFindPanel = false;
            gvHardwareAssets.CustomUnboundColumnData += GvHardwareAssetsCustomUnboundColumnData;
            // 
            // rootHardware
            // 
            resources.ApplyResources(rootHardware, "rootHardware");
            rootHardware.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            rootHardware.GroupBordersVisible = false;
            rootHardware.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
                lcGdHardwareAssets,
                lcUxSearch,
                lcCboHardwareAsset});
            rootHardware.Name = "rootHardware";
            rootHardware.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            rootHardware.Size = new System.Drawing.Size(1360, 608);
            rootHardware.TextVisible = false;
            // 
            // lcGdHardwareAssets
            // 
            lcGdHardwareAssets.Control = gdHardwareAssets;
            lcGdHardwareAssets.Location = new System.Drawing.Point(0, 24);
            lcGdHardwareAssets.Name = "lcGdHardwareAssets";
            lcGdHardwareAssets.Size = new System.Drawing.Size(1360, 584);
            lcGdHardwareAssets.TextSize = new System.Drawing.Size(0, 0);
            lcGdHardwareAssets.TextVisible = false;
            // 
            // lcUxSearch
            // 
            lcUxSearch.Control = uxSearch;
            lcUxSearch.Location = new System.Drawing.Point(0, 0);
            lcUxSearch.Name = "lcUxSearch";
            lcUxSearch.Size = new System.Drawing.Size(204, 24);
            lcUxSearch.TextSize = new System.Drawing.Size(0, 0);
            lcUxSearch.TextVisible = false;
            // 
            // lcCboHardwareAsset
            // 
            lcCboHardwareAsset.Control = cboHardwareAsset;
            lcCboHardwareAsset.Location = new System.Drawing.Point(204, 0);
            lcCboHardwareAsset.Name = "lcCboHardwareAsset";
            lcCboHardwareAsset.Size = new System.Drawing.Size(1156, 24);
            resources.ApplyResources(lcCboHardwareAsset, "lcCboHardwareAsset");
            lcCboHardwareAsset.TextSize = new System.Drawing.Size(57, 13);
            // 
            // scMachines
            // 
            resources.ApplyResources(scMachines, "scMachines");
            scMachines.Horizontal = false;
            scMachines.Name = "scMachines";
            scMachines.Panel1.Controls.Add(uxMachines);
            scMachines.Panel1.MinSize = 200;
            scMachines.Panel2.Controls.Add(navMiddle);
            scMachines.Panel2.Controls.Add(pnlEmptyItems);
            scMachines.Panel2.MinSize = 50;
            scMachines.SplitterPosition = 268;
            scMachines.ToolTipController = ttc.DefaultController;
            // 
            // cmHardware
            // 
            cmHardware.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
                new DevExpress.XtraBars.LinkPersistInfo(miHardwareAssetsExportSelected)});
            cmHardware.Manager = bm;
            cmHardware.Name = "cmHardware";
            // 
            // cmSoftware
            // 
            cmSoftware.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
                new DevExpress.XtraBars.LinkPersistInfo(miSoftwareAssetsExportSelected)});
            cmSoftware.Manager = bm;
            cmSoftware.Name = "cmSoftware";
            // 
            // cmWindowsPatches
            // 
            cmWindowsPatches.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
                new DevExpress.XtraBars.LinkPersistInfo(miWindowsPatchesDeploy),
                new DevExpress.XtraBars.LinkPersistInfo(miWindowsPatchesUninstallSelected),
                new DevExpress.XtraBars.LinkPersistInfo(miWindowsPatchesDownload, true),
                new DevExpress.XtraBars.LinkPersistInfo(miWindowsPatchesDelete),
                new DevExpress.XtraBars.LinkPersistInfo(miWindowsPatchesOpenBulletin, true),
                new DevExpress.XtraBars.LinkPersistInfo(miWindowsPatchesAddToPatchGroup),
                new DevExpress.XtraBars.LinkPersistInfo(miWindowsPatchesAddComment, true),
                new DevExpress.XtraBars.LinkPersistInfo(miWindowsPatchesCreateDownloadPackage),
                new DevExpress.XtraBars.LinkPersistInfo(miWindowsPatchesExportSelected)});
            cmWindowsPatches.Manager = bm;
            cmWindowsPatches.Name = "cmWindowsPatches";
            // 
            // barDockControl1
            // 
            barDockControl1.CausesValidation = false;
            resources.ApplyResources(barDockControl1, "barDockControl1");
            barDockControl1.Manager = null;
            // 
            // barDockControl2
            // 
            barDockControl2.CausesValidation = false;
            resources.ApplyResources(barDockControl2, "barDockControl2");
            barDockControl2.Manager = null;
            // 
            // barDockControl3
            // 
            barDockControl3.CausesValidation = false;
            resources.ApplyResources(barDockControl3, "barDockControl3");
            barDockControl3.Manager = null;
            // 
            // barDockControl4
            // 
            barDockControl4.CausesValidation = false;
            resources.ApplyResources(barDockControl4, "barDockControl4");
            barDockControl4.Manager = null;
            // 
            // cmLinuxPatches
            // 
            cmLinuxPatches.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
                new DevExpress.XtraBars.LinkPersistInfo(miLinuxPatchesAddToPatchGroup),
                new DevExpress.XtraBars.LinkPersistInfo(miLinuxPatchesExportSelected)});
            cmLinuxPatches.Manager = bm;
            cmLinuxPatches.Name = "cmLinuxPatches";
            // 
            // cmWindowsDeploymentHistory
            // 
            cmWindowsDeploymentHistory.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
                new DevExpress.XtraBars.LinkPersistInfo(miWindowsDeploymentHistoryExportSelected)});
            cmWindowsDeploymentHistory.Manager = bm;
            cmWindowsDeploymentHistory.Name = "cmWindowsDeploymentHistory";
            // 
            // cmLinuxDeploymentHistory
            // 
            cmLinuxDeploymentHistory.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
                new DevExpress.XtraBars.LinkPersistInfo(miLinuxDeploymentHistoryExportSelected)});
            cmLinuxDeploymentHistory.Manager = bm;
            cmLinuxDeploymentHistory.Name = "cmLinuxDeploymentHistory";
            // 
            // MachineSummaryView
            // 
            ttc.SetAllowHtmlText(this, (DevExpress.Utils.DefaultBoolean)resources.GetObject("$this.AllowHtmlText"));
            resources.ApplyResources(this, "$this");
            Controls.Add(scMachines);
            Controls.Add(loadingMachines);
            Controls.Add(searchBar);
            Controls.Add(barDockControl3);
            Controls.Add(barDockControl4);
            Controls.Add(barDockControl2);
            Controls.Add(barDockControl1);
            Controls.Add(barDockControlLeft);
            Controls.Add(barDockControlRight);
            Controls.Add(barDockControlBottom);
            Controls.Add(barDockControlTop);
            Name = "MachineSummaryView";
            ((System.ComponentModel.ISupportInitialize)scWindowsPatches).EndInit();
            scWindowsPatches.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)scLinuxPatches).EndInit();
            scLinuxPatches.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)navMiddle).EndInit();
            navMiddle.ResumeLayout(false);
            tpWindowsPatches.ResumeLayout(false);
            tpWindowsDeploymentHistory.ResumeLayout(false);
            tpLinuxPatches.ResumeLayout(false);
            tpLinuxDeploymentHistory.ResumeLayout(false);
            tpSoftware.ResumeLayout(false);
            tpHardware.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)pnlHardware).EndInit();
            pnlHardware.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)cboHardwareAsset.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)bm).EndInit();
            ((System.ComponentModel.ISupportInitialize)uxSearch.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)gdHardwareAssets).EndInit();
            ((System.ComponentModel.ISupportInitialize)gvHardwareAssets).EndInit();
            ((System.ComponentModel.ISupportInitialize)rootHardware).EndInit();
            ((System.ComponentModel.ISupportInitialize)lcGdHardwareAssets).EndInit();
            ((System.ComponentModel.ISupportInitialize)lcUxSearch).EndInit();
            ((System.ComponentModel.ISupportInitialize)lcCboHardwareAsset).EndInit();
            ((System.ComponentModel.ISupportInitialize)scMachines).EndInit();
            scMachines.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)cmHardware).EndInit();
            ((System.ComponentModel.ISupportInitialize)cmSoftware).EndInit();
            ((System.ComponentModel.ISupportInitialize)cmWindowsPatches).EndInit();
            ((System.ComponentModel.ISupportInitialize)cmLinuxPatches).EndInit();
            ((System.ComponentModel.ISupportInitialize)cmWindowsDeploymentHistory).EndInit();
            ((System.ComponentModel.ISupportInitialize)cmLinuxDeploymentHistory).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
