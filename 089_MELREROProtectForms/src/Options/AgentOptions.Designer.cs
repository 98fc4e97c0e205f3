namespace MELRERO.Protect.Forms.Options
{
    using System.ComponentModel;


    public sealed partial class AgentOptions
    {
        private IContainer components;

        private MELRERO.UI.UserControls.STCheckBox chkEnablePassphrase;
        private MELRERO.UI.UserControls.STTextBox txtConfirmPassphrase;
        private MELRERO.UI.UserControls.STTextBox txtPassphrase;

        private MELRERO.UI.UserControls.STHelpButton btnHelp;
        private MELRERO.UI.UserControls.STLayoutControl grpAgentPassphrase;
        private MELRERO.UI.UserControls.STLayoutControlGroup root;
        private DevExpress.XtraLayout.LayoutControlItem lcChkEnablePassphrase;
        private DevExpress.XtraLayout.LayoutControlItem lcPassphrase;
        private DevExpress.XtraLayout.LayoutControlItem lcConfirm;
        private DevExpress.XtraLayout.LayoutControlItem lcHelp;
        private MELRERO.UI.UserControls.STSimpleButton btnCopyScriptToClipboard;
        private DevExpress.XtraLayout.LayoutControlItem lcCopyScriptToClipboard;
        private MELRERO.UI.UserControls.STSimpleButton btnSaveScriptToFile;
        private DevExpress.XtraLayout.LayoutControlItem lcSaveScriptToFile;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem2;
        private MELRERO.UI.UserControls.STLabel lblInstructions;
        private DevExpress.XtraLayout.LayoutControlItem lcInstructions;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
        private MELRERO.UI.UserControls.STSimpleButton btnOpenDataDirectory;
        private DevExpress.XtraLayout.LayoutControlItem lcOpenDataDirectory;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AgentOptions));
            this.btnHelp = new MELRERO.UI.UserControls.STHelpButton();
            this.grpAgentPassphrase = new MELRERO.UI.UserControls.STLayoutControl();
            this.btnOpenDataDirectory = new MELRERO.UI.UserControls.STSimpleButton();
            this.lblInstructions = new MELRERO.UI.UserControls.STLabel();
            this.btnSaveScriptToFile = new MELRERO.UI.UserControls.STSimpleButton();
            this.btnCopyScriptToClipboard = new MELRERO.UI.UserControls.STSimpleButton();
            this.txtConfirmPassphrase = new MELRERO.UI.UserControls.STTextBox();
            this.chkEnablePassphrase = new MELRERO.UI.UserControls.STCheckBox();
            this.txtPassphrase = new MELRERO.UI.UserControls.STTextBox();
            this.root = new MELRERO.UI.UserControls.STLayoutControlGroup();
            this.lcChkEnablePassphrase = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcPassphrase = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcConfirm = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcHelp = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcSaveScriptToFile = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem2 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.lcInstructions = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.lcCopyScriptToClipboard = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcOpenDataDirectory = new DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)(this.grpAgentPassphrase)).BeginInit();
            this.grpAgentPassphrase.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtConfirmPassphrase.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEnablePassphrase.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPassphrase.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.root)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcChkEnablePassphrase)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcPassphrase)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcConfirm)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcHelp)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcSaveScriptToFile)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcInstructions)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcCopyScriptToClipboard)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcOpenDataDirectory)).BeginInit();
            this.SuspendLayout();
            // 
            // btnHelp
            // 
            this.btnHelp.AllowFocus = false;
            resources.ApplyResources(this.btnHelp, "btnHelp");
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.StyleController = this.grpAgentPassphrase;
            this.btnHelp.Click += new System.EventHandler(this.BtnHelpAgentsClick);
            // 
            // grpAgentPassphrase
            // 
            this.grpAgentPassphrase.AllowCustomization = false;
            this.grpAgentPassphrase.Controls.Add(this.btnOpenDataDirectory);
            this.grpAgentPassphrase.Controls.Add(this.lblInstructions);
            this.grpAgentPassphrase.Controls.Add(this.btnSaveScriptToFile);
            this.grpAgentPassphrase.Controls.Add(this.btnCopyScriptToClipboard);
            this.grpAgentPassphrase.Controls.Add(this.btnHelp);
            this.grpAgentPassphrase.Controls.Add(this.txtConfirmPassphrase);
            this.grpAgentPassphrase.Controls.Add(this.chkEnablePassphrase);
            this.grpAgentPassphrase.Controls.Add(this.txtPassphrase);
            resources.ApplyResources(this.grpAgentPassphrase, "grpAgentPassphrase");
            this.grpAgentPassphrase.Name = "grpAgentPassphrase";
            this.grpAgentPassphrase.Root = this.root;
            // 
            // btnOpenDataDirectory
            // 
            this.btnOpenDataDirectory.AutoWidthInLayoutControl = true;
            resources.ApplyResources(this.btnOpenDataDirectory, "btnOpenDataDirectory");
            this.btnOpenDataDirectory.Name = "btnOpenDataDirectory";
            this.btnOpenDataDirectory.StyleController = this.grpAgentPassphrase;
            this.btnOpenDataDirectory.Click += new System.EventHandler(this.BtnOpenDataDirectoryClick);
            // 
            // lblInstructions
            // 
            this.lblInstructions.Appearance.Options.UseTextOptions = true;
            this.lblInstructions.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            resources.ApplyResources(this.lblInstructions, "lblInstructions");
            this.lblInstructions.Name = "lblInstructions";
            this.lblInstructions.StyleController = this.grpAgentPassphrase;
            // 
            // btnSaveScriptToFile
            // 
            this.btnSaveScriptToFile.AutoWidthInLayoutControl = true;
            resources.ApplyResources(this.btnSaveScriptToFile, "btnSaveScriptToFile");
            this.btnSaveScriptToFile.Name = "btnSaveScriptToFile";
            this.btnSaveScriptToFile.StyleController = this.grpAgentPassphrase;
            this.btnSaveScriptToFile.Click += new System.EventHandler(this.BtnSaveScriptToFileClick);
            // 
            // btnCopyScriptToClipboard
            // 
            this.btnCopyScriptToClipboard.AutoWidthInLayoutControl = true;
            resources.ApplyResources(this.btnCopyScriptToClipboard, "btnCopyScriptToClipboard");
            this.btnCopyScriptToClipboard.Name = "btnCopyScriptToClipboard";
            this.btnCopyScriptToClipboard.StyleController = this.grpAgentPassphrase;
            this.btnCopyScriptToClipboard.Click += new System.EventHandler(this.BtnCopyScriptToClipboardClick);
            // 
            // txtConfirmPassphrase
            // 
            resources.ApplyResources(this.txtConfirmPassphrase, "txtConfirmPassphrase");
            this.txtConfirmPassphrase.MaxLength = 256;
            this.txtConfirmPassphrase.Name = "txtConfirmPassphrase";
            this.txtConfirmPassphrase.Properties.MaxLength = 256;
            this.txtConfirmPassphrase.Properties.UseSystemPasswordChar = true;
            this.txtConfirmPassphrase.StyleController = this.grpAgentPassphrase;
            this.txtConfirmPassphrase.UseSystemPasswordChar = true;
            // 
            // chkEnablePassphrase
            // 
            this.chkEnablePassphrase.AutoSizeInLayoutControl = true;
            this.chkEnablePassphrase.CausesValidation = false;
            resources.ApplyResources(this.chkEnablePassphrase, "chkEnablePassphrase");
            this.chkEnablePassphrase.Name = "chkEnablePassphrase";
            this.chkEnablePassphrase.Properties.AccessibleRole = System.Windows.Forms.AccessibleRole.CheckButton;
            this.chkEnablePassphrase.Properties.Caption = resources.GetString("chkEnablePassphrase.Properties.Caption");
            this.chkEnablePassphrase.StyleController = this.grpAgentPassphrase;
            // 
            // txtPassphrase
            // 
            resources.ApplyResources(this.txtPassphrase, "txtPassphrase");
            this.txtPassphrase.MaxLength = 256;
            this.txtPassphrase.Name = "txtPassphrase";
            this.txtPassphrase.Properties.MaxLength = 256;
            this.txtPassphrase.Properties.UseSystemPasswordChar = true;
            this.txtPassphrase.StyleController = this.grpAgentPassphrase;
            this.txtPassphrase.UseSystemPasswordChar = true;
            // 
            // root
            // 
            this.root.AppearanceGroup.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("root.AppearanceGroup.FontStyleDelta")));
            this.root.AppearanceGroup.Options.UseFont = true;
            resources.ApplyResources(this.root, "root");
            this.root.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lcChkEnablePassphrase,
            this.lcPassphrase,
            this.lcConfirm,
            this.lcHelp,
            this.lcSaveScriptToFile,
            this.emptySpaceItem2,
            this.lcInstructions,
            this.emptySpaceItem1,
            this.lcCopyScriptToClipboard,
            this.lcOpenDataDirectory});
            this.root.Name = "Root";
            this.root.Size = new System.Drawing.Size(512, 207);
            // 
            // lcChkEnablePassphrase
            // 
            this.lcChkEnablePassphrase.Control = this.chkEnablePassphrase;
            this.lcChkEnablePassphrase.Location = new System.Drawing.Point(0, 0);
            this.lcChkEnablePassphrase.Name = "lcChkEnablePassphrase";
            this.lcChkEnablePassphrase.Size = new System.Drawing.Size(316, 23);
            this.lcChkEnablePassphrase.TextSize = new System.Drawing.Size(0, 0);
            this.lcChkEnablePassphrase.TextVisible = false;
            // 
            // lcPassphrase
            // 
            this.lcPassphrase.Control = this.txtPassphrase;
            this.lcPassphrase.Location = new System.Drawing.Point(0, 23);
            this.lcPassphrase.Name = "lcPassphrase";
            this.lcPassphrase.Size = new System.Drawing.Size(316, 24);
            resources.ApplyResources(this.lcPassphrase, "lcPassphrase");
            this.lcPassphrase.TextSize = new System.Drawing.Size(59, 13);
            // 
            // lcConfirm
            // 
            this.lcConfirm.Control = this.txtConfirmPassphrase;
            this.lcConfirm.Location = new System.Drawing.Point(0, 47);
            this.lcConfirm.Name = "lcConfirm";
            this.lcConfirm.Size = new System.Drawing.Size(316, 24);
            resources.ApplyResources(this.lcConfirm, "lcConfirm");
            this.lcConfirm.TextSize = new System.Drawing.Size(59, 13);
            // 
            // lcHelp
            // 
            this.lcHelp.BestFitWeight = 10;
            this.lcHelp.Control = this.btnHelp;
            this.lcHelp.ControlAlignment = System.Drawing.ContentAlignment.TopRight;
            this.lcHelp.Location = new System.Drawing.Point(316, 0);
            this.lcHelp.Name = "lcHelp";
            this.lcHelp.Size = new System.Drawing.Size(178, 71);
            this.lcHelp.TextSize = new System.Drawing.Size(0, 0);
            this.lcHelp.TextVisible = false;
            // 
            // lcSaveScriptToFile
            // 
            this.lcSaveScriptToFile.Control = this.btnSaveScriptToFile;
            this.lcSaveScriptToFile.Location = new System.Drawing.Point(0, 108);
            this.lcSaveScriptToFile.Name = "lcSaveScriptToFile";
            this.lcSaveScriptToFile.Size = new System.Drawing.Size(96, 27);
            this.lcSaveScriptToFile.TextSize = new System.Drawing.Size(0, 0);
            this.lcSaveScriptToFile.TextVisible = false;
            // 
            // emptySpaceItem2
            // 
            this.emptySpaceItem2.AllowHotTrack = false;
            resources.ApplyResources(this.emptySpaceItem2, "emptySpaceItem2");
            this.emptySpaceItem2.Location = new System.Drawing.Point(372, 108);
            this.emptySpaceItem2.Name = "emptySpaceItem2";
            this.emptySpaceItem2.Size = new System.Drawing.Size(122, 27);
            this.emptySpaceItem2.TextSize = new System.Drawing.Size(0, 0);
            // 
            // lcInstructions
            // 
            this.lcInstructions.Control = this.lblInstructions;
            this.lcInstructions.Location = new System.Drawing.Point(0, 71);
            this.lcInstructions.Name = "lcInstructions";
            this.lcInstructions.Size = new System.Drawing.Size(494, 37);
            this.lcInstructions.TextSize = new System.Drawing.Size(0, 0);
            this.lcInstructions.TextVisible = false;
            // 
            // emptySpaceItem1
            // 
            this.emptySpaceItem1.AllowHotTrack = false;
            resources.ApplyResources(this.emptySpaceItem1, "emptySpaceItem1");
            this.emptySpaceItem1.Location = new System.Drawing.Point(0, 135);
            this.emptySpaceItem1.Name = "emptySpaceItem1";
            this.emptySpaceItem1.Size = new System.Drawing.Size(494, 35);
            this.emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
            // 
            // lcCopyScriptToClipboard
            // 
            this.lcCopyScriptToClipboard.Control = this.btnCopyScriptToClipboard;
            this.lcCopyScriptToClipboard.Location = new System.Drawing.Point(96, 108);
            this.lcCopyScriptToClipboard.Name = "lcCopyScriptToClipboard";
            this.lcCopyScriptToClipboard.Size = new System.Drawing.Size(126, 27);
            this.lcCopyScriptToClipboard.TextSize = new System.Drawing.Size(0, 0);
            this.lcCopyScriptToClipboard.TextVisible = false;
            // 
            // lcOpenDataDirectory
            // 
            this.lcOpenDataDirectory.Control = this.btnOpenDataDirectory;
            this.lcOpenDataDirectory.ControlAlignment = System.Drawing.ContentAlignment.BottomLeft;
            this.lcOpenDataDirectory.Location = new System.Drawing.Point(222, 108);
            this.lcOpenDataDirectory.Name = "lcOpenDataDirectory";
            this.lcOpenDataDirectory.Padding = new DevExpress.XtraLayout.Utils.Padding(20, 2, 2, 2);
            this.lcOpenDataDirectory.Size = new System.Drawing.Size(150, 27);
            this.lcOpenDataDirectory.TextSize = new System.Drawing.Size(0, 0);
            this.lcOpenDataDirectory.TextVisible = false;
            // 
            // AgentOptions
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.grpAgentPassphrase);
            this.Name = "AgentOptions";
            ((System.ComponentModel.ISupportInitialize)(this.grpAgentPassphrase)).EndInit();
            this.grpAgentPassphrase.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txtConfirmPassphrase.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEnablePassphrase.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPassphrase.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.root)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcChkEnablePassphrase)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcPassphrase)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcConfirm)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcHelp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcSaveScriptToFile)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcInstructions)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcCopyScriptToClipboard)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcOpenDataDirectory)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
