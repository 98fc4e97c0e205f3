/*
 * Builds the deployment template editor form: name, path and description fields, help, save and
 * cancel buttons, and eight tab pages, each holding its own layout panel, grid, toolbar or
 * embedded control.
 */
namespace MELRERO.Protect.Forms.Deploy
{
  using System;
  using System.Collections.Generic;
  using System.Data;
  using System.Drawing;
  using System.Text;
  using System.Windows.Forms;

  using AM.Controls;
  using DevExpress.Data;
  using DevExpress.Utils;
  using DevExpress.XtraBars;
  using DevExpress.XtraEditors;
  using DevExpress.XtraEditors.ButtonPanel;
  using DevExpress.XtraEditors.Repository;
  using DevExpress.XtraGrid.Columns;
  using DevExpress.XtraGrid.Views.Base;
  using DevExpress.XtraLayout;
  using DevExpress.XtraTab;
  using DevExpress.XtraTreeList.Nodes;

  using MELRERO.BusinessObjects;
  using MELRERO.Data.Protect;
  using MELRERO.Services.Interfaces;
  using MELRERO.Services.Interfaces.Console;
  using MELRERO.UI.UserControls;

  public sealed partial class DeploymentTemplateEditor : STForm
  {
    /// <summary>
    /// Each BeginInit or SuspendLayout at the top is paired with an EndInit or ResumeLayout at the
    /// bottom, so the settings in between take effect together. A control added here needs both
    /// halves.
    /// </summary>
    private void InitializeComponent()
    {
        this.components = new System.ComponentModel.Container();
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DeploymentTemplateEditor));
        this.txtDescription = new MELRERO.UI.UserControls.STTextBox();
        this.pnlBackground = new MELRERO.UI.UserControls.STLayoutControl();
        this.uxPath = new MELRERO.UI.UserControls.STMRUEdit();
        this.btnHelp = new MELRERO.UI.UserControls.STHelpButton();
        this.btnSave = new MELRERO.UI.UserControls.STSimpleButton();
        this.btnCancel = new MELRERO.UI.UserControls.STSimpleButton();
        this.navDeployTemplate = new MELRERO.UI.UserControls.STTabControl();
        this.tpGeneral = new DevExpress.XtraTab.XtraTabPage();
        this.pnlGeneral = new MELRERO.UI.UserControls.STLayoutControl();
        this.lblRemoteDialogNotUsed = new MELRERO.UI.UserControls.STLabel();
        this.txtRemoteDialogCaption = new MELRERO.UI.UserControls.STTextBox();
        this.chkShowDialog = new MELRERO.UI.UserControls.STCheckBox();
        this.txtRemoteDialogTitle = new MELRERO.UI.UserControls.STTextBox();
        this.chkIIS = new MELRERO.UI.UserControls.STCheckBox();
        this.chkAutomaticallyCleanupPatches = new MELRERO.UI.UserControls.STCheckBox();
        this.lblDeployBefore = new MELRERO.UI.UserControls.STLabel();
        this.chkSQL = new MELRERO.UI.UserControls.STCheckBox();
        this.lblDeployAfter = new MELRERO.UI.UserControls.STLabel();
        this.chkPingBackMessages = new MELRERO.UI.UserControls.STCheckBox();
        this.lblDeployDuring = new MELRERO.UI.UserControls.STLabel();
        this.numHoursUntilEmail = new MELRERO.UI.UserControls.STNumericUpDown();
        this.lblHoursUntilEmail = new MELRERO.UI.UserControls.STLabel();
        this.layoutControlGroup2 = new MELRERO.UI.UserControls.STLayoutControlGroup();
        this.grpGeneralSettings = new MELRERO.UI.UserControls.STLayoutControlGroup();
        this.lcLblHoursUntilEmail = new DevExpress.XtraLayout.LayoutControlItem();
        this.lcNumHoursUntilEmail = new DevExpress.XtraLayout.LayoutControlItem();
        this.grpRemoteDialog = new MELRERO.UI.UserControls.STLayoutControlGroup();
        this.lcLblRemoteDialogNotUsed = new DevExpress.XtraLayout.LayoutControlItem();
        this.lcTxtRemoteDialogCaption = new DevExpress.XtraLayout.LayoutControlItem();
        this.lcTxtRemoteDialogTitle = new DevExpress.XtraLayout.LayoutControlItem();
        this.lcChkShowDialog = new DevExpress.XtraLayout.LayoutControlItem();
        this.grpDeploymentActions = new MELRERO.UI.UserControls.STLayoutControlGroup();
        this.lcLblDeployBefore = new DevExpress.XtraLayout.LayoutControlItem();
        this.lcLblDeployDuring = new DevExpress.XtraLayout.LayoutControlItem();
        this.lcLblDeployAfter = new DevExpress.XtraLayout.LayoutControlItem();
        this.lcChkAutomaticallyCleanupPatches = new DevExpress.XtraLayout.LayoutControlItem();
        this.lcChkPingBackMessages = new DevExpress.XtraLayout.LayoutControlItem();
        this.lcChkIIS = new DevExpress.XtraLayout.LayoutControlItem();
        this.lcChkSQL = new DevExpress.XtraLayout.LayoutControlItem();
        this.tpPreDeployReboot = new DevExpress.XtraTab.XtraTabPage();
        this.preRebootControl = new SafeRebootControl();
        this.tpPostDeployReboot = new DevExpress.XtraTab.XtraTabPage();
        this.postRebootControl = new SafeRebootControl();
        this.tpEmail = new DevExpress.XtraTab.XtraTabPage();
        this.emailOptions = new MELRERO.Protect.Forms.Email.ReportConfiguration();
        this.tpCustomActions = new DevExpress.XtraTab.XtraTabPage();
        this.pnlCustomActions = new MELRERO.UI.UserControls.STPanel();
        this.gdCustomActions = new CustomActionGrid();
        this.gvCustomActions = new MELRERO.UI.UserControls.STGridView();
        this.colCustomInstall = new MELRERO.UI.UserControls.STGridColumn();
        this.colCustomAction = new MELRERO.UI.UserControls.STGridColumn();
        this.colCustomCommand = new MELRERO.UI.UserControls.STGridColumn();
        this.bm = new MELRERO.UI.UserControls.STBarManager(this.components);
        this.bar1 = new DevExpress.XtraBars.Bar();
        this.btnNewCustomAction = new DevExpress.XtraBars.BarButtonItem();
        this.btnEditCustomAction = new DevExpress.XtraBars.BarButtonItem();
        this.btnCopyCustomAction = new DevExpress.XtraBars.BarButtonItem();
        this.btnDeleteCustomAction = new DevExpress.XtraBars.BarButtonItem();
        this.tsCustomActions = new DevExpress.XtraBars.StandaloneBarDockControl();
        this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
        this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
        this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
        this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
        this.tpDistributionServers = new DevExpress.XtraTab.XtraTabPage();
        this.pnlDistroServers = new MELRERO.UI.UserControls.STLayoutControl();
        this.txtDsPreview = new MELRERO.UI.UserControls.STMemoEdit();
        this.rbDistroRebootAndMinutes = new MELRERO.UI.UserControls.STRadioButton();
        this.rbDistroAfterReboot = new MELRERO.UI.UserControls.STRadioButton();
        this.rbPatchNotOnDistroRetryNever = new MELRERO.UI.UserControls.STRadioButton();
        this.lblPatchNotObtained = new MELRERO.UI.UserControls.STLabel();
        this.numStaggerMinutes = new MELRERO.UI.UserControls.STNumericUpDown();
        this.chkStaggerStarts = new MELRERO.UI.UserControls.STCheckBox();
        this.chkUseVendorSite = new MELRERO.UI.UserControls.STCheckBox();
        this.chkUseDSSpecific = new MELRERO.UI.UserControls.STCheckBox();
        this.cmbDistroServers = new MELRERO.UI.UserControls.STComboBox();
        this.chkUseDSByRange = new MELRERO.UI.UserControls.STCheckBox();
        this.rbUseDistroServer = new MELRERO.UI.UserControls.STRadioButton();
        this.rbDsConsolePush = new MELRERO.UI.UserControls.STRadioButton();
        this.lblDsInfo = new MELRERO.UI.UserControls.STLabel();
        this.layoutControlGroup3 = new MELRERO.UI.UserControls.STLayoutControlGroup();
        this.lcLblDsInfo = new DevExpress.XtraLayout.LayoutControlItem();
        this.lcRbDsConsolePush = new DevExpress.XtraLayout.LayoutControlItem();
        this.lcRbUseDistroServer = new DevExpress.XtraLayout.LayoutControlItem();
        this.lcChkUseDSByRange = new DevExpress.XtraLayout.LayoutControlItem();
        this.lcChkUseDSSpecific = new DevExpress.XtraLayout.LayoutControlItem();
        this.lcCmbDistroServers = new DevExpress.XtraLayout.LayoutControlItem();
        this.lcChkUseVendorSite = new DevExpress.XtraLayout.LayoutControlItem();
        this.lcChkStaggerStarts = new DevExpress.XtraLayout.LayoutControlItem();
        this.lcNumStaggerMinutes = new DevExpress.XtraLayout.LayoutControlItem();
        this.lcLblPatchNotObtained = new DevExpress.XtraLayout.LayoutControlItem();
        this.lcRbPatchNotOnDistroRetryNever = new DevExpress.XtraLayout.LayoutControlItem();
        this.lcRbDistroAfterReboot = new DevExpress.XtraLayout.LayoutControlItem();
        this.lcRbDistroRebootAndMinutes = new DevExpress.XtraLayout.LayoutControlItem();
        this.lcTxtDsPreview = new DevExpress.XtraLayout.LayoutControlItem();
        this.tpHostedVMs = new DevExpress.XtraTab.XtraTabPage();
        this.pnlOfflineVMs = new MELRERO.UI.UserControls.STLayoutControl();
        this.numOldestSnapshot = new MELRERO.UI.UserControls.STNumericUpDown();
        this.chkEnableOldestSnapshot = new MELRERO.UI.UserControls.STCheckBox();
        this.chkEnableMaxSnapshots = new MELRERO.UI.UserControls.STCheckBox();
        this.numMaxSnapshots = new MELRERO.UI.UserControls.STNumericUpDown();
        this.chkTakePostDepSnapshot = new MELRERO.UI.UserControls.STCheckBox();
        this.chkTakePreDepSnapshot = new MELRERO.UI.UserControls.STCheckBox();
        this.lblOfflineVMInstruction = new MELRERO.UI.UserControls.STLabel();
        this.layoutControlGroup4 = new MELRERO.UI.UserControls.STLayoutControlGroup();
        this.lcLblOfflineVMInstruction = new DevExpress.XtraLayout.LayoutControlItem();
        this.lcChkTakePreDepSnapshot = new DevExpress.XtraLayout.LayoutControlItem();
        this.lcChkTakePostDepSnapshot = new DevExpress.XtraLayout.LayoutControlItem();
        this.lcChkEnableMaxSnapshots = new DevExpress.XtraLayout.LayoutControlItem();
        this.lcNumMaxSnapshots = new DevExpress.XtraLayout.LayoutControlItem();
        this.lcChkEnableOldestSnapshot = new DevExpress.XtraLayout.LayoutControlItem();
        this.lcNumOldestSnapshot = new DevExpress.XtraLayout.LayoutControlItem();
        this.tpUsedBy = new DevExpress.XtraTab.XtraTabPage();
        this.gpPolicies = new MELRERO.UI.UserControls.STGroupControl();
        this.lbPolicies = new MELRERO.UI.UserControls.STMemoEdit();
        this.ttc = new DevExpress.Utils.DefaultToolTipController(this.components);
        this.txtName = new MELRERO.UI.UserControls.STTextBox();
        this.layoutControlGroup1 = new MELRERO.UI.UserControls.STLayoutControlGroup();
        this.lcTxtName = new DevExpress.XtraLayout.LayoutControlItem();
        this.lcTxtDescription = new DevExpress.XtraLayout.LayoutControlItem();
        this.lcNavDeployTemplate = new DevExpress.XtraLayout.LayoutControlItem();
        this.lcBtnCancel = new DevExpress.XtraLayout.LayoutControlItem();
        this.lcBtnSave = new DevExpress.XtraLayout.LayoutControlItem();
        this.emptySpaceItem2 = new DevExpress.XtraLayout.EmptySpaceItem();
        this.lcBtnHelp = new DevExpress.XtraLayout.LayoutControlItem();
        this.lcUxPath = new DevExpress.XtraLayout.LayoutControlItem();
        ((System.ComponentModel.ISupportInitialize)(this.txtDescription.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.pnlBackground)).BeginInit();
        this.pnlBackground.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.uxPath.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.navDeployTemplate)).BeginInit();
        this.navDeployTemplate.SuspendLayout();
        this.tpGeneral.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.pnlGeneral)).BeginInit();
        this.pnlGeneral.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.txtRemoteDialogCaption.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.chkShowDialog.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.txtRemoteDialogTitle.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.chkIIS.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.chkAutomaticallyCleanupPatches.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.chkSQL.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.chkPingBackMessages.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.numHoursUntilEmail.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup2)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.grpGeneralSettings)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.lcLblHoursUntilEmail)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.lcNumHoursUntilEmail)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.grpRemoteDialog)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.lcLblRemoteDialogNotUsed)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.lcTxtRemoteDialogCaption)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.lcTxtRemoteDialogTitle)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.lcChkShowDialog)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.grpDeploymentActions)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.lcLblDeployBefore)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.lcLblDeployDuring)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.lcLblDeployAfter)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.lcChkAutomaticallyCleanupPatches)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.lcChkPingBackMessages)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.lcChkIIS)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.lcChkSQL)).BeginInit();
        this.tpPreDeployReboot.SuspendLayout();
        this.tpPostDeployReboot.SuspendLayout();
        this.tpEmail.SuspendLayout();
        this.tpCustomActions.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.pnlCustomActions)).BeginInit();
        this.pnlCustomActions.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.gdCustomActions)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.gvCustomActions)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.bm)).BeginInit();
        this.tpDistributionServers.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.pnlDistroServers)).BeginInit();
        this.pnlDistroServers.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.txtDsPreview.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.rbDistroRebootAndMinutes.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.rbDistroAfterReboot.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.rbPatchNotOnDistroRetryNever.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.numStaggerMinutes.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.chkStaggerStarts.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.chkUseVendorSite.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.chkUseDSSpecific.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.cmbDistroServers.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.chkUseDSByRange.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.rbUseDistroServer.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.rbDsConsolePush.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup3)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.lcLblDsInfo)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.lcRbDsConsolePush)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.lcRbUseDistroServer)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.lcChkUseDSByRange)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.lcChkUseDSSpecific)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.lcCmbDistroServers)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.lcChkUseVendorSite)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.lcChkStaggerStarts)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.lcNumStaggerMinutes)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.lcLblPatchNotObtained)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.lcRbPatchNotOnDistroRetryNever)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.lcRbDistroAfterReboot)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.lcRbDistroRebootAndMinutes)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.lcTxtDsPreview)).BeginInit();
        this.tpHostedVMs.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.pnlOfflineVMs)).BeginInit();
        this.pnlOfflineVMs.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.numOldestSnapshot.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.chkEnableOldestSnapshot.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.chkEnableMaxSnapshots.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.numMaxSnapshots.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.chkTakePostDepSnapshot.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.chkTakePreDepSnapshot.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup4)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.lcLblOfflineVMInstruction)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.lcChkTakePreDepSnapshot)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.lcChkTakePostDepSnapshot)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.lcChkEnableMaxSnapshots)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.lcNumMaxSnapshots)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.lcChkEnableOldestSnapshot)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.lcNumOldestSnapshot)).BeginInit();
        this.tpUsedBy.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.gpPolicies)).BeginInit();
        this.gpPolicies.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.lbPolicies.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.txtName.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.lcTxtName)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.lcTxtDescription)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.lcNavDeployTemplate)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.lcBtnCancel)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.lcBtnSave)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.lcBtnHelp)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.lcUxPath)).BeginInit();
        this.SuspendLayout();
        // 
        // txtDescription
        // 
        resources.ApplyResources(this.txtDescription, "txtDescription");
        this.txtDescription.MaxLength = 255;
        this.txtDescription.Name = "txtDescription";
        this.txtDescription.Properties.MaxLength = 255;
        this.txtDescription.StyleController = this.pnlBackground;
        this.txtDescription.UseSystemPasswordChar = false;
        // 
        // pnlBackground
        // 
        this.pnlBackground.AllowCustomization = false;
        this.pnlBackground.Controls.Add(this.uxPath);
        this.pnlBackground.Controls.Add(this.btnHelp);
        this.pnlBackground.Controls.Add(this.btnSave);
        this.pnlBackground.Controls.Add(this.btnCancel);
        this.pnlBackground.Controls.Add(this.navDeployTemplate);
        this.pnlBackground.Controls.Add(this.txtDescription);
        this.pnlBackground.Controls.Add(this.txtName);
        resources.ApplyResources(this.pnlBackground, "pnlBackground");
        this.pnlBackground.Name = "pnlBackground";
        this.pnlBackground.Root = this.layoutControlGroup1;
        // 
        // uxPath
        // 
        resources.ApplyResources(this.uxPath, "uxPath");
        this.uxPath.Name = "uxPath";
        this.uxPath.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton((DevExpress.XtraEditors.Controls.ButtonPredefines)resources.GetObject("uxPath.Properties.Buttons"))});
        this.uxPath.Properties.DropDownRows = 15;
        this.uxPath.Properties.MaxLength = 500;
        this.uxPath.StyleController = this.pnlBackground;
        // 
        // btnHelp
        // 
        this.btnHelp.AllowFocus = false;
        resources.ApplyResources(this.btnHelp, "btnHelp");
        this.btnHelp.Name = "btnHelp";
        this.btnHelp.StyleController = this.pnlBackground;
        this.btnHelp.Click += new System.EventHandler(this.BtnHelpClick);
        // 
        // btnSave
        // 
        this.btnSave.AutoWidthInLayoutControl = true;
        resources.ApplyResources(this.btnSave, "btnSave");
        this.btnSave.Name = "btnSave";
        this.btnSave.StyleController = this.pnlBackground;
        // 
        // btnCancel
        // 
        this.btnCancel.AutoWidthInLayoutControl = true;
        this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        resources.ApplyResources(this.btnCancel, "btnCancel");
        this.btnCancel.Name = "btnCancel";
        this.btnCancel.StyleController = this.pnlBackground;
        // 
        // navDeployTemplate
        // 
        resources.ApplyResources(this.navDeployTemplate, "navDeployTemplate");
        this.navDeployTemplate.Name = "navDeployTemplate";
        this.navDeployTemplate.SelectedTabPage = this.tpGeneral;
        this.navDeployTemplate.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.tpGeneral,
            this.tpPreDeployReboot,
            this.tpPostDeployReboot,
            this.tpEmail,
            this.tpCustomActions,
            this.tpDistributionServers,
            this.tpHostedVMs,
            this.tpUsedBy});
        // 
        // tpGeneral
        // 
        this.tpGeneral.Controls.Add(this.pnlGeneral);
        this.tpGeneral.Name = "tpGeneral";
        resources.ApplyResources(this.tpGeneral, "tpGeneral");
        // 
        // pnlGeneral
        // 
        this.pnlGeneral.AllowCustomization = false;
        this.pnlGeneral.Controls.Add(this.lblRemoteDialogNotUsed);
        this.pnlGeneral.Controls.Add(this.txtRemoteDialogCaption);
        this.pnlGeneral.Controls.Add(this.chkShowDialog);
        this.pnlGeneral.Controls.Add(this.txtRemoteDialogTitle);
        this.pnlGeneral.Controls.Add(this.chkIIS);
        this.pnlGeneral.Controls.Add(this.chkAutomaticallyCleanupPatches);
        this.pnlGeneral.Controls.Add(this.lblDeployBefore);
        this.pnlGeneral.Controls.Add(this.chkSQL);
        this.pnlGeneral.Controls.Add(this.lblDeployAfter);
        this.pnlGeneral.Controls.Add(this.chkPingBackMessages);
        this.pnlGeneral.Controls.Add(this.lblDeployDuring);
        this.pnlGeneral.Controls.Add(this.numHoursUntilEmail);
        this.pnlGeneral.Controls.Add(this.lblHoursUntilEmail);
        resources.ApplyResources(this.pnlGeneral, "pnlGeneral");
        this.pnlGeneral.Name = "pnlGeneral";
        this.pnlGeneral.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(1231, 393, 250, 350);
        this.pnlGeneral.OptionsView.UseDefaultDragAndDropRendering = false;
        this.pnlGeneral.Root = this.layoutControlGroup2;
        // 
        // lblRemoteDialogNotUsed
        // 
        resources.ApplyResources(this.lblRemoteDialogNotUsed, "lblRemoteDialogNotUsed");
        this.lblRemoteDialogNotUsed.Name = "lblRemoteDialogNotUsed";
        this.lblRemoteDialogNotUsed.StyleController = this.pnlGeneral;
        // 
        // txtRemoteDialogCaption
        // 
        resources.ApplyResources(this.txtRemoteDialogCaption, "txtRemoteDialogCaption");
        this.txtRemoteDialogCaption.MaxLength = 100;
        this.txtRemoteDialogCaption.Name = "txtRemoteDialogCaption";
        this.txtRemoteDialogCaption.Properties.MaxLength = 100;
        this.txtRemoteDialogCaption.StyleController = this.pnlGeneral;
        this.txtRemoteDialogCaption.UseSystemPasswordChar = false;
        // 
        // chkShowDialog
        // 
        this.chkShowDialog.AutoSizeInLayoutControl = true;
        resources.ApplyResources(this.chkShowDialog, "chkShowDialog");
        this.chkShowDialog.Name = "chkShowDialog";
        this.chkShowDialog.Properties.AccessibleRole = System.Windows.Forms.AccessibleRole.CheckButton;
        this.chkShowDialog.Properties.AutoWidth = true;
        this.chkShowDialog.Properties.Caption = resources.GetString("chkShowDialog.Properties.Caption");
        this.chkShowDialog.StyleController = this.pnlGeneral;
        // 
        // txtRemoteDialogTitle
        // 
        resources.ApplyResources(this.txtRemoteDialogTitle, "txtRemoteDialogTitle");
        this.txtRemoteDialogTitle.MaxLength = 20;
        this.txtRemoteDialogTitle.Name = "txtRemoteDialogTitle";
        this.txtRemoteDialogTitle.Properties.MaxLength = 20;
        this.txtRemoteDialogTitle.StyleController = this.pnlGeneral;
        this.txtRemoteDialogTitle.UseSystemPasswordChar = false;
        // 
        // chkIIS
        // 
        this.chkIIS.AutoSizeInLayoutControl = true;
        resources.ApplyResources(this.chkIIS, "chkIIS");
        this.chkIIS.Name = "chkIIS";
        this.chkIIS.Properties.AccessibleRole = System.Windows.Forms.AccessibleRole.CheckButton;
        this.chkIIS.Properties.AutoWidth = true;
        this.chkIIS.Properties.Caption = resources.GetString("chkIIS.Properties.Caption");
        this.chkIIS.StyleController = this.pnlGeneral;
        // 
        // chkAutomaticallyCleanupPatches
        // 
        this.chkAutomaticallyCleanupPatches.AutoSizeInLayoutControl = true;
        resources.ApplyResources(this.chkAutomaticallyCleanupPatches, "chkAutomaticallyCleanupPatches");
        this.chkAutomaticallyCleanupPatches.Name = "chkAutomaticallyCleanupPatches";
        this.chkAutomaticallyCleanupPatches.Properties.AccessibleRole = System.Windows.Forms.AccessibleRole.CheckButton;
        this.chkAutomaticallyCleanupPatches.Properties.AutoWidth = true;
        this.chkAutomaticallyCleanupPatches.Properties.Caption = resources.GetString("chkAutomaticallyCleanupPatches.Properties.Caption");
        this.chkAutomaticallyCleanupPatches.StyleController = this.pnlGeneral;
        // 
        // lblDeployBefore
        // 
        this.lblDeployBefore.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("lblDeployBefore.Appearance.FontStyleDelta")));
        this.lblDeployBefore.Appearance.Options.UseFont = true;
        resources.ApplyResources(this.lblDeployBefore, "lblDeployBefore");
        this.lblDeployBefore.Name = "lblDeployBefore";
        this.lblDeployBefore.StyleController = this.pnlGeneral;
        // 
        // chkSQL
        // 
        this.chkSQL.AutoSizeInLayoutControl = true;
        resources.ApplyResources(this.chkSQL, "chkSQL");
        this.chkSQL.Name = "chkSQL";
        this.chkSQL.Properties.AccessibleRole = System.Windows.Forms.AccessibleRole.CheckButton;
        this.chkSQL.Properties.AutoWidth = true;
        this.chkSQL.Properties.Caption = resources.GetString("chkSQL.Properties.Caption");
        this.chkSQL.StyleController = this.pnlGeneral;
        // 
        // lblDeployAfter
        // 
        this.lblDeployAfter.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("lblDeployAfter.Appearance.FontStyleDelta")));
        this.lblDeployAfter.Appearance.Options.UseFont = true;
        resources.ApplyResources(this.lblDeployAfter, "lblDeployAfter");
        this.lblDeployAfter.Name = "lblDeployAfter";
        this.lblDeployAfter.StyleController = this.pnlGeneral;
        // 
        // chkPingBackMessages
        // 
        this.chkPingBackMessages.AutoSizeInLayoutControl = true;
        resources.ApplyResources(this.chkPingBackMessages, "chkPingBackMessages");
        this.chkPingBackMessages.Name = "chkPingBackMessages";
        this.chkPingBackMessages.Properties.AccessibleRole = System.Windows.Forms.AccessibleRole.CheckButton;
        this.chkPingBackMessages.Properties.AutoWidth = true;
        this.chkPingBackMessages.Properties.Caption = resources.GetString("chkPingBackMessages.Properties.Caption");
        this.chkPingBackMessages.StyleController = this.pnlGeneral;
        // 
        // lblDeployDuring
        // 
        this.lblDeployDuring.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("lblDeployDuring.Appearance.FontStyleDelta")));
        this.lblDeployDuring.Appearance.Options.UseFont = true;
        resources.ApplyResources(this.lblDeployDuring, "lblDeployDuring");
        this.lblDeployDuring.Name = "lblDeployDuring";
        this.lblDeployDuring.StyleController = this.pnlGeneral;
        // 
        // numHoursUntilEmail
        // 
        resources.ApplyResources(this.numHoursUntilEmail, "numHoursUntilEmail");
        this.numHoursUntilEmail.Name = "numHoursUntilEmail";
        this.numHoursUntilEmail.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
        this.numHoursUntilEmail.Properties.IsFloatValue = false;
        this.numHoursUntilEmail.Properties.Mask.EditMask = resources.GetString("numHoursUntilEmail.Properties.Mask.EditMask");
        this.numHoursUntilEmail.Properties.MaxValue = new decimal(new int[] {
            100,
            0,
            0,
            0});
        this.numHoursUntilEmail.StyleController = this.pnlGeneral;
        this.numHoursUntilEmail.Value = 1D;
        // 
        // lblHoursUntilEmail
        // 
        resources.ApplyResources(this.lblHoursUntilEmail, "lblHoursUntilEmail");
        this.lblHoursUntilEmail.Name = "lblHoursUntilEmail";
        this.lblHoursUntilEmail.StyleController = this.pnlGeneral;
        // 
        // layoutControlGroup2
        // 
        resources.ApplyResources(this.layoutControlGroup2, "layoutControlGroup2");
        this.layoutControlGroup2.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
        this.layoutControlGroup2.GroupBordersVisible = false;
        this.layoutControlGroup2.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.grpGeneralSettings,
            this.grpRemoteDialog,
            this.grpDeploymentActions});
        this.layoutControlGroup2.Name = "Root";
        this.layoutControlGroup2.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
        this.layoutControlGroup2.Size = new System.Drawing.Size(810, 530);
        this.layoutControlGroup2.TextVisible = false;
        // 
        // grpGeneralSettings
        // 
        resources.ApplyResources(this.grpGeneralSettings, "grpGeneralSettings");
        this.grpGeneralSettings.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lcLblHoursUntilEmail,
            this.lcNumHoursUntilEmail});
        this.grpGeneralSettings.Location = new System.Drawing.Point(0, 0);
        this.grpGeneralSettings.Name = "grpGeneralSettings";
        this.grpGeneralSettings.Size = new System.Drawing.Size(810, 100);
        // 
        // lcLblHoursUntilEmail
        // 
        this.lcLblHoursUntilEmail.Control = this.lblHoursUntilEmail;
        this.lcLblHoursUntilEmail.Location = new System.Drawing.Point(0, 0);
        this.lcLblHoursUntilEmail.Name = "lcLblHoursUntilEmail";
        this.lcLblHoursUntilEmail.Size = new System.Drawing.Size(352, 54);
        this.lcLblHoursUntilEmail.TextSize = new System.Drawing.Size(0, 0);
        this.lcLblHoursUntilEmail.TextVisible = false;
        // 
        // lcNumHoursUntilEmail
        // 
        this.lcNumHoursUntilEmail.ContentVertAlignment = DevExpress.Utils.VertAlignment.Center;
        this.lcNumHoursUntilEmail.Control = this.numHoursUntilEmail;
        resources.ApplyResources(this.lcNumHoursUntilEmail, "lcNumHoursUntilEmail");
        this.lcNumHoursUntilEmail.Location = new System.Drawing.Point(352, 0);
        this.lcNumHoursUntilEmail.Name = "lcNumHoursUntilEmail";
        this.lcNumHoursUntilEmail.Size = new System.Drawing.Size(434, 54);
        this.lcNumHoursUntilEmail.TextSize = new System.Drawing.Size(0, 0);
        this.lcNumHoursUntilEmail.TextVisible = false;
        // 
        // grpRemoteDialog
        // 
        resources.ApplyResources(this.grpRemoteDialog, "grpRemoteDialog");
        this.grpRemoteDialog.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lcLblRemoteDialogNotUsed,
            this.lcTxtRemoteDialogCaption,
            this.lcTxtRemoteDialogTitle,
            this.lcChkShowDialog});
        this.grpRemoteDialog.Location = new System.Drawing.Point(0, 211);
        this.grpRemoteDialog.Name = "grpRemoteDialog";
        this.grpRemoteDialog.Size = new System.Drawing.Size(810, 319);
        // 
        // lcLblRemoteDialogNotUsed
        // 
        this.lcLblRemoteDialogNotUsed.Control = this.lblRemoteDialogNotUsed;
        this.lcLblRemoteDialogNotUsed.Location = new System.Drawing.Point(0, 72);
        this.lcLblRemoteDialogNotUsed.Name = "lcLblRemoteDialogNotUsed";
        this.lcLblRemoteDialogNotUsed.Size = new System.Drawing.Size(786, 201);
        this.lcLblRemoteDialogNotUsed.TextSize = new System.Drawing.Size(0, 0);
        this.lcLblRemoteDialogNotUsed.TextVisible = false;
        // 
        // lcTxtRemoteDialogCaption
        // 
        this.lcTxtRemoteDialogCaption.Control = this.txtRemoteDialogCaption;
        this.lcTxtRemoteDialogCaption.Location = new System.Drawing.Point(0, 48);
        this.lcTxtRemoteDialogCaption.Name = "lcTxtRemoteDialogCaption";
        this.lcTxtRemoteDialogCaption.Size = new System.Drawing.Size(786, 24);
        resources.ApplyResources(this.lcTxtRemoteDialogCaption, "lcTxtRemoteDialogCaption");
        this.lcTxtRemoteDialogCaption.TextSize = new System.Drawing.Size(41, 13);
        // 
        // lcTxtRemoteDialogTitle
        // 
        this.lcTxtRemoteDialogTitle.Control = this.txtRemoteDialogTitle;
        this.lcTxtRemoteDialogTitle.Location = new System.Drawing.Point(0, 24);
        this.lcTxtRemoteDialogTitle.Name = "lcTxtRemoteDialogTitle";
        this.lcTxtRemoteDialogTitle.Size = new System.Drawing.Size(786, 24);
        resources.ApplyResources(this.lcTxtRemoteDialogTitle, "lcTxtRemoteDialogTitle");
        this.lcTxtRemoteDialogTitle.TextSize = new System.Drawing.Size(41, 13);
        // 
        // lcChkShowDialog
        // 
        this.lcChkShowDialog.Control = this.chkShowDialog;
        this.lcChkShowDialog.Location = new System.Drawing.Point(0, 0);
        this.lcChkShowDialog.Name = "lcChkShowDialog";
        this.lcChkShowDialog.Size = new System.Drawing.Size(786, 24);
        this.lcChkShowDialog.TextSize = new System.Drawing.Size(0, 0);
        this.lcChkShowDialog.TextVisible = false;
        // 
        // grpDeploymentActions
        // 
        resources.ApplyResources(this.grpDeploymentActions, "grpDeploymentActions");
        this.grpDeploymentActions.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lcLblDeployBefore,
            this.lcLblDeployDuring,
            this.lcLblDeployAfter,
            this.lcChkAutomaticallyCleanupPatches,
            this.lcChkPingBackMessages,
            this.lcChkIIS,
            this.lcChkSQL});
        this.grpDeploymentActions.Location = new System.Drawing.Point(0, 100);
        this.grpDeploymentActions.Name = "grpDeploymentActions";
        this.grpDeploymentActions.Size = new System.Drawing.Size(810, 111);
        // 
        // lcLblDeployBefore
        // 
        this.lcLblDeployBefore.Control = this.lblDeployBefore;
        this.lcLblDeployBefore.Location = new System.Drawing.Point(0, 0);
        this.lcLblDeployBefore.Name = "lcLblDeployBefore";
        this.lcLblDeployBefore.Size = new System.Drawing.Size(135, 17);
        this.lcLblDeployBefore.TextSize = new System.Drawing.Size(0, 0);
        this.lcLblDeployBefore.TextVisible = false;
        // 
        // lcLblDeployDuring
        // 
        this.lcLblDeployDuring.Control = this.lblDeployDuring;
        this.lcLblDeployDuring.Location = new System.Drawing.Point(135, 0);
        this.lcLblDeployDuring.Name = "lcLblDeployDuring";
        this.lcLblDeployDuring.Size = new System.Drawing.Size(123, 17);
        this.lcLblDeployDuring.TextSize = new System.Drawing.Size(0, 0);
        this.lcLblDeployDuring.TextVisible = false;
        // 
        // lcLblDeployAfter
        // 
        this.lcLblDeployAfter.Control = this.lblDeployAfter;
        this.lcLblDeployAfter.Location = new System.Drawing.Point(258, 0);
        this.lcLblDeployAfter.Name = "lcLblDeployAfter";
        this.lcLblDeployAfter.Size = new System.Drawing.Size(528, 17);
        this.lcLblDeployAfter.TextSize = new System.Drawing.Size(0, 0);
        this.lcLblDeployAfter.TextVisible = false;
        // 
        // lcChkAutomaticallyCleanupPatches
        // 
        this.lcChkAutomaticallyCleanupPatches.Control = this.chkAutomaticallyCleanupPatches;
        this.lcChkAutomaticallyCleanupPatches.Location = new System.Drawing.Point(258, 17);
        this.lcChkAutomaticallyCleanupPatches.Name = "lcChkAutomaticallyCleanupPatches";
        this.lcChkAutomaticallyCleanupPatches.Size = new System.Drawing.Size(528, 48);
        this.lcChkAutomaticallyCleanupPatches.TextSize = new System.Drawing.Size(0, 0);
        this.lcChkAutomaticallyCleanupPatches.TextVisible = false;
        // 
        // lcChkPingBackMessages
        // 
        this.lcChkPingBackMessages.Control = this.chkPingBackMessages;
        this.lcChkPingBackMessages.Location = new System.Drawing.Point(135, 17);
        this.lcChkPingBackMessages.Name = "lcChkPingBackMessages";
        this.lcChkPingBackMessages.Size = new System.Drawing.Size(123, 48);
        this.lcChkPingBackMessages.TextSize = new System.Drawing.Size(0, 0);
        this.lcChkPingBackMessages.TextVisible = false;
        // 
        // lcChkIIS
        // 
        this.lcChkIIS.Control = this.chkIIS;
        this.lcChkIIS.Location = new System.Drawing.Point(0, 41);
        this.lcChkIIS.Name = "lcChkIIS";
        this.lcChkIIS.Size = new System.Drawing.Size(135, 24);
        this.lcChkIIS.TextSize = new System.Drawing.Size(0, 0);
        this.lcChkIIS.TextVisible = false;
        // 
        // lcChkSQL
        // 
        this.lcChkSQL.Control = this.chkSQL;
        this.lcChkSQL.Location = new System.Drawing.Point(0, 17);
        this.lcChkSQL.Name = "lcChkSQL";
        this.lcChkSQL.Size = new System.Drawing.Size(135, 24);
        this.lcChkSQL.TextSize = new System.Drawing.Size(0, 0);
        this.lcChkSQL.TextVisible = false;
        // 
        // tpPreDeployReboot
        // 
        this.tpPreDeployReboot.Controls.Add(this.preRebootControl);
        this.tpPreDeployReboot.Name = "tpPreDeployReboot";
        resources.ApplyResources(this.tpPreDeployReboot, "tpPreDeployReboot");
        // 
        // preRebootControl
        // 
        this.ttc.SetAllowHtmlText(this.preRebootControl, ((DevExpress.Utils.DefaultBoolean)(resources.GetObject("preRebootControl.AllowHtmlText"))));
        resources.ApplyResources(this.preRebootControl, "preRebootControl");
        this.preRebootControl.Name = "preRebootControl";
        // 
        // tpPostDeployReboot
        // 
        this.tpPostDeployReboot.Controls.Add(this.postRebootControl);
        this.tpPostDeployReboot.Name = "tpPostDeployReboot";
        resources.ApplyResources(this.tpPostDeployReboot, "tpPostDeployReboot");
        // 
        // postRebootControl
        // 
        this.ttc.SetAllowHtmlText(this.postRebootControl, ((DevExpress.Utils.DefaultBoolean)(resources.GetObject("postRebootControl.AllowHtmlText"))));
        resources.ApplyResources(this.postRebootControl, "postRebootControl");
        this.postRebootControl.Name = "postRebootControl";
        // 
        // tpEmail
        // 
        this.tpEmail.Controls.Add(this.emailOptions);
        this.tpEmail.Name = "tpEmail";
        resources.ApplyResources(this.tpEmail, "tpEmail");
        // 
        // emailOptions
        // 
        this.ttc.SetAllowHtmlText(this.emailOptions, ((DevExpress.Utils.DefaultBoolean)(resources.GetObject("emailOptions.AllowHtmlText"))));
        resources.ApplyResources(this.emailOptions, "emailOptions");
        this.emailOptions.Name = "emailOptions";
        this.emailOptions.NewContactClick += new System.EventHandler(this.ReportConfigOnNewContactClick);
        this.emailOptions.PropertiesClick += new System.EventHandler(this.ReportConfigOnPropertiesClick);
        // 
        // tpCustomActions
        // 
        this.tpCustomActions.Controls.Add(this.pnlCustomActions);
        this.tpCustomActions.Name = "tpCustomActions";
        resources.ApplyResources(this.tpCustomActions, "tpCustomActions");
        // 
        // pnlCustomActions
        // 
        this.ttc.SetAllowHtmlText(this.pnlCustomActions, ((DevExpress.Utils.DefaultBoolean)(resources.GetObject("pnlCustomActions.AllowHtmlText"))));
        this.pnlCustomActions.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
        this.pnlCustomActions.Controls.Add(this.gdCustomActions);
        this.pnlCustomActions.Controls.Add(this.tsCustomActions);
        resources.ApplyResources(this.pnlCustomActions, "pnlCustomActions");
        this.pnlCustomActions.Name = "pnlCustomActions";
        // 
        // gdCustomActions
        // 
        resources.ApplyResources(this.gdCustomActions, "gdCustomActions");
        this.gdCustomActions.MainView = this.gvCustomActions;
        this.gdCustomActions.MenuManager = this.bm;
        this.gdCustomActions.Name = "gdCustomActions";
        this.gdCustomActions.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvCustomActions});
        // 
        // gvCustomActions
        // 
        this.gvCustomActions.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colCustomInstall,
            this.colCustomAction,
            this.colCustomCommand});
        this.gvCustomActions.GridControl = this.gdCustomActions;
        this.gvCustomActions.Name = "gvCustomActions";
        this.gvCustomActions.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.colCustomInstall, DevExpress.Data.ColumnSortOrder.Ascending)});
        // 
        // colCustomInstall
        // 
        this.colCustomInstall.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DateRange;
        this.colCustomInstall.Name = "colCustomInstall";
        this.colCustomInstall.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
        resources.ApplyResources(this.colCustomInstall, "colCustomInstall");
        // 
        // colCustomAction
        // 
        this.colCustomAction.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DateRange;
        this.colCustomAction.Name = "colCustomAction";
        this.colCustomAction.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
        resources.ApplyResources(this.colCustomAction, "colCustomAction");
        // 
        // colCustomCommand
        // 
        this.colCustomCommand.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DateRange;
        this.colCustomCommand.Name = "colCustomCommand";
        this.colCustomCommand.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
        resources.ApplyResources(this.colCustomCommand, "colCustomCommand");
        // 
        // bm
        // 
        this.bm.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.bar1});
        this.bm.DockControls.Add(this.barDockControlTop);
        this.bm.DockControls.Add(this.barDockControlBottom);
        this.bm.DockControls.Add(this.barDockControlLeft);
        this.bm.DockControls.Add(this.barDockControlRight);
        this.bm.DockControls.Add(this.tsCustomActions);
        this.bm.Form = this;
        this.bm.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.btnNewCustomAction,
            this.btnEditCustomAction,
            this.btnCopyCustomAction,
            this.btnDeleteCustomAction});
        this.bm.MaxItemId = 7;
        // 
        // bar1
        // 
        this.bar1.BarName = "Tools";
        this.bar1.DockCol = 0;
        this.bar1.DockRow = 0;
        this.bar1.DockStyle = DevExpress.XtraBars.BarDockStyle.Standalone;
        this.bar1.FloatLocation = new System.Drawing.Point(462, 354);
        this.bar1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.btnNewCustomAction),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnEditCustomAction),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnCopyCustomAction),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnDeleteCustomAction)});
        this.bar1.OptionsBar.AllowQuickCustomization = false;
        this.bar1.OptionsBar.DisableClose = true;
        this.bar1.OptionsBar.DisableCustomization = true;
        this.bar1.OptionsBar.DrawDragBorder = false;
        this.bar1.OptionsBar.UseWholeRow = true;
        this.bar1.StandaloneBarDockControl = this.tsCustomActions;
        resources.ApplyResources(this.bar1, "bar1");
        // 
        // btnNewCustomAction
        // 
        resources.ApplyResources(this.btnNewCustomAction, "btnNewCustomAction");
        this.btnNewCustomAction.Id = 0;
        this.btnNewCustomAction.Name = "btnNewCustomAction";
        this.btnNewCustomAction.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.BtnNewCustomActionItemClick);
        // 
        // btnEditCustomAction
        // 
        resources.ApplyResources(this.btnEditCustomAction, "btnEditCustomAction");
        this.btnEditCustomAction.Id = 1;
        this.btnEditCustomAction.Name = "btnEditCustomAction";
        this.btnEditCustomAction.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.BtnEditCustomActionItemClick);
        // 
        // btnCopyCustomAction
        // 
        resources.ApplyResources(this.btnCopyCustomAction, "btnCopyCustomAction");
        this.btnCopyCustomAction.Id = 2;
        this.btnCopyCustomAction.Name = "btnCopyCustomAction";
        this.btnCopyCustomAction.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.BtnCopyCustomActionItemClick);
        // 
        // btnDeleteCustomAction
        // 
        resources.ApplyResources(this.btnDeleteCustomAction, "btnDeleteCustomAction");
        this.btnDeleteCustomAction.Id = 3;
        this.btnDeleteCustomAction.Name = "btnDeleteCustomAction";
        this.btnDeleteCustomAction.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.BtnDeleteCustomActionItemClick);
        // 
        // tsCustomActions
        // 
        resources.ApplyResources(this.tsCustomActions, "tsCustomActions");
        this.tsCustomActions.CausesValidation = false;
        this.tsCustomActions.Manager = this.bm;
        this.tsCustomActions.Name = "tsCustomActions";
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
        // tpDistributionServers
        // 
        this.tpDistributionServers.Controls.Add(this.pnlDistroServers);
        this.tpDistributionServers.Name = "tpDistributionServers";
        resources.ApplyResources(this.tpDistributionServers, "tpDistributionServers");
        // 
        // pnlDistroServers
        // 
        this.pnlDistroServers.AllowCustomization = false;
        this.pnlDistroServers.Controls.Add(this.txtDsPreview);
        this.pnlDistroServers.Controls.Add(this.rbDistroRebootAndMinutes);
        this.pnlDistroServers.Controls.Add(this.rbDistroAfterReboot);
        this.pnlDistroServers.Controls.Add(this.rbPatchNotOnDistroRetryNever);
        this.pnlDistroServers.Controls.Add(this.lblPatchNotObtained);
        this.pnlDistroServers.Controls.Add(this.numStaggerMinutes);
        this.pnlDistroServers.Controls.Add(this.chkStaggerStarts);
        this.pnlDistroServers.Controls.Add(this.chkUseVendorSite);
        this.pnlDistroServers.Controls.Add(this.chkUseDSSpecific);
        this.pnlDistroServers.Controls.Add(this.cmbDistroServers);
        this.pnlDistroServers.Controls.Add(this.chkUseDSByRange);
        this.pnlDistroServers.Controls.Add(this.rbUseDistroServer);
        this.pnlDistroServers.Controls.Add(this.rbDsConsolePush);
        this.pnlDistroServers.Controls.Add(this.lblDsInfo);
        resources.ApplyResources(this.pnlDistroServers, "pnlDistroServers");
        this.pnlDistroServers.Name = "pnlDistroServers";
        this.pnlDistroServers.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(1227, 370, 250, 350);
        this.pnlDistroServers.OptionsView.UseDefaultDragAndDropRendering = false;
        this.pnlDistroServers.Root = this.layoutControlGroup3;
        // 
        // txtDsPreview
        // 
        resources.ApplyResources(this.txtDsPreview, "txtDsPreview");
        this.txtDsPreview.MenuManager = this.bm;
        this.txtDsPreview.Name = "txtDsPreview";
        this.txtDsPreview.Properties.ReadOnly = true;
        this.txtDsPreview.StyleController = this.pnlDistroServers;
        this.txtDsPreview.TabStop = false;
        // 
        // rbDistroRebootAndMinutes
        // 
        this.rbDistroRebootAndMinutes.AutoSizeInLayoutControl = true;
        resources.ApplyResources(this.rbDistroRebootAndMinutes, "rbDistroRebootAndMinutes");
        this.rbDistroRebootAndMinutes.Name = "rbDistroRebootAndMinutes";
        this.rbDistroRebootAndMinutes.Properties.AccessibleRole = System.Windows.Forms.AccessibleRole.RadioButton;
        this.rbDistroRebootAndMinutes.Properties.AutoWidth = true;
        this.rbDistroRebootAndMinutes.Properties.Caption = resources.GetString("rbDistroRebootAndMinutes.Properties.Caption");
        this.rbDistroRebootAndMinutes.Properties.CheckStyle = ((DevExpress.XtraEditors.Controls.CheckStyles)(-1));
        this.rbDistroRebootAndMinutes.StyleController = this.pnlDistroServers;
        // 
        // rbDistroAfterReboot
        // 
        this.rbDistroAfterReboot.AutoSizeInLayoutControl = true;
        resources.ApplyResources(this.rbDistroAfterReboot, "rbDistroAfterReboot");
        this.rbDistroAfterReboot.Name = "rbDistroAfterReboot";
        this.rbDistroAfterReboot.Properties.AccessibleRole = System.Windows.Forms.AccessibleRole.RadioButton;
        this.rbDistroAfterReboot.Properties.AutoWidth = true;
        this.rbDistroAfterReboot.Properties.Caption = resources.GetString("rbDistroAfterReboot.Properties.Caption");
        this.rbDistroAfterReboot.Properties.CheckStyle = ((DevExpress.XtraEditors.Controls.CheckStyles)(-1));
        this.rbDistroAfterReboot.StyleController = this.pnlDistroServers;
        // 
        // rbPatchNotOnDistroRetryNever
        // 
        this.rbPatchNotOnDistroRetryNever.AutoSizeInLayoutControl = true;
        resources.ApplyResources(this.rbPatchNotOnDistroRetryNever, "rbPatchNotOnDistroRetryNever");
        this.rbPatchNotOnDistroRetryNever.Name = "rbPatchNotOnDistroRetryNever";
        this.rbPatchNotOnDistroRetryNever.Properties.AccessibleRole = System.Windows.Forms.AccessibleRole.RadioButton;
        this.rbPatchNotOnDistroRetryNever.Properties.AutoWidth = true;
        this.rbPatchNotOnDistroRetryNever.Properties.Caption = resources.GetString("rbPatchNotOnDistroRetryNever.Properties.Caption");
        this.rbPatchNotOnDistroRetryNever.Properties.CheckStyle = ((DevExpress.XtraEditors.Controls.CheckStyles)(-1));
        this.rbPatchNotOnDistroRetryNever.StyleController = this.pnlDistroServers;
        // 
        // lblPatchNotObtained
        // 
        this.lblPatchNotObtained.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("lblPatchNotObtained.Appearance.FontStyleDelta")));
        this.lblPatchNotObtained.Appearance.Options.UseFont = true;
        resources.ApplyResources(this.lblPatchNotObtained, "lblPatchNotObtained");
        this.lblPatchNotObtained.Name = "lblPatchNotObtained";
        this.lblPatchNotObtained.StyleController = this.pnlDistroServers;
        // 
        // numStaggerMinutes
        // 
        resources.ApplyResources(this.numStaggerMinutes, "numStaggerMinutes");
        this.numStaggerMinutes.Name = "numStaggerMinutes";
        this.numStaggerMinutes.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
        this.numStaggerMinutes.Properties.IsFloatValue = false;
        this.numStaggerMinutes.Properties.Mask.EditMask = resources.GetString("numStaggerMinutes.Properties.Mask.EditMask");
        this.numStaggerMinutes.Properties.MaxValue = new decimal(new int[] {
            300,
            0,
            0,
            0});
        this.numStaggerMinutes.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
        this.numStaggerMinutes.StyleController = this.pnlDistroServers;
        this.numStaggerMinutes.Value = 1D;
        // 
        // chkStaggerStarts
        // 
        resources.ApplyResources(this.chkStaggerStarts, "chkStaggerStarts");
        this.chkStaggerStarts.AutoSizeInLayoutControl = true;
        this.chkStaggerStarts.Name = "chkStaggerStarts";
        this.chkStaggerStarts.Properties.AccessibleRole = System.Windows.Forms.AccessibleRole.CheckButton;
        this.chkStaggerStarts.Properties.AutoWidth = true;
        this.chkStaggerStarts.Properties.Caption = resources.GetString("chkStaggerStarts.Properties.Caption");
        this.chkStaggerStarts.StyleController = this.pnlDistroServers;
        // 
        // chkUseVendorSite
        // 
        resources.ApplyResources(this.chkUseVendorSite, "chkUseVendorSite");
        this.chkUseVendorSite.AutoSizeInLayoutControl = true;
        this.chkUseVendorSite.Name = "chkUseVendorSite";
        this.chkUseVendorSite.Properties.AccessibleRole = System.Windows.Forms.AccessibleRole.CheckButton;
        this.chkUseVendorSite.Properties.AutoWidth = true;
        this.chkUseVendorSite.Properties.Caption = resources.GetString("chkUseVendorSite.Properties.Caption");
        this.chkUseVendorSite.StyleController = this.pnlDistroServers;
        // 
        // chkUseDSSpecific
        // 
        resources.ApplyResources(this.chkUseDSSpecific, "chkUseDSSpecific");
        this.chkUseDSSpecific.AutoSizeInLayoutControl = true;
        this.chkUseDSSpecific.Name = "chkUseDSSpecific";
        this.chkUseDSSpecific.Properties.AccessibleRole = System.Windows.Forms.AccessibleRole.CheckButton;
        this.chkUseDSSpecific.Properties.AutoWidth = true;
        this.chkUseDSSpecific.Properties.Caption = resources.GetString("chkUseDSSpecific.Properties.Caption");
        this.chkUseDSSpecific.StyleController = this.pnlDistroServers;
        // 
        // cmbDistroServers
        // 
        resources.ApplyResources(this.cmbDistroServers, "cmbDistroServers");
        this.cmbDistroServers.Name = "cmbDistroServers";
        this.cmbDistroServers.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
        this.cmbDistroServers.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cmbDistroServers.Properties.Buttons"))))});
        this.cmbDistroServers.Properties.PopupFormMinSize = new System.Drawing.Size(250, 40);
        this.cmbDistroServers.Properties.PopupSizeable = true;
        this.cmbDistroServers.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
        this.cmbDistroServers.StyleController = this.pnlDistroServers;
        // 
        // chkUseDSByRange
        // 
        resources.ApplyResources(this.chkUseDSByRange, "chkUseDSByRange");
        this.chkUseDSByRange.AutoSizeInLayoutControl = true;
        this.chkUseDSByRange.Name = "chkUseDSByRange";
        this.chkUseDSByRange.Properties.AccessibleRole = System.Windows.Forms.AccessibleRole.CheckButton;
        this.chkUseDSByRange.Properties.AutoWidth = true;
        this.chkUseDSByRange.Properties.Caption = resources.GetString("chkUseDSByRange.Properties.Caption");
        this.chkUseDSByRange.StyleController = this.pnlDistroServers;
        // 
        // rbUseDistroServer
        // 
        this.rbUseDistroServer.AutoSizeInLayoutControl = true;
        resources.ApplyResources(this.rbUseDistroServer, "rbUseDistroServer");
        this.rbUseDistroServer.Name = "rbUseDistroServer";
        this.rbUseDistroServer.Properties.AccessibleRole = System.Windows.Forms.AccessibleRole.RadioButton;
        this.rbUseDistroServer.Properties.AutoWidth = true;
        this.rbUseDistroServer.Properties.Caption = resources.GetString("rbUseDistroServer.Properties.Caption");
        this.rbUseDistroServer.Properties.CheckStyle = ((DevExpress.XtraEditors.Controls.CheckStyles)(-1));
        this.rbUseDistroServer.StyleController = this.pnlDistroServers;
        // 
        // rbDsConsolePush
        // 
        this.rbDsConsolePush.AutoSizeInLayoutControl = true;
        resources.ApplyResources(this.rbDsConsolePush, "rbDsConsolePush");
        this.rbDsConsolePush.Name = "rbDsConsolePush";
        this.rbDsConsolePush.Properties.AccessibleRole = System.Windows.Forms.AccessibleRole.RadioButton;
        this.rbDsConsolePush.Properties.AutoWidth = true;
        this.rbDsConsolePush.Properties.Caption = resources.GetString("rbDsConsolePush.Properties.Caption");
        this.rbDsConsolePush.Properties.CheckStyle = ((DevExpress.XtraEditors.Controls.CheckStyles)(-1));
        this.rbDsConsolePush.StyleController = this.pnlDistroServers;
        // 
        // lblDsInfo
        // 
        this.lblDsInfo.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("lblDsInfo.Appearance.FontStyleDelta")));
        this.lblDsInfo.Appearance.Options.UseFont = true;
        resources.ApplyResources(this.lblDsInfo, "lblDsInfo");
        this.lblDsInfo.Name = "lblDsInfo";
        this.lblDsInfo.StyleController = this.pnlDistroServers;
        // 
        // layoutControlGroup3
        // 
        resources.ApplyResources(this.layoutControlGroup3, "layoutControlGroup3");
        this.layoutControlGroup3.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
        this.layoutControlGroup3.GroupBordersVisible = false;
        this.layoutControlGroup3.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lcLblDsInfo,
            this.lcRbDsConsolePush,
            this.lcRbUseDistroServer,
            this.lcChkUseDSByRange,
            this.lcChkUseDSSpecific,
            this.lcCmbDistroServers,
            this.lcChkUseVendorSite,
            this.lcChkStaggerStarts,
            this.lcNumStaggerMinutes,
            this.lcLblPatchNotObtained,
            this.lcRbPatchNotOnDistroRetryNever,
            this.lcRbDistroAfterReboot,
            this.lcRbDistroRebootAndMinutes,
            this.lcTxtDsPreview});
        this.layoutControlGroup3.Name = "Root";
        this.layoutControlGroup3.Size = new System.Drawing.Size(802, 530);
        this.layoutControlGroup3.TextVisible = false;
        // 
        // lcLblDsInfo
        // 
        this.lcLblDsInfo.Control = this.lblDsInfo;
        this.lcLblDsInfo.Location = new System.Drawing.Point(0, 0);
        this.lcLblDsInfo.Name = "lcLblDsInfo";
        this.lcLblDsInfo.Size = new System.Drawing.Size(782, 17);
        this.lcLblDsInfo.TextSize = new System.Drawing.Size(0, 0);
        this.lcLblDsInfo.TextVisible = false;
        // 
        // lcRbDsConsolePush
        // 
        this.lcRbDsConsolePush.Control = this.rbDsConsolePush;
        this.lcRbDsConsolePush.Location = new System.Drawing.Point(0, 17);
        this.lcRbDsConsolePush.Name = "lcRbDsConsolePush";
        this.lcRbDsConsolePush.Size = new System.Drawing.Size(782, 24);
        this.lcRbDsConsolePush.TextSize = new System.Drawing.Size(0, 0);
        this.lcRbDsConsolePush.TextVisible = false;
        // 
        // lcRbUseDistroServer
        // 
        this.lcRbUseDistroServer.Control = this.rbUseDistroServer;
        this.lcRbUseDistroServer.Location = new System.Drawing.Point(0, 41);
        this.lcRbUseDistroServer.Name = "lcRbUseDistroServer";
        this.lcRbUseDistroServer.Size = new System.Drawing.Size(782, 24);
        this.lcRbUseDistroServer.TextSize = new System.Drawing.Size(0, 0);
        this.lcRbUseDistroServer.TextVisible = false;
        // 
        // lcChkUseDSByRange
        // 
        this.lcChkUseDSByRange.Control = this.chkUseDSByRange;
        this.lcChkUseDSByRange.Location = new System.Drawing.Point(0, 65);
        this.lcChkUseDSByRange.Name = "lcChkUseDSByRange";
        this.lcChkUseDSByRange.Size = new System.Drawing.Size(782, 24);
        this.lcChkUseDSByRange.Spacing = new DevExpress.XtraLayout.Utils.Padding(11, 0, 0, 0);
        this.lcChkUseDSByRange.TextSize = new System.Drawing.Size(0, 0);
        this.lcChkUseDSByRange.TextVisible = false;
        // 
        // lcChkUseDSSpecific
        // 
        this.lcChkUseDSSpecific.Control = this.chkUseDSSpecific;
        this.lcChkUseDSSpecific.Location = new System.Drawing.Point(0, 89);
        this.lcChkUseDSSpecific.Name = "lcChkUseDSSpecific";
        this.lcChkUseDSSpecific.Size = new System.Drawing.Size(191, 24);
        this.lcChkUseDSSpecific.Spacing = new DevExpress.XtraLayout.Utils.Padding(11, 0, 0, 0);
        this.lcChkUseDSSpecific.TextSize = new System.Drawing.Size(0, 0);
        this.lcChkUseDSSpecific.TextVisible = false;
        // 
        // lcCmbDistroServers
        // 
        this.lcCmbDistroServers.Control = this.cmbDistroServers;
        this.lcCmbDistroServers.Location = new System.Drawing.Point(191, 89);
        this.lcCmbDistroServers.Name = "lcCmbDistroServers";
        this.lcCmbDistroServers.Size = new System.Drawing.Size(591, 24);
        this.lcCmbDistroServers.TextSize = new System.Drawing.Size(0, 0);
        this.lcCmbDistroServers.TextVisible = false;
        // 
        // lcChkUseVendorSite
        // 
        this.lcChkUseVendorSite.Control = this.chkUseVendorSite;
        this.lcChkUseVendorSite.Location = new System.Drawing.Point(0, 113);
        this.lcChkUseVendorSite.Name = "lcChkUseVendorSite";
        this.lcChkUseVendorSite.Size = new System.Drawing.Size(782, 24);
        this.lcChkUseVendorSite.Spacing = new DevExpress.XtraLayout.Utils.Padding(11, 0, 0, 0);
        this.lcChkUseVendorSite.TextSize = new System.Drawing.Size(0, 0);
        this.lcChkUseVendorSite.TextVisible = false;
        // 
        // lcChkStaggerStarts
        // 
        this.lcChkStaggerStarts.Control = this.chkStaggerStarts;
        this.lcChkStaggerStarts.Location = new System.Drawing.Point(0, 137);
        this.lcChkStaggerStarts.Name = "lcChkStaggerStarts";
        this.lcChkStaggerStarts.Size = new System.Drawing.Size(252, 24);
        this.lcChkStaggerStarts.Spacing = new DevExpress.XtraLayout.Utils.Padding(11, 0, 0, 0);
        this.lcChkStaggerStarts.TextSize = new System.Drawing.Size(0, 0);
        this.lcChkStaggerStarts.TextVisible = false;
        // 
        // lcNumStaggerMinutes
        // 
        this.lcNumStaggerMinutes.Control = this.numStaggerMinutes;
        this.lcNumStaggerMinutes.Location = new System.Drawing.Point(252, 137);
        this.lcNumStaggerMinutes.Name = "lcNumStaggerMinutes";
        this.lcNumStaggerMinutes.Size = new System.Drawing.Size(530, 24);
        this.lcNumStaggerMinutes.TextSize = new System.Drawing.Size(0, 0);
        this.lcNumStaggerMinutes.TextVisible = false;
        // 
        // lcLblPatchNotObtained
        // 
        this.lcLblPatchNotObtained.Control = this.lblPatchNotObtained;
        this.lcLblPatchNotObtained.Location = new System.Drawing.Point(0, 161);
        this.lcLblPatchNotObtained.Name = "lcLblPatchNotObtained";
        this.lcLblPatchNotObtained.Size = new System.Drawing.Size(782, 17);
        this.lcLblPatchNotObtained.Spacing = new DevExpress.XtraLayout.Utils.Padding(22, 0, 0, 0);
        this.lcLblPatchNotObtained.TextSize = new System.Drawing.Size(0, 0);
        this.lcLblPatchNotObtained.TextVisible = false;
        // 
        // lcRbPatchNotOnDistroRetryNever
        // 
        this.lcRbPatchNotOnDistroRetryNever.Control = this.rbPatchNotOnDistroRetryNever;
        this.lcRbPatchNotOnDistroRetryNever.Location = new System.Drawing.Point(0, 178);
        this.lcRbPatchNotOnDistroRetryNever.Name = "lcRbPatchNotOnDistroRetryNever";
        this.lcRbPatchNotOnDistroRetryNever.Size = new System.Drawing.Size(782, 24);
        this.lcRbPatchNotOnDistroRetryNever.Spacing = new DevExpress.XtraLayout.Utils.Padding(33, 0, 0, 0);
        this.lcRbPatchNotOnDistroRetryNever.TextSize = new System.Drawing.Size(0, 0);
        this.lcRbPatchNotOnDistroRetryNever.TextVisible = false;
        // 
        // lcRbDistroAfterReboot
        // 
        this.lcRbDistroAfterReboot.Control = this.rbDistroAfterReboot;
        this.lcRbDistroAfterReboot.Location = new System.Drawing.Point(0, 202);
        this.lcRbDistroAfterReboot.Name = "lcRbDistroAfterReboot";
        this.lcRbDistroAfterReboot.Size = new System.Drawing.Size(782, 24);
        this.lcRbDistroAfterReboot.Spacing = new DevExpress.XtraLayout.Utils.Padding(33, 0, 0, 0);
        this.lcRbDistroAfterReboot.TextSize = new System.Drawing.Size(0, 0);
        this.lcRbDistroAfterReboot.TextVisible = false;
        // 
        // lcRbDistroRebootAndMinutes
        // 
        this.lcRbDistroRebootAndMinutes.Control = this.rbDistroRebootAndMinutes;
        this.lcRbDistroRebootAndMinutes.Location = new System.Drawing.Point(0, 226);
        this.lcRbDistroRebootAndMinutes.Name = "lcRbDistroRebootAndMinutes";
        this.lcRbDistroRebootAndMinutes.Size = new System.Drawing.Size(782, 24);
        this.lcRbDistroRebootAndMinutes.Spacing = new DevExpress.XtraLayout.Utils.Padding(33, 0, 0, 0);
        this.lcRbDistroRebootAndMinutes.TextSize = new System.Drawing.Size(0, 0);
        this.lcRbDistroRebootAndMinutes.TextVisible = false;
        // 
        // lcTxtDsPreview
        // 
        this.lcTxtDsPreview.Control = this.txtDsPreview;
        this.lcTxtDsPreview.Location = new System.Drawing.Point(0, 250);
        this.lcTxtDsPreview.Name = "lcTxtDsPreview";
        this.lcTxtDsPreview.Size = new System.Drawing.Size(782, 260);
        resources.ApplyResources(this.lcTxtDsPreview, "lcTxtDsPreview");
        this.lcTxtDsPreview.TextLocation = DevExpress.Utils.Locations.Top;
        this.lcTxtDsPreview.TextSize = new System.Drawing.Size(162, 13);
        // 
        // tpHostedVMs
        // 
        this.tpHostedVMs.Controls.Add(this.pnlOfflineVMs);
        this.tpHostedVMs.Name = "tpHostedVMs";
        resources.ApplyResources(this.tpHostedVMs, "tpHostedVMs");
        // 
        // pnlOfflineVMs
        // 
        this.pnlOfflineVMs.AllowCustomization = false;
        this.pnlOfflineVMs.Controls.Add(this.numOldestSnapshot);
        this.pnlOfflineVMs.Controls.Add(this.chkEnableOldestSnapshot);
        this.pnlOfflineVMs.Controls.Add(this.chkEnableMaxSnapshots);
        this.pnlOfflineVMs.Controls.Add(this.numMaxSnapshots);
        this.pnlOfflineVMs.Controls.Add(this.chkTakePostDepSnapshot);
        this.pnlOfflineVMs.Controls.Add(this.chkTakePreDepSnapshot);
        this.pnlOfflineVMs.Controls.Add(this.lblOfflineVMInstruction);
        resources.ApplyResources(this.pnlOfflineVMs, "pnlOfflineVMs");
        this.pnlOfflineVMs.Name = "pnlOfflineVMs";
        this.pnlOfflineVMs.Root = this.layoutControlGroup4;
        // 
        // numOldestSnapshot
        // 
        resources.ApplyResources(this.numOldestSnapshot, "numOldestSnapshot");
        this.numOldestSnapshot.Name = "numOldestSnapshot";
        this.numOldestSnapshot.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
        this.numOldestSnapshot.Properties.IsFloatValue = false;
        this.numOldestSnapshot.Properties.Mask.EditMask = resources.GetString("numOldestSnapshot.Properties.Mask.EditMask");
        this.numOldestSnapshot.Properties.MaxValue = new decimal(new int[] {
            100,
            0,
            0,
            0});
        this.numOldestSnapshot.Properties.MinValue = new decimal(new int[] {
            2,
            0,
            0,
            0});
        this.numOldestSnapshot.StyleController = this.pnlOfflineVMs;
        this.numOldestSnapshot.Value = 2D;
        // 
        // chkEnableOldestSnapshot
        // 
        this.chkEnableOldestSnapshot.AutoSizeInLayoutControl = true;
        resources.ApplyResources(this.chkEnableOldestSnapshot, "chkEnableOldestSnapshot");
        this.chkEnableOldestSnapshot.Name = "chkEnableOldestSnapshot";
        this.chkEnableOldestSnapshot.Properties.AccessibleRole = System.Windows.Forms.AccessibleRole.CheckButton;
        this.chkEnableOldestSnapshot.Properties.AutoWidth = true;
        this.chkEnableOldestSnapshot.Properties.Caption = resources.GetString("chkEnableOldestSnapshot.Properties.Caption");
        this.chkEnableOldestSnapshot.StyleController = this.pnlOfflineVMs;
        this.chkEnableOldestSnapshot.CheckedChanged += new System.EventHandler(this.ChkEnableOldestSnapshotCheckedChanged);
        // 
        // chkEnableMaxSnapshots
        // 
        this.chkEnableMaxSnapshots.AutoSizeInLayoutControl = true;
        resources.ApplyResources(this.chkEnableMaxSnapshots, "chkEnableMaxSnapshots");
        this.chkEnableMaxSnapshots.Name = "chkEnableMaxSnapshots";
        this.chkEnableMaxSnapshots.Properties.AccessibleRole = System.Windows.Forms.AccessibleRole.CheckButton;
        this.chkEnableMaxSnapshots.Properties.AutoWidth = true;
        this.chkEnableMaxSnapshots.Properties.Caption = resources.GetString("chkEnableMaxSnapshots.Properties.Caption");
        this.chkEnableMaxSnapshots.StyleController = this.pnlOfflineVMs;
        this.chkEnableMaxSnapshots.CheckedChanged += new System.EventHandler(this.ChkEnableMaxSnapshotsCheckedChanged);
        // 
        // numMaxSnapshots
        // 
        resources.ApplyResources(this.numMaxSnapshots, "numMaxSnapshots");
        this.numMaxSnapshots.Name = "numMaxSnapshots";
        this.numMaxSnapshots.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
        this.numMaxSnapshots.Properties.IsFloatValue = false;
        this.numMaxSnapshots.Properties.Mask.EditMask = resources.GetString("numMaxSnapshots.Properties.Mask.EditMask");
        this.numMaxSnapshots.Properties.MaxValue = new decimal(new int[] {
            100,
            0,
            0,
            0});
        this.numMaxSnapshots.Properties.MinValue = new decimal(new int[] {
            2,
            0,
            0,
            0});
        this.numMaxSnapshots.StyleController = this.pnlOfflineVMs;
        this.numMaxSnapshots.Value = 2D;
        // 
        // chkTakePostDepSnapshot
        // 
        this.chkTakePostDepSnapshot.AutoSizeInLayoutControl = true;
        resources.ApplyResources(this.chkTakePostDepSnapshot, "chkTakePostDepSnapshot");
        this.chkTakePostDepSnapshot.Name = "chkTakePostDepSnapshot";
        this.chkTakePostDepSnapshot.Properties.AccessibleRole = System.Windows.Forms.AccessibleRole.CheckButton;
        this.chkTakePostDepSnapshot.Properties.AutoWidth = true;
        this.chkTakePostDepSnapshot.Properties.Caption = resources.GetString("chkTakePostDepSnapshot.Properties.Caption");
        this.chkTakePostDepSnapshot.StyleController = this.pnlOfflineVMs;
        // 
        // chkTakePreDepSnapshot
        // 
        this.chkTakePreDepSnapshot.AutoSizeInLayoutControl = true;
        resources.ApplyResources(this.chkTakePreDepSnapshot, "chkTakePreDepSnapshot");
        this.chkTakePreDepSnapshot.Name = "chkTakePreDepSnapshot";
        this.chkTakePreDepSnapshot.Properties.AccessibleRole = System.Windows.Forms.AccessibleRole.CheckButton;
        this.chkTakePreDepSnapshot.Properties.AutoWidth = true;
        this.chkTakePreDepSnapshot.Properties.Caption = resources.GetString("chkTakePreDepSnapshot.Properties.Caption");
        this.chkTakePreDepSnapshot.StyleController = this.pnlOfflineVMs;
        // 
        // lblOfflineVMInstruction
        // 
        this.lblOfflineVMInstruction.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("lblOfflineVMInstruction.Appearance.FontStyleDelta")));
        this.lblOfflineVMInstruction.Appearance.Options.UseFont = true;
        resources.ApplyResources(this.lblOfflineVMInstruction, "lblOfflineVMInstruction");
        this.lblOfflineVMInstruction.Name = "lblOfflineVMInstruction";
        this.lblOfflineVMInstruction.StyleController = this.pnlOfflineVMs;
        // 
        // layoutControlGroup4
        // 
        resources.ApplyResources(this.layoutControlGroup4, "layoutControlGroup4");
        this.layoutControlGroup4.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
        this.layoutControlGroup4.GroupBordersVisible = false;
        this.layoutControlGroup4.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lcLblOfflineVMInstruction,
            this.lcChkTakePreDepSnapshot,
            this.lcChkTakePostDepSnapshot,
            this.lcChkEnableMaxSnapshots,
            this.lcNumMaxSnapshots,
            this.lcChkEnableOldestSnapshot,
            this.lcNumOldestSnapshot});
        this.layoutControlGroup4.Name = "layoutControlGroup4";
        this.layoutControlGroup4.Size = new System.Drawing.Size(802, 530);
        this.layoutControlGroup4.TextVisible = false;
        // 
        // lcLblOfflineVMInstruction
        // 
        this.lcLblOfflineVMInstruction.Control = this.lblOfflineVMInstruction;
        this.lcLblOfflineVMInstruction.Location = new System.Drawing.Point(0, 0);
        this.lcLblOfflineVMInstruction.Name = "lcLblOfflineVMInstruction";
        this.lcLblOfflineVMInstruction.Size = new System.Drawing.Size(782, 30);
        this.lcLblOfflineVMInstruction.TextSize = new System.Drawing.Size(0, 0);
        this.lcLblOfflineVMInstruction.TextVisible = false;
        // 
        // lcChkTakePreDepSnapshot
        // 
        this.lcChkTakePreDepSnapshot.Control = this.chkTakePreDepSnapshot;
        this.lcChkTakePreDepSnapshot.Location = new System.Drawing.Point(0, 30);
        this.lcChkTakePreDepSnapshot.Name = "lcChkTakePreDepSnapshot";
        this.lcChkTakePreDepSnapshot.Size = new System.Drawing.Size(782, 24);
        this.lcChkTakePreDepSnapshot.TextSize = new System.Drawing.Size(0, 0);
        this.lcChkTakePreDepSnapshot.TextVisible = false;
        // 
        // lcChkTakePostDepSnapshot
        // 
        this.lcChkTakePostDepSnapshot.Control = this.chkTakePostDepSnapshot;
        this.lcChkTakePostDepSnapshot.Location = new System.Drawing.Point(0, 54);
        this.lcChkTakePostDepSnapshot.Name = "lcChkTakePostDepSnapshot";
        this.lcChkTakePostDepSnapshot.Size = new System.Drawing.Size(782, 24);
        this.lcChkTakePostDepSnapshot.TextSize = new System.Drawing.Size(0, 0);
        this.lcChkTakePostDepSnapshot.TextVisible = false;
        // 
        // lcChkEnableMaxSnapshots
        // 
        this.lcChkEnableMaxSnapshots.Control = this.chkEnableMaxSnapshots;
        this.lcChkEnableMaxSnapshots.Location = new System.Drawing.Point(0, 78);
        this.lcChkEnableMaxSnapshots.Name = "lcChkEnableMaxSnapshots";
        this.lcChkEnableMaxSnapshots.Size = new System.Drawing.Size(218, 24);
        this.lcChkEnableMaxSnapshots.TextSize = new System.Drawing.Size(0, 0);
        this.lcChkEnableMaxSnapshots.TextVisible = false;
        // 
        // lcNumMaxSnapshots
        // 
        this.lcNumMaxSnapshots.Control = this.numMaxSnapshots;
        this.lcNumMaxSnapshots.Location = new System.Drawing.Point(218, 78);
        this.lcNumMaxSnapshots.Name = "lcNumMaxSnapshots";
        this.lcNumMaxSnapshots.Size = new System.Drawing.Size(564, 24);
        this.lcNumMaxSnapshots.TextSize = new System.Drawing.Size(0, 0);
        this.lcNumMaxSnapshots.TextVisible = false;
        // 
        // lcChkEnableOldestSnapshot
        // 
        this.lcChkEnableOldestSnapshot.Control = this.chkEnableOldestSnapshot;
        this.lcChkEnableOldestSnapshot.Location = new System.Drawing.Point(0, 102);
        this.lcChkEnableOldestSnapshot.Name = "lcChkEnableOldestSnapshot";
        this.lcChkEnableOldestSnapshot.Size = new System.Drawing.Size(285, 408);
        this.lcChkEnableOldestSnapshot.TextSize = new System.Drawing.Size(0, 0);
        this.lcChkEnableOldestSnapshot.TextVisible = false;
        // 
        // lcNumOldestSnapshot
        // 
        this.lcNumOldestSnapshot.Control = this.numOldestSnapshot;
        this.lcNumOldestSnapshot.Location = new System.Drawing.Point(285, 102);
        this.lcNumOldestSnapshot.Name = "lcNumOldestSnapshot";
        this.lcNumOldestSnapshot.Size = new System.Drawing.Size(497, 408);
        this.lcNumOldestSnapshot.TextSize = new System.Drawing.Size(0, 0);
        this.lcNumOldestSnapshot.TextVisible = false;
        // 
        // tpUsedBy
        // 
        this.tpUsedBy.Controls.Add(this.gpPolicies);
        this.tpUsedBy.Name = "tpUsedBy";
        resources.ApplyResources(this.tpUsedBy, "tpUsedBy");
        // 
        // gpPolicies
        // 
        this.gpPolicies.Controls.Add(this.lbPolicies);
        resources.ApplyResources(this.gpPolicies, "gpPolicies");
        this.gpPolicies.Name = "gpPolicies";
        this.gpPolicies.ToolTipController = this.ttc.DefaultController;
        // 
        // lbPolicies
        // 
        resources.ApplyResources(this.lbPolicies, "lbPolicies");
        this.lbPolicies.Name = "lbPolicies";
        this.lbPolicies.Properties.AcceptsReturn = false;
        this.lbPolicies.Properties.ReadOnly = true;
        // 
        // txtName
        // 
        resources.ApplyResources(this.txtName, "txtName");
        this.txtName.MaxLength = 200;
        this.txtName.Name = "txtName";
        this.txtName.Properties.MaxLength = 200;
        this.txtName.StyleController = this.pnlBackground;
        this.txtName.UseSystemPasswordChar = false;
        // 
        // layoutControlGroup1
        // 
        resources.ApplyResources(this.layoutControlGroup1, "layoutControlGroup1");
        this.layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
        this.layoutControlGroup1.GroupBordersVisible = false;
        this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lcTxtName,
            this.lcTxtDescription,
            this.lcNavDeployTemplate,
            this.lcBtnCancel,
            this.lcBtnSave,
            this.emptySpaceItem2,
            this.lcBtnHelp,
            this.lcUxPath});
        this.layoutControlGroup1.Name = "Root";
        this.layoutControlGroup1.Size = new System.Drawing.Size(836, 654);
        this.layoutControlGroup1.TextVisible = false;
        // 
        // lcTxtName
        // 
        this.lcTxtName.ContentVertAlignment = DevExpress.Utils.VertAlignment.Center;
        this.lcTxtName.Control = this.txtName;
        resources.ApplyResources(this.lcTxtName, "lcTxtName");
        this.lcTxtName.Location = new System.Drawing.Point(0, 0);
        this.lcTxtName.Name = "lcTxtName";
        this.lcTxtName.Size = new System.Drawing.Size(788, 24);
        this.lcTxtName.TextSize = new System.Drawing.Size(57, 13);
        // 
        // lcTxtDescription
        // 
        this.lcTxtDescription.ContentVertAlignment = DevExpress.Utils.VertAlignment.Center;
        this.lcTxtDescription.Control = this.txtDescription;
        this.lcTxtDescription.Location = new System.Drawing.Point(355, 24);
        this.lcTxtDescription.Name = "lcTxtDescription";
        this.lcTxtDescription.Size = new System.Drawing.Size(433, 24);
        resources.ApplyResources(this.lcTxtDescription, "lcTxtDescription");
        this.lcTxtDescription.TextSize = new System.Drawing.Size(57, 13);
        // 
        // lcNavDeployTemplate
        // 
        this.lcNavDeployTemplate.Control = this.navDeployTemplate;
        this.lcNavDeployTemplate.Location = new System.Drawing.Point(0, 48);
        this.lcNavDeployTemplate.Name = "lcNavDeployTemplate";
        this.lcNavDeployTemplate.Size = new System.Drawing.Size(816, 559);
        this.lcNavDeployTemplate.TextSize = new System.Drawing.Size(0, 0);
        this.lcNavDeployTemplate.TextVisible = false;
        // 
        // lcBtnCancel
        // 
        this.lcBtnCancel.Control = this.btnCancel;
        this.lcBtnCancel.Location = new System.Drawing.Point(737, 607);
        this.lcBtnCancel.Name = "lcBtnCancel";
        this.lcBtnCancel.Size = new System.Drawing.Size(79, 27);
        this.lcBtnCancel.TextSize = new System.Drawing.Size(0, 0);
        this.lcBtnCancel.TextVisible = false;
        // 
        // lcBtnSave
        // 
        this.lcBtnSave.Control = this.btnSave;
        this.lcBtnSave.Location = new System.Drawing.Point(658, 607);
        this.lcBtnSave.Name = "lcBtnSave";
        this.lcBtnSave.Size = new System.Drawing.Size(79, 27);
        this.lcBtnSave.TextSize = new System.Drawing.Size(0, 0);
        this.lcBtnSave.TextVisible = false;
        // 
        // emptySpaceItem2
        // 
        this.emptySpaceItem2.AllowHotTrack = false;
        this.emptySpaceItem2.Location = new System.Drawing.Point(0, 607);
        this.emptySpaceItem2.Name = "emptySpaceItem2";
        this.emptySpaceItem2.Size = new System.Drawing.Size(658, 27);
        this.emptySpaceItem2.TextSize = new System.Drawing.Size(0, 0);
        // 
        // lcBtnHelp
        // 
        this.lcBtnHelp.ContentHorzAlignment = DevExpress.Utils.HorzAlignment.Far;
        this.lcBtnHelp.ContentVertAlignment = DevExpress.Utils.VertAlignment.Top;
        this.lcBtnHelp.Control = this.btnHelp;
        resources.ApplyResources(this.lcBtnHelp, "lcBtnHelp");
        this.lcBtnHelp.Location = new System.Drawing.Point(788, 0);
        this.lcBtnHelp.Name = "lcBtnHelp";
        this.lcBtnHelp.Size = new System.Drawing.Size(28, 48);
        this.lcBtnHelp.TextSize = new System.Drawing.Size(0, 0);
        this.lcBtnHelp.TextVisible = false;
        // 
        // lcUxPath
        // 
        this.lcUxPath.ContentVertAlignment = DevExpress.Utils.VertAlignment.Center;
        this.lcUxPath.Control = this.uxPath;
        this.lcUxPath.Location = new System.Drawing.Point(0, 24);
        this.lcUxPath.Name = "lcUxPath";
        this.lcUxPath.Size = new System.Drawing.Size(355, 24);
        resources.ApplyResources(this.lcUxPath, "lcUxPath");
        this.lcUxPath.TextSize = new System.Drawing.Size(57, 13);
        // 
        // DeploymentTemplateEditor
        // 
        this.AcceptButton = this.btnSave;
        this.ttc.SetAllowHtmlText(this, ((DevExpress.Utils.DefaultBoolean)(resources.GetObject("$this.AllowHtmlText"))));
        resources.ApplyResources(this, "$this");
        this.CancelButton = this.btnCancel;
        this.Controls.Add(this.pnlBackground);
        this.Controls.Add(this.barDockControlLeft);
        this.Controls.Add(this.barDockControlRight);
        this.Controls.Add(this.barDockControlBottom);
        this.Controls.Add(this.barDockControlTop);
        this.IconOptions.ShowIcon = false;
        this.MinimizeBox = false;
        this.Name = "DeploymentTemplateEditor";
        this.ShowInTaskbar = false;
        ((System.ComponentModel.ISupportInitialize)(this.txtDescription.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.pnlBackground)).EndInit();
        this.pnlBackground.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.uxPath.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.navDeployTemplate)).EndInit();
        this.navDeployTemplate.ResumeLayout(false);
        this.tpGeneral.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.pnlGeneral)).EndInit();
        this.pnlGeneral.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.txtRemoteDialogCaption.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.chkShowDialog.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.txtRemoteDialogTitle.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.chkIIS.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.chkAutomaticallyCleanupPatches.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.chkSQL.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.chkPingBackMessages.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.numHoursUntilEmail.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup2)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.grpGeneralSettings)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.lcLblHoursUntilEmail)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.lcNumHoursUntilEmail)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.grpRemoteDialog)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.lcLblRemoteDialogNotUsed)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.lcTxtRemoteDialogCaption)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.lcTxtRemoteDialogTitle)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.lcChkShowDialog)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.grpDeploymentActions)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.lcLblDeployBefore)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.lcLblDeployDuring)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.lcLblDeployAfter)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.lcChkAutomaticallyCleanupPatches)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.lcChkPingBackMessages)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.lcChkIIS)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.lcChkSQL)).EndInit();
        this.tpPreDeployReboot.ResumeLayout(false);
        this.tpPreDeployReboot.PerformLayout();
        this.tpPostDeployReboot.ResumeLayout(false);
        this.tpPostDeployReboot.PerformLayout();
        this.tpEmail.ResumeLayout(false);
        this.tpCustomActions.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.pnlCustomActions)).EndInit();
        this.pnlCustomActions.ResumeLayout(false);
        this.pnlCustomActions.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)(this.gdCustomActions)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.gvCustomActions)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.bm)).EndInit();
        this.tpDistributionServers.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.pnlDistroServers)).EndInit();
        this.pnlDistroServers.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.txtDsPreview.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.rbDistroRebootAndMinutes.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.rbDistroAfterReboot.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.rbPatchNotOnDistroRetryNever.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.numStaggerMinutes.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.chkStaggerStarts.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.chkUseVendorSite.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.chkUseDSSpecific.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.cmbDistroServers.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.chkUseDSByRange.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.rbUseDistroServer.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.rbDsConsolePush.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup3)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.lcLblDsInfo)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.lcRbDsConsolePush)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.lcRbUseDistroServer)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.lcChkUseDSByRange)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.lcChkUseDSSpecific)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.lcCmbDistroServers)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.lcChkUseVendorSite)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.lcChkStaggerStarts)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.lcNumStaggerMinutes)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.lcLblPatchNotObtained)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.lcRbPatchNotOnDistroRetryNever)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.lcRbDistroAfterReboot)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.lcRbDistroRebootAndMinutes)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.lcTxtDsPreview)).EndInit();
        this.tpHostedVMs.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.pnlOfflineVMs)).EndInit();
        this.pnlOfflineVMs.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.numOldestSnapshot.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.chkEnableOldestSnapshot.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.chkEnableMaxSnapshots.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.numMaxSnapshots.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.chkTakePostDepSnapshot.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.chkTakePreDepSnapshot.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup4)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.lcLblOfflineVMInstruction)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.lcChkTakePreDepSnapshot)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.lcChkTakePostDepSnapshot)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.lcChkEnableMaxSnapshots)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.lcNumMaxSnapshots)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.lcChkEnableOldestSnapshot)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.lcNumOldestSnapshot)).EndInit();
        this.tpUsedBy.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.gpPolicies)).EndInit();
        this.gpPolicies.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.lbPolicies.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.txtName.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.lcTxtName)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.lcTxtDescription)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.lcNavDeployTemplate)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.lcBtnCancel)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.lcBtnSave)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.lcBtnHelp)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.lcUxPath)).EndInit();
        this.ResumeLayout(false);
        this.PerformLayout();

    }
  }
}
