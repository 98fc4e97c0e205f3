namespace MELRERO.Protect.Forms.SummaryViews
{
    partial class PowerStatusScanSummaryView
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (_presenter != null)
            {
                _presenter.Dispose();
                _presenter = null;
            }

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PowerStatusScanSummaryView));
            this.uxMachines = new PowerStatusScanView();
            this.lblNoMachinesWarning = new MELRERO.UI.UserControls.STLabel();
            this.pnlScan = new MELRERO.UI.UserControls.STLayoutControl();
            this.lnkViewErrors = new MELRERO.UI.UserControls.STSimpleButton();
            this.lblConsole = new MELRERO.UI.UserControls.STLabel();
            this.lblScannedBy = new MELRERO.UI.UserControls.STLabel();
            this.lblDate = new MELRERO.UI.UserControls.STLabel();
            this.root = new MELRERO.UI.UserControls.STLayoutControlGroup();
            this.lcLblNoMachinesWarning = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcUxMachines = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcLnkViewErrors = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcLblDate = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcLblScannedBy = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcLblConsole = new DevExpress.XtraLayout.LayoutControlItem();
            this.cmMachines = new DevExpress.XtraBars.PopupMenu(this.components);
            this.miPatchScanWith = new DevExpress.XtraBars.BarSubItem();
            this.miScanSecurityPatch = new DevExpress.XtraBars.BarButtonItem();
            this.miScanAllPatches = new DevExpress.XtraBars.BarButtonItem();
            this.miAssetScanWith = new DevExpress.XtraBars.BarSubItem();
            this.miAssetScan = new DevExpress.XtraBars.BarButtonItem();
            this.miMachineRdp = new DevExpress.XtraBars.BarButtonItem();
            this.miStandAlonePowerStatusScan = new DevExpress.XtraBars.BarButtonItem();
            this.miPower = new DevExpress.XtraBars.BarSubItem();
            this.miPowerRestart = new DevExpress.XtraBars.BarButtonItem();
            this.miPowerShutdown = new DevExpress.XtraBars.BarButtonItem();
            this.miPowerWakeOnLan = new DevExpress.XtraBars.BarButtonItem();
            this.miPowerStatusScan = new DevExpress.XtraBars.BarButtonItem();
            this.miPowerStateStandard = new DevExpress.XtraBars.BarButtonItem();
            this.miCalmeRios = new DevExpress.XtraBars.BarSubItem();
            this.miCalmeRiosOpenPrompt = new DevExpress.XtraBars.BarButtonItem();
            this.miCalmeRiosRunScript = new DevExpress.XtraBars.BarButtonItem();
            this.miAddToMachineGroup = new DevExpress.XtraBars.BarSubItem();
            this.miNewMachineGroup = new DevExpress.XtraBars.BarButtonItem();
            this.miTestMachines = new DevExpress.XtraBars.BarButtonItem();
            this.miMachineProperties = new DevExpress.XtraBars.BarButtonItem();
            this.miAgent = new DevExpress.XtraBars.BarSubItem();
            this.miAgentInstall = new DevExpress.XtraBars.BarSubItem();
            this.miMachinesExportSelected = new DevExpress.XtraBars.BarButtonItem();
            this.bm = new MELRERO.UI.UserControls.STBarManager(this.components);
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            ((System.ComponentModel.ISupportInitialize)(this.pnlScan)).BeginInit();
            this.pnlScan.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.root)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLblNoMachinesWarning)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcUxMachines)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLnkViewErrors)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLblDate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLblScannedBy)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLblConsole)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmMachines)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bm)).BeginInit();
            this.SuspendLayout();
            // 
            // uxMachines
            // 
            resources.ApplyResources(this.uxMachines, "uxMachines");
            this.uxMachines.Name = "uxMachines";
            // 
            // lblNoMachinesWarning
            // 
            resources.ApplyResources(this.lblNoMachinesWarning, "lblNoMachinesWarning");
            this.lblNoMachinesWarning.Name = "lblNoMachinesWarning";
            this.lblNoMachinesWarning.StyleController = this.pnlScan;
            // 
            // pnlScan
            // 
            this.pnlScan.AllowCustomization = false;
            this.pnlScan.Controls.Add(this.lnkViewErrors);
            this.pnlScan.Controls.Add(this.uxMachines);
            this.pnlScan.Controls.Add(this.lblConsole);
            this.pnlScan.Controls.Add(this.lblScannedBy);
            this.pnlScan.Controls.Add(this.lblDate);
            this.pnlScan.Controls.Add(this.lblNoMachinesWarning);
            resources.ApplyResources(this.pnlScan, "pnlScan");
            this.pnlScan.Name = "pnlScan";
            this.pnlScan.Root = this.root;
            // 
            // lnkViewErrors
            // 
            this.lnkViewErrors.AutoWidthInLayoutControl = true;
            resources.ApplyResources(this.lnkViewErrors, "lnkViewErrors");
            this.lnkViewErrors.Name = "lnkViewErrors";
            this.lnkViewErrors.StyleController = this.pnlScan;
            this.lnkViewErrors.Click += new System.EventHandler(this.LnkViewErrorsLinkClicked);
            // 
            // lblConsole
            // 
            resources.ApplyResources(this.lblConsole, "lblConsole");
            this.lblConsole.Name = "lblConsole";
            this.lblConsole.StyleController = this.pnlScan;
            // 
            // lblScannedBy
            // 
            resources.ApplyResources(this.lblScannedBy, "lblScannedBy");
            this.lblScannedBy.Name = "lblScannedBy";
            this.lblScannedBy.StyleController = this.pnlScan;
            // 
            // lblDate
            // 
            resources.ApplyResources(this.lblDate, "lblDate");
            this.lblDate.Name = "lblDate";
            this.lblDate.StyleController = this.pnlScan;
            // 
            // root
            // 
            resources.ApplyResources(this.root, "root");
            this.root.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.root.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lcLblNoMachinesWarning,
            this.lcUxMachines,
            this.lcLnkViewErrors,
            this.lcLblDate,
            this.lcLblScannedBy,
            this.lcLblConsole});
            this.root.Name = "root";
            this.root.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.root.Size = new System.Drawing.Size(1104, 517);
            // 
            // lcLblNoMachinesWarning
            // 
            this.lcLblNoMachinesWarning.ContentVertAlignment = DevExpress.Utils.VertAlignment.Center;
            this.lcLblNoMachinesWarning.Control = this.lblNoMachinesWarning;
            resources.ApplyResources(this.lcLblNoMachinesWarning, "lcLblNoMachinesWarning");
            this.lcLblNoMachinesWarning.Location = new System.Drawing.Point(0, 0);
            this.lcLblNoMachinesWarning.Name = "lcLblNoMachinesWarning";
            this.lcLblNoMachinesWarning.Size = new System.Drawing.Size(236, 27);
            this.lcLblNoMachinesWarning.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 11, 0, 0);
            this.lcLblNoMachinesWarning.TextSize = new System.Drawing.Size(0, 0);
            this.lcLblNoMachinesWarning.TextVisible = false;
            this.lcLblNoMachinesWarning.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            // 
            // lcUxMachines
            // 
            this.lcUxMachines.Control = this.uxMachines;
            this.lcUxMachines.Location = new System.Drawing.Point(0, 44);
            this.lcUxMachines.Name = "lcUxMachines";
            this.lcUxMachines.Size = new System.Drawing.Size(1104, 451);
            this.lcUxMachines.TextSize = new System.Drawing.Size(0, 0);
            this.lcUxMachines.TextVisible = false;
            // 
            // lcLnkViewErrors
            // 
            this.lcLnkViewErrors.ContentVertAlignment = DevExpress.Utils.VertAlignment.Center;
            this.lcLnkViewErrors.Control = this.lnkViewErrors;
            this.lcLnkViewErrors.Location = new System.Drawing.Point(236, 0);
            this.lcLnkViewErrors.Name = "lcLnkViewErrors";
            this.lcLnkViewErrors.Size = new System.Drawing.Size(868, 27);
            this.lcLnkViewErrors.TextSize = new System.Drawing.Size(0, 0);
            this.lcLnkViewErrors.TextVisible = false;
            this.lcLnkViewErrors.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            // 
            // lcLblDate
            // 
            this.lcLblDate.Control = this.lblDate;
            resources.ApplyResources(this.lcLblDate, "lcLblDate");
            this.lcLblDate.Location = new System.Drawing.Point(0, 27);
            this.lcLblDate.Name = "lcLblDate";
            this.lcLblDate.Size = new System.Drawing.Size(31, 17);
            this.lcLblDate.TextSize = new System.Drawing.Size(0, 0);
            this.lcLblDate.TextVisible = false;
            // 
            // lcLblScannedBy
            // 
            this.lcLblScannedBy.Control = this.lblScannedBy;
            resources.ApplyResources(this.lcLblScannedBy, "lcLblScannedBy");
            this.lcLblScannedBy.Location = new System.Drawing.Point(88, 27);
            this.lcLblScannedBy.Name = "lcLblScannedBy";
            this.lcLblScannedBy.Size = new System.Drawing.Size(1016, 17);
            this.lcLblScannedBy.Spacing = new DevExpress.XtraLayout.Utils.Padding(11, 0, 0, 0);
            this.lcLblScannedBy.TextSize = new System.Drawing.Size(0, 0);
            this.lcLblScannedBy.TextVisible = false;
            // 
            // lcLblConsole
            // 
            this.lcLblConsole.Control = this.lblConsole;
            resources.ApplyResources(this.lcLblConsole, "lcLblConsole");
            this.lcLblConsole.Location = new System.Drawing.Point(31, 27);
            this.lcLblConsole.Name = "lcLblConsole";
            this.lcLblConsole.Size = new System.Drawing.Size(57, 17);
            this.lcLblConsole.Spacing = new DevExpress.XtraLayout.Utils.Padding(11, 0, 0, 0);
            this.lcLblConsole.TextSize = new System.Drawing.Size(0, 0);
            this.lcLblConsole.TextVisible = false;
            // 
            // cmMachines
            // 
            this.cmMachines.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.miPatchScanWith),
            new DevExpress.XtraBars.LinkPersistInfo(this.miAssetScanWith),
            new DevExpress.XtraBars.LinkPersistInfo(this.miMachineRdp),
            new DevExpress.XtraBars.LinkPersistInfo(this.miStandAlonePowerStatusScan),
            new DevExpress.XtraBars.LinkPersistInfo(this.miPower),
            new DevExpress.XtraBars.LinkPersistInfo(this.miCalmeRios),
            new DevExpress.XtraBars.LinkPersistInfo(this.miAddToMachineGroup),
            new DevExpress.XtraBars.LinkPersistInfo(this.miMachineProperties, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.miAgent),
            new DevExpress.XtraBars.LinkPersistInfo(this.miMachinesExportSelected, true)});
            this.cmMachines.Manager = this.bm;
            this.cmMachines.Name = "cmMachines";
            this.cmMachines.BeforePopup += new System.ComponentModel.CancelEventHandler(this.CmMachinesBeforePopup);
            // 
            // miPatchScanWith
            // 
            resources.ApplyResources(this.miPatchScanWith, "miPatchScanWith");
            this.miPatchScanWith.Id = 0;
            this.miPatchScanWith.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.miScanSecurityPatch),
            new DevExpress.XtraBars.LinkPersistInfo(this.miScanAllPatches)});
            this.miPatchScanWith.Name = "miPatchScanWith";
            this.miPatchScanWith.GetItemData += new System.EventHandler(this.MiPatchScanWithGetItemData);
            // 
            // miScanSecurityPatch
            // 
            resources.ApplyResources(this.miScanSecurityPatch, "miScanSecurityPatch");
            this.miScanSecurityPatch.Id = 1;
            this.miScanSecurityPatch.Name = "miScanSecurityPatch";
            this.miScanSecurityPatch.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.MiScanSecurityPatchClick);
            // 
            // miScanAllPatches
            // 
            resources.ApplyResources(this.miScanAllPatches, "miScanAllPatches");
            this.miScanAllPatches.Id = 2;
            this.miScanAllPatches.Name = "miScanAllPatches";
            this.miScanAllPatches.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.MiScanAllPatchesClick);
            // 
            // miAssetScanWith
            // 
            resources.ApplyResources(this.miAssetScanWith, "miAssetScanWith");
            this.miAssetScanWith.Id = 3;
            this.miAssetScanWith.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.miAssetScan)});
            this.miAssetScanWith.Name = "miAssetScanWith";
            this.miAssetScanWith.GetItemData += new System.EventHandler(this.MiAssetScanWithGetItemData);
            // 
            // miAssetScan
            // 
            resources.ApplyResources(this.miAssetScan, "miAssetScan");
            this.miAssetScan.Id = 4;
            this.miAssetScan.Name = "miAssetScan";
            this.miAssetScan.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.MiFullAssetScan);
            // 
            // miMachineRdp
            // 
            resources.ApplyResources(this.miMachineRdp, "miMachineRdp");
            this.miMachineRdp.Id = 5;
            this.miMachineRdp.Name = "miMachineRdp";
            this.miMachineRdp.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.MiMachineRdpClick);
            // 
            // miStandAlonePowerStatusScan
            // 
            resources.ApplyResources(this.miStandAlonePowerStatusScan, "miStandAlonePowerStatusScan");
            this.miStandAlonePowerStatusScan.Id = 25;
            this.miStandAlonePowerStatusScan.Name = "miStandAlonePowerStatusScan";
            this.miStandAlonePowerStatusScan.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.MiStandAlonePowerStatusScanClick);
            // 
            // miPower
            // 
            resources.ApplyResources(this.miPower, "miPower");
            this.miPower.Id = 6;
            this.miPower.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.miPowerRestart),
            new DevExpress.XtraBars.LinkPersistInfo(this.miPowerShutdown),
            new DevExpress.XtraBars.LinkPersistInfo(this.miPowerWakeOnLan),
            new DevExpress.XtraBars.LinkPersistInfo(this.miPowerStatusScan),
            new DevExpress.XtraBars.LinkPersistInfo(this.miPowerStateStandard, true)});
            this.miPower.Name = "miPower";
            this.miPower.GetItemData += new System.EventHandler(this.MiPowerGetItemData);
            // 
            // miPowerRestart
            // 
            resources.ApplyResources(this.miPowerRestart, "miPowerRestart");
            this.miPowerRestart.Id = 7;
            this.miPowerRestart.Name = "miPowerRestart";
            this.miPowerRestart.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.MiPowerRestartClick);
            // 
            // miPowerShutdown
            // 
            resources.ApplyResources(this.miPowerShutdown, "miPowerShutdown");
            this.miPowerShutdown.Id = 8;
            this.miPowerShutdown.Name = "miPowerShutdown";
            this.miPowerShutdown.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.MiPowerShutdownClick);
            // 
            // miPowerWakeOnLan
            // 
            resources.ApplyResources(this.miPowerWakeOnLan, "miPowerWakeOnLan");
            this.miPowerWakeOnLan.Id = 9;
            this.miPowerWakeOnLan.Name = "miPowerWakeOnLan";
            this.miPowerWakeOnLan.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.MiPowerWakeOnLanClick);
            // 
            // miPowerStatusScan
            // 
            resources.ApplyResources(this.miPowerStatusScan, "miPowerStatusScan");
            this.miPowerStatusScan.Id = 10;
            this.miPowerStatusScan.Name = "miPowerStatusScan";
            this.miPowerStatusScan.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.MiPowerStatusScanClick);
            // 
            // miPowerStateStandard
            // 
            resources.ApplyResources(this.miPowerStateStandard, "miPowerStateStandard");
            this.miPowerStateStandard.Id = 11;
            this.miPowerStateStandard.Name = "miPowerStateStandard";
            this.miPowerStateStandard.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.MiPowerStateStandardClick);
            // 
            // miCalmeRios
            // 
            resources.ApplyResources(this.miCalmeRios, "miCalmeRios");
            this.miCalmeRios.Id = 13;
            this.miCalmeRios.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.miCalmeRiosOpenPrompt),
            new DevExpress.XtraBars.LinkPersistInfo(this.miCalmeRiosRunScript)});
            this.miCalmeRios.Name = "miCalmeRios";
            // 
            // miCalmeRiosOpenPrompt
            // 
            resources.ApplyResources(this.miCalmeRiosOpenPrompt, "miCalmeRiosOpenPrompt");
            this.miCalmeRiosOpenPrompt.Id = 14;
            this.miCalmeRiosOpenPrompt.Name = "miCalmeRiosOpenPrompt";
            this.miCalmeRiosOpenPrompt.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.MiCalmeRiosOpenPromptClick);
            // 
            // miCalmeRiosRunScript
            // 
            resources.ApplyResources(this.miCalmeRiosRunScript, "miCalmeRiosRunScript");
            this.miCalmeRiosRunScript.Id = 15;
            this.miCalmeRiosRunScript.Name = "miCalmeRiosRunScript";
            this.miCalmeRiosRunScript.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.MiCalmeRiosRunScriptClick);
            // 
            // miAddToMachineGroup
            // 
            resources.ApplyResources(this.miAddToMachineGroup, "miAddToMachineGroup");
            this.miAddToMachineGroup.Id = 17;
            this.miAddToMachineGroup.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.miNewMachineGroup),
            new DevExpress.XtraBars.LinkPersistInfo(this.miTestMachines)});
            this.miAddToMachineGroup.Name = "miAddToMachineGroup";
            this.miAddToMachineGroup.GetItemData += new System.EventHandler(this.MiAddToMachineGroupGetItemData);
            // 
            // miNewMachineGroup
            // 
            resources.ApplyResources(this.miNewMachineGroup, "miNewMachineGroup");
            this.miNewMachineGroup.Id = 18;
            this.miNewMachineGroup.Name = "miNewMachineGroup";
            this.miNewMachineGroup.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.MiNewMachineGroupClick);
            // 
            // miTestMachines
            // 
            resources.ApplyResources(this.miTestMachines, "miTestMachines");
            this.miTestMachines.Id = 19;
            this.miTestMachines.Name = "miTestMachines";
            this.miTestMachines.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.MiMachineGroupAddToTestMachines);
            // 
            // miMachineProperties
            // 
            resources.ApplyResources(this.miMachineProperties, "miMachineProperties");
            this.miMachineProperties.Id = 20;
            this.miMachineProperties.Name = "miMachineProperties";
            this.miMachineProperties.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.MiMachinePropertiesClick);
            // 
            // miAgent
            // 
            resources.ApplyResources(this.miAgent, "miAgent");
            this.miAgent.Id = 21;
            this.miAgent.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.miAgentInstall)});
            this.miAgent.Name = "miAgent";
            // 
            // miAgentInstall
            // 
            resources.ApplyResources(this.miAgentInstall, "miAgentInstall");
            this.miAgentInstall.Id = 23;
            this.miAgentInstall.Name = "miAgentInstall";
            this.miAgentInstall.GetItemData += new System.EventHandler(this.MiAgentInstallGetItemData);
            // 
            // miMachinesExportSelected
            // 
            resources.ApplyResources(this.miMachinesExportSelected, "miMachinesExportSelected");
            this.miMachinesExportSelected.Id = 24;
            this.miMachinesExportSelected.Name = "miMachinesExportSelected";
            this.miMachinesExportSelected.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.MiMachinesExportSelectedClick);
            // 
            // bm
            // 
            this.bm.DockControls.Add(this.barDockControlTop);
            this.bm.DockControls.Add(this.barDockControlBottom);
            this.bm.DockControls.Add(this.barDockControlLeft);
            this.bm.DockControls.Add(this.barDockControlRight);
            this.bm.Form = this;
            this.bm.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.miPatchScanWith,
            this.miScanSecurityPatch,
            this.miScanAllPatches,
            this.miAssetScanWith,
            this.miAssetScan,
            this.miMachineRdp,
            this.miPower,
            this.miPowerRestart,
            this.miPowerShutdown,
            this.miPowerWakeOnLan,
            this.miPowerStatusScan,
            this.miPowerStateStandard,
            this.miCalmeRios,
            this.miCalmeRiosOpenPrompt,
            this.miCalmeRiosRunScript,
            this.miAddToMachineGroup,
            this.miNewMachineGroup,
            this.miTestMachines,
            this.miMachineProperties,
            this.miAgent,
            this.miAgentInstall,
            this.miMachinesExportSelected,
            this.miStandAlonePowerStatusScan});
            this.bm.MaxItemId = 26;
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
            // PowerStatusScanSummaryView
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlScan);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "PowerStatusScanSummaryView";
            ((System.ComponentModel.ISupportInitialize)(this.pnlScan)).EndInit();
            this.pnlScan.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.root)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLblNoMachinesWarning)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcUxMachines)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLnkViewErrors)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLblDate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLblScannedBy)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLblConsole)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmMachines)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bm)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private PowerStatusScanView uxMachines;
        private MELRERO.UI.UserControls.STLabel lblNoMachinesWarning;
        private MELRERO.UI.UserControls.STLabel lblDate;
        private MELRERO.UI.UserControls.STLabel lblScannedBy;
        private MELRERO.UI.UserControls.STLabel lblConsole;
        private MELRERO.UI.UserControls.STLayoutControl pnlScan;
        private UI.UserControls.STLayoutControlGroup root;
        private DevExpress.XtraLayout.LayoutControlItem lcLblNoMachinesWarning;
        private DevExpress.XtraLayout.LayoutControlItem lcLblDate;
        private DevExpress.XtraLayout.LayoutControlItem lcLblScannedBy;
        private DevExpress.XtraLayout.LayoutControlItem lcLblConsole;
        private DevExpress.XtraLayout.LayoutControlItem lcUxMachines;
        private DevExpress.XtraBars.PopupMenu cmMachines;
        private DevExpress.XtraBars.BarSubItem miPatchScanWith;
        private DevExpress.XtraBars.BarButtonItem miScanSecurityPatch;
        private DevExpress.XtraBars.BarButtonItem miScanAllPatches;
        private DevExpress.XtraBars.BarSubItem miAssetScanWith;
        private DevExpress.XtraBars.BarButtonItem miAssetScan;
        private DevExpress.XtraBars.BarButtonItem miMachineRdp;
        private DevExpress.XtraBars.BarSubItem miPower;
        private DevExpress.XtraBars.BarButtonItem miPowerRestart;
        private DevExpress.XtraBars.BarButtonItem miPowerShutdown;
        private DevExpress.XtraBars.BarButtonItem miPowerWakeOnLan;
        private DevExpress.XtraBars.BarButtonItem miPowerStatusScan;
        private DevExpress.XtraBars.BarButtonItem miPowerStateStandard;
        private DevExpress.XtraBars.BarSubItem miCalmeRios;
        private DevExpress.XtraBars.BarButtonItem miCalmeRiosOpenPrompt;
        private DevExpress.XtraBars.BarButtonItem miCalmeRiosRunScript;
        private DevExpress.XtraBars.BarSubItem miAddToMachineGroup;
        private DevExpress.XtraBars.BarButtonItem miNewMachineGroup;
        private DevExpress.XtraBars.BarButtonItem miTestMachines;
        private DevExpress.XtraBars.BarButtonItem miMachineProperties;
        private UI.UserControls.STBarManager bm;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.BarSubItem miAgent;
        private DevExpress.XtraBars.BarSubItem miAgentInstall;
        private DevExpress.XtraBars.BarButtonItem miMachinesExportSelected;
        private DevExpress.XtraBars.BarButtonItem miStandAlonePowerStatusScan;
        private MELRERO.UI.UserControls.STSimpleButton lnkViewErrors;
        private DevExpress.XtraLayout.LayoutControlItem lcLnkViewErrors;
    }
}
