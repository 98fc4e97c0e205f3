namespace MELRERO.Protect.Forms
{
    internal sealed partial class ScheduledDatabaseMaintenance
    {
        private System.ComponentModel.IContainer components = null;

        #region Component Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ScheduledDatabaseMaintenance));
            spinner = new MELRERO.UI.UserControls.WhiteoutSpinner();
            helpProvider = new System.Windows.Forms.HelpProvider();
            chkEnableCalmeRiosMax = new MELRERO.UI.UserControls.STCheckBox();
            pnlResults = new MELRERO.UI.UserControls.STLayoutControl();
            btnHelp = new MELRERO.UI.UserControls.STHelpButton();
            btnRunNow = new MELRERO.UI.UserControls.STSimpleButton();
            dtpTime = new MELRERO.UI.UserControls.STTimeEdit();
            btnBrowsePath = new MELRERO.UI.UserControls.STSimpleButton();
            cmbDay = new MELRERO.UI.UserControls.STComboBox();
            btnTakeOwnership = new MELRERO.UI.UserControls.STSimpleButton();
            chkEnable = new MELRERO.UI.UserControls.STCheckBox();
            numHypervisorScanDays = new MELRERO.UI.UserControls.STNumericUpDown();
            lblOwningConsole = new MELRERO.UI.UserControls.STLabel();
            txtSqlBackupPath = new MELRERO.UI.UserControls.STTextBox();
            chkSqlBackup = new MELRERO.UI.UserControls.STCheckBox();
            chkEnableHypervisorScanAge = new MELRERO.UI.UserControls.STCheckBox();
            chkSqlRebuildIndexes = new MELRERO.UI.UserControls.STCheckBox();
            numEventHistoryDays = new MELRERO.UI.UserControls.STNumericUpDown();
            numCalmeRiosDays = new MELRERO.UI.UserControls.STNumericUpDown();
            chkEnableEventHistoryAge = new MELRERO.UI.UserControls.STCheckBox();
            chkEnableCalmeRiosAge = new MELRERO.UI.UserControls.STCheckBox();
            chkEnableAssetAge = new MELRERO.UI.UserControls.STCheckBox();
            chkEnablePatchAge = new MELRERO.UI.UserControls.STCheckBox();
            numAssetScanDays = new MELRERO.UI.UserControls.STNumericUpDown();
            numPatchScanDays = new MELRERO.UI.UserControls.STNumericUpDown();
            numMaxAssetScans = new MELRERO.UI.UserControls.STNumericUpDown();
            chkEnableAssetMax = new MELRERO.UI.UserControls.STCheckBox();
            numMaxPatchScans = new MELRERO.UI.UserControls.STNumericUpDown();
            chkEnablePatchMax = new MELRERO.UI.UserControls.STCheckBox();
            numMaxCalmeRios = new MELRERO.UI.UserControls.STNumericUpDown();
            grpResults = new MELRERO.UI.UserControls.STLayoutControlGroup();
            grpSql = new MELRERO.UI.UserControls.STLayoutControlGroup();
            layoutControlItem4 = new DevExpress.XtraLayout.LayoutControlItem();
            layoutControlItem5 = new DevExpress.XtraLayout.LayoutControlItem();
            lcBrowse = new DevExpress.XtraLayout.LayoutControlItem();
            layoutControlItem6 = new DevExpress.XtraLayout.LayoutControlItem();
            grpOwner = new MELRERO.UI.UserControls.STLayoutControlGroup();
            lcOwningConsole = new DevExpress.XtraLayout.LayoutControlItem();
            lcTakeOwnership = new DevExpress.XtraLayout.LayoutControlItem();
            layoutControlItem10 = new DevExpress.XtraLayout.LayoutControlItem();
            layoutControlGroup2 = new MELRERO.UI.UserControls.STLayoutControlGroup();
            grpAge = new MELRERO.UI.UserControls.STLayoutControlGroup();
            lcChkEnablePatchAge = new DevExpress.XtraLayout.LayoutControlItem();
            lcNumPatchScanDays = new DevExpress.XtraLayout.LayoutControlItem();
            lcChkEnableAssetAge = new DevExpress.XtraLayout.LayoutControlItem();
            lcNumAssetScanDays = new DevExpress.XtraLayout.LayoutControlItem();
            lcChkEnableCalmeRiosAge = new DevExpress.XtraLayout.LayoutControlItem();
            lcNumCalmeRiosDays = new DevExpress.XtraLayout.LayoutControlItem();
            lcChkEnableEventHistoryAge = new DevExpress.XtraLayout.LayoutControlItem();
            lcNumEventHistoryDays = new DevExpress.XtraLayout.LayoutControlItem();
            lcChkEnableHypervisorScanAge = new DevExpress.XtraLayout.LayoutControlItem();
            lcNumHypervisorScanDays = new DevExpress.XtraLayout.LayoutControlItem();
            grpMaxResults = new MELRERO.UI.UserControls.STLayoutControlGroup();
            lcNumMaxCalmeRios = new DevExpress.XtraLayout.LayoutControlItem();
            lcChkEnableCalmeRiosMax = new DevExpress.XtraLayout.LayoutControlItem();
            lcChkEnableAssetMax = new DevExpress.XtraLayout.LayoutControlItem();
            lcNumMaxAssetScans = new DevExpress.XtraLayout.LayoutControlItem();
            layoutControlItem14 = new DevExpress.XtraLayout.LayoutControlItem();
            lcChkEnablePatchMaxAge = new DevExpress.XtraLayout.LayoutControlItem();
            emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            layoutControlGroup3 = new MELRERO.UI.UserControls.STLayoutControlGroup();
            lcDay = new DevExpress.XtraLayout.LayoutControlItem();
            layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            lcTime = new DevExpress.XtraLayout.LayoutControlItem();
            lcHelp = new DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)(chkEnableCalmeRiosMax.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(pnlResults)).BeginInit();
            pnlResults.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(dtpTime.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(cmbDay.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(chkEnable.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(numHypervisorScanDays.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(txtSqlBackupPath.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(chkSqlBackup.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(chkEnableHypervisorScanAge.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(chkSqlRebuildIndexes.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(numEventHistoryDays.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(numCalmeRiosDays.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(chkEnableEventHistoryAge.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(chkEnableCalmeRiosAge.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(chkEnableAssetAge.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(chkEnablePatchAge.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(numAssetScanDays.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(numPatchScanDays.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(numMaxAssetScans.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(chkEnableAssetMax.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(numMaxPatchScans.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(chkEnablePatchMax.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(numMaxCalmeRios.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(grpResults)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(grpSql)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItem4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItem5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(lcBrowse)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItem6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(grpOwner)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(lcOwningConsole)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(lcTakeOwnership)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItem10)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlGroup2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(grpAge)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(lcChkEnablePatchAge)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(lcNumPatchScanDays)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(lcChkEnableAssetAge)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(lcNumAssetScanDays)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(lcChkEnableCalmeRiosAge)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(lcNumCalmeRiosDays)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(lcChkEnableEventHistoryAge)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(lcNumEventHistoryDays)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(lcChkEnableHypervisorScanAge)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(lcNumHypervisorScanDays)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(grpMaxResults)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(lcNumMaxCalmeRios)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(lcChkEnableCalmeRiosMax)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(lcChkEnableAssetMax)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(lcNumMaxAssetScans)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItem14)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(lcChkEnablePatchMaxAge)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(emptySpaceItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlGroup3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(lcDay)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(lcTime)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(lcHelp)).BeginInit();
            SuspendLayout();
            // 
            // spinner
            // 
            resources.ApplyResources(spinner, "spinner");
            spinner.Name = "spinner";
            // 
            // chkEnableCalmeRiosMax
            // 
            chkEnableCalmeRiosMax.AutoSizeInLayoutControl = true;
            resources.ApplyResources(chkEnableCalmeRiosMax, "chkEnableCalmeRiosMax");
            chkEnableCalmeRiosMax.Name = "chkEnableCalmeRiosMax";
            chkEnableCalmeRiosMax.Properties.AccessibleRole = System.Windows.Forms.AccessibleRole.CheckButton;
            chkEnableCalmeRiosMax.Properties.Caption = resources.GetString("chkEnableCalmeRiosMax.Properties.Caption");
            helpProvider.SetShowHelp(chkEnableCalmeRiosMax, ((bool)(resources.GetObject("chkEnableCalmeRiosMax.ShowHelp"))));
            chkEnableCalmeRiosMax.StyleController = pnlResults;
            chkEnableCalmeRiosMax.CheckedChanged += new System.EventHandler(ChkEnableCalmeRiosMaxCheckedChanged);
            // 
            // pnlResults
            // 
            pnlResults.AllowCustomization = false;
            pnlResults.Controls.Add(btnHelp);
            pnlResults.Controls.Add(btnRunNow);
            pnlResults.Controls.Add(dtpTime);
            pnlResults.Controls.Add(btnBrowsePath);
            pnlResults.Controls.Add(cmbDay);
            pnlResults.Controls.Add(btnTakeOwnership);
            pnlResults.Controls.Add(chkEnable);
            pnlResults.Controls.Add(numHypervisorScanDays);
            pnlResults.Controls.Add(lblOwningConsole);
            pnlResults.Controls.Add(txtSqlBackupPath);
            pnlResults.Controls.Add(chkSqlBackup);
            pnlResults.Controls.Add(chkEnableHypervisorScanAge);
            pnlResults.Controls.Add(chkSqlRebuildIndexes);
            pnlResults.Controls.Add(numEventHistoryDays);
            pnlResults.Controls.Add(numCalmeRiosDays);
            pnlResults.Controls.Add(chkEnableEventHistoryAge);
            pnlResults.Controls.Add(chkEnableCalmeRiosAge);
            pnlResults.Controls.Add(chkEnableAssetAge);
            pnlResults.Controls.Add(chkEnablePatchAge);
            pnlResults.Controls.Add(numAssetScanDays);
            pnlResults.Controls.Add(numPatchScanDays);
            pnlResults.Controls.Add(numMaxAssetScans);
            pnlResults.Controls.Add(chkEnableAssetMax);
            pnlResults.Controls.Add(numMaxPatchScans);
            pnlResults.Controls.Add(chkEnablePatchMax);
            pnlResults.Controls.Add(numMaxCalmeRios);
            pnlResults.Controls.Add(chkEnableCalmeRiosMax);
            resources.ApplyResources(pnlResults, "pnlResults");
            pnlResults.Name = "pnlResults";
            pnlResults.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(1104, 256, 250, 350);
            pnlResults.Root = grpResults;
            helpProvider.SetShowHelp(pnlResults, ((bool)(resources.GetObject("pnlResults.ShowHelp"))));
            // 
            // btnHelp
            // 
            btnHelp.AllowFocus = false;
            resources.ApplyResources(btnHelp, "btnHelp");
            btnHelp.AutoWidthInLayoutControl = true;
            btnHelp.Name = "btnHelp";
            helpProvider.SetShowHelp(btnHelp, ((bool)(resources.GetObject("btnHelp.ShowHelp"))));
            btnHelp.StyleController = pnlResults;
            btnHelp.Click += new System.EventHandler(BtnHelpClick);
            // 
            // btnRunNow
            // 
            btnRunNow.AutoWidthInLayoutControl = true;
            resources.ApplyResources(btnRunNow, "btnRunNow");
            btnRunNow.Name = "btnRunNow";
            helpProvider.SetShowHelp(btnRunNow, ((bool)(resources.GetObject("btnRunNow.ShowHelp"))));
            btnRunNow.StyleController = pnlResults;
            btnRunNow.Click += new System.EventHandler(BtnSaveAndRunClick);
            // 
            // dtpTime
            // 
            resources.ApplyResources(dtpTime, "dtpTime");
            dtpTime.Name = "dtpTime";
            dtpTime.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            helpProvider.SetShowHelp(dtpTime, ((bool)(resources.GetObject("dtpTime.ShowHelp"))));
            dtpTime.StyleController = pnlResults;
            // 
            // btnBrowsePath
            // 
            btnBrowsePath.AutoWidthInLayoutControl = true;
            resources.ApplyResources(btnBrowsePath, "btnBrowsePath");
            btnBrowsePath.Name = "btnBrowsePath";
            helpProvider.SetShowHelp(btnBrowsePath, ((bool)(resources.GetObject("btnBrowsePath.ShowHelp"))));
            btnBrowsePath.StyleController = pnlResults;
            btnBrowsePath.Click += new System.EventHandler(BtnBrowsePathClick);
            // 
            // cmbDay
            // 
            resources.ApplyResources(cmbDay, "cmbDay");
            cmbDay.Name = "cmbDay";
            cmbDay.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            cmbDay.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cmbDay.Properties.Buttons"))))});
            cmbDay.Properties.PopupFormMinSize = new System.Drawing.Size(150, 40);
            cmbDay.Properties.PopupSizeable = true;
            cmbDay.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            helpProvider.SetShowHelp(cmbDay, ((bool)(resources.GetObject("cmbDay.ShowHelp"))));
            cmbDay.StyleController = pnlResults;
            // 
            // btnTakeOwnership
            // 
            btnTakeOwnership.AutoWidthInLayoutControl = true;
            resources.ApplyResources(btnTakeOwnership, "btnTakeOwnership");
            btnTakeOwnership.Name = "btnTakeOwnership";
            helpProvider.SetShowHelp(btnTakeOwnership, ((bool)(resources.GetObject("btnTakeOwnership.ShowHelp"))));
            btnTakeOwnership.StyleController = pnlResults;
            btnTakeOwnership.Click += new System.EventHandler(BtnTakeOverClick);
            // 
            // chkEnable
            // 
            resources.ApplyResources(chkEnable, "chkEnable");
            chkEnable.AutoSizeInLayoutControl = true;
            chkEnable.Name = "chkEnable";
            chkEnable.Properties.AccessibleRole = System.Windows.Forms.AccessibleRole.CheckButton;
            chkEnable.Properties.Caption = resources.GetString("chkEnable.Properties.Caption");
            helpProvider.SetShowHelp(chkEnable, ((bool)(resources.GetObject("chkEnable.ShowHelp"))));
            chkEnable.StyleController = pnlResults;
            chkEnable.CheckedChanged += new System.EventHandler(ChkEnableCheckedChanged);
            // 
            // numHypervisorScanDays
            // 
            resources.ApplyResources(numHypervisorScanDays, "numHypervisorScanDays");
            numHypervisorScanDays.Name = "numHypervisorScanDays";
            numHypervisorScanDays.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            numHypervisorScanDays.Properties.IsFloatValue = false;
            numHypervisorScanDays.Properties.Mask.EditMask = resources.GetString("numHypervisorScanDays.Properties.Mask.EditMask");
            numHypervisorScanDays.Properties.MaxValue = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            numHypervisorScanDays.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            helpProvider.SetShowHelp(numHypervisorScanDays, ((bool)(resources.GetObject("numHypervisorScanDays.ShowHelp"))));
            numHypervisorScanDays.StyleController = pnlResults;
            numHypervisorScanDays.Value = 1D;
            // 
            // lblOwningConsole
            // 
            resources.ApplyResources(lblOwningConsole, "lblOwningConsole");
            lblOwningConsole.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("lblOwningConsole.Appearance.FontStyleDelta")));
            lblOwningConsole.Appearance.Options.UseFont = true;
            lblOwningConsole.Name = "lblOwningConsole";
            helpProvider.SetShowHelp(lblOwningConsole, ((bool)(resources.GetObject("lblOwningConsole.ShowHelp"))));
            lblOwningConsole.StyleController = pnlResults;
            // 
            // txtSqlBackupPath
            // 
            resources.ApplyResources(txtSqlBackupPath, "txtSqlBackupPath");
            txtSqlBackupPath.MaxLength = 0;
            txtSqlBackupPath.Name = "txtSqlBackupPath";
            helpProvider.SetShowHelp(txtSqlBackupPath, ((bool)(resources.GetObject("txtSqlBackupPath.ShowHelp"))));
            txtSqlBackupPath.StyleController = pnlResults;
            txtSqlBackupPath.UseSystemPasswordChar = false;
            // 
            // chkSqlBackup
            // 
            chkSqlBackup.AutoSizeInLayoutControl = true;
            resources.ApplyResources(chkSqlBackup, "chkSqlBackup");
            chkSqlBackup.Name = "chkSqlBackup";
            chkSqlBackup.Properties.AccessibleRole = System.Windows.Forms.AccessibleRole.CheckButton;
            chkSqlBackup.Properties.Caption = resources.GetString("chkSqlBackup.Properties.Caption");
            helpProvider.SetShowHelp(chkSqlBackup, ((bool)(resources.GetObject("chkSqlBackup.ShowHelp"))));
            chkSqlBackup.StyleController = pnlResults;
            chkSqlBackup.CheckedChanged += new System.EventHandler(ChkSqlBackupCheckedChanged);
            // 
            // chkEnableHypervisorScanAge
            // 
            chkEnableHypervisorScanAge.AutoSizeInLayoutControl = true;
            resources.ApplyResources(chkEnableHypervisorScanAge, "chkEnableHypervisorScanAge");
            chkEnableHypervisorScanAge.Name = "chkEnableHypervisorScanAge";
            chkEnableHypervisorScanAge.Properties.AccessibleRole = System.Windows.Forms.AccessibleRole.CheckButton;
            chkEnableHypervisorScanAge.Properties.Caption = resources.GetString("chkEnableHypervisorScanAge.Properties.Caption");
            helpProvider.SetShowHelp(chkEnableHypervisorScanAge, ((bool)(resources.GetObject("chkEnableHypervisorScanAge.ShowHelp"))));
            chkEnableHypervisorScanAge.StyleController = pnlResults;
            chkEnableHypervisorScanAge.CheckedChanged += new System.EventHandler(ChkEnableHypervisorScanAgeCheckedChanged);
            // 
            // chkSqlRebuildIndexes
            // 
            chkSqlRebuildIndexes.AutoSizeInLayoutControl = true;
            resources.ApplyResources(chkSqlRebuildIndexes, "chkSqlRebuildIndexes");
            chkSqlRebuildIndexes.Name = "chkSqlRebuildIndexes";
            chkSqlRebuildIndexes.Properties.AccessibleRole = System.Windows.Forms.AccessibleRole.CheckButton;
            chkSqlRebuildIndexes.Properties.Caption = resources.GetString("chkSqlRebuildIndexes.Properties.Caption");
            helpProvider.SetShowHelp(chkSqlRebuildIndexes, ((bool)(resources.GetObject("chkSqlRebuildIndexes.ShowHelp"))));
            chkSqlRebuildIndexes.StyleController = pnlResults;
            // 
            // numEventHistoryDays
            // 
            resources.ApplyResources(numEventHistoryDays, "numEventHistoryDays");
            numEventHistoryDays.Name = "numEventHistoryDays";
            numEventHistoryDays.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            numEventHistoryDays.Properties.IsFloatValue = false;
            numEventHistoryDays.Properties.Mask.EditMask = resources.GetString("numEventHistoryDays.Properties.Mask.EditMask");
            numEventHistoryDays.Properties.MaxValue = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            numEventHistoryDays.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            helpProvider.SetShowHelp(numEventHistoryDays, ((bool)(resources.GetObject("numEventHistoryDays.ShowHelp"))));
            numEventHistoryDays.StyleController = pnlResults;
            numEventHistoryDays.Value = 60D;
            // 
            // numCalmeRiosDays
            // 
            resources.ApplyResources(numCalmeRiosDays, "numCalmeRiosDays");
            numCalmeRiosDays.Name = "numCalmeRiosDays";
            numCalmeRiosDays.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            numCalmeRiosDays.Properties.IsFloatValue = false;
            numCalmeRiosDays.Properties.Mask.EditMask = resources.GetString("numCalmeRiosDays.Properties.Mask.EditMask");
            numCalmeRiosDays.Properties.MaxValue = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            numCalmeRiosDays.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            helpProvider.SetShowHelp(numCalmeRiosDays, ((bool)(resources.GetObject("numCalmeRiosDays.ShowHelp"))));
            numCalmeRiosDays.StyleController = pnlResults;
            numCalmeRiosDays.Value = 1D;
            // 
            // chkEnableEventHistoryAge
            // 
            chkEnableEventHistoryAge.AutoSizeInLayoutControl = true;
            resources.ApplyResources(chkEnableEventHistoryAge, "chkEnableEventHistoryAge");
            chkEnableEventHistoryAge.Name = "chkEnableEventHistoryAge";
            chkEnableEventHistoryAge.Properties.AccessibleRole = System.Windows.Forms.AccessibleRole.CheckButton;
            chkEnableEventHistoryAge.Properties.Caption = resources.GetString("chkEnableEventHistoryAge.Properties.Caption");
            helpProvider.SetShowHelp(chkEnableEventHistoryAge, ((bool)(resources.GetObject("chkEnableEventHistoryAge.ShowHelp"))));
            chkEnableEventHistoryAge.StyleController = pnlResults;
            chkEnableEventHistoryAge.CheckedChanged += new System.EventHandler(ChkEnableEventHistoryAgeCheckedChanged);
            // 
            // chkEnableCalmeRiosAge
            // 
            chkEnableCalmeRiosAge.AutoSizeInLayoutControl = true;
            resources.ApplyResources(chkEnableCalmeRiosAge, "chkEnableCalmeRiosAge");
            chkEnableCalmeRiosAge.Name = "chkEnableCalmeRiosAge";
            chkEnableCalmeRiosAge.Properties.AccessibleRole = System.Windows.Forms.AccessibleRole.CheckButton;
            chkEnableCalmeRiosAge.Properties.Caption = resources.GetString("chkEnableCalmeRiosAge.Properties.Caption");
            helpProvider.SetShowHelp(chkEnableCalmeRiosAge, ((bool)(resources.GetObject("chkEnableCalmeRiosAge.ShowHelp"))));
            chkEnableCalmeRiosAge.StyleController = pnlResults;
            chkEnableCalmeRiosAge.CheckedChanged += new System.EventHandler(ChkEnableCalmeRiosAgeCheckedChanged);
            // 
            // chkEnableAssetAge
            // 
            chkEnableAssetAge.AutoSizeInLayoutControl = true;
            resources.ApplyResources(chkEnableAssetAge, "chkEnableAssetAge");
            chkEnableAssetAge.Name = "chkEnableAssetAge";
            chkEnableAssetAge.Properties.AccessibleRole = System.Windows.Forms.AccessibleRole.CheckButton;
            chkEnableAssetAge.Properties.Caption = resources.GetString("chkEnableAssetAge.Properties.Caption");
            helpProvider.SetShowHelp(chkEnableAssetAge, ((bool)(resources.GetObject("chkEnableAssetAge.ShowHelp"))));
            chkEnableAssetAge.StyleController = pnlResults;
            chkEnableAssetAge.CheckedChanged += new System.EventHandler(ChkEnableAssetAgeCheckedChanged);
            // 
            // chkEnablePatchAge
            // 
            chkEnablePatchAge.AutoSizeInLayoutControl = true;
            resources.ApplyResources(chkEnablePatchAge, "chkEnablePatchAge");
            chkEnablePatchAge.Name = "chkEnablePatchAge";
            chkEnablePatchAge.Properties.AccessibleRole = System.Windows.Forms.AccessibleRole.CheckButton;
            chkEnablePatchAge.Properties.Caption = resources.GetString("chkEnablePatchAge.Properties.Caption");
            helpProvider.SetShowHelp(chkEnablePatchAge, ((bool)(resources.GetObject("chkEnablePatchAge.ShowHelp"))));
            chkEnablePatchAge.StyleController = pnlResults;
            chkEnablePatchAge.CheckedChanged += new System.EventHandler(ChkEnablePatchAgeCheckedChanged);
            // 
            // numAssetScanDays
            // 
            resources.ApplyResources(numAssetScanDays, "numAssetScanDays");
            numAssetScanDays.Name = "numAssetScanDays";
            numAssetScanDays.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            numAssetScanDays.Properties.IsFloatValue = false;
            numAssetScanDays.Properties.Mask.EditMask = resources.GetString("numAssetScanDays.Properties.Mask.EditMask");
            numAssetScanDays.Properties.MaxValue = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            numAssetScanDays.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            helpProvider.SetShowHelp(numAssetScanDays, ((bool)(resources.GetObject("numAssetScanDays.ShowHelp"))));
            numAssetScanDays.StyleController = pnlResults;
            numAssetScanDays.Value = 1D;
            // 
            // numPatchScanDays
            // 
            resources.ApplyResources(numPatchScanDays, "numPatchScanDays");
            numPatchScanDays.Name = "numPatchScanDays";
            numPatchScanDays.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            numPatchScanDays.Properties.IsFloatValue = false;
            numPatchScanDays.Properties.Mask.EditMask = resources.GetString("numPatchScanDays.Properties.Mask.EditMask");
            numPatchScanDays.Properties.MaxValue = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            numPatchScanDays.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            helpProvider.SetShowHelp(numPatchScanDays, ((bool)(resources.GetObject("numPatchScanDays.ShowHelp"))));
            numPatchScanDays.StyleController = pnlResults;
            numPatchScanDays.Value = 1D;
            // 
            // numMaxAssetScans
            // 
            resources.ApplyResources(numMaxAssetScans, "numMaxAssetScans");
            numMaxAssetScans.Name = "numMaxAssetScans";
            numMaxAssetScans.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            numMaxAssetScans.Properties.IsFloatValue = false;
            numMaxAssetScans.Properties.Mask.EditMask = resources.GetString("numMaxAssetScans.Properties.Mask.EditMask");
            numMaxAssetScans.Properties.MaxValue = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            numMaxAssetScans.Properties.MinValue = new decimal(new int[] {
            10,
            0,
            0,
            0});
            helpProvider.SetShowHelp(numMaxAssetScans, ((bool)(resources.GetObject("numMaxAssetScans.ShowHelp"))));
            numMaxAssetScans.StyleController = pnlResults;
            numMaxAssetScans.Value = 10D;
            // 
            // chkEnableAssetMax
            // 
            chkEnableAssetMax.AutoSizeInLayoutControl = true;
            resources.ApplyResources(chkEnableAssetMax, "chkEnableAssetMax");
            chkEnableAssetMax.Name = "chkEnableAssetMax";
            chkEnableAssetMax.Properties.AccessibleRole = System.Windows.Forms.AccessibleRole.CheckButton;
            chkEnableAssetMax.Properties.Caption = resources.GetString("chkEnableAssetMax.Properties.Caption");
            helpProvider.SetShowHelp(chkEnableAssetMax, ((bool)(resources.GetObject("chkEnableAssetMax.ShowHelp"))));
            chkEnableAssetMax.StyleController = pnlResults;
            chkEnableAssetMax.CheckedChanged += new System.EventHandler(ChkEnableAssetMaxCheckedChanged);
            // 
            // numMaxPatchScans
            // 
            resources.ApplyResources(numMaxPatchScans, "numMaxPatchScans");
            numMaxPatchScans.Name = "numMaxPatchScans";
            numMaxPatchScans.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            numMaxPatchScans.Properties.IsFloatValue = false;
            numMaxPatchScans.Properties.Mask.EditMask = resources.GetString("numMaxPatchScans.Properties.Mask.EditMask");
            numMaxPatchScans.Properties.MaxValue = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            numMaxPatchScans.Properties.MinValue = new decimal(new int[] {
            10,
            0,
            0,
            0});
            helpProvider.SetShowHelp(numMaxPatchScans, ((bool)(resources.GetObject("numMaxPatchScans.ShowHelp"))));
            numMaxPatchScans.StyleController = pnlResults;
            numMaxPatchScans.Value = 10D;
            // 
            // chkEnablePatchMax
            // 
            chkEnablePatchMax.AutoSizeInLayoutControl = true;
            resources.ApplyResources(chkEnablePatchMax, "chkEnablePatchMax");
            chkEnablePatchMax.Name = "chkEnablePatchMax";
            chkEnablePatchMax.Properties.AccessibleRole = System.Windows.Forms.AccessibleRole.CheckButton;
            chkEnablePatchMax.Properties.Caption = resources.GetString("chkEnablePatchMax.Properties.Caption");
            helpProvider.SetShowHelp(chkEnablePatchMax, ((bool)(resources.GetObject("chkEnablePatchMax.ShowHelp"))));
            chkEnablePatchMax.StyleController = pnlResults;
            chkEnablePatchMax.CheckedChanged += new System.EventHandler(ChkEnablePatchMaxCheckedChanged);
            // 
            // numMaxCalmeRios
            // 
            resources.ApplyResources(numMaxCalmeRios, "numMaxCalmeRios");
            numMaxCalmeRios.Name = "numMaxCalmeRios";
            numMaxCalmeRios.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            numMaxCalmeRios.Properties.IsFloatValue = false;
            numMaxCalmeRios.Properties.Mask.EditMask = resources.GetString("numMaxCalmeRios.Properties.Mask.EditMask");
            numMaxCalmeRios.Properties.MaxValue = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            numMaxCalmeRios.Properties.MinValue = new decimal(new int[] {
            10,
            0,
            0,
            0});
            helpProvider.SetShowHelp(numMaxCalmeRios, ((bool)(resources.GetObject("numMaxCalmeRios.ShowHelp"))));
            numMaxCalmeRios.StyleController = pnlResults;
            numMaxCalmeRios.Value = 10D;
            // 
            // grpResults
            // 
            grpResults.AppearanceGroup.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("grpResults.AppearanceGroup.FontStyleDelta")));
            grpResults.AppearanceGroup.Options.UseFont = true;
            resources.ApplyResources(grpResults, "grpResults");
            grpResults.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            grpResults.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            grpSql,
            grpOwner,
            layoutControlGroup2,
            layoutControlGroup3});
            grpResults.Name = "Root";
            grpResults.Size = new System.Drawing.Size(737, 606);
            grpResults.TextVisible = false;
            // 
            // grpSql
            // 
            grpSql.AppearanceGroup.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("grpSql.AppearanceGroup.FontStyleDelta")));
            grpSql.AppearanceGroup.Options.UseFont = true;
            resources.ApplyResources(grpSql, "grpSql");
            grpSql.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            layoutControlItem4,
            layoutControlItem5,
            lcBrowse,
            layoutControlItem6});
            grpSql.Location = new System.Drawing.Point(0, 282);
            grpSql.Name = "grpSql";
            grpSql.Size = new System.Drawing.Size(717, 136);
            // 
            // layoutControlItem4
            // 
            layoutControlItem4.Control = chkSqlRebuildIndexes;
            layoutControlItem4.Location = new System.Drawing.Point(0, 0);
            layoutControlItem4.Name = "layoutControlItem4";
            layoutControlItem4.Size = new System.Drawing.Size(693, 24);
            layoutControlItem4.TextSize = new System.Drawing.Size(0, 0);
            layoutControlItem4.TextVisible = false;
            // 
            // layoutControlItem5
            // 
            layoutControlItem5.Control = chkSqlBackup;
            layoutControlItem5.Location = new System.Drawing.Point(0, 24);
            layoutControlItem5.Name = "layoutControlItem5";
            layoutControlItem5.Size = new System.Drawing.Size(693, 24);
            layoutControlItem5.TextSize = new System.Drawing.Size(0, 0);
            layoutControlItem5.TextVisible = false;
            // 
            // lcBrowse
            // 
            lcBrowse.ContentVertAlignment = DevExpress.Utils.VertAlignment.Bottom;
            lcBrowse.Control = btnBrowsePath;
            resources.ApplyResources(lcBrowse, "lcBrowse");
            lcBrowse.Location = new System.Drawing.Point(669, 48);
            lcBrowse.Name = "lcBrowse";
            lcBrowse.Size = new System.Drawing.Size(24, 42);
            lcBrowse.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.AutoSize;
            lcBrowse.TextSize = new System.Drawing.Size(0, 0);
            lcBrowse.TextToControlDistance = 0;
            lcBrowse.TextVisible = false;
            // 
            // layoutControlItem6
            // 
            layoutControlItem6.AppearanceItemCaption.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("layoutControlItem6.AppearanceItemCaption.FontStyleDelta")));
            layoutControlItem6.AppearanceItemCaption.Options.UseFont = true;
            layoutControlItem6.Control = txtSqlBackupPath;
            layoutControlItem6.Location = new System.Drawing.Point(0, 48);
            layoutControlItem6.Name = "layoutControlItem6";
            layoutControlItem6.Size = new System.Drawing.Size(669, 42);
            resources.ApplyResources(layoutControlItem6, "layoutControlItem6");
            layoutControlItem6.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.AutoSize;
            layoutControlItem6.TextLocation = DevExpress.Utils.Locations.Top;
            layoutControlItem6.TextSize = new System.Drawing.Size(456, 13);
            layoutControlItem6.TextToControlDistance = 5;
            // 
            // grpOwner
            // 
            resources.ApplyResources(grpOwner, "grpOwner");
            grpOwner.GroupBordersVisible = false;
            grpOwner.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            lcOwningConsole,
            lcTakeOwnership,
            layoutControlItem10});
            grpOwner.Location = new System.Drawing.Point(0, 418);
            grpOwner.Name = "grpOwner";
            grpOwner.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            grpOwner.Size = new System.Drawing.Size(717, 168);
            grpOwner.TextVisible = false;
            // 
            // lcOwningConsole
            // 
            lcOwningConsole.Control = lblOwningConsole;
            lcOwningConsole.Location = new System.Drawing.Point(0, 0);
            lcOwningConsole.Name = "lcOwningConsole";
            lcOwningConsole.Size = new System.Drawing.Size(717, 17);
            lcOwningConsole.TextSize = new System.Drawing.Size(0, 0);
            lcOwningConsole.TextVisible = false;
            // 
            // lcTakeOwnership
            // 
            lcTakeOwnership.Control = btnTakeOwnership;
            lcTakeOwnership.Location = new System.Drawing.Point(0, 17);
            lcTakeOwnership.Name = "lcTakeOwnership";
            lcTakeOwnership.Size = new System.Drawing.Size(93, 151);
            lcTakeOwnership.TextSize = new System.Drawing.Size(0, 0);
            lcTakeOwnership.TextVisible = false;
            // 
            // layoutControlItem10
            // 
            layoutControlItem10.Control = btnRunNow;
            layoutControlItem10.Location = new System.Drawing.Point(93, 17);
            layoutControlItem10.Name = "layoutControlItem10";
            layoutControlItem10.Size = new System.Drawing.Size(624, 151);
            layoutControlItem10.TextSize = new System.Drawing.Size(0, 0);
            layoutControlItem10.TextVisible = false;
            // 
            // layoutControlGroup2
            // 
            layoutControlGroup2.AppearanceGroup.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("layoutControlGroup2.AppearanceGroup.FontStyleDelta")));
            layoutControlGroup2.AppearanceGroup.Options.UseFont = true;
            resources.ApplyResources(layoutControlGroup2, "layoutControlGroup2");
            layoutControlGroup2.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            grpAge,
            grpMaxResults});
            layoutControlGroup2.Location = new System.Drawing.Point(0, 70);
            layoutControlGroup2.Name = "layoutControlGroup2";
            layoutControlGroup2.Size = new System.Drawing.Size(717, 212);
            // 
            // grpAge
            // 
            resources.ApplyResources(grpAge, "grpAge");
            grpAge.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            lcChkEnablePatchAge,
            lcNumPatchScanDays,
            lcChkEnableAssetAge,
            lcNumAssetScanDays,
            lcChkEnableCalmeRiosAge,
            lcNumCalmeRiosDays,
            lcChkEnableEventHistoryAge,
            lcNumEventHistoryDays,
            lcChkEnableHypervisorScanAge,
            lcNumHypervisorScanDays});
            grpAge.Location = new System.Drawing.Point(279, 0);
            grpAge.Name = "grpAge";
            grpAge.Size = new System.Drawing.Size(414, 166);
            // 
            // lcChkEnablePatchAge
            // 
            lcChkEnablePatchAge.Control = chkEnablePatchAge;
            lcChkEnablePatchAge.Location = new System.Drawing.Point(0, 0);
            lcChkEnablePatchAge.Name = "lcChkEnablePatchAge";
            lcChkEnablePatchAge.Size = new System.Drawing.Size(54, 24);
            lcChkEnablePatchAge.TextSize = new System.Drawing.Size(0, 0);
            lcChkEnablePatchAge.TextVisible = false;
            // 
            // lcNumPatchScanDays
            // 
            lcNumPatchScanDays.Control = numPatchScanDays;
            resources.ApplyResources(lcNumPatchScanDays, "lcNumPatchScanDays");
            lcNumPatchScanDays.Location = new System.Drawing.Point(54, 0);
            lcNumPatchScanDays.Name = "lcNumPatchScanDays";
            lcNumPatchScanDays.Size = new System.Drawing.Size(336, 24);
            lcNumPatchScanDays.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            lcNumPatchScanDays.TextSize = new System.Drawing.Size(0, 0);
            lcNumPatchScanDays.TextVisible = false;
            // 
            // lcChkEnableAssetAge
            // 
            lcChkEnableAssetAge.Control = chkEnableAssetAge;
            lcChkEnableAssetAge.Location = new System.Drawing.Point(0, 24);
            lcChkEnableAssetAge.Name = "lcChkEnableAssetAge";
            lcChkEnableAssetAge.Size = new System.Drawing.Size(54, 24);
            lcChkEnableAssetAge.TextSize = new System.Drawing.Size(0, 0);
            lcChkEnableAssetAge.TextVisible = false;
            // 
            // lcNumAssetScanDays
            // 
            lcNumAssetScanDays.Control = numAssetScanDays;
            resources.ApplyResources(lcNumAssetScanDays, "lcNumAssetScanDays");
            lcNumAssetScanDays.Location = new System.Drawing.Point(54, 24);
            lcNumAssetScanDays.Name = "lcNumAssetScanDays";
            lcNumAssetScanDays.Size = new System.Drawing.Size(336, 24);
            lcNumAssetScanDays.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            lcNumAssetScanDays.TextSize = new System.Drawing.Size(0, 0);
            lcNumAssetScanDays.TextVisible = false;
            // 
            // lcChkEnableCalmeRiosAge
            // 
            lcChkEnableCalmeRiosAge.Control = chkEnableCalmeRiosAge;
            lcChkEnableCalmeRiosAge.Location = new System.Drawing.Point(0, 48);
            lcChkEnableCalmeRiosAge.Name = "lcChkEnableCalmeRiosAge";
            lcChkEnableCalmeRiosAge.Size = new System.Drawing.Size(69, 24);
            lcChkEnableCalmeRiosAge.TextSize = new System.Drawing.Size(0, 0);
            lcChkEnableCalmeRiosAge.TextVisible = false;
            // 
            // lcNumCalmeRiosDays
            // 
            lcNumCalmeRiosDays.Control = numCalmeRiosDays;
            resources.ApplyResources(lcNumCalmeRiosDays, "lcNumCalmeRiosDays");
            lcNumCalmeRiosDays.Location = new System.Drawing.Point(69, 48);
            lcNumCalmeRiosDays.Name = "lcNumCalmeRiosDays";
            lcNumCalmeRiosDays.Size = new System.Drawing.Size(321, 24);
            lcNumCalmeRiosDays.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            lcNumCalmeRiosDays.TextSize = new System.Drawing.Size(0, 0);
            lcNumCalmeRiosDays.TextVisible = false;
            // 
            // lcChkEnableEventHistoryAge
            // 
            lcChkEnableEventHistoryAge.Control = chkEnableEventHistoryAge;
            lcChkEnableEventHistoryAge.Location = new System.Drawing.Point(0, 72);
            lcChkEnableEventHistoryAge.Name = "lcChkEnableEventHistoryAge";
            lcChkEnableEventHistoryAge.Size = new System.Drawing.Size(91, 24);
            lcChkEnableEventHistoryAge.TextSize = new System.Drawing.Size(0, 0);
            lcChkEnableEventHistoryAge.TextVisible = false;
            // 
            // lcNumEventHistoryDays
            // 
            lcNumEventHistoryDays.Control = numEventHistoryDays;
            resources.ApplyResources(lcNumEventHistoryDays, "lcNumEventHistoryDays");
            lcNumEventHistoryDays.Location = new System.Drawing.Point(91, 72);
            lcNumEventHistoryDays.Name = "lcNumEventHistoryDays";
            lcNumEventHistoryDays.Size = new System.Drawing.Size(299, 24);
            lcNumEventHistoryDays.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            lcNumEventHistoryDays.TextSize = new System.Drawing.Size(0, 0);
            lcNumEventHistoryDays.TextVisible = false;
            // 
            // lcChkEnableHypervisorScanAge
            // 
            lcChkEnableHypervisorScanAge.Control = chkEnableHypervisorScanAge;
            lcChkEnableHypervisorScanAge.Location = new System.Drawing.Point(0, 96);
            lcChkEnableHypervisorScanAge.Name = "lcChkEnableHypervisorScanAge";
            lcChkEnableHypervisorScanAge.Size = new System.Drawing.Size(109, 24);
            lcChkEnableHypervisorScanAge.TextSize = new System.Drawing.Size(0, 0);
            lcChkEnableHypervisorScanAge.TextVisible = false;
            // 
            // lcNumHypervisorScanDays
            // 
            lcNumHypervisorScanDays.Control = numHypervisorScanDays;
            resources.ApplyResources(lcNumHypervisorScanDays, "lcNumHypervisorScanDays");
            lcNumHypervisorScanDays.Location = new System.Drawing.Point(109, 96);
            lcNumHypervisorScanDays.Name = "lcNumHypervisorScanDays";
            lcNumHypervisorScanDays.Size = new System.Drawing.Size(281, 24);
            lcNumHypervisorScanDays.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            lcNumHypervisorScanDays.TextSize = new System.Drawing.Size(0, 0);
            lcNumHypervisorScanDays.TextVisible = false;
            // 
            // grpMaxResults
            // 
            resources.ApplyResources(grpMaxResults, "grpMaxResults");
            grpMaxResults.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            lcNumMaxCalmeRios,
            lcChkEnableCalmeRiosMax,
            lcChkEnableAssetMax,
            lcNumMaxAssetScans,
            layoutControlItem14,
            lcChkEnablePatchMaxAge,
            emptySpaceItem1});
            grpMaxResults.Location = new System.Drawing.Point(0, 0);
            grpMaxResults.Name = "grpMaxResults";
            grpMaxResults.Size = new System.Drawing.Size(279, 166);
            // 
            // lcNumMaxCalmeRios
            // 
            lcNumMaxCalmeRios.Control = numMaxCalmeRios;
            lcNumMaxCalmeRios.Location = new System.Drawing.Point(69, 48);
            lcNumMaxCalmeRios.Name = "lcNumMaxCalmeRios";
            lcNumMaxCalmeRios.Size = new System.Drawing.Size(176, 72);
            lcNumMaxCalmeRios.TextSize = new System.Drawing.Size(0, 0);
            lcNumMaxCalmeRios.TextVisible = false;
            // 
            // lcChkEnableCalmeRiosMax
            // 
            lcChkEnableCalmeRiosMax.Control = chkEnableCalmeRiosMax;
            lcChkEnableCalmeRiosMax.Location = new System.Drawing.Point(0, 48);
            lcChkEnableCalmeRiosMax.Name = "lcChkEnableCalmeRiosMax";
            lcChkEnableCalmeRiosMax.Size = new System.Drawing.Size(69, 72);
            lcChkEnableCalmeRiosMax.TextSize = new System.Drawing.Size(0, 0);
            lcChkEnableCalmeRiosMax.TextVisible = false;
            // 
            // lcChkEnableAssetMax
            // 
            lcChkEnableAssetMax.Control = chkEnableAssetMax;
            lcChkEnableAssetMax.Location = new System.Drawing.Point(0, 24);
            lcChkEnableAssetMax.Name = "lcChkEnableAssetMax";
            lcChkEnableAssetMax.Size = new System.Drawing.Size(54, 24);
            lcChkEnableAssetMax.TextSize = new System.Drawing.Size(0, 0);
            lcChkEnableAssetMax.TextVisible = false;
            // 
            // lcNumMaxAssetScans
            // 
            lcNumMaxAssetScans.Control = numMaxAssetScans;
            lcNumMaxAssetScans.Location = new System.Drawing.Point(54, 24);
            lcNumMaxAssetScans.Name = "lcNumMaxAssetScans";
            lcNumMaxAssetScans.Size = new System.Drawing.Size(191, 24);
            lcNumMaxAssetScans.TextSize = new System.Drawing.Size(0, 0);
            lcNumMaxAssetScans.TextVisible = false;
            // 
            // layoutControlItem14
            // 
            layoutControlItem14.Control = numMaxPatchScans;
            layoutControlItem14.Location = new System.Drawing.Point(141, 0);
            layoutControlItem14.Name = "layoutControlItem14";
            layoutControlItem14.Size = new System.Drawing.Size(104, 24);
            layoutControlItem14.TextSize = new System.Drawing.Size(0, 0);
            layoutControlItem14.TextVisible = false;
            // 
            // lcChkEnablePatchMaxAge
            // 
            lcChkEnablePatchMaxAge.Control = chkEnablePatchMax;
            lcChkEnablePatchMaxAge.Location = new System.Drawing.Point(0, 0);
            lcChkEnablePatchMaxAge.Name = "lcChkEnablePatchMaxAge";
            lcChkEnablePatchMaxAge.Size = new System.Drawing.Size(141, 24);
            lcChkEnablePatchMaxAge.TextSize = new System.Drawing.Size(0, 0);
            lcChkEnablePatchMaxAge.TextVisible = false;
            // 
            // emptySpaceItem1
            // 
            emptySpaceItem1.AllowHotTrack = false;
            emptySpaceItem1.Location = new System.Drawing.Point(245, 0);
            emptySpaceItem1.Name = "emptySpaceItem1";
            emptySpaceItem1.Size = new System.Drawing.Size(10, 120);
            emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlGroup3
            // 
            resources.ApplyResources(layoutControlGroup3, "layoutControlGroup3");
            layoutControlGroup3.GroupBordersVisible = false;
            layoutControlGroup3.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            lcDay,
            layoutControlItem1,
            lcTime,
            lcHelp});
            layoutControlGroup3.Location = new System.Drawing.Point(0, 0);
            layoutControlGroup3.Name = "layoutControlGroup3";
            layoutControlGroup3.Size = new System.Drawing.Size(717, 70);
            layoutControlGroup3.TextVisible = false;
            // 
            // lcDay
            // 
            lcDay.BestFitWeight = 10;
            lcDay.Control = cmbDay;
            lcDay.Location = new System.Drawing.Point(0, 28);
            lcDay.Name = "lcDay";
            lcDay.Size = new System.Drawing.Size(154, 42);
            resources.ApplyResources(lcDay, "lcDay");
            lcDay.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.AutoSize;
            lcDay.TextLocation = DevExpress.Utils.Locations.Top;
            lcDay.TextSize = new System.Drawing.Size(23, 13);
            lcDay.TextToControlDistance = 5;
            // 
            // layoutControlItem1
            // 
            layoutControlItem1.Control = chkEnable;
            layoutControlItem1.Location = new System.Drawing.Point(0, 0);
            layoutControlItem1.Name = "layoutControlItem1";
            layoutControlItem1.Size = new System.Drawing.Size(207, 28);
            layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
            layoutControlItem1.TextVisible = false;
            // 
            // lcTime
            // 
            lcTime.BestFitWeight = 10;
            lcTime.Control = dtpTime;
            lcTime.Location = new System.Drawing.Point(154, 28);
            lcTime.Name = "lcTime";
            lcTime.Size = new System.Drawing.Size(563, 42);
            resources.ApplyResources(lcTime, "lcTime");
            lcTime.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.AutoSize;
            lcTime.TextLocation = DevExpress.Utils.Locations.Top;
            lcTime.TextSize = new System.Drawing.Size(26, 13);
            lcTime.TextToControlDistance = 5;
            // 
            // lcHelp
            // 
            lcHelp.BestFitWeight = 10000;
            lcHelp.ContentHorzAlignment = DevExpress.Utils.HorzAlignment.Far;
            lcHelp.ContentVertAlignment = DevExpress.Utils.VertAlignment.Top;
            lcHelp.Control = btnHelp;
            resources.ApplyResources(lcHelp, "lcHelp");
            lcHelp.Location = new System.Drawing.Point(207, 0);
            lcHelp.Name = "lcHelp";
            lcHelp.Size = new System.Drawing.Size(510, 28);
            lcHelp.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.AutoSize;
            lcHelp.TextSize = new System.Drawing.Size(0, 0);
            lcHelp.TextToControlDistance = 0;
            lcHelp.TextVisible = false;
            // 
            // ScheduledDatabaseMaintenance
            // 
            resources.ApplyResources(this, "$this");
            Controls.Add(pnlResults);
            Controls.Add(spinner);
            Name = "ScheduledDatabaseMaintenance";
            helpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            ((System.ComponentModel.ISupportInitialize)(chkEnableCalmeRiosMax.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(pnlResults)).EndInit();
            pnlResults.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(dtpTime.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(cmbDay.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(chkEnable.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(numHypervisorScanDays.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(txtSqlBackupPath.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(chkSqlBackup.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(chkEnableHypervisorScanAge.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(chkSqlRebuildIndexes.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(numEventHistoryDays.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(numCalmeRiosDays.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(chkEnableEventHistoryAge.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(chkEnableCalmeRiosAge.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(chkEnableAssetAge.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(chkEnablePatchAge.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(numAssetScanDays.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(numPatchScanDays.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(numMaxAssetScans.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(chkEnableAssetMax.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(numMaxPatchScans.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(chkEnablePatchMax.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(numMaxCalmeRios.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(grpResults)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(grpSql)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItem4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItem5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(lcBrowse)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItem6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(grpOwner)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(lcOwningConsole)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(lcTakeOwnership)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItem10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlGroup2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(grpAge)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(lcChkEnablePatchAge)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(lcNumPatchScanDays)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(lcChkEnableAssetAge)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(lcNumAssetScanDays)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(lcChkEnableCalmeRiosAge)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(lcNumCalmeRiosDays)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(lcChkEnableEventHistoryAge)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(lcNumEventHistoryDays)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(lcChkEnableHypervisorScanAge)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(lcNumHypervisorScanDays)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(grpMaxResults)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(lcNumMaxCalmeRios)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(lcChkEnableCalmeRiosMax)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(lcChkEnableAssetMax)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(lcNumMaxAssetScans)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItem14)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(lcChkEnablePatchMaxAge)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(emptySpaceItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlGroup3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(lcDay)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(lcTime)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(lcHelp)).EndInit();
            ResumeLayout(false);
        }

        #endregion

        private MELRERO.UI.UserControls.WhiteoutSpinner spinner;
        private System.Windows.Forms.HelpProvider helpProvider;
        private MELRERO.UI.UserControls.STCheckBox chkEnableCalmeRiosMax;
        private MELRERO.UI.UserControls.STLayoutControl pnlResults;
        private MELRERO.UI.UserControls.STHelpButton btnHelp;
        private MELRERO.UI.UserControls.STSimpleButton btnRunNow;
        private MELRERO.UI.UserControls.STTimeEdit dtpTime;
        private MELRERO.UI.UserControls.STSimpleButton btnBrowsePath;
        private MELRERO.UI.UserControls.STComboBox cmbDay;
        private MELRERO.UI.UserControls.STSimpleButton btnTakeOwnership;
        private MELRERO.UI.UserControls.STCheckBox chkEnable;
        private MELRERO.UI.UserControls.STNumericUpDown numHypervisorScanDays;
        private MELRERO.UI.UserControls.STLabel lblOwningConsole;
        private MELRERO.UI.UserControls.STTextBox txtSqlBackupPath;
        private MELRERO.UI.UserControls.STCheckBox chkSqlBackup;
        private MELRERO.UI.UserControls.STCheckBox chkEnableHypervisorScanAge;
        private MELRERO.UI.UserControls.STCheckBox chkSqlRebuildIndexes;
        private MELRERO.UI.UserControls.STNumericUpDown numEventHistoryDays;
        private MELRERO.UI.UserControls.STNumericUpDown numCalmeRiosDays;
        private MELRERO.UI.UserControls.STCheckBox chkEnableEventHistoryAge;
        private MELRERO.UI.UserControls.STCheckBox chkEnableCalmeRiosAge;
        private MELRERO.UI.UserControls.STCheckBox chkEnableAssetAge;
        private MELRERO.UI.UserControls.STCheckBox chkEnablePatchAge;
        private MELRERO.UI.UserControls.STNumericUpDown numAssetScanDays;
        private MELRERO.UI.UserControls.STNumericUpDown numPatchScanDays;
        private MELRERO.UI.UserControls.STNumericUpDown numMaxAssetScans;
        private MELRERO.UI.UserControls.STCheckBox chkEnableAssetMax;
        private MELRERO.UI.UserControls.STNumericUpDown numMaxPatchScans;
        private MELRERO.UI.UserControls.STCheckBox chkEnablePatchMax;
        private MELRERO.UI.UserControls.STNumericUpDown numMaxCalmeRios;
        private MELRERO.UI.UserControls.STLayoutControlGroup grpResults;
        private MELRERO.UI.UserControls.STLayoutControlGroup grpSql;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem4;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem5;
        private DevExpress.XtraLayout.LayoutControlItem lcBrowse;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem6;
        private MELRERO.UI.UserControls.STLayoutControlGroup grpOwner;
        private DevExpress.XtraLayout.LayoutControlItem lcOwningConsole;
        private DevExpress.XtraLayout.LayoutControlItem lcTakeOwnership;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem10;
        private MELRERO.UI.UserControls.STLayoutControlGroup layoutControlGroup2;
        private MELRERO.UI.UserControls.STLayoutControlGroup grpAge;
        private DevExpress.XtraLayout.LayoutControlItem lcChkEnablePatchAge;
        private DevExpress.XtraLayout.LayoutControlItem lcNumPatchScanDays;
        private DevExpress.XtraLayout.LayoutControlItem lcChkEnableAssetAge;
        private DevExpress.XtraLayout.LayoutControlItem lcNumAssetScanDays;
        private DevExpress.XtraLayout.LayoutControlItem lcChkEnableCalmeRiosAge;
        private DevExpress.XtraLayout.LayoutControlItem lcNumCalmeRiosDays;
        private DevExpress.XtraLayout.LayoutControlItem lcChkEnableEventHistoryAge;
        private DevExpress.XtraLayout.LayoutControlItem lcNumEventHistoryDays;
        private DevExpress.XtraLayout.LayoutControlItem lcChkEnableHypervisorScanAge;
        private DevExpress.XtraLayout.LayoutControlItem lcNumHypervisorScanDays;
        private MELRERO.UI.UserControls.STLayoutControlGroup grpMaxResults;
        private DevExpress.XtraLayout.LayoutControlItem lcNumMaxCalmeRios;
        private DevExpress.XtraLayout.LayoutControlItem lcChkEnableCalmeRiosMax;
        private DevExpress.XtraLayout.LayoutControlItem lcChkEnableAssetMax;
        private DevExpress.XtraLayout.LayoutControlItem lcNumMaxAssetScans;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem14;
        private DevExpress.XtraLayout.LayoutControlItem lcChkEnablePatchMaxAge;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
        private MELRERO.UI.UserControls.STLayoutControlGroup layoutControlGroup3;
        private DevExpress.XtraLayout.LayoutControlItem lcDay;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private DevExpress.XtraLayout.LayoutControlItem lcTime;
        private DevExpress.XtraLayout.LayoutControlItem lcHelp;
    }
}
