namespace MELRERO.CustomPatch
{
    partial class PatchRenderer
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {

            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PatchRenderer));
            this.uxPatchFileCheckEditor = new MELRERO.CustomPatch.PatchFileCheckEditor();
            this.uxPatchRegistryCheckEditor = new MELRERO.CustomPatch.PatchRegistryCheckEditor();
            this.uxPatchProductsEditor = new MELRERO.CustomPatch.PatchProductsEditor();
            this.txtPatchNumber = new MELRERO.UI.UserControls.STTextBox();
            this.pnlScanInformation = new MELRERO.UI.UserControls.STLayoutControl();
            this.btnSelectBulletin = new MELRERO.UI.UserControls.STSimpleButton();
            this.cmbSeverity = new MELRERO.UI.UserControls.STComboBox();
            this.cmbPatchType = new MELRERO.UI.UserControls.STComboBox();
            this.txtBulletin = new MELRERO.UI.UserControls.STTextBox();
            this.layoutControlGroup2 = new MELRERO.UI.UserControls.STLayoutControlGroup();
            this.lcTxtPatchNumber = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcTxtBulletin = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcBtnSelectBulletin = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcCmbPatchType = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcCmbSeverity = new DevExpress.XtraLayout.LayoutControlItem();
            this.lvLanguages = new System.Windows.Forms.ListView();
            this.colLanguage = new System.Windows.Forms.ColumnHeader();
            this.colExpectedFileName = new System.Windows.Forms.ColumnHeader();
            this.txtFile = new MELRERO.UI.UserControls.STTextBox();
            this.pnlDeploy = new MELRERO.UI.UserControls.STLayoutControl();
            this.btnSelectFile = new MELRERO.UI.UserControls.STSimpleButton();
            this.txtCommandLine = new MELRERO.UI.UserControls.STTextBox();
            this.numSize = new MELRERO.UI.UserControls.STNumericUpDown();
            this.layoutControlGroup1 = new MELRERO.UI.UserControls.STLayoutControlGroup();
            this.lcTxtFile = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcBtnSelectFile = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcNumSize = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcTxtCommandLine = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcLvLanguages = new DevExpress.XtraLayout.LayoutControlItem();
            this.navPatch = new MELRERO.UI.UserControls.STTabControl();
            this.tpScan = new DevExpress.XtraTab.XtraTabPage();
            this.navScanTasks = new MELRERO.UI.UserControls.STTabControl();
            this.tpFiles = new DevExpress.XtraTab.XtraTabPage();
            this.tpRegistryKeys = new DevExpress.XtraTab.XtraTabPage();
            this.tpTargeting = new DevExpress.XtraTab.XtraTabPage();
            this.tpDeploy = new DevExpress.XtraTab.XtraTabPage();
            this.ep = new DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.txtPatchNumber.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlScanInformation)).BeginInit();
            this.pnlScanInformation.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbSeverity.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbPatchType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtBulletin.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcTxtPatchNumber)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcTxtBulletin)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcBtnSelectBulletin)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcCmbPatchType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcCmbSeverity)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtFile.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlDeploy)).BeginInit();
            this.pnlDeploy.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtCommandLine.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numSize.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcTxtFile)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcBtnSelectFile)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcNumSize)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcTxtCommandLine)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLvLanguages)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.navPatch)).BeginInit();
            this.navPatch.SuspendLayout();
            this.tpScan.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.navScanTasks)).BeginInit();
            this.navScanTasks.SuspendLayout();
            this.tpFiles.SuspendLayout();
            this.tpRegistryKeys.SuspendLayout();
            this.tpTargeting.SuspendLayout();
            this.tpDeploy.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ep)).BeginInit();
            this.SuspendLayout();
            // 
            // uxPatchFileCheckEditor
            // 
            resources.ApplyResources(this.uxPatchFileCheckEditor, "uxPatchFileCheckEditor");
            this.uxPatchFileCheckEditor.Name = "uxPatchFileCheckEditor";
            // 
            // uxPatchRegistryCheckEditor
            // 
            resources.ApplyResources(this.uxPatchRegistryCheckEditor, "uxPatchRegistryCheckEditor");
            this.uxPatchRegistryCheckEditor.Name = "uxPatchRegistryCheckEditor";
            // 
            // uxPatchProductsEditor
            // 
            resources.ApplyResources(this.uxPatchProductsEditor, "uxPatchProductsEditor");
            this.uxPatchProductsEditor.Name = "uxPatchProductsEditor";
            // 
            // txtPatchNumber
            // 
            resources.ApplyResources(this.txtPatchNumber, "txtPatchNumber");
            this.txtPatchNumber.MaxLength = 0;
            this.txtPatchNumber.Name = "txtPatchNumber";
            this.txtPatchNumber.StyleController = this.pnlScanInformation;
            this.txtPatchNumber.UseSystemPasswordChar = false;
            this.txtPatchNumber.Validating += new System.ComponentModel.CancelEventHandler(this.QNumberFieldValidating);
            this.txtPatchNumber.Validated += new System.EventHandler(this.QNumberFieldValidated);
            // 
            // pnlScanInformation
            // 
            this.pnlScanInformation.AllowCustomization = false;
            resources.ApplyResources(this.pnlScanInformation, "pnlScanInformation");
            this.pnlScanInformation.Controls.Add(this.btnSelectBulletin);
            this.pnlScanInformation.Controls.Add(this.txtPatchNumber);
            this.pnlScanInformation.Controls.Add(this.cmbSeverity);
            this.pnlScanInformation.Controls.Add(this.cmbPatchType);
            this.pnlScanInformation.Controls.Add(this.txtBulletin);
            this.pnlScanInformation.Name = "pnlScanInformation";
            this.pnlScanInformation.Root = this.layoutControlGroup2;
            // 
            // btnSelectBulletin
            // 
            resources.ApplyResources(this.btnSelectBulletin, "btnSelectBulletin");
            this.btnSelectBulletin.AutoWidthInLayoutControl = true;
            this.btnSelectBulletin.Name = "btnSelectBulletin";
            this.btnSelectBulletin.StyleController = this.pnlScanInformation;
            this.btnSelectBulletin.Click += new System.EventHandler(this.SelectBulletinBtnClick);
            // 
            // cmbSeverity
            // 
            resources.ApplyResources(this.cmbSeverity, "cmbSeverity");
            this.cmbSeverity.Name = "cmbSeverity";
            this.cmbSeverity.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.cmbSeverity.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cmbSeverity.Properties.Buttons"))))});
            this.cmbSeverity.Properties.PopupFormMinSize = new System.Drawing.Size(345, 40);
            this.cmbSeverity.Properties.PopupSizeable = true;
            this.cmbSeverity.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
            this.cmbSeverity.StyleController = this.pnlScanInformation;
            // 
            // cmbPatchType
            // 
            resources.ApplyResources(this.cmbPatchType, "cmbPatchType");
            this.cmbPatchType.Name = "cmbPatchType";
            this.cmbPatchType.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.cmbPatchType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cmbPatchType.Properties.Buttons"))))});
            this.cmbPatchType.Properties.PopupFormMinSize = new System.Drawing.Size(344, 40);
            this.cmbPatchType.Properties.PopupSizeable = true;
            this.cmbPatchType.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
            this.cmbPatchType.StyleController = this.pnlScanInformation;
            // 
            // txtBulletin
            // 
            resources.ApplyResources(this.txtBulletin, "txtBulletin");
            this.txtBulletin.MaxLength = 0;
            this.txtBulletin.Name = "txtBulletin";
            this.txtBulletin.Properties.ReadOnly = true;
            this.txtBulletin.StyleController = this.pnlScanInformation;
            this.txtBulletin.TabStop = false;
            this.txtBulletin.UseSystemPasswordChar = false;
            // 
            // layoutControlGroup2
            // 
            resources.ApplyResources(this.layoutControlGroup2, "layoutControlGroup2");
            this.layoutControlGroup2.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.False;
            this.layoutControlGroup2.GroupBordersVisible = false;
            this.layoutControlGroup2.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lcTxtPatchNumber,
            this.lcTxtBulletin,
            this.lcBtnSelectBulletin,
            this.lcCmbPatchType,
            this.lcCmbSeverity});
            this.layoutControlGroup2.Name = "layoutControlGroup2";
            this.layoutControlGroup2.Size = new System.Drawing.Size(650, 100);
            this.layoutControlGroup2.TextVisible = false;
            // 
            // lcTxtPatchNumber
            // 
            this.lcTxtPatchNumber.Control = this.txtPatchNumber;
            this.lcTxtPatchNumber.Location = new System.Drawing.Point(0, 0);
            this.lcTxtPatchNumber.Name = "lcTxtPatchNumber";
            this.lcTxtPatchNumber.Size = new System.Drawing.Size(314, 40);
            resources.ApplyResources(this.lcTxtPatchNumber, "lcTxtPatchNumber");
            this.lcTxtPatchNumber.TextLocation = DevExpress.Utils.Locations.Left;
            this.lcTxtPatchNumber.TextSize = new System.Drawing.Size(143, 13);
            // 
            // lcTxtBulletin
            // 
            this.lcTxtBulletin.Control = this.txtBulletin;
            this.lcTxtBulletin.Location = new System.Drawing.Point(314, 0);
            this.lcTxtBulletin.Name = "lcTxtBulletin";
            this.lcTxtBulletin.Size = new System.Drawing.Size(293, 40);
            resources.ApplyResources(this.lcTxtBulletin, "lcTxtBulletin");
            this.lcTxtBulletin.TextLocation = DevExpress.Utils.Locations.Left;
            this.lcTxtBulletin.TextSize = new System.Drawing.Size(143, 13);
            // 
            // lcBtnSelectBulletin
            // 
            this.lcBtnSelectBulletin.ContentVertAlignment = DevExpress.Utils.VertAlignment.Center;
            this.lcBtnSelectBulletin.Control = this.btnSelectBulletin;
            resources.ApplyResources(this.lcBtnSelectBulletin, "lcBtnSelectBulletin");
            this.lcBtnSelectBulletin.Location = new System.Drawing.Point(607, 0);
            this.lcBtnSelectBulletin.Name = "lcBtnSelectBulletin";
            this.lcBtnSelectBulletin.Size = new System.Drawing.Size(23, 40);
            this.lcBtnSelectBulletin.TextSize = new System.Drawing.Size(0, 0);
            this.lcBtnSelectBulletin.TextVisible = false;
            // 
            // lcCmbPatchType
            // 
            this.lcCmbPatchType.Control = this.cmbPatchType;
            this.lcCmbPatchType.Location = new System.Drawing.Point(0, 40);
            this.lcCmbPatchType.Name = "lcCmbPatchType";
            this.lcCmbPatchType.Size = new System.Drawing.Size(314, 40);
            resources.ApplyResources(this.lcCmbPatchType, "lcCmbPatchType");
            this.lcCmbPatchType.TextLocation = DevExpress.Utils.Locations.Left;
            this.lcCmbPatchType.TextSize = new System.Drawing.Size(143, 13);
            // 
            // lcCmbSeverity
            // 
            this.lcCmbSeverity.Control = this.cmbSeverity;
            this.lcCmbSeverity.Location = new System.Drawing.Point(314, 40);
            this.lcCmbSeverity.Name = "lcCmbSeverity";
            this.lcCmbSeverity.Size = new System.Drawing.Size(316, 40);
            resources.ApplyResources(this.lcCmbSeverity, "lcCmbSeverity");
            this.lcCmbSeverity.TextLocation = DevExpress.Utils.Locations.Left;
            this.lcCmbSeverity.TextSize = new System.Drawing.Size(143, 13);
            // 
            // lvLanguages
            // 
            resources.ApplyResources(this.lvLanguages, "lvLanguages");
            this.lvLanguages.CheckBoxes = true;
            this.lvLanguages.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colLanguage,
            this.colExpectedFileName});
            this.lvLanguages.HideSelection = false;
            this.lvLanguages.Name = "lvLanguages";
            this.lvLanguages.UseCompatibleStateImageBehavior = false;
            this.lvLanguages.View = System.Windows.Forms.View.Details;
            this.lvLanguages.ItemChecked += new System.Windows.Forms.ItemCheckedEventHandler(this.PatchSupportedLanguagesViewItemChecked);
            // 
            // colLanguage
            // 
            resources.ApplyResources(this.colLanguage, "colLanguage");
            // 
            // colExpectedFileName
            // 
            resources.ApplyResources(this.colExpectedFileName, "colExpectedFileName");
            // 
            // txtFile
            // 
            resources.ApplyResources(this.txtFile, "txtFile");
            this.txtFile.MaxLength = 0;
            this.txtFile.Name = "txtFile";
            this.txtFile.StyleController = this.pnlDeploy;
            this.txtFile.UseSystemPasswordChar = false;
            this.txtFile.Validating += new System.ComponentModel.CancelEventHandler(this.PatchInstallFileFieldValidating);
            this.txtFile.Validated += new System.EventHandler(this.PatchInstallFileFieldValidated);
            // 
            // pnlDeploy
            // 
            this.pnlDeploy.AllowCustomization = false;
            this.pnlDeploy.Controls.Add(this.lvLanguages);
            this.pnlDeploy.Controls.Add(this.txtFile);
            this.pnlDeploy.Controls.Add(this.btnSelectFile);
            this.pnlDeploy.Controls.Add(this.txtCommandLine);
            this.pnlDeploy.Controls.Add(this.numSize);
            resources.ApplyResources(this.pnlDeploy, "pnlDeploy");
            this.pnlDeploy.Name = "pnlDeploy";
            this.pnlDeploy.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(1006, 349, 250, 350);
            this.pnlDeploy.Root = this.layoutControlGroup1;
            // 
            // btnSelectFile
            // 
            resources.ApplyResources(this.btnSelectFile, "btnSelectFile");
            this.btnSelectFile.AutoWidthInLayoutControl = true;
            this.btnSelectFile.Name = "btnSelectFile";
            this.btnSelectFile.StyleController = this.pnlDeploy;
            this.btnSelectFile.Click += new System.EventHandler(this.SelectPatchFileBtnClick);
            // 
            // txtCommandLine
            // 
            resources.ApplyResources(this.txtCommandLine, "txtCommandLine");
            this.txtCommandLine.MaxLength = 0;
            this.txtCommandLine.Name = "txtCommandLine";
            this.txtCommandLine.StyleController = this.pnlDeploy;
            this.txtCommandLine.UseSystemPasswordChar = false;
            this.txtCommandLine.Validated += new System.EventHandler(this.PatchInstallSwitchesFieldValidated);
            // 
            // numSize
            // 
            resources.ApplyResources(this.numSize, "numSize");
            this.numSize.Name = "numSize";
            this.numSize.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.numSize.Properties.IsFloatValue = false;
            this.numSize.Properties.Mask.EditMask = resources.GetString("numSize.Properties.Mask.EditMask");
            this.numSize.Properties.MaxValue = new decimal(new int[] {
            2147483647,
            0,
            0,
            0});
            this.numSize.StyleController = this.pnlDeploy;
            this.numSize.Value = 0D;
            this.numSize.ValueChanged += new System.EventHandler(this.PatchInstallFileSizeFieldValueChanged);
            // 
            // layoutControlGroup1
            // 
            resources.ApplyResources(this.layoutControlGroup1, "layoutControlGroup1");
            this.layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.False;
            this.layoutControlGroup1.GroupBordersVisible = false;
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lcTxtFile,
            this.lcBtnSelectFile,
            this.lcNumSize,
            this.lcTxtCommandLine,
            this.lcLvLanguages});
            this.layoutControlGroup1.Name = "Root";
            this.layoutControlGroup1.Size = new System.Drawing.Size(650, 519);
            this.layoutControlGroup1.TextVisible = false;
            // 
            // lcTxtFile
            // 
            this.lcTxtFile.Control = this.txtFile;
            this.lcTxtFile.Location = new System.Drawing.Point(0, 0);
            this.lcTxtFile.Name = "lcTxtFile";
            this.lcTxtFile.Size = new System.Drawing.Size(607, 40);
            resources.ApplyResources(this.lcTxtFile, "lcTxtFile");
            this.lcTxtFile.TextLocation = DevExpress.Utils.Locations.Left;
            this.lcTxtFile.TextSize = new System.Drawing.Size(161, 13);
            // 
            // lcBtnSelectFile
            // 
            this.lcBtnSelectFile.ContentVertAlignment = DevExpress.Utils.VertAlignment.Center;
            this.lcBtnSelectFile.Control = this.btnSelectFile;
            resources.ApplyResources(this.lcBtnSelectFile, "lcBtnSelectFile");
            this.lcBtnSelectFile.Location = new System.Drawing.Point(607, 0);
            this.lcBtnSelectFile.Name = "lcBtnSelectFile";
            this.lcBtnSelectFile.Size = new System.Drawing.Size(23, 40);
            this.lcBtnSelectFile.TextSize = new System.Drawing.Size(0, 0);
            this.lcBtnSelectFile.TextVisible = false;
            // 
            // lcNumSize
            // 
            this.lcNumSize.Control = this.numSize;
            this.lcNumSize.Location = new System.Drawing.Point(0, 40);
            this.lcNumSize.Name = "lcNumSize";
            this.lcNumSize.Size = new System.Drawing.Size(630, 40);
            resources.ApplyResources(this.lcNumSize, "lcNumSize");
            this.lcNumSize.TextLocation = DevExpress.Utils.Locations.Left;
            this.lcNumSize.TextSize = new System.Drawing.Size(161, 13);
            // 
            // lcTxtCommandLine
            // 
            this.lcTxtCommandLine.Control = this.txtCommandLine;
            this.lcTxtCommandLine.Location = new System.Drawing.Point(0, 80);
            this.lcTxtCommandLine.Name = "lcTxtCommandLine";
            this.lcTxtCommandLine.Size = new System.Drawing.Size(630, 40);
            resources.ApplyResources(this.lcTxtCommandLine, "lcTxtCommandLine");
            this.lcTxtCommandLine.TextLocation = DevExpress.Utils.Locations.Left;
            this.lcTxtCommandLine.TextSize = new System.Drawing.Size(161, 13);
            // 
            // lcLvLanguages
            // 
            this.lcLvLanguages.Control = this.lvLanguages;
            this.lcLvLanguages.Location = new System.Drawing.Point(0, 120);
            this.lcLvLanguages.Name = "lcLvLanguages";
            this.lcLvLanguages.Size = new System.Drawing.Size(630, 379);
            resources.ApplyResources(this.lcLvLanguages, "lcLvLanguages");
            this.lcLvLanguages.TextLocation = DevExpress.Utils.Locations.Left;
            this.lcLvLanguages.TextSize = new System.Drawing.Size(161, 13);
            // 
            // navPatch
            // 
            resources.ApplyResources(this.navPatch, "navPatch");
            this.navPatch.Name = "navPatch";
            this.navPatch.SelectedTabPage = this.tpScan;
            this.navPatch.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.tpScan,
            this.tpDeploy});
            this.navPatch.SelectedPageChanged += new DevExpress.XtraTab.TabPageChangedEventHandler(this.NavPatchSelectedPageChanged);
            // 
            // tpScan
            // 
            this.tpScan.Controls.Add(this.navScanTasks);
            this.tpScan.Controls.Add(this.pnlScanInformation);
            this.tpScan.Name = "tpScan";
            resources.ApplyResources(this.tpScan, "tpScan");
            // 
            // navScanTasks
            // 
            resources.ApplyResources(this.navScanTasks, "navScanTasks");
            this.navScanTasks.Name = "navScanTasks";
            this.navScanTasks.SelectedTabPage = this.tpFiles;
            this.navScanTasks.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.tpFiles,
            this.tpRegistryKeys,
            this.tpTargeting});
            // 
            // tpFiles
            // 
            this.tpFiles.Controls.Add(this.uxPatchFileCheckEditor);
            this.tpFiles.Name = "tpFiles";
            resources.ApplyResources(this.tpFiles, "tpFiles");
            // 
            // tpRegistryKeys
            // 
            this.tpRegistryKeys.Controls.Add(this.uxPatchRegistryCheckEditor);
            this.tpRegistryKeys.Name = "tpRegistryKeys";
            resources.ApplyResources(this.tpRegistryKeys, "tpRegistryKeys");
            // 
            // tpTargeting
            // 
            this.tpTargeting.Controls.Add(this.uxPatchProductsEditor);
            this.tpTargeting.Name = "tpTargeting";
            resources.ApplyResources(this.tpTargeting, "tpTargeting");
            // 
            // tpDeploy
            // 
            this.tpDeploy.Controls.Add(this.pnlDeploy);
            this.tpDeploy.Name = "tpDeploy";
            resources.ApplyResources(this.tpDeploy, "tpDeploy");
            // 
            // ep
            // 
            this.ep.ContainerControl = this;
            // 
            // PatchRenderer
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.navPatch);
            this.Name = "PatchRenderer";
            ((System.ComponentModel.ISupportInitialize)(this.txtPatchNumber.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlScanInformation)).EndInit();
            this.pnlScanInformation.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cmbSeverity.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbPatchType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtBulletin.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcTxtPatchNumber)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcTxtBulletin)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcBtnSelectBulletin)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcCmbPatchType)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcCmbSeverity)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtFile.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlDeploy)).EndInit();
            this.pnlDeploy.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txtCommandLine.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numSize.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcTxtFile)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcBtnSelectFile)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcNumSize)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcTxtCommandLine)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLvLanguages)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.navPatch)).EndInit();
            this.navPatch.ResumeLayout(false);
            this.tpScan.ResumeLayout(false);
            this.tpScan.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.navScanTasks)).EndInit();
            this.navScanTasks.ResumeLayout(false);
            this.tpFiles.ResumeLayout(false);
            this.tpRegistryKeys.ResumeLayout(false);
            this.tpTargeting.ResumeLayout(false);
            this.tpDeploy.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ep)).EndInit();
            this.ResumeLayout(false);

        }

        private MELRERO.UI.UserControls.STTextBox txtPatchNumber;
        private MELRERO.UI.UserControls.STSimpleButton btnSelectBulletin;
        private MELRERO.UI.UserControls.STTextBox txtBulletin;
        private MELRERO.UI.UserControls.STSimpleButton btnSelectFile;
        private MELRERO.UI.UserControls.STTextBox txtCommandLine;
        private MELRERO.UI.UserControls.STTextBox txtFile;
        private System.Windows.Forms.ListView lvLanguages;
        private System.Windows.Forms.ColumnHeader colLanguage;
        private System.Windows.Forms.ColumnHeader colExpectedFileName;
        private PatchProductsEditor uxPatchProductsEditor;
        private PatchFileCheckEditor uxPatchFileCheckEditor;
        private PatchRegistryCheckEditor uxPatchRegistryCheckEditor;
        private MELRERO.UI.UserControls.STNumericUpDown numSize;
        private MELRERO.UI.UserControls.STComboBox cmbPatchType;
        private MELRERO.UI.UserControls.STComboBox cmbSeverity;
        private MELRERO.UI.UserControls.STTabControl navPatch;
        private DevExpress.XtraTab.XtraTabPage tpScan;
        private DevExpress.XtraTab.XtraTabPage tpDeploy;
        private MELRERO.UI.UserControls.STTabControl navScanTasks;
        private DevExpress.XtraTab.XtraTabPage tpFiles;
        private DevExpress.XtraTab.XtraTabPage tpRegistryKeys;
        private DevExpress.XtraTab.XtraTabPage tpTargeting;
        private MELRERO.UI.UserControls.STLayoutControl pnlDeploy;
        private MELRERO.UI.UserControls.STLayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraLayout.LayoutControlItem lcTxtFile;
        private DevExpress.XtraLayout.LayoutControlItem lcBtnSelectFile;
        private DevExpress.XtraLayout.LayoutControlItem lcNumSize;
        private DevExpress.XtraLayout.LayoutControlItem lcTxtCommandLine;
        private DevExpress.XtraLayout.LayoutControlItem lcLvLanguages;
        private MELRERO.UI.UserControls.STLayoutControl pnlScanInformation;
        private MELRERO.UI.UserControls.STLayoutControlGroup layoutControlGroup2;
        private DevExpress.XtraLayout.LayoutControlItem lcTxtPatchNumber;
        private DevExpress.XtraLayout.LayoutControlItem lcTxtBulletin;
        private DevExpress.XtraLayout.LayoutControlItem lcBtnSelectBulletin;
        private DevExpress.XtraLayout.LayoutControlItem lcCmbPatchType;
        private DevExpress.XtraLayout.LayoutControlItem lcCmbSeverity;
        private DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider ep;
    }
}
