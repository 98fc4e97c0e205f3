namespace MELRERO.Protect.Forms.Reports
{
    partial class ScheduleReportView
    {
        private System.ComponentModel.IContainer components;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ScheduleReportView));
            this.uxSchedule = new SchedulePicker();
            this.lblReports = new MELRERO.UI.UserControls.STLabel();
            this.pnlReportName = new MELRERO.UI.UserControls.STLayoutControl();
            this.cmbExportFormat = new MELRERO.UI.UserControls.STComboBox();
            this.lblName = new MELRERO.UI.UserControls.STLabel();
            this.lblExportFormats = new MELRERO.UI.UserControls.STLabel();
            this.numDeploymentDays = new MELRERO.UI.UserControls.STNumericUpDown();
            this.lblDeploymentDays = new MELRERO.UI.UserControls.STLabel();
            this.cmbReports = new MELRERO.UI.UserControls.STComboBox();
            this.txtReportDescription = new MELRERO.UI.UserControls.STMemoEdit();
            this.txtName = new MELRERO.UI.UserControls.STTextBox();
            this.layoutControlGroup2 = new MELRERO.UI.UserControls.STLayoutControlGroup();
            this.lcNameTask = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcTaskNameEdit = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem3 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem4 = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcReports = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem6 = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcDeploymentDays = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcSelectExportFormat = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcExportFormat = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.navScheduledReport = new MELRERO.UI.UserControls.STTabControl();
            this.tpReport = new DevExpress.XtraTab.XtraTabPage();
            this.pnlFilters = new MELRERO.UI.UserControls.STLayoutControl();
            this.navFilters = new MELRERO.UI.UserControls.STTabControl();
            this.tpMachineTargets = new DevExpress.XtraTab.XtraTabPage();
            this.pnlMachineTargets = new MELRERO.UI.UserControls.STLayoutControl();
            this.clbMachineTypes = new MELRERO.UI.UserControls.STCheckedListBox();
            this.rbMachineTypesExclude = new MELRERO.UI.UserControls.STRadioButton();
            this.rbMachineTypesInclude = new MELRERO.UI.UserControls.STRadioButton();
            this.txtCustom3 = new MELRERO.UI.UserControls.STTextBox();
            this.lblCustom = new MELRERO.UI.UserControls.STLabel();
            this.lblMachineTypes = new MELRERO.UI.UserControls.STLabel();
            this.uxMachines = new MachineSelector();
            this.txtCustom2 = new MELRERO.UI.UserControls.STTextBox();
            this.lblMachines = new MELRERO.UI.UserControls.STLabel();
            this.txtCustom1 = new MELRERO.UI.UserControls.STTextBox();
            this.layoutControlGroup8 = new MELRERO.UI.UserControls.STLayoutControlGroup();
            this.lcLblMachines = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcUxMachines = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcLblCustom = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcTxtCustom1 = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcTxtCustom2 = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcTxtCustom3 = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcLblMachineTypes = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcRbMachineTypesInclude = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcRbMachineTypesExclude = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcClbMachineTypes = new DevExpress.XtraLayout.LayoutControlItem();
            this.tpDomains = new DevExpress.XtraTab.XtraTabPage();
            this.pnlDomains = new MELRERO.UI.UserControls.STLayoutControl();
            this.clbDomains = new MELRERO.UI.UserControls.STCheckedListBox();
            this.btnDomainsUncheckAll = new MELRERO.UI.UserControls.STSimpleButton();
            this.btnDomainsCheckAll = new MELRERO.UI.UserControls.STSimpleButton();
            this.rbDomainsExclude = new MELRERO.UI.UserControls.STRadioButton();
            this.rbDomainsInclude = new MELRERO.UI.UserControls.STRadioButton();
            this.lblDomains = new MELRERO.UI.UserControls.STLabel();
            this.pnlDomains2 = new MELRERO.UI.UserControls.STLayoutControlGroup();
            this.lcLblDomains = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcRbDomainsInclude = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcRbDomainsExclude = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcBtnDomainsCheckAll = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcBtnDomainsUncheckAll = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcClbDomains = new DevExpress.XtraLayout.LayoutControlItem();
            this.tpIPRange = new DevExpress.XtraTab.XtraTabPage();
            this.pnlIPRange = new MELRERO.UI.UserControls.STLayoutControl();
            this.uxIPRange = new MELRERO.UI.UserControls.IPAddressRangeInput();
            this.rbIPRangeExclude = new MELRERO.UI.UserControls.STRadioButton();
            this.rbIPRangeInclude = new MELRERO.UI.UserControls.STRadioButton();
            this.lblIPRange = new MELRERO.UI.UserControls.STLabel();
            this.layoutControlGroup5 = new MELRERO.UI.UserControls.STLayoutControlGroup();
            this.lcLblIPRange = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcRbIPRangeInclude = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcRbIPRangeExclude = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcUxIPRange = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem3 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.emptySpaceItem4 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.tpSeverity = new DevExpress.XtraTab.XtraTabPage();
            this.pnlSeverity = new MELRERO.UI.UserControls.STLayoutControl();
            this.clbSeverity = new MELRERO.UI.UserControls.STCheckedListBox();
            this.rbSeverityExclude = new MELRERO.UI.UserControls.STRadioButton();
            this.lblSeverity = new MELRERO.UI.UserControls.STLabel();
            this.rbSeverityInclude = new MELRERO.UI.UserControls.STRadioButton();
            this.layoutControlGroup6 = new MELRERO.UI.UserControls.STLayoutControlGroup();
            this.lcLblSeverity = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcRbSeverityInclude = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcRbSeverityExclude = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcClbSeverity = new DevExpress.XtraLayout.LayoutControlItem();
            this.tpPatchTargets = new DevExpress.XtraTab.XtraTabPage();
            this.pnlPatchTargets = new MELRERO.UI.UserControls.STLayoutControl();
            this.btnPatchGroupsUncheckAll = new MELRERO.UI.UserControls.STSimpleButton();
            this.rbPatchPropertiesExclude = new MELRERO.UI.UserControls.STRadioButton();
            this.btnPatchGroupsCheckAll = new MELRERO.UI.UserControls.STSimpleButton();
            this.clbPatchProperties = new MELRERO.UI.UserControls.STCheckedListBox();
            this.lblPatchProperties = new MELRERO.UI.UserControls.STLabel();
            this.rbPatchPropertiesInclude = new MELRERO.UI.UserControls.STRadioButton();
            this.lblSelectPatchGroups = new MELRERO.UI.UserControls.STLabel();
            this.clbPatchGroups = new MELRERO.UI.UserControls.STCheckedListBox();
            this.layoutControlGroup7 = new MELRERO.UI.UserControls.STLayoutControlGroup();
            this.lcLblSelectPatchGroups = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcClbPatchGroups = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcLblPatchProperties = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcRbPatchPropertiesInclude = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcRbPatchPropertiesExclude = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcClbPatchProperties = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcBtnPatchGroupsCheckAll = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcBtnPatchGroupsUncheckAll = new DevExpress.XtraLayout.LayoutControlItem();
            this.lblNoFilters = new MELRERO.UI.UserControls.STLabel();
            this.lblFilters = new MELRERO.UI.UserControls.STLabel();
            this.layoutControlGroup3 = new MELRERO.UI.UserControls.STLayoutControlGroup();
            this.lcFilters = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcNoFilters = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem5 = new DevExpress.XtraLayout.LayoutControlItem();
            this.tpSchedule = new DevExpress.XtraTab.XtraTabPage();
            this.tpEmail = new DevExpress.XtraTab.XtraTabPage();
            this.pnlEmail = new MELRERO.UI.UserControls.STLayoutControl();
            this.uxRecipients = new MELRERO.Protect.Forms.Email.ContactList();
            this.lblRecipients = new MELRERO.UI.UserControls.STLabel();
            this.txtEmailSubject = new MELRERO.UI.UserControls.STTextBox();
            this.lblEmailSubject = new MELRERO.UI.UserControls.STLabel();
            this.layoutControlGroup1 = new MELRERO.UI.UserControls.STLayoutControlGroup();
            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcEmailSubject = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcSelectRecipients = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
            this.btnCancel = new MELRERO.UI.UserControls.STSimpleButton();
            this.pnlScheduleReport = new MELRERO.UI.UserControls.STLayoutControl();
            this.btnSave = new MELRERO.UI.UserControls.STSimpleButton();
            this.root = new MELRERO.UI.UserControls.STLayoutControlGroup();
            this.layoutControlItem7 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem8 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem9 = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem2 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.ep = new DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.pnlReportName)).BeginInit();
            this.pnlReportName.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbExportFormat.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numDeploymentDays.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbReports.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtReportDescription.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcNameTask)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcTaskNameEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcReports)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcDeploymentDays)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcSelectExportFormat)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcExportFormat)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.navScheduledReport)).BeginInit();
            this.navScheduledReport.SuspendLayout();
            this.tpReport.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlFilters)).BeginInit();
            this.pnlFilters.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.navFilters)).BeginInit();
            this.navFilters.SuspendLayout();
            this.tpMachineTargets.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlMachineTargets)).BeginInit();
            this.pnlMachineTargets.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.clbMachineTypes)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbMachineTypesExclude.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbMachineTypesInclude.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCustom3.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCustom2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCustom1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLblMachines)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcUxMachines)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLblCustom)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcTxtCustom1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcTxtCustom2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcTxtCustom3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLblMachineTypes)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcRbMachineTypesInclude)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcRbMachineTypesExclude)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcClbMachineTypes)).BeginInit();
            this.tpDomains.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlDomains)).BeginInit();
            this.pnlDomains.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.clbDomains)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbDomainsExclude.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbDomainsInclude.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlDomains2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLblDomains)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcRbDomainsInclude)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcRbDomainsExclude)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcBtnDomainsCheckAll)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcBtnDomainsUncheckAll)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcClbDomains)).BeginInit();
            this.tpIPRange.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlIPRange)).BeginInit();
            this.pnlIPRange.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rbIPRangeExclude.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbIPRangeInclude.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLblIPRange)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcRbIPRangeInclude)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcRbIPRangeExclude)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcUxIPRange)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem4)).BeginInit();
            this.tpSeverity.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlSeverity)).BeginInit();
            this.pnlSeverity.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.clbSeverity)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbSeverityExclude.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbSeverityInclude.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLblSeverity)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcRbSeverityInclude)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcRbSeverityExclude)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcClbSeverity)).BeginInit();
            this.tpPatchTargets.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlPatchTargets)).BeginInit();
            this.pnlPatchTargets.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rbPatchPropertiesExclude.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.clbPatchProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbPatchPropertiesInclude.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.clbPatchGroups)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLblSelectPatchGroups)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcClbPatchGroups)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLblPatchProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcRbPatchPropertiesInclude)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcRbPatchPropertiesExclude)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcClbPatchProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcBtnPatchGroupsCheckAll)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcBtnPatchGroupsUncheckAll)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcFilters)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcNoFilters)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem5)).BeginInit();
            this.tpSchedule.SuspendLayout();
            this.tpEmail.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlEmail)).BeginInit();
            this.pnlEmail.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtEmailSubject.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcEmailSubject)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcSelectRecipients)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlScheduleReport)).BeginInit();
            this.pnlScheduleReport.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.root)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ep)).BeginInit();
            this.SuspendLayout();
            // 
            // uxSchedule
            // 
            this.uxSchedule.AllowPlusX = true;
            resources.ApplyResources(this.uxSchedule, "uxSchedule");
            this.uxSchedule.Name = "uxSchedule";
            // 
            // lblReports
            // 
            this.lblReports.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("lblReports.Appearance.FontStyleDelta")));
            this.lblReports.Appearance.Options.UseFont = true;
            resources.ApplyResources(this.lblReports, "lblReports");
            this.lblReports.Name = "lblReports";
            this.lblReports.StyleController = this.pnlReportName;
            // 
            // pnlReportName
            // 
            this.pnlReportName.AllowCustomization = false;
            resources.ApplyResources(this.pnlReportName, "pnlReportName");
            this.pnlReportName.Controls.Add(this.cmbExportFormat);
            this.pnlReportName.Controls.Add(this.lblName);
            this.pnlReportName.Controls.Add(this.lblExportFormats);
            this.pnlReportName.Controls.Add(this.numDeploymentDays);
            this.pnlReportName.Controls.Add(this.lblReports);
            this.pnlReportName.Controls.Add(this.lblDeploymentDays);
            this.pnlReportName.Controls.Add(this.cmbReports);
            this.pnlReportName.Controls.Add(this.txtReportDescription);
            this.pnlReportName.Controls.Add(this.txtName);
            this.pnlReportName.Name = "pnlReportName";
            this.pnlReportName.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(1548, 181, 250, 350);
            this.pnlReportName.Root = this.layoutControlGroup2;
            // 
            // cmbExportFormat
            // 
            resources.ApplyResources(this.cmbExportFormat, "cmbExportFormat");
            this.cmbExportFormat.Name = "cmbExportFormat";
            this.cmbExportFormat.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.cmbExportFormat.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cmbExportFormat.Properties.Buttons"))))});
            this.cmbExportFormat.Properties.PopupFormMinSize = new System.Drawing.Size(250, 40);
            this.cmbExportFormat.Properties.PopupSizeable = true;
            this.cmbExportFormat.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.cmbExportFormat.StyleController = this.pnlReportName;
            // 
            // lblName
            // 
            this.lblName.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("lblName.Appearance.FontStyleDelta")));
            this.lblName.Appearance.Options.UseFont = true;
            resources.ApplyResources(this.lblName, "lblName");
            this.lblName.Name = "lblName";
            this.lblName.StyleController = this.pnlReportName;
            // 
            // lblExportFormats
            // 
            resources.ApplyResources(this.lblExportFormats, "lblExportFormats");
            this.lblExportFormats.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("lblExportFormats.Appearance.FontStyleDelta")));
            this.lblExportFormats.Appearance.Options.UseFont = true;
            this.lblExportFormats.Name = "lblExportFormats";
            this.lblExportFormats.StyleController = this.pnlReportName;
            // 
            // numDeploymentDays
            // 
            resources.ApplyResources(this.numDeploymentDays, "numDeploymentDays");
            this.numDeploymentDays.Name = "numDeploymentDays";
            this.numDeploymentDays.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.numDeploymentDays.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("numDeploymentDays.Properties.Buttons"))))});
            this.numDeploymentDays.Properties.DisplayFormat.FormatString = "d";
            this.numDeploymentDays.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.numDeploymentDays.Properties.EditFormat.FormatString = "d";
            this.numDeploymentDays.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.numDeploymentDays.Properties.IsFloatValue = false;
            this.numDeploymentDays.Properties.Mask.EditMask = resources.GetString("numDeploymentDays.Properties.Mask.EditMask");
            this.numDeploymentDays.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("numDeploymentDays.Properties.Mask.UseMaskAsDisplayFormat")));
            this.numDeploymentDays.Properties.MaxValue = new decimal(new int[] {
            90,
            0,
            0,
            0});
            this.numDeploymentDays.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numDeploymentDays.StyleController = this.pnlReportName;
            this.numDeploymentDays.Value = 7D;
            // 
            // lblDeploymentDays
            // 
            resources.ApplyResources(this.lblDeploymentDays, "lblDeploymentDays");
            this.lblDeploymentDays.Name = "lblDeploymentDays";
            this.lblDeploymentDays.StyleController = this.pnlReportName;
            // 
            // cmbReports
            // 
            resources.ApplyResources(this.cmbReports, "cmbReports");
            this.cmbReports.Name = "cmbReports";
            this.cmbReports.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.cmbReports.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cmbReports.Properties.Buttons"))))});
            this.cmbReports.Properties.DropDownRows = 20;
            this.cmbReports.Properties.PopupFormMinSize = new System.Drawing.Size(250, 40);
            this.cmbReports.Properties.PopupSizeable = true;
            this.cmbReports.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.cmbReports.StyleController = this.pnlReportName;
            // 
            // txtReportDescription
            // 
            resources.ApplyResources(this.txtReportDescription, "txtReportDescription");
            this.txtReportDescription.Name = "txtReportDescription";
            this.txtReportDescription.Properties.ReadOnly = true;
            this.txtReportDescription.Properties.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.txtReportDescription.StyleController = this.pnlReportName;
            this.txtReportDescription.TabStop = false;
            // 
            // txtName
            // 
            resources.ApplyResources(this.txtName, "txtName");
            this.txtName.MaxLength = 100;
            this.txtName.Name = "txtName";
            this.txtName.Properties.MaxLength = 100;
            this.txtName.StyleController = this.pnlReportName;
            this.txtName.UseSystemPasswordChar = false;
            // 
            // layoutControlGroup2
            // 
            resources.ApplyResources(this.layoutControlGroup2, "layoutControlGroup2");
            this.layoutControlGroup2.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroup2.GroupBordersVisible = false;
            this.layoutControlGroup2.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lcNameTask,
            this.lcTaskNameEdit,
            this.layoutControlItem3,
            this.layoutControlItem4,
            this.lcReports,
            this.layoutControlItem6,
            this.lcDeploymentDays,
            this.lcSelectExportFormat,
            this.lcExportFormat,
            this.emptySpaceItem1});
            this.layoutControlGroup2.Name = "Root";
            this.layoutControlGroup2.Size = new System.Drawing.Size(274, 513);
            this.layoutControlGroup2.TextVisible = false;
            // 
            // lcNameTask
            // 
            this.lcNameTask.Control = this.lblName;
            this.lcNameTask.Location = new System.Drawing.Point(0, 0);
            this.lcNameTask.Name = "lcNameTask";
            this.lcNameTask.Size = new System.Drawing.Size(254, 17);
            this.lcNameTask.TextSize = new System.Drawing.Size(0, 0);
            this.lcNameTask.TextVisible = false;
            // 
            // lcTaskNameEdit
            // 
            this.lcTaskNameEdit.Control = this.txtName;
            this.lcTaskNameEdit.Location = new System.Drawing.Point(0, 17);
            this.lcTaskNameEdit.Name = "lcTaskNameEdit";
            this.lcTaskNameEdit.Size = new System.Drawing.Size(254, 24);
            this.lcTaskNameEdit.TextSize = new System.Drawing.Size(0, 0);
            this.lcTaskNameEdit.TextVisible = false;
            // 
            // layoutControlItem3
            // 
            this.layoutControlItem3.Control = this.txtReportDescription;
            this.layoutControlItem3.Location = new System.Drawing.Point(0, 41);
            this.layoutControlItem3.Name = "layoutControlItem3";
            this.layoutControlItem3.Size = new System.Drawing.Size(254, 104);
            this.layoutControlItem3.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem3.TextVisible = false;
            // 
            // layoutControlItem4
            // 
            this.layoutControlItem4.Control = this.lblReports;
            this.layoutControlItem4.Location = new System.Drawing.Point(0, 145);
            this.layoutControlItem4.Name = "layoutControlItem4";
            this.layoutControlItem4.Size = new System.Drawing.Size(254, 17);
            this.layoutControlItem4.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem4.TextVisible = false;
            // 
            // lcReports
            // 
            this.lcReports.Control = this.cmbReports;
            this.lcReports.Location = new System.Drawing.Point(0, 162);
            this.lcReports.Name = "lcReports";
            this.lcReports.Size = new System.Drawing.Size(254, 24);
            this.lcReports.TextSize = new System.Drawing.Size(0, 0);
            this.lcReports.TextVisible = false;
            // 
            // layoutControlItem6
            // 
            this.layoutControlItem6.Control = this.lblDeploymentDays;
            this.layoutControlItem6.Location = new System.Drawing.Point(0, 186);
            this.layoutControlItem6.Name = "layoutControlItem6";
            this.layoutControlItem6.Size = new System.Drawing.Size(254, 17);
            this.layoutControlItem6.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem6.TextVisible = false;
            // 
            // lcDeploymentDays
            // 
            this.lcDeploymentDays.Control = this.numDeploymentDays;
            this.lcDeploymentDays.Location = new System.Drawing.Point(0, 203);
            this.lcDeploymentDays.Name = "lcDeploymentDays";
            this.lcDeploymentDays.Size = new System.Drawing.Size(254, 24);
            this.lcDeploymentDays.TextSize = new System.Drawing.Size(0, 0);
            this.lcDeploymentDays.TextVisible = false;
            // 
            // lcSelectExportFormat
            // 
            this.lcSelectExportFormat.Control = this.lblExportFormats;
            this.lcSelectExportFormat.Location = new System.Drawing.Point(0, 227);
            this.lcSelectExportFormat.Name = "lcSelectExportFormat";
            this.lcSelectExportFormat.Size = new System.Drawing.Size(254, 17);
            this.lcSelectExportFormat.TextSize = new System.Drawing.Size(0, 0);
            this.lcSelectExportFormat.TextVisible = false;
            // 
            // lcExportFormat
            // 
            this.lcExportFormat.Control = this.cmbExportFormat;
            this.lcExportFormat.Location = new System.Drawing.Point(0, 244);
            this.lcExportFormat.Name = "lcExportFormat";
            this.lcExportFormat.Size = new System.Drawing.Size(254, 24);
            this.lcExportFormat.TextSize = new System.Drawing.Size(0, 0);
            this.lcExportFormat.TextVisible = false;
            // 
            // emptySpaceItem1
            // 
            this.emptySpaceItem1.AllowHotTrack = false;
            this.emptySpaceItem1.Location = new System.Drawing.Point(0, 268);
            this.emptySpaceItem1.Name = "emptySpaceItem1";
            this.emptySpaceItem1.Size = new System.Drawing.Size(254, 225);
            this.emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
            // 
            // navScheduledReport
            // 
            this.navScheduledReport.CustomHeaderButtons.AddRange(new DevExpress.XtraTab.Buttons.CustomHeaderButton[] {
            new DevExpress.XtraTab.Buttons.CustomHeaderButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("navScheduledReport.CustomHeaderButtons"))))});
            resources.ApplyResources(this.navScheduledReport, "navScheduledReport");
            this.navScheduledReport.Name = "navScheduledReport";
            this.navScheduledReport.SelectedTabPage = this.tpReport;
            this.navScheduledReport.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.tpReport,
            this.tpSchedule,
            this.tpEmail});
            // 
            // tpReport
            // 
            this.tpReport.Controls.Add(this.pnlFilters);
            this.tpReport.Controls.Add(this.pnlReportName);
            this.tpReport.Name = "tpReport";
            resources.ApplyResources(this.tpReport, "tpReport");
            // 
            // pnlFilters
            // 
            this.pnlFilters.AllowCustomization = false;
            this.pnlFilters.Controls.Add(this.navFilters);
            this.pnlFilters.Controls.Add(this.lblNoFilters);
            this.pnlFilters.Controls.Add(this.lblFilters);
            resources.ApplyResources(this.pnlFilters, "pnlFilters");
            this.pnlFilters.Name = "pnlFilters";
            this.pnlFilters.Root = this.layoutControlGroup3;
            // 
            // navFilters
            // 
            resources.ApplyResources(this.navFilters, "navFilters");
            this.navFilters.Name = "navFilters";
            this.navFilters.SelectedTabPage = this.tpMachineTargets;
            this.navFilters.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.tpMachineTargets,
            this.tpDomains,
            this.tpIPRange,
            this.tpSeverity,
            this.tpPatchTargets});
            // 
            // tpMachineTargets
            // 
            this.tpMachineTargets.Controls.Add(this.pnlMachineTargets);
            this.tpMachineTargets.Name = "tpMachineTargets";
            resources.ApplyResources(this.tpMachineTargets, "tpMachineTargets");
            // 
            // pnlMachineTargets
            // 
            this.pnlMachineTargets.AllowCustomization = false;
            this.pnlMachineTargets.Controls.Add(this.clbMachineTypes);
            this.pnlMachineTargets.Controls.Add(this.rbMachineTypesExclude);
            this.pnlMachineTargets.Controls.Add(this.rbMachineTypesInclude);
            this.pnlMachineTargets.Controls.Add(this.txtCustom3);
            this.pnlMachineTargets.Controls.Add(this.lblCustom);
            this.pnlMachineTargets.Controls.Add(this.lblMachineTypes);
            this.pnlMachineTargets.Controls.Add(this.uxMachines);
            this.pnlMachineTargets.Controls.Add(this.txtCustom2);
            this.pnlMachineTargets.Controls.Add(this.lblMachines);
            this.pnlMachineTargets.Controls.Add(this.txtCustom1);
            resources.ApplyResources(this.pnlMachineTargets, "pnlMachineTargets");
            this.pnlMachineTargets.Name = "pnlMachineTargets";
            this.pnlMachineTargets.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(1600, 442, 250, 350);
            this.pnlMachineTargets.Root = this.layoutControlGroup8;
            // 
            // clbMachineTypes
            // 
            this.clbMachineTypes.CheckOnClick = true;
            resources.ApplyResources(this.clbMachineTypes, "clbMachineTypes");
            this.clbMachineTypes.Name = "clbMachineTypes";
            this.clbMachineTypes.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.clbMachineTypes.StyleController = this.pnlMachineTargets;
            // 
            // rbMachineTypesExclude
            // 
            this.rbMachineTypesExclude.AutoSizeInLayoutControl = true;
            resources.ApplyResources(this.rbMachineTypesExclude, "rbMachineTypesExclude");
            this.rbMachineTypesExclude.Name = "rbMachineTypesExclude";
            this.rbMachineTypesExclude.Properties.AccessibleRole = System.Windows.Forms.AccessibleRole.RadioButton;
            this.rbMachineTypesExclude.Properties.Caption = resources.GetString("rbMachineTypesExclude.Properties.Caption");
            this.rbMachineTypesExclude.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.rbMachineTypesExclude.StyleController = this.pnlMachineTargets;
            // 
            // rbMachineTypesInclude
            // 
            resources.ApplyResources(this.rbMachineTypesInclude, "rbMachineTypesInclude");
            this.rbMachineTypesInclude.AutoSizeInLayoutControl = true;
            this.rbMachineTypesInclude.Name = "rbMachineTypesInclude";
            this.rbMachineTypesInclude.Properties.AccessibleRole = System.Windows.Forms.AccessibleRole.RadioButton;
            this.rbMachineTypesInclude.Properties.Caption = resources.GetString("rbMachineTypesInclude.Properties.Caption");
            this.rbMachineTypesInclude.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.rbMachineTypesInclude.StyleController = this.pnlMachineTargets;
            // 
            // txtCustom3
            // 
            resources.ApplyResources(this.txtCustom3, "txtCustom3");
            this.txtCustom3.MaxLength = 255;
            this.txtCustom3.Name = "txtCustom3";
            this.txtCustom3.Properties.MaxLength = 255;
            this.txtCustom3.StyleController = this.pnlMachineTargets;
            this.txtCustom3.UseSystemPasswordChar = false;
            // 
            // lblCustom
            // 
            this.lblCustom.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("lblCustom.Appearance.FontStyleDelta")));
            this.lblCustom.Appearance.Options.UseFont = true;
            resources.ApplyResources(this.lblCustom, "lblCustom");
            this.lblCustom.Name = "lblCustom";
            this.lblCustom.StyleController = this.pnlMachineTargets;
            // 
            // lblMachineTypes
            // 
            resources.ApplyResources(this.lblMachineTypes, "lblMachineTypes");
            this.lblMachineTypes.Name = "lblMachineTypes";
            this.lblMachineTypes.StyleController = this.pnlMachineTargets;
            // 
            // uxMachines
            // 
            resources.ApplyResources(this.uxMachines, "uxMachines");
            this.uxMachines.Name = "uxMachines";
            // 
            // txtCustom2
            // 
            resources.ApplyResources(this.txtCustom2, "txtCustom2");
            this.txtCustom2.MaxLength = 255;
            this.txtCustom2.Name = "txtCustom2";
            this.txtCustom2.Properties.MaxLength = 255;
            this.txtCustom2.StyleController = this.pnlMachineTargets;
            this.txtCustom2.UseSystemPasswordChar = false;
            // 
            // lblMachines
            // 
            resources.ApplyResources(this.lblMachines, "lblMachines");
            this.lblMachines.Name = "lblMachines";
            this.lblMachines.StyleController = this.pnlMachineTargets;
            // 
            // txtCustom1
            // 
            resources.ApplyResources(this.txtCustom1, "txtCustom1");
            this.txtCustom1.MaxLength = 255;
            this.txtCustom1.Name = "txtCustom1";
            this.txtCustom1.Properties.MaxLength = 255;
            this.txtCustom1.StyleController = this.pnlMachineTargets;
            this.txtCustom1.UseSystemPasswordChar = false;
            // 
            // layoutControlGroup8
            // 
            resources.ApplyResources(this.layoutControlGroup8, "layoutControlGroup8");
            this.layoutControlGroup8.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroup8.GroupBordersVisible = false;
            this.layoutControlGroup8.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lcLblMachines,
            this.lcUxMachines,
            this.lcLblCustom,
            this.lcTxtCustom1,
            this.lcTxtCustom2,
            this.lcTxtCustom3,
            this.lcLblMachineTypes,
            this.lcRbMachineTypesInclude,
            this.lcRbMachineTypesExclude,
            this.lcClbMachineTypes});
            this.layoutControlGroup8.Name = "Root";
            this.layoutControlGroup8.Size = new System.Drawing.Size(717, 433);
            this.layoutControlGroup8.TextVisible = false;
            // 
            // lcLblMachines
            // 
            this.lcLblMachines.Control = this.lblMachines;
            this.lcLblMachines.Location = new System.Drawing.Point(0, 0);
            this.lcLblMachines.Name = "lcLblMachines";
            this.lcLblMachines.Size = new System.Drawing.Size(354, 17);
            this.lcLblMachines.TextSize = new System.Drawing.Size(0, 0);
            this.lcLblMachines.TextVisible = false;
            // 
            // lcUxMachines
            // 
            this.lcUxMachines.BestFitWeight = 300;
            this.lcUxMachines.Control = this.uxMachines;
            this.lcUxMachines.Location = new System.Drawing.Point(0, 17);
            this.lcUxMachines.Name = "lcUxMachines";
            this.lcUxMachines.Size = new System.Drawing.Size(354, 396);
            this.lcUxMachines.TextSize = new System.Drawing.Size(0, 0);
            this.lcUxMachines.TextVisible = false;
            // 
            // lcLblCustom
            // 
            this.lcLblCustom.Control = this.lblCustom;
            this.lcLblCustom.Location = new System.Drawing.Point(354, 0);
            this.lcLblCustom.Name = "lcLblCustom";
            this.lcLblCustom.Size = new System.Drawing.Size(343, 17);
            this.lcLblCustom.TextSize = new System.Drawing.Size(0, 0);
            this.lcLblCustom.TextVisible = false;
            // 
            // lcTxtCustom1
            // 
            this.lcTxtCustom1.Control = this.txtCustom1;
            this.lcTxtCustom1.Location = new System.Drawing.Point(354, 17);
            this.lcTxtCustom1.Name = "lcTxtCustom1";
            this.lcTxtCustom1.Size = new System.Drawing.Size(343, 24);
            resources.ApplyResources(this.lcTxtCustom1, "lcTxtCustom1");
            this.lcTxtCustom1.TextSize = new System.Drawing.Size(49, 13);
            // 
            // lcTxtCustom2
            // 
            this.lcTxtCustom2.Control = this.txtCustom2;
            this.lcTxtCustom2.Location = new System.Drawing.Point(354, 41);
            this.lcTxtCustom2.Name = "lcTxtCustom2";
            this.lcTxtCustom2.Size = new System.Drawing.Size(343, 24);
            resources.ApplyResources(this.lcTxtCustom2, "lcTxtCustom2");
            this.lcTxtCustom2.TextSize = new System.Drawing.Size(49, 13);
            // 
            // lcTxtCustom3
            // 
            this.lcTxtCustom3.Control = this.txtCustom3;
            this.lcTxtCustom3.Location = new System.Drawing.Point(354, 65);
            this.lcTxtCustom3.Name = "lcTxtCustom3";
            this.lcTxtCustom3.Size = new System.Drawing.Size(343, 24);
            resources.ApplyResources(this.lcTxtCustom3, "lcTxtCustom3");
            this.lcTxtCustom3.TextSize = new System.Drawing.Size(49, 13);
            // 
            // lcLblMachineTypes
            // 
            this.lcLblMachineTypes.ContentVertAlignment = DevExpress.Utils.VertAlignment.Center;
            this.lcLblMachineTypes.Control = this.lblMachineTypes;
            resources.ApplyResources(this.lcLblMachineTypes, "lcLblMachineTypes");
            this.lcLblMachineTypes.Location = new System.Drawing.Point(354, 89);
            this.lcLblMachineTypes.Name = "lcLblMachineTypes";
            this.lcLblMachineTypes.Size = new System.Drawing.Size(77, 24);
            this.lcLblMachineTypes.TextSize = new System.Drawing.Size(0, 0);
            this.lcLblMachineTypes.TextVisible = false;
            // 
            // lcRbMachineTypesInclude
            // 
            this.lcRbMachineTypesInclude.Control = this.rbMachineTypesInclude;
            this.lcRbMachineTypesInclude.Location = new System.Drawing.Point(431, 89);
            this.lcRbMachineTypesInclude.Name = "lcRbMachineTypesInclude";
            this.lcRbMachineTypesInclude.Size = new System.Drawing.Size(62, 24);
            this.lcRbMachineTypesInclude.TextSize = new System.Drawing.Size(0, 0);
            this.lcRbMachineTypesInclude.TextVisible = false;
            // 
            // lcRbMachineTypesExclude
            // 
            this.lcRbMachineTypesExclude.Control = this.rbMachineTypesExclude;
            this.lcRbMachineTypesExclude.Location = new System.Drawing.Point(493, 89);
            this.lcRbMachineTypesExclude.Name = "lcRbMachineTypesExclude";
            this.lcRbMachineTypesExclude.Size = new System.Drawing.Size(204, 24);
            this.lcRbMachineTypesExclude.TextSize = new System.Drawing.Size(0, 0);
            this.lcRbMachineTypesExclude.TextVisible = false;
            // 
            // lcClbMachineTypes
            // 
            this.lcClbMachineTypes.Control = this.clbMachineTypes;
            this.lcClbMachineTypes.Location = new System.Drawing.Point(354, 113);
            this.lcClbMachineTypes.Name = "lcClbMachineTypes";
            this.lcClbMachineTypes.Size = new System.Drawing.Size(343, 300);
            this.lcClbMachineTypes.TextSize = new System.Drawing.Size(0, 0);
            this.lcClbMachineTypes.TextVisible = false;
            // 
            // tpDomains
            // 
            this.tpDomains.Controls.Add(this.pnlDomains);
            this.tpDomains.Name = "tpDomains";
            resources.ApplyResources(this.tpDomains, "tpDomains");
            // 
            // pnlDomains
            // 
            this.pnlDomains.AllowCustomization = false;
            this.pnlDomains.Controls.Add(this.clbDomains);
            this.pnlDomains.Controls.Add(this.btnDomainsUncheckAll);
            this.pnlDomains.Controls.Add(this.btnDomainsCheckAll);
            this.pnlDomains.Controls.Add(this.rbDomainsExclude);
            this.pnlDomains.Controls.Add(this.rbDomainsInclude);
            this.pnlDomains.Controls.Add(this.lblDomains);
            resources.ApplyResources(this.pnlDomains, "pnlDomains");
            this.pnlDomains.Name = "pnlDomains";
            this.pnlDomains.Root = this.pnlDomains2;
            // 
            // clbDomains
            // 
            this.clbDomains.CheckOnClick = true;
            resources.ApplyResources(this.clbDomains, "clbDomains");
            this.clbDomains.Name = "clbDomains";
            this.clbDomains.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.clbDomains.StyleController = this.pnlDomains;
            // 
            // btnDomainsUncheckAll
            // 
            this.btnDomainsUncheckAll.AutoWidthInLayoutControl = true;
            resources.ApplyResources(this.btnDomainsUncheckAll, "btnDomainsUncheckAll");
            this.btnDomainsUncheckAll.Name = "btnDomainsUncheckAll";
            this.btnDomainsUncheckAll.StyleController = this.pnlDomains;
            this.btnDomainsUncheckAll.Click += new System.EventHandler(this.BtnDomainsUncheckAllClick);
            // 
            // btnDomainsCheckAll
            // 
            this.btnDomainsCheckAll.AutoWidthInLayoutControl = true;
            resources.ApplyResources(this.btnDomainsCheckAll, "btnDomainsCheckAll");
            this.btnDomainsCheckAll.Name = "btnDomainsCheckAll";
            this.btnDomainsCheckAll.StyleController = this.pnlDomains;
            this.btnDomainsCheckAll.Click += new System.EventHandler(this.BtnDomainsCheckAllClick);
            // 
            // rbDomainsExclude
            // 
            resources.ApplyResources(this.rbDomainsExclude, "rbDomainsExclude");
            this.rbDomainsExclude.AutoSizeInLayoutControl = true;
            this.rbDomainsExclude.Name = "rbDomainsExclude";
            this.rbDomainsExclude.Properties.AccessibleRole = System.Windows.Forms.AccessibleRole.RadioButton;
            this.rbDomainsExclude.Properties.Caption = resources.GetString("rbDomainsExclude.Properties.Caption");
            this.rbDomainsExclude.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.rbDomainsExclude.StyleController = this.pnlDomains;
            // 
            // rbDomainsInclude
            // 
            resources.ApplyResources(this.rbDomainsInclude, "rbDomainsInclude");
            this.rbDomainsInclude.AutoSizeInLayoutControl = true;
            this.rbDomainsInclude.Name = "rbDomainsInclude";
            this.rbDomainsInclude.Properties.AccessibleRole = System.Windows.Forms.AccessibleRole.RadioButton;
            this.rbDomainsInclude.Properties.Caption = resources.GetString("rbDomainsInclude.Properties.Caption");
            this.rbDomainsInclude.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.rbDomainsInclude.StyleController = this.pnlDomains;
            // 
            // lblDomains
            // 
            resources.ApplyResources(this.lblDomains, "lblDomains");
            this.lblDomains.Name = "lblDomains";
            this.lblDomains.StyleController = this.pnlDomains;
            // 
            // pnlDomains2
            // 
            resources.ApplyResources(this.pnlDomains2, "pnlDomains2");
            this.pnlDomains2.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.pnlDomains2.GroupBordersVisible = false;
            this.pnlDomains2.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lcLblDomains,
            this.lcRbDomainsInclude,
            this.lcRbDomainsExclude,
            this.lcBtnDomainsCheckAll,
            this.lcBtnDomainsUncheckAll,
            this.lcClbDomains});
            this.pnlDomains2.Name = "pnlDomains2";
            this.pnlDomains2.Size = new System.Drawing.Size(717, 433);
            this.pnlDomains2.TextVisible = false;
            // 
            // lcLblDomains
            // 
            this.lcLblDomains.ContentVertAlignment = DevExpress.Utils.VertAlignment.Center;
            this.lcLblDomains.Control = this.lblDomains;
            resources.ApplyResources(this.lcLblDomains, "lcLblDomains");
            this.lcLblDomains.Location = new System.Drawing.Point(0, 0);
            this.lcLblDomains.Name = "lcLblDomains";
            this.lcLblDomains.Size = new System.Drawing.Size(48, 27);
            this.lcLblDomains.TextSize = new System.Drawing.Size(0, 0);
            this.lcLblDomains.TextVisible = false;
            // 
            // lcRbDomainsInclude
            // 
            this.lcRbDomainsInclude.ContentVertAlignment = DevExpress.Utils.VertAlignment.Center;
            this.lcRbDomainsInclude.Control = this.rbDomainsInclude;
            resources.ApplyResources(this.lcRbDomainsInclude, "lcRbDomainsInclude");
            this.lcRbDomainsInclude.Location = new System.Drawing.Point(48, 0);
            this.lcRbDomainsInclude.Name = "lcRbDomainsInclude";
            this.lcRbDomainsInclude.Size = new System.Drawing.Size(62, 27);
            this.lcRbDomainsInclude.TextSize = new System.Drawing.Size(0, 0);
            this.lcRbDomainsInclude.TextVisible = false;
            // 
            // lcRbDomainsExclude
            // 
            this.lcRbDomainsExclude.ContentVertAlignment = DevExpress.Utils.VertAlignment.Center;
            this.lcRbDomainsExclude.Control = this.rbDomainsExclude;
            resources.ApplyResources(this.lcRbDomainsExclude, "lcRbDomainsExclude");
            this.lcRbDomainsExclude.Location = new System.Drawing.Point(110, 0);
            this.lcRbDomainsExclude.Name = "lcRbDomainsExclude";
            this.lcRbDomainsExclude.Size = new System.Drawing.Size(64, 27);
            this.lcRbDomainsExclude.TextSize = new System.Drawing.Size(0, 0);
            this.lcRbDomainsExclude.TextVisible = false;
            // 
            // lcBtnDomainsCheckAll
            // 
            this.lcBtnDomainsCheckAll.Control = this.btnDomainsCheckAll;
            this.lcBtnDomainsCheckAll.Location = new System.Drawing.Point(174, 0);
            this.lcBtnDomainsCheckAll.Name = "lcBtnDomainsCheckAll";
            this.lcBtnDomainsCheckAll.Size = new System.Drawing.Size(79, 27);
            this.lcBtnDomainsCheckAll.TextSize = new System.Drawing.Size(0, 0);
            this.lcBtnDomainsCheckAll.TextVisible = false;
            // 
            // lcBtnDomainsUncheckAll
            // 
            this.lcBtnDomainsUncheckAll.Control = this.btnDomainsUncheckAll;
            this.lcBtnDomainsUncheckAll.Location = new System.Drawing.Point(253, 0);
            this.lcBtnDomainsUncheckAll.Name = "lcBtnDomainsUncheckAll";
            this.lcBtnDomainsUncheckAll.Size = new System.Drawing.Size(444, 27);
            this.lcBtnDomainsUncheckAll.TextSize = new System.Drawing.Size(0, 0);
            this.lcBtnDomainsUncheckAll.TextVisible = false;
            // 
            // lcClbDomains
            // 
            this.lcClbDomains.Control = this.clbDomains;
            this.lcClbDomains.Location = new System.Drawing.Point(0, 27);
            this.lcClbDomains.Name = "lcClbDomains";
            this.lcClbDomains.Size = new System.Drawing.Size(697, 386);
            this.lcClbDomains.TextSize = new System.Drawing.Size(0, 0);
            this.lcClbDomains.TextVisible = false;
            // 
            // tpIPRange
            // 
            this.tpIPRange.Controls.Add(this.pnlIPRange);
            this.tpIPRange.Name = "tpIPRange";
            resources.ApplyResources(this.tpIPRange, "tpIPRange");
            // 
            // pnlIPRange
            // 
            this.pnlIPRange.AllowCustomization = false;
            this.pnlIPRange.Controls.Add(this.uxIPRange);
            this.pnlIPRange.Controls.Add(this.rbIPRangeExclude);
            this.pnlIPRange.Controls.Add(this.rbIPRangeInclude);
            this.pnlIPRange.Controls.Add(this.lblIPRange);
            resources.ApplyResources(this.pnlIPRange, "pnlIPRange");
            this.pnlIPRange.Name = "pnlIPRange";
            this.pnlIPRange.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(1186, 461, 250, 350);
            this.pnlIPRange.Root = this.layoutControlGroup5;
            // 
            // uxIPRange
            // 
            this.uxIPRange.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.uxIPRange.Appearance.Options.UseBackColor = true;
            resources.ApplyResources(this.uxIPRange, "uxIPRange");
            this.uxIPRange.Name = "uxIPRange";
            // 
            // rbIPRangeExclude
            // 
            this.rbIPRangeExclude.AutoSizeInLayoutControl = true;
            resources.ApplyResources(this.rbIPRangeExclude, "rbIPRangeExclude");
            this.rbIPRangeExclude.Name = "rbIPRangeExclude";
            this.rbIPRangeExclude.Properties.AccessibleRole = System.Windows.Forms.AccessibleRole.RadioButton;
            this.rbIPRangeExclude.Properties.Caption = resources.GetString("rbIPRangeExclude.Properties.Caption");
            this.rbIPRangeExclude.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.rbIPRangeExclude.StyleController = this.pnlIPRange;
            // 
            // rbIPRangeInclude
            // 
            this.rbIPRangeInclude.AutoSizeInLayoutControl = true;
            resources.ApplyResources(this.rbIPRangeInclude, "rbIPRangeInclude");
            this.rbIPRangeInclude.Name = "rbIPRangeInclude";
            this.rbIPRangeInclude.Properties.AccessibleRole = System.Windows.Forms.AccessibleRole.RadioButton;
            this.rbIPRangeInclude.Properties.Caption = resources.GetString("rbIPRangeInclude.Properties.Caption");
            this.rbIPRangeInclude.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.rbIPRangeInclude.StyleController = this.pnlIPRange;
            // 
            // lblIPRange
            // 
            resources.ApplyResources(this.lblIPRange, "lblIPRange");
            this.lblIPRange.Name = "lblIPRange";
            this.lblIPRange.StyleController = this.pnlIPRange;
            // 
            // layoutControlGroup5
            // 
            resources.ApplyResources(this.layoutControlGroup5, "layoutControlGroup5");
            this.layoutControlGroup5.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroup5.GroupBordersVisible = false;
            this.layoutControlGroup5.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lcLblIPRange,
            this.lcRbIPRangeInclude,
            this.lcRbIPRangeExclude,
            this.lcUxIPRange,
            this.emptySpaceItem3,
            this.emptySpaceItem4});
            this.layoutControlGroup5.Name = "Root";
            this.layoutControlGroup5.Size = new System.Drawing.Size(717, 433);
            this.layoutControlGroup5.TextVisible = false;
            // 
            // lcLblIPRange
            // 
            this.lcLblIPRange.ContentVertAlignment = DevExpress.Utils.VertAlignment.Center;
            this.lcLblIPRange.Control = this.lblIPRange;
            resources.ApplyResources(this.lcLblIPRange, "lcLblIPRange");
            this.lcLblIPRange.Location = new System.Drawing.Point(0, 0);
            this.lcLblIPRange.Name = "lcLblIPRange";
            this.lcLblIPRange.Size = new System.Drawing.Size(49, 24);
            this.lcLblIPRange.TextSize = new System.Drawing.Size(0, 0);
            this.lcLblIPRange.TextVisible = false;
            // 
            // lcRbIPRangeInclude
            // 
            this.lcRbIPRangeInclude.ContentVertAlignment = DevExpress.Utils.VertAlignment.Center;
            this.lcRbIPRangeInclude.Control = this.rbIPRangeInclude;
            this.lcRbIPRangeInclude.Location = new System.Drawing.Point(49, 0);
            this.lcRbIPRangeInclude.Name = "lcRbIPRangeInclude";
            this.lcRbIPRangeInclude.Size = new System.Drawing.Size(62, 24);
            this.lcRbIPRangeInclude.TextSize = new System.Drawing.Size(0, 0);
            this.lcRbIPRangeInclude.TextVisible = false;
            // 
            // lcRbIPRangeExclude
            // 
            this.lcRbIPRangeExclude.ContentVertAlignment = DevExpress.Utils.VertAlignment.Center;
            this.lcRbIPRangeExclude.Control = this.rbIPRangeExclude;
            this.lcRbIPRangeExclude.Location = new System.Drawing.Point(111, 0);
            this.lcRbIPRangeExclude.Name = "lcRbIPRangeExclude";
            this.lcRbIPRangeExclude.Size = new System.Drawing.Size(586, 24);
            this.lcRbIPRangeExclude.TextSize = new System.Drawing.Size(0, 0);
            this.lcRbIPRangeExclude.TextVisible = false;
            // 
            // lcUxIPRange
            // 
            this.lcUxIPRange.Control = this.uxIPRange;
            this.lcUxIPRange.Location = new System.Drawing.Point(0, 24);
            this.lcUxIPRange.Name = "lcUxIPRange";
            this.lcUxIPRange.Size = new System.Drawing.Size(588, 44);
            this.lcUxIPRange.TextSize = new System.Drawing.Size(0, 0);
            this.lcUxIPRange.TextVisible = false;
            // 
            // emptySpaceItem3
            // 
            this.emptySpaceItem3.AllowHotTrack = false;
            this.emptySpaceItem3.Location = new System.Drawing.Point(0, 68);
            this.emptySpaceItem3.Name = "emptySpaceItem3";
            this.emptySpaceItem3.Size = new System.Drawing.Size(697, 345);
            this.emptySpaceItem3.TextSize = new System.Drawing.Size(0, 0);
            // 
            // emptySpaceItem4
            // 
            this.emptySpaceItem4.AllowHotTrack = false;
            this.emptySpaceItem4.Location = new System.Drawing.Point(588, 24);
            this.emptySpaceItem4.Name = "emptySpaceItem4";
            this.emptySpaceItem4.Size = new System.Drawing.Size(109, 44);
            this.emptySpaceItem4.TextSize = new System.Drawing.Size(0, 0);
            // 
            // tpSeverity
            // 
            this.tpSeverity.Controls.Add(this.pnlSeverity);
            this.tpSeverity.Name = "tpSeverity";
            resources.ApplyResources(this.tpSeverity, "tpSeverity");
            // 
            // pnlSeverity
            // 
            this.pnlSeverity.AllowCustomization = false;
            this.pnlSeverity.Controls.Add(this.clbSeverity);
            this.pnlSeverity.Controls.Add(this.rbSeverityExclude);
            this.pnlSeverity.Controls.Add(this.lblSeverity);
            this.pnlSeverity.Controls.Add(this.rbSeverityInclude);
            resources.ApplyResources(this.pnlSeverity, "pnlSeverity");
            this.pnlSeverity.Name = "pnlSeverity";
            this.pnlSeverity.Root = this.layoutControlGroup6;
            // 
            // clbSeverity
            // 
            this.clbSeverity.CheckOnClick = true;
            resources.ApplyResources(this.clbSeverity, "clbSeverity");
            this.clbSeverity.Name = "clbSeverity";
            this.clbSeverity.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.clbSeverity.StyleController = this.pnlSeverity;
            // 
            // rbSeverityExclude
            // 
            resources.ApplyResources(this.rbSeverityExclude, "rbSeverityExclude");
            this.rbSeverityExclude.AutoSizeInLayoutControl = true;
            this.rbSeverityExclude.Name = "rbSeverityExclude";
            this.rbSeverityExclude.Properties.AccessibleRole = System.Windows.Forms.AccessibleRole.RadioButton;
            this.rbSeverityExclude.Properties.Caption = resources.GetString("rbSeverityExclude.Properties.Caption");
            this.rbSeverityExclude.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.rbSeverityExclude.StyleController = this.pnlSeverity;
            // 
            // lblSeverity
            // 
            resources.ApplyResources(this.lblSeverity, "lblSeverity");
            this.lblSeverity.Name = "lblSeverity";
            this.lblSeverity.StyleController = this.pnlSeverity;
            // 
            // rbSeverityInclude
            // 
            resources.ApplyResources(this.rbSeverityInclude, "rbSeverityInclude");
            this.rbSeverityInclude.AutoSizeInLayoutControl = true;
            this.rbSeverityInclude.Name = "rbSeverityInclude";
            this.rbSeverityInclude.Properties.AccessibleRole = System.Windows.Forms.AccessibleRole.RadioButton;
            this.rbSeverityInclude.Properties.Caption = resources.GetString("rbSeverityInclude.Properties.Caption");
            this.rbSeverityInclude.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.rbSeverityInclude.StyleController = this.pnlSeverity;
            // 
            // layoutControlGroup6
            // 
            resources.ApplyResources(this.layoutControlGroup6, "layoutControlGroup6");
            this.layoutControlGroup6.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroup6.GroupBordersVisible = false;
            this.layoutControlGroup6.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lcLblSeverity,
            this.lcRbSeverityInclude,
            this.lcRbSeverityExclude,
            this.lcClbSeverity});
            this.layoutControlGroup6.Name = "layoutControlGroup6";
            this.layoutControlGroup6.Size = new System.Drawing.Size(717, 433);
            this.layoutControlGroup6.TextVisible = false;
            // 
            // lcLblSeverity
            // 
            this.lcLblSeverity.ContentVertAlignment = DevExpress.Utils.VertAlignment.Center;
            this.lcLblSeverity.Control = this.lblSeverity;
            resources.ApplyResources(this.lcLblSeverity, "lcLblSeverity");
            this.lcLblSeverity.Location = new System.Drawing.Point(0, 0);
            this.lcLblSeverity.Name = "lcLblSeverity";
            this.lcLblSeverity.Size = new System.Drawing.Size(84, 24);
            this.lcLblSeverity.TextSize = new System.Drawing.Size(0, 0);
            this.lcLblSeverity.TextVisible = false;
            // 
            // lcRbSeverityInclude
            // 
            this.lcRbSeverityInclude.ContentVertAlignment = DevExpress.Utils.VertAlignment.Center;
            this.lcRbSeverityInclude.Control = this.rbSeverityInclude;
            this.lcRbSeverityInclude.Location = new System.Drawing.Point(84, 0);
            this.lcRbSeverityInclude.Name = "lcRbSeverityInclude";
            this.lcRbSeverityInclude.Size = new System.Drawing.Size(62, 24);
            this.lcRbSeverityInclude.TextSize = new System.Drawing.Size(0, 0);
            this.lcRbSeverityInclude.TextVisible = false;
            // 
            // lcRbSeverityExclude
            // 
            this.lcRbSeverityExclude.ContentVertAlignment = DevExpress.Utils.VertAlignment.Center;
            this.lcRbSeverityExclude.Control = this.rbSeverityExclude;
            this.lcRbSeverityExclude.Location = new System.Drawing.Point(146, 0);
            this.lcRbSeverityExclude.Name = "lcRbSeverityExclude";
            this.lcRbSeverityExclude.Size = new System.Drawing.Size(551, 24);
            this.lcRbSeverityExclude.TextSize = new System.Drawing.Size(0, 0);
            this.lcRbSeverityExclude.TextVisible = false;
            // 
            // lcClbSeverity
            // 
            this.lcClbSeverity.Control = this.clbSeverity;
            this.lcClbSeverity.Location = new System.Drawing.Point(0, 24);
            this.lcClbSeverity.Name = "lcClbSeverity";
            this.lcClbSeverity.Size = new System.Drawing.Size(697, 389);
            this.lcClbSeverity.TextSize = new System.Drawing.Size(0, 0);
            this.lcClbSeverity.TextVisible = false;
            // 
            // tpPatchTargets
            // 
            this.tpPatchTargets.Controls.Add(this.pnlPatchTargets);
            this.tpPatchTargets.Name = "tpPatchTargets";
            resources.ApplyResources(this.tpPatchTargets, "tpPatchTargets");
            // 
            // pnlPatchTargets
            // 
            this.pnlPatchTargets.AllowCustomization = false;
            this.pnlPatchTargets.Controls.Add(this.btnPatchGroupsUncheckAll);
            this.pnlPatchTargets.Controls.Add(this.rbPatchPropertiesExclude);
            this.pnlPatchTargets.Controls.Add(this.btnPatchGroupsCheckAll);
            this.pnlPatchTargets.Controls.Add(this.clbPatchProperties);
            this.pnlPatchTargets.Controls.Add(this.lblPatchProperties);
            this.pnlPatchTargets.Controls.Add(this.rbPatchPropertiesInclude);
            this.pnlPatchTargets.Controls.Add(this.lblSelectPatchGroups);
            this.pnlPatchTargets.Controls.Add(this.clbPatchGroups);
            resources.ApplyResources(this.pnlPatchTargets, "pnlPatchTargets");
            this.pnlPatchTargets.Name = "pnlPatchTargets";
            this.pnlPatchTargets.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(1470, 458, 250, 350);
            this.pnlPatchTargets.Root = this.layoutControlGroup7;
            // 
            // btnPatchGroupsUncheckAll
            // 
            this.btnPatchGroupsUncheckAll.AutoWidthInLayoutControl = true;
            resources.ApplyResources(this.btnPatchGroupsUncheckAll, "btnPatchGroupsUncheckAll");
            this.btnPatchGroupsUncheckAll.Name = "btnPatchGroupsUncheckAll";
            this.btnPatchGroupsUncheckAll.StyleController = this.pnlPatchTargets;
            this.btnPatchGroupsUncheckAll.Click += new System.EventHandler(this.BtnPatchGroupsUncheckAllClick);
            // 
            // rbPatchPropertiesExclude
            // 
            this.rbPatchPropertiesExclude.AutoSizeInLayoutControl = true;
            resources.ApplyResources(this.rbPatchPropertiesExclude, "rbPatchPropertiesExclude");
            this.rbPatchPropertiesExclude.Name = "rbPatchPropertiesExclude";
            this.rbPatchPropertiesExclude.Properties.AccessibleRole = System.Windows.Forms.AccessibleRole.RadioButton;
            this.rbPatchPropertiesExclude.Properties.Caption = resources.GetString("rbPatchPropertiesExclude.Properties.Caption");
            this.rbPatchPropertiesExclude.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.rbPatchPropertiesExclude.StyleController = this.pnlPatchTargets;
            // 
            // btnPatchGroupsCheckAll
            // 
            this.btnPatchGroupsCheckAll.AutoWidthInLayoutControl = true;
            resources.ApplyResources(this.btnPatchGroupsCheckAll, "btnPatchGroupsCheckAll");
            this.btnPatchGroupsCheckAll.Name = "btnPatchGroupsCheckAll";
            this.btnPatchGroupsCheckAll.StyleController = this.pnlPatchTargets;
            this.btnPatchGroupsCheckAll.Click += new System.EventHandler(this.BtnPatchGroupsCheckAllClick);
            // 
            // clbPatchProperties
            // 
            this.clbPatchProperties.CheckOnClick = true;
            resources.ApplyResources(this.clbPatchProperties, "clbPatchProperties");
            this.clbPatchProperties.Name = "clbPatchProperties";
            this.clbPatchProperties.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.clbPatchProperties.StyleController = this.pnlPatchTargets;
            // 
            // lblPatchProperties
            // 
            resources.ApplyResources(this.lblPatchProperties, "lblPatchProperties");
            this.lblPatchProperties.Name = "lblPatchProperties";
            this.lblPatchProperties.StyleController = this.pnlPatchTargets;
            // 
            // rbPatchPropertiesInclude
            // 
            this.rbPatchPropertiesInclude.AutoSizeInLayoutControl = true;
            resources.ApplyResources(this.rbPatchPropertiesInclude, "rbPatchPropertiesInclude");
            this.rbPatchPropertiesInclude.Name = "rbPatchPropertiesInclude";
            this.rbPatchPropertiesInclude.Properties.AccessibleRole = System.Windows.Forms.AccessibleRole.RadioButton;
            this.rbPatchPropertiesInclude.Properties.Caption = resources.GetString("rbPatchPropertiesInclude.Properties.Caption");
            this.rbPatchPropertiesInclude.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.rbPatchPropertiesInclude.StyleController = this.pnlPatchTargets;
            // 
            // lblSelectPatchGroups
            // 
            resources.ApplyResources(this.lblSelectPatchGroups, "lblSelectPatchGroups");
            this.lblSelectPatchGroups.Name = "lblSelectPatchGroups";
            this.lblSelectPatchGroups.StyleController = this.pnlPatchTargets;
            // 
            // clbPatchGroups
            // 
            this.clbPatchGroups.CheckOnClick = true;
            resources.ApplyResources(this.clbPatchGroups, "clbPatchGroups");
            this.clbPatchGroups.Name = "clbPatchGroups";
            this.clbPatchGroups.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.clbPatchGroups.StyleController = this.pnlPatchTargets;
            // 
            // layoutControlGroup7
            // 
            resources.ApplyResources(this.layoutControlGroup7, "layoutControlGroup7");
            this.layoutControlGroup7.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroup7.GroupBordersVisible = false;
            this.layoutControlGroup7.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lcLblSelectPatchGroups,
            this.lcClbPatchGroups,
            this.lcLblPatchProperties,
            this.lcRbPatchPropertiesInclude,
            this.lcRbPatchPropertiesExclude,
            this.lcClbPatchProperties,
            this.lcBtnPatchGroupsCheckAll,
            this.lcBtnPatchGroupsUncheckAll});
            this.layoutControlGroup7.Name = "Root";
            this.layoutControlGroup7.Size = new System.Drawing.Size(717, 433);
            this.layoutControlGroup7.TextVisible = false;
            // 
            // lcLblSelectPatchGroups
            // 
            this.lcLblSelectPatchGroups.Control = this.lblSelectPatchGroups;
            this.lcLblSelectPatchGroups.Location = new System.Drawing.Point(0, 0);
            this.lcLblSelectPatchGroups.Name = "lcLblSelectPatchGroups";
            this.lcLblSelectPatchGroups.Size = new System.Drawing.Size(354, 17);
            this.lcLblSelectPatchGroups.TextSize = new System.Drawing.Size(0, 0);
            this.lcLblSelectPatchGroups.TextVisible = false;
            // 
            // lcClbPatchGroups
            // 
            this.lcClbPatchGroups.BestFitWeight = 300;
            this.lcClbPatchGroups.Control = this.clbPatchGroups;
            this.lcClbPatchGroups.Location = new System.Drawing.Point(0, 17);
            this.lcClbPatchGroups.Name = "lcClbPatchGroups";
            this.lcClbPatchGroups.Size = new System.Drawing.Size(354, 369);
            this.lcClbPatchGroups.TextSize = new System.Drawing.Size(0, 0);
            this.lcClbPatchGroups.TextVisible = false;
            // 
            // lcLblPatchProperties
            // 
            this.lcLblPatchProperties.ContentVertAlignment = DevExpress.Utils.VertAlignment.Center;
            this.lcLblPatchProperties.Control = this.lblPatchProperties;
            resources.ApplyResources(this.lcLblPatchProperties, "lcLblPatchProperties");
            this.lcLblPatchProperties.Location = new System.Drawing.Point(354, 0);
            this.lcLblPatchProperties.Name = "lcLblPatchProperties";
            this.lcLblPatchProperties.Size = new System.Drawing.Size(68, 24);
            this.lcLblPatchProperties.TextSize = new System.Drawing.Size(0, 0);
            this.lcLblPatchProperties.TextVisible = false;
            // 
            // lcRbPatchPropertiesInclude
            // 
            this.lcRbPatchPropertiesInclude.ContentVertAlignment = DevExpress.Utils.VertAlignment.Center;
            this.lcRbPatchPropertiesInclude.Control = this.rbPatchPropertiesInclude;
            this.lcRbPatchPropertiesInclude.Location = new System.Drawing.Point(422, 0);
            this.lcRbPatchPropertiesInclude.Name = "lcRbPatchPropertiesInclude";
            this.lcRbPatchPropertiesInclude.Size = new System.Drawing.Size(62, 24);
            this.lcRbPatchPropertiesInclude.TextSize = new System.Drawing.Size(0, 0);
            this.lcRbPatchPropertiesInclude.TextVisible = false;
            // 
            // lcRbPatchPropertiesExclude
            // 
            this.lcRbPatchPropertiesExclude.ContentVertAlignment = DevExpress.Utils.VertAlignment.Center;
            this.lcRbPatchPropertiesExclude.Control = this.rbPatchPropertiesExclude;
            this.lcRbPatchPropertiesExclude.Location = new System.Drawing.Point(484, 0);
            this.lcRbPatchPropertiesExclude.Name = "lcRbPatchPropertiesExclude";
            this.lcRbPatchPropertiesExclude.Size = new System.Drawing.Size(213, 24);
            this.lcRbPatchPropertiesExclude.TextSize = new System.Drawing.Size(0, 0);
            this.lcRbPatchPropertiesExclude.TextVisible = false;
            // 
            // lcClbPatchProperties
            // 
            this.lcClbPatchProperties.Control = this.clbPatchProperties;
            this.lcClbPatchProperties.Location = new System.Drawing.Point(354, 24);
            this.lcClbPatchProperties.Name = "lcClbPatchProperties";
            this.lcClbPatchProperties.Size = new System.Drawing.Size(343, 389);
            this.lcClbPatchProperties.TextSize = new System.Drawing.Size(0, 0);
            this.lcClbPatchProperties.TextVisible = false;
            // 
            // lcBtnPatchGroupsCheckAll
            // 
            this.lcBtnPatchGroupsCheckAll.Control = this.btnPatchGroupsCheckAll;
            this.lcBtnPatchGroupsCheckAll.Location = new System.Drawing.Point(0, 386);
            this.lcBtnPatchGroupsCheckAll.Name = "lcBtnPatchGroupsCheckAll";
            this.lcBtnPatchGroupsCheckAll.Size = new System.Drawing.Size(79, 27);
            this.lcBtnPatchGroupsCheckAll.TextSize = new System.Drawing.Size(0, 0);
            this.lcBtnPatchGroupsCheckAll.TextVisible = false;
            // 
            // lcBtnPatchGroupsUncheckAll
            // 
            this.lcBtnPatchGroupsUncheckAll.Control = this.btnPatchGroupsUncheckAll;
            this.lcBtnPatchGroupsUncheckAll.Location = new System.Drawing.Point(79, 386);
            this.lcBtnPatchGroupsUncheckAll.Name = "lcBtnPatchGroupsUncheckAll";
            this.lcBtnPatchGroupsUncheckAll.Size = new System.Drawing.Size(275, 27);
            this.lcBtnPatchGroupsUncheckAll.TextSize = new System.Drawing.Size(0, 0);
            this.lcBtnPatchGroupsUncheckAll.TextVisible = false;
            // 
            // lblNoFilters
            // 
            resources.ApplyResources(this.lblNoFilters, "lblNoFilters");
            this.lblNoFilters.Name = "lblNoFilters";
            this.lblNoFilters.StyleController = this.pnlFilters;
            // 
            // lblFilters
            // 
            this.lblFilters.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("lblFilters.Appearance.FontStyleDelta")));
            this.lblFilters.Appearance.Options.UseFont = true;
            resources.ApplyResources(this.lblFilters, "lblFilters");
            this.lblFilters.Name = "lblFilters";
            this.lblFilters.StyleController = this.pnlFilters;
            // 
            // layoutControlGroup3
            // 
            resources.ApplyResources(this.layoutControlGroup3, "layoutControlGroup3");
            this.layoutControlGroup3.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.False;
            this.layoutControlGroup3.GroupBordersVisible = false;
            this.layoutControlGroup3.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lcFilters,
            this.lcNoFilters,
            this.layoutControlItem5});
            this.layoutControlGroup3.Name = "layoutControlGroup3";
            this.layoutControlGroup3.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 10, 10, 10);
            this.layoutControlGroup3.Size = new System.Drawing.Size(723, 513);
            this.layoutControlGroup3.TextVisible = false;
            // 
            // lcFilters
            // 
            this.lcFilters.Control = this.lblFilters;
            this.lcFilters.Location = new System.Drawing.Point(0, 0);
            this.lcFilters.Name = "lcFilters";
            this.lcFilters.Size = new System.Drawing.Size(723, 20);
            this.lcFilters.TextSize = new System.Drawing.Size(0, 0);
            this.lcFilters.TextVisible = false;
            // 
            // lcNoFilters
            // 
            this.lcNoFilters.Control = this.lblNoFilters;
            this.lcNoFilters.Location = new System.Drawing.Point(0, 20);
            this.lcNoFilters.Name = "lcNoFilters";
            this.lcNoFilters.Size = new System.Drawing.Size(723, 31);
            this.lcNoFilters.TextSize = new System.Drawing.Size(0, 0);
            this.lcNoFilters.TextVisible = false;
            // 
            // layoutControlItem5
            // 
            this.layoutControlItem5.Control = this.navFilters;
            this.layoutControlItem5.Location = new System.Drawing.Point(0, 51);
            this.layoutControlItem5.Name = "layoutControlItem5";
            this.layoutControlItem5.Size = new System.Drawing.Size(723, 462);
            this.layoutControlItem5.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem5.TextVisible = false;
            // 
            // tpSchedule
            // 
            this.tpSchedule.Controls.Add(this.uxSchedule);
            this.tpSchedule.Name = "tpSchedule";
            resources.ApplyResources(this.tpSchedule, "tpSchedule");
            // 
            // tpEmail
            // 
            this.tpEmail.Controls.Add(this.pnlEmail);
            this.tpEmail.Name = "tpEmail";
            resources.ApplyResources(this.tpEmail, "tpEmail");
            // 
            // pnlEmail
            // 
            this.pnlEmail.AllowCustomization = false;
            this.pnlEmail.Controls.Add(this.uxRecipients);
            this.pnlEmail.Controls.Add(this.lblRecipients);
            this.pnlEmail.Controls.Add(this.txtEmailSubject);
            this.pnlEmail.Controls.Add(this.lblEmailSubject);
            resources.ApplyResources(this.pnlEmail, "pnlEmail");
            this.pnlEmail.Name = "pnlEmail";
            this.pnlEmail.Root = this.layoutControlGroup1;
            // 
            // uxRecipients
            // 
            resources.ApplyResources(this.uxRecipients, "uxRecipients");
            this.uxRecipients.Name = "uxRecipients";
            this.uxRecipients.NewGroupVisible = true;
            this.uxRecipients.SimpleContactListMode = false;
            // 
            // lblRecipients
            // 
            this.lblRecipients.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("lblRecipients.Appearance.FontStyleDelta")));
            this.lblRecipients.Appearance.Options.UseFont = true;
            resources.ApplyResources(this.lblRecipients, "lblRecipients");
            this.lblRecipients.Name = "lblRecipients";
            this.lblRecipients.StyleController = this.pnlEmail;
            // 
            // txtEmailSubject
            // 
            resources.ApplyResources(this.txtEmailSubject, "txtEmailSubject");
            this.txtEmailSubject.MaxLength = 0;
            this.txtEmailSubject.Name = "txtEmailSubject";
            this.txtEmailSubject.StyleController = this.pnlEmail;
            this.txtEmailSubject.UseSystemPasswordChar = false;
            // 
            // lblEmailSubject
            // 
            this.lblEmailSubject.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("lblEmailSubject.Appearance.FontStyleDelta")));
            this.lblEmailSubject.Appearance.Options.UseFont = true;
            resources.ApplyResources(this.lblEmailSubject, "lblEmailSubject");
            this.lblEmailSubject.Name = "lblEmailSubject";
            this.lblEmailSubject.StyleController = this.pnlEmail;
            // 
            // layoutControlGroup1
            // 
            resources.ApplyResources(this.layoutControlGroup1, "layoutControlGroup1");
            this.layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroup1.GroupBordersVisible = false;
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem1,
            this.lcEmailSubject,
            this.lcSelectRecipients,
            this.layoutControlItem2});
            this.layoutControlGroup1.Name = "layoutControlGroup1";
            this.layoutControlGroup1.Size = new System.Drawing.Size(997, 513);
            this.layoutControlGroup1.TextVisible = false;
            // 
            // layoutControlItem1
            // 
            this.layoutControlItem1.Control = this.lblEmailSubject;
            this.layoutControlItem1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Size = new System.Drawing.Size(254, 17);
            this.layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem1.TextVisible = false;
            // 
            // lcEmailSubject
            // 
            this.lcEmailSubject.Control = this.txtEmailSubject;
            this.lcEmailSubject.Location = new System.Drawing.Point(0, 17);
            this.lcEmailSubject.Name = "lcEmailSubject";
            this.lcEmailSubject.Size = new System.Drawing.Size(254, 476);
            this.lcEmailSubject.TextSize = new System.Drawing.Size(0, 0);
            this.lcEmailSubject.TextVisible = false;
            // 
            // lcSelectRecipients
            // 
            this.lcSelectRecipients.Control = this.lblRecipients;
            this.lcSelectRecipients.Location = new System.Drawing.Point(254, 0);
            this.lcSelectRecipients.Name = "lcSelectRecipients";
            this.lcSelectRecipients.Size = new System.Drawing.Size(723, 17);
            this.lcSelectRecipients.TextSize = new System.Drawing.Size(0, 0);
            this.lcSelectRecipients.TextVisible = false;
            // 
            // layoutControlItem2
            // 
            this.layoutControlItem2.Control = this.uxRecipients;
            this.layoutControlItem2.Location = new System.Drawing.Point(254, 17);
            this.layoutControlItem2.Name = "layoutControlItem2";
            this.layoutControlItem2.Size = new System.Drawing.Size(723, 476);
            this.layoutControlItem2.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem2.TextVisible = false;
            // 
            // btnCancel
            // 
            this.btnCancel.AutoWidthInLayoutControl = true;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.StyleController = this.pnlScheduleReport;
            this.btnCancel.Click += new System.EventHandler(this.BtnCancelClick);
            // 
            // pnlScheduleReport
            // 
            this.pnlScheduleReport.AllowCustomization = false;
            this.pnlScheduleReport.Controls.Add(this.btnSave);
            this.pnlScheduleReport.Controls.Add(this.navScheduledReport);
            this.pnlScheduleReport.Controls.Add(this.btnCancel);
            resources.ApplyResources(this.pnlScheduleReport, "pnlScheduleReport");
            this.pnlScheduleReport.Name = "pnlScheduleReport";
            this.pnlScheduleReport.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(946, 393, 250, 350);
            this.pnlScheduleReport.Root = this.root;
            // 
            // btnSave
            // 
            this.btnSave.AutoWidthInLayoutControl = true;
            resources.ApplyResources(this.btnSave, "btnSave");
            this.btnSave.Name = "btnSave";
            this.btnSave.StyleController = this.pnlScheduleReport;
            this.btnSave.Click += new System.EventHandler(this.BtnSaveClick);
            // 
            // root
            // 
            resources.ApplyResources(this.root, "root");
            this.root.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.False;
            this.root.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem7,
            this.layoutControlItem8,
            this.layoutControlItem9,
            this.emptySpaceItem2});
            this.root.Name = "root";
            this.root.Padding = new DevExpress.XtraLayout.Utils.Padding(10, 10, 10, 10);
            this.root.Size = new System.Drawing.Size(1025, 591);
            this.root.TextVisible = false;
            // 
            // layoutControlItem7
            // 
            this.layoutControlItem7.Control = this.navScheduledReport;
            this.layoutControlItem7.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem7.Name = "layoutControlItem7";
            this.layoutControlItem7.Size = new System.Drawing.Size(1003, 542);
            this.layoutControlItem7.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem7.TextVisible = false;
            // 
            // layoutControlItem8
            // 
            this.layoutControlItem8.Control = this.btnCancel;
            this.layoutControlItem8.Location = new System.Drawing.Point(924, 542);
            this.layoutControlItem8.Name = "layoutControlItem8";
            this.layoutControlItem8.Size = new System.Drawing.Size(79, 27);
            this.layoutControlItem8.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem8.TextVisible = false;
            // 
            // layoutControlItem9
            // 
            this.layoutControlItem9.Control = this.btnSave;
            this.layoutControlItem9.Location = new System.Drawing.Point(845, 542);
            this.layoutControlItem9.Name = "layoutControlItem9";
            this.layoutControlItem9.Size = new System.Drawing.Size(79, 27);
            this.layoutControlItem9.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem9.TextVisible = false;
            // 
            // emptySpaceItem2
            // 
            this.emptySpaceItem2.AllowHotTrack = false;
            this.emptySpaceItem2.Location = new System.Drawing.Point(0, 542);
            this.emptySpaceItem2.Name = "emptySpaceItem2";
            this.emptySpaceItem2.Size = new System.Drawing.Size(845, 27);
            this.emptySpaceItem2.TextSize = new System.Drawing.Size(0, 0);
            // 
            // ep
            // 
            this.ep.ContainerControl = this;
            // 
            // ScheduleReportView
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.pnlScheduleReport);
            this.IconOptions.ShowIcon = false;
            this.MinimizeBox = false;
            this.Name = "ScheduleReportView";
            this.ShowInTaskbar = false;
            ((System.ComponentModel.ISupportInitialize)(this.pnlReportName)).EndInit();
            this.pnlReportName.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cmbExportFormat.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numDeploymentDays.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbReports.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtReportDescription.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcNameTask)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcTaskNameEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcReports)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcDeploymentDays)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcSelectExportFormat)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcExportFormat)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.navScheduledReport)).EndInit();
            this.navScheduledReport.ResumeLayout(false);
            this.tpReport.ResumeLayout(false);
            this.tpReport.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlFilters)).EndInit();
            this.pnlFilters.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.navFilters)).EndInit();
            this.navFilters.ResumeLayout(false);
            this.tpMachineTargets.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pnlMachineTargets)).EndInit();
            this.pnlMachineTargets.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.clbMachineTypes)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbMachineTypesExclude.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbMachineTypesInclude.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCustom3.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCustom2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCustom1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLblMachines)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcUxMachines)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLblCustom)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcTxtCustom1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcTxtCustom2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcTxtCustom3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLblMachineTypes)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcRbMachineTypesInclude)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcRbMachineTypesExclude)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcClbMachineTypes)).EndInit();
            this.tpDomains.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pnlDomains)).EndInit();
            this.pnlDomains.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.clbDomains)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbDomainsExclude.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbDomainsInclude.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlDomains2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLblDomains)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcRbDomainsInclude)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcRbDomainsExclude)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcBtnDomainsCheckAll)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcBtnDomainsUncheckAll)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcClbDomains)).EndInit();
            this.tpIPRange.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pnlIPRange)).EndInit();
            this.pnlIPRange.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.rbIPRangeExclude.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbIPRangeInclude.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLblIPRange)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcRbIPRangeInclude)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcRbIPRangeExclude)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcUxIPRange)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem4)).EndInit();
            this.tpSeverity.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pnlSeverity)).EndInit();
            this.pnlSeverity.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.clbSeverity)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbSeverityExclude.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbSeverityInclude.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLblSeverity)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcRbSeverityInclude)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcRbSeverityExclude)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcClbSeverity)).EndInit();
            this.tpPatchTargets.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pnlPatchTargets)).EndInit();
            this.pnlPatchTargets.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.rbPatchPropertiesExclude.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.clbPatchProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbPatchPropertiesInclude.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.clbPatchGroups)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLblSelectPatchGroups)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcClbPatchGroups)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLblPatchProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcRbPatchPropertiesInclude)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcRbPatchPropertiesExclude)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcClbPatchProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcBtnPatchGroupsCheckAll)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcBtnPatchGroupsUncheckAll)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcFilters)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcNoFilters)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem5)).EndInit();
            this.tpSchedule.ResumeLayout(false);
            this.tpSchedule.PerformLayout();
            this.tpEmail.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pnlEmail)).EndInit();
            this.pnlEmail.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txtEmailSubject.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcEmailSubject)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcSelectRecipients)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlScheduleReport)).EndInit();
            this.pnlScheduleReport.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.root)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ep)).EndInit();
            this.ResumeLayout(false);

        }

        private SchedulePicker uxSchedule;
        private MELRERO.UI.UserControls.STLabel lblReports;
        private MELRERO.UI.UserControls.STComboBox cmbReports;
        private MELRERO.UI.UserControls.STLabel lblDeploymentDays;
        private MELRERO.UI.UserControls.STNumericUpDown numDeploymentDays;
        private MELRERO.UI.UserControls.STTabControl navScheduledReport;
        private DevExpress.XtraTab.XtraTabPage tpSchedule;
        private DevExpress.XtraTab.XtraTabPage tpReport;
        private DevExpress.XtraTab.XtraTabPage tpEmail;
        private MELRERO.UI.UserControls.STLabel lblRecipients;
        private MELRERO.UI.UserControls.STLabel lblEmailSubject;
        private MELRERO.UI.UserControls.STTextBox txtEmailSubject;
        private MELRERO.UI.UserControls.STSimpleButton btnCancel;
        private MELRERO.UI.UserControls.STSimpleButton btnSave;
        private MELRERO.UI.UserControls.STLabel lblFilters;
        private MELRERO.UI.UserControls.STTabControl navFilters;
        private DevExpress.XtraTab.XtraTabPage tpSeverity;
        private DevExpress.XtraTab.XtraTabPage tpPatchTargets;
        private MELRERO.UI.UserControls.STCheckedListBox clbSeverity;
        private MELRERO.UI.UserControls.STRadioButton rbSeverityExclude;
        private MELRERO.UI.UserControls.STLabel lblSeverity;
        private MELRERO.UI.UserControls.STRadioButton rbSeverityInclude;
        private MELRERO.UI.UserControls.STCheckedListBox clbPatchProperties;
        private MELRERO.UI.UserControls.STLabel lblPatchProperties;
        private MELRERO.UI.UserControls.STRadioButton rbPatchPropertiesExclude;
        private MELRERO.UI.UserControls.STRadioButton rbPatchPropertiesInclude;
        private DevExpress.XtraTab.XtraTabPage tpDomains;
        private MELRERO.UI.UserControls.STSimpleButton btnDomainsCheckAll;
        private MELRERO.UI.UserControls.STCheckedListBox clbDomains;
        private MELRERO.UI.UserControls.STRadioButton rbDomainsExclude;
        private MELRERO.UI.UserControls.STSimpleButton btnDomainsUncheckAll;
        private MELRERO.UI.UserControls.STRadioButton rbDomainsInclude;
        private MELRERO.UI.UserControls.STLabel lblDomains;
        private DevExpress.XtraTab.XtraTabPage tpIPRange;
        private MELRERO.UI.UserControls.STRadioButton rbIPRangeInclude;
        private MELRERO.UI.UserControls.STRadioButton rbIPRangeExclude;
        private MELRERO.UI.UserControls.STLabel lblIPRange;
        private DevExpress.XtraTab.XtraTabPage tpMachineTargets;
        private MELRERO.UI.UserControls.STLabel lblMachines;
        private MachineSelector uxMachines;
        private MELRERO.UI.UserControls.STTextBox txtCustom3;
        private MELRERO.UI.UserControls.STTextBox txtCustom2;
        private MELRERO.UI.UserControls.STTextBox txtCustom1;
        private MELRERO.UI.UserControls.STLabel lblCustom;
        private MELRERO.UI.UserControls.STLabel lblName;
        private MELRERO.UI.UserControls.STTextBox txtName;
        private MELRERO.UI.UserControls.STCheckedListBox clbMachineTypes;
        private MELRERO.UI.UserControls.STRadioButton rbMachineTypesExclude;
        private MELRERO.UI.UserControls.STRadioButton rbMachineTypesInclude;
        private MELRERO.UI.UserControls.STLabel lblMachineTypes;
        private MELRERO.Protect.Forms.Email.ContactList uxRecipients;
        private MELRERO.UI.UserControls.STMemoEdit txtReportDescription;
        private MELRERO.UI.UserControls.STComboBox cmbExportFormat;
        private MELRERO.UI.UserControls.STLabel lblExportFormats;
        private MELRERO.UI.UserControls.STLabel lblNoFilters;
        private MELRERO.UI.UserControls.STSimpleButton btnPatchGroupsCheckAll;
        private MELRERO.UI.UserControls.STSimpleButton btnPatchGroupsUncheckAll;
        private MELRERO.UI.UserControls.STLabel lblSelectPatchGroups;
        private MELRERO.UI.UserControls.STCheckedListBox clbPatchGroups;
        private MELRERO.UI.UserControls.STLayoutControl pnlEmail;
        private MELRERO.UI.UserControls.STLayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private DevExpress.XtraLayout.LayoutControlItem lcEmailSubject;
        private DevExpress.XtraLayout.LayoutControlItem lcSelectRecipients;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
        private MELRERO.UI.UserControls.STLayoutControl pnlReportName;
        private MELRERO.UI.UserControls.STLayoutControlGroup layoutControlGroup2;
        private DevExpress.XtraLayout.LayoutControlItem lcNameTask;
        private DevExpress.XtraLayout.LayoutControlItem lcTaskNameEdit;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem3;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem4;
        private DevExpress.XtraLayout.LayoutControlItem lcReports;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem6;
        private DevExpress.XtraLayout.LayoutControlItem lcDeploymentDays;
        private DevExpress.XtraLayout.LayoutControlItem lcSelectExportFormat;
        private DevExpress.XtraLayout.LayoutControlItem lcExportFormat;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
        private MELRERO.UI.UserControls.STLayoutControl pnlFilters;
        private MELRERO.UI.UserControls.STLayoutControlGroup layoutControlGroup3;
        private DevExpress.XtraLayout.LayoutControlItem lcFilters;
        private DevExpress.XtraLayout.LayoutControlItem lcNoFilters;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem5;
        private MELRERO.UI.UserControls.STLayoutControl pnlScheduleReport;
        private MELRERO.UI.UserControls.STLayoutControlGroup root;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem7;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem8;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem9;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem2;
        private MELRERO.UI.UserControls.STLayoutControl pnlDomains;
        private MELRERO.UI.UserControls.STLayoutControlGroup pnlDomains2;
        private DevExpress.XtraLayout.LayoutControlItem lcLblDomains;
        private DevExpress.XtraLayout.LayoutControlItem lcRbDomainsInclude;
        private DevExpress.XtraLayout.LayoutControlItem lcRbDomainsExclude;
        private DevExpress.XtraLayout.LayoutControlItem lcBtnDomainsCheckAll;
        private DevExpress.XtraLayout.LayoutControlItem lcBtnDomainsUncheckAll;
        private DevExpress.XtraLayout.LayoutControlItem lcClbDomains;
        private MELRERO.UI.UserControls.STLayoutControl pnlIPRange;
        private MELRERO.UI.UserControls.STLayoutControlGroup layoutControlGroup5;
        private DevExpress.XtraLayout.LayoutControlItem lcLblIPRange;
        private DevExpress.XtraLayout.LayoutControlItem lcRbIPRangeInclude;
        private DevExpress.XtraLayout.LayoutControlItem lcRbIPRangeExclude;
        private MELRERO.UI.UserControls.STLayoutControl pnlSeverity;
        private MELRERO.UI.UserControls.STLayoutControlGroup layoutControlGroup6;
        private DevExpress.XtraLayout.LayoutControlItem lcLblSeverity;
        private DevExpress.XtraLayout.LayoutControlItem lcRbSeverityInclude;
        private DevExpress.XtraLayout.LayoutControlItem lcRbSeverityExclude;
        private DevExpress.XtraLayout.LayoutControlItem lcClbSeverity;
        private MELRERO.UI.UserControls.STLayoutControl pnlPatchTargets;
        private MELRERO.UI.UserControls.STLayoutControlGroup layoutControlGroup7;
        private DevExpress.XtraLayout.LayoutControlItem lcLblSelectPatchGroups;
        private DevExpress.XtraLayout.LayoutControlItem lcClbPatchGroups;
        private DevExpress.XtraLayout.LayoutControlItem lcLblPatchProperties;
        private DevExpress.XtraLayout.LayoutControlItem lcRbPatchPropertiesInclude;
        private DevExpress.XtraLayout.LayoutControlItem lcRbPatchPropertiesExclude;
        private DevExpress.XtraLayout.LayoutControlItem lcClbPatchProperties;
        private DevExpress.XtraLayout.LayoutControlItem lcBtnPatchGroupsCheckAll;
        private DevExpress.XtraLayout.LayoutControlItem lcBtnPatchGroupsUncheckAll;
        private MELRERO.UI.UserControls.STLayoutControl pnlMachineTargets;
        private MELRERO.UI.UserControls.STLayoutControlGroup layoutControlGroup8;
        private DevExpress.XtraLayout.LayoutControlItem lcLblMachines;
        private DevExpress.XtraLayout.LayoutControlItem lcUxMachines;
        private DevExpress.XtraLayout.LayoutControlItem lcLblCustom;
        private DevExpress.XtraLayout.LayoutControlItem lcTxtCustom1;
        private DevExpress.XtraLayout.LayoutControlItem lcTxtCustom2;
        private DevExpress.XtraLayout.LayoutControlItem lcTxtCustom3;
        private DevExpress.XtraLayout.LayoutControlItem lcLblMachineTypes;
        private DevExpress.XtraLayout.LayoutControlItem lcRbMachineTypesInclude;
        private DevExpress.XtraLayout.LayoutControlItem lcRbMachineTypesExclude;
        private DevExpress.XtraLayout.LayoutControlItem lcClbMachineTypes;
        private DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider ep;
        private MELRERO.UI.UserControls.IPAddressRangeInput uxIPRange;
        private DevExpress.XtraLayout.LayoutControlItem lcUxIPRange;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem3;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem4;
    }
}
