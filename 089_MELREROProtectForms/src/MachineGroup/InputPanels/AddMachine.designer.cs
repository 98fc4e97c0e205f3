namespace MELRERO.Protect.Forms.MachineGroup.InputPanels
{
    partial class AddMachine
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
            if (disposing && (components != null))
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
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AddMachine));
            this.btnBrowseNetwork = new MELRERO.UI.UserControls.STSimpleButton();
            this.pnlAddMachine = new MELRERO.UI.UserControls.STLayoutControl();
            this.btnCancel = new MELRERO.UI.UserControls.STSimpleButton();
            this.btnLinkFile = new MELRERO.UI.UserControls.STSimpleButton();
            this.btnImportFromFile = new MELRERO.UI.UserControls.STSimpleButton();
            this.btnAdd = new MELRERO.UI.UserControls.STSimpleButton();
            this.chkExclude = new MELRERO.UI.UserControls.STCheckBox();
            this.txtMachineName = new MELRERO.UI.UserControls.STTextBox();
            this.lblImport = new MELRERO.UI.UserControls.STLabel();
            this.layoutControlGroup1 = new MELRERO.UI.UserControls.STLayoutControlGroup();
            this.lcTxtMachineName = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcChkExclude = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcBtnAdd = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcLblImport = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcBtnBrowseNetwork = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcBtnImportFromFile = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcBtnLinkFile = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcBtnCancel = new DevExpress.XtraLayout.LayoutControlItem();
            this.errorProvider = new DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.pnlAddMachine)).BeginInit();
            this.pnlAddMachine.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkExclude.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMachineName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcTxtMachineName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcChkExclude)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcBtnAdd)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLblImport)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcBtnBrowseNetwork)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcBtnImportFromFile)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcBtnLinkFile)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcBtnCancel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // btnBrowseNetwork
            // 
            this.btnBrowseNetwork.AutoWidthInLayoutControl = true;
            resources.ApplyResources(this.btnBrowseNetwork, "btnBrowseNetwork");
            this.btnBrowseNetwork.Name = "btnBrowseNetwork";
            this.btnBrowseNetwork.StyleController = this.pnlAddMachine;
            this.btnBrowseNetwork.Click += new System.EventHandler(this.BtnBrowseNetworkClick);
            // 
            // pnlAddMachine
            // 
            this.pnlAddMachine.AllowCustomization = false;
            this.pnlAddMachine.Controls.Add(this.btnCancel);
            this.pnlAddMachine.Controls.Add(this.btnLinkFile);
            this.pnlAddMachine.Controls.Add(this.btnImportFromFile);
            this.pnlAddMachine.Controls.Add(this.btnBrowseNetwork);
            this.pnlAddMachine.Controls.Add(this.btnAdd);
            this.pnlAddMachine.Controls.Add(this.chkExclude);
            this.pnlAddMachine.Controls.Add(this.txtMachineName);
            this.pnlAddMachine.Controls.Add(this.lblImport);
            resources.ApplyResources(this.pnlAddMachine, "pnlAddMachine");
            this.pnlAddMachine.Name = "pnlAddMachine";
            this.pnlAddMachine.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(1604, 372, 250, 348);
            this.pnlAddMachine.Root = this.layoutControlGroup1;
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.AutoWidthInLayoutControl = true;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.StyleController = this.pnlAddMachine;
            this.btnCancel.TabStop = false;
            this.btnCancel.Click += new System.EventHandler(this.BtnCancelClick);
            // 
            // btnLinkFile
            // 
            this.btnLinkFile.AutoWidthInLayoutControl = true;
            resources.ApplyResources(this.btnLinkFile, "btnLinkFile");
            this.btnLinkFile.Name = "btnLinkFile";
            this.btnLinkFile.StyleController = this.pnlAddMachine;
            this.btnLinkFile.Click += new System.EventHandler(this.BtnLinkFileClick);
            // 
            // btnImportFromFile
            // 
            this.btnImportFromFile.AutoWidthInLayoutControl = true;
            resources.ApplyResources(this.btnImportFromFile, "btnImportFromFile");
            this.btnImportFromFile.Name = "btnImportFromFile";
            this.btnImportFromFile.StyleController = this.pnlAddMachine;
            this.btnImportFromFile.Click += new System.EventHandler(this.BtnImportFromFileClick);
            // 
            // btnAdd
            // 
            this.btnAdd.AutoWidthInLayoutControl = true;
            resources.ApplyResources(this.btnAdd, "btnAdd");
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.StyleController = this.pnlAddMachine;
            this.btnAdd.Click += new System.EventHandler(this.BtnAddClick);
            // 
            // chkExclude
            // 
            this.chkExclude.AutoSizeInLayoutControl = true;
            this.chkExclude.CausesValidation = false;
            resources.ApplyResources(this.chkExclude, "chkExclude");
            this.chkExclude.Name = "chkExclude";
            this.chkExclude.Properties.AccessibleRole = System.Windows.Forms.AccessibleRole.CheckButton;
            this.chkExclude.Properties.Caption = resources.GetString("chkExclude.Properties.Caption");
            this.chkExclude.StyleController = this.pnlAddMachine;
            // 
            // txtMachineName
            // 
            resources.ApplyResources(this.txtMachineName, "txtMachineName");
            this.txtMachineName.MaxLength = 254;
            this.txtMachineName.Name = "txtMachineName";
            this.txtMachineName.Properties.MaxLength = 254;
            this.txtMachineName.StyleController = this.pnlAddMachine;
            this.txtMachineName.UseSystemPasswordChar = false;
            this.txtMachineName.KeyDown += new System.Windows.Forms.KeyEventHandler(this.TxtMachineNameKeyDown);
            // 
            // lblImport
            // 
            resources.ApplyResources(this.lblImport, "lblImport");
            this.lblImport.Name = "lblImport";
            this.lblImport.StyleController = this.pnlAddMachine;
            // 
            // layoutControlGroup1
            // 
            resources.ApplyResources(this.layoutControlGroup1, "layoutControlGroup1");
            this.layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroup1.GroupBordersVisible = false;
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lcTxtMachineName,
            this.lcChkExclude,
            this.lcBtnAdd,
            this.lcLblImport,
            this.lcBtnBrowseNetwork,
            this.lcBtnImportFromFile,
            this.lcBtnLinkFile,
            this.lcBtnCancel});
            this.layoutControlGroup1.Name = "Root";
            this.layoutControlGroup1.Size = new System.Drawing.Size(636, 152);
            this.layoutControlGroup1.TextVisible = false;
            // 
            // lcTxtMachineName
            // 
            this.lcTxtMachineName.ContentVertAlignment = DevExpress.Utils.VertAlignment.Bottom;
            this.lcTxtMachineName.Control = this.txtMachineName;
            this.lcTxtMachineName.Location = new System.Drawing.Point(0, 0);
            this.lcTxtMachineName.Name = "lcTxtMachineName";
            this.lcTxtMachineName.Size = new System.Drawing.Size(394, 40);
            resources.ApplyResources(this.lcTxtMachineName, "lcTxtMachineName");
            this.lcTxtMachineName.TextLocation = DevExpress.Utils.Locations.Left;
            this.lcTxtMachineName.TextSize = new System.Drawing.Size(110, 13);
            // 
            // lcChkExclude
            // 
            this.lcChkExclude.ContentVertAlignment = DevExpress.Utils.VertAlignment.Bottom;
            this.lcChkExclude.Control = this.chkExclude;
            resources.ApplyResources(this.lcChkExclude, "lcChkExclude");
            this.lcChkExclude.Location = new System.Drawing.Point(394, 0);
            this.lcChkExclude.Name = "lcChkExclude";
            this.lcChkExclude.Size = new System.Drawing.Size(64, 40);
            this.lcChkExclude.TextSize = new System.Drawing.Size(0, 0);
            this.lcChkExclude.TextVisible = false;
            // 
            // lcBtnAdd
            // 
            this.lcBtnAdd.ContentVertAlignment = DevExpress.Utils.VertAlignment.Bottom;
            this.lcBtnAdd.Control = this.btnAdd;
            resources.ApplyResources(this.lcBtnAdd, "lcBtnAdd");
            this.lcBtnAdd.Location = new System.Drawing.Point(458, 0);
            this.lcBtnAdd.Name = "lcBtnAdd";
            this.lcBtnAdd.Size = new System.Drawing.Size(79, 40);
            this.lcBtnAdd.TextSize = new System.Drawing.Size(0, 0);
            this.lcBtnAdd.TextVisible = false;
            // 
            // lcLblImport
            // 
            this.lcLblImport.Control = this.lblImport;
            this.lcLblImport.Location = new System.Drawing.Point(0, 40);
            this.lcLblImport.Name = "lcLblImport";
            this.lcLblImport.Size = new System.Drawing.Size(616, 17);
            this.lcLblImport.TextSize = new System.Drawing.Size(0, 0);
            this.lcLblImport.TextVisible = false;
            // 
            // lcBtnBrowseNetwork
            // 
            this.lcBtnBrowseNetwork.Control = this.btnBrowseNetwork;
            this.lcBtnBrowseNetwork.Location = new System.Drawing.Point(0, 57);
            this.lcBtnBrowseNetwork.Name = "lcBtnBrowseNetwork";
            this.lcBtnBrowseNetwork.Size = new System.Drawing.Size(88, 75);
            this.lcBtnBrowseNetwork.TextSize = new System.Drawing.Size(0, 0);
            this.lcBtnBrowseNetwork.TextVisible = false;
            // 
            // lcBtnImportFromFile
            // 
            this.lcBtnImportFromFile.Control = this.btnImportFromFile;
            this.lcBtnImportFromFile.Location = new System.Drawing.Point(88, 57);
            this.lcBtnImportFromFile.Name = "lcBtnImportFromFile";
            this.lcBtnImportFromFile.Size = new System.Drawing.Size(85, 75);
            this.lcBtnImportFromFile.TextSize = new System.Drawing.Size(0, 0);
            this.lcBtnImportFromFile.TextVisible = false;
            // 
            // lcBtnLinkFile
            // 
            this.lcBtnLinkFile.Control = this.btnLinkFile;
            this.lcBtnLinkFile.Location = new System.Drawing.Point(173, 57);
            this.lcBtnLinkFile.Name = "lcBtnLinkFile";
            this.lcBtnLinkFile.Size = new System.Drawing.Size(443, 75);
            this.lcBtnLinkFile.TextSize = new System.Drawing.Size(0, 0);
            this.lcBtnLinkFile.TextVisible = false;
            // 
            // lcBtnCancel
            // 
            this.lcBtnCancel.ContentVertAlignment = DevExpress.Utils.VertAlignment.Bottom;
            this.lcBtnCancel.Control = this.btnCancel;
            resources.ApplyResources(this.lcBtnCancel, "lcBtnCancel");
            this.lcBtnCancel.Location = new System.Drawing.Point(537, 0);
            this.lcBtnCancel.Name = "lcBtnCancel";
            this.lcBtnCancel.Size = new System.Drawing.Size(79, 40);
            this.lcBtnCancel.TextSize = new System.Drawing.Size(0, 0);
            this.lcBtnCancel.TextVisible = false;
            // 
            // errorProvider
            // 
            this.errorProvider.ContainerControl = this;
            // 
            // AddMachine
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlAddMachine);
            this.Name = "AddMachine";
            ((System.ComponentModel.ISupportInitialize)(this.pnlAddMachine)).EndInit();
            this.pnlAddMachine.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chkExclude.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMachineName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcTxtMachineName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcChkExclude)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcBtnAdd)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLblImport)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcBtnBrowseNetwork)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcBtnImportFromFile)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcBtnLinkFile)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcBtnCancel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        private MELRERO.UI.UserControls.STSimpleButton btnBrowseNetwork;
        private MELRERO.UI.UserControls.STSimpleButton btnImportFromFile;
        private MELRERO.UI.UserControls.STSimpleButton btnLinkFile;
        private MELRERO.UI.UserControls.STLabel lblImport;
        private MELRERO.UI.UserControls.STTextBox txtMachineName;
        private MELRERO.UI.UserControls.STCheckBox chkExclude;
        private MELRERO.UI.UserControls.STSimpleButton btnAdd;
        private UI.UserControls.STLayoutControl pnlAddMachine;
        private UI.UserControls.STLayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraLayout.LayoutControlItem lcTxtMachineName;
        private DevExpress.XtraLayout.LayoutControlItem lcChkExclude;
        private DevExpress.XtraLayout.LayoutControlItem lcBtnAdd;
        private DevExpress.XtraLayout.LayoutControlItem lcLblImport;
        private DevExpress.XtraLayout.LayoutControlItem lcBtnBrowseNetwork;
        private DevExpress.XtraLayout.LayoutControlItem lcBtnImportFromFile;
        private DevExpress.XtraLayout.LayoutControlItem lcBtnLinkFile;
        private DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider errorProvider;
        private UI.UserControls.STSimpleButton btnCancel;
        private DevExpress.XtraLayout.LayoutControlItem lcBtnCancel;
    }
}
