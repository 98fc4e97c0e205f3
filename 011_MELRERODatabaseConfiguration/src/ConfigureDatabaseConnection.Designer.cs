namespace MELRERO.DatabaseConfiguration
{
    internal sealed partial class ConfigureDatabaseConnection
    {
        private System.ComponentModel.IContainer components;
        private DatabaseCredentialInput interactiveUserCredInput;
        private MELRERO.UI.UserControls.STComboBox cmbDatabaseName;
        private MELRERO.UI.UserControls.STLayoutControl pnlConfig;
        private MELRERO.UI.UserControls.STLayoutControlGroup root;
        private DevExpress.XtraLayout.LayoutControlItem lcInteractiveUserCredInput;
        private DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider databaseNameErrorProvider;
        private DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider serverNameErrorProvider;
        private MELRERO.UI.UserControls.STComboBox cmbSqlInstance;
        private MELRERO.UI.UserControls.STLayoutControlGroup grpServer;
        private DevExpress.XtraLayout.LayoutControlItem lcCmbSqlInstance;
        private DevExpress.XtraLayout.LayoutControlItem lcCmbDatabaseName;
        private MELRERO.UI.UserControls.STLayoutControlGroup grpInteractive;
        private MELRERO.UI.UserControls.STLayoutControlGroup grpServices;
        private MELRERO.UI.UserControls.STLabel lblKerberosNote;
        private DevExpress.XtraLayout.LayoutControlItem lcLblKerberosNote;
        private MELRERO.UI.UserControls.STCheckBox chkServiceUseAlternate;
        private DevExpress.XtraLayout.LayoutControlItem lcChkServiceUseAlternate;
        private DatabaseCredentialInput serviceCredInput;
        private DevExpress.XtraLayout.LayoutControlItem lcServiceCredInput;
        private MELRERO.UI.UserControls.STLabel lblSqlConfig;
        private DevExpress.XtraLayout.LayoutControlItem lcLblSqlConfig;
        private MELRERO.UI.UserControls.STLayoutControlGroup grpConfigText;
        private DevExpress.XtraEditors.PictureEdit peService;
        private DevExpress.XtraLayout.LayoutControlItem lcPeService;
        private MELRERO.UI.UserControls.STCheckBox chkCreateNew;
        private DevExpress.XtraLayout.LayoutControlItem lcChkCreateNew;

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                this.SetCanceled();
                if (this.components != null)
                {
                    this.components.Dispose();
                }
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConfigureDatabaseConnection));
            this.cmbDatabaseName = new MELRERO.UI.UserControls.STComboBox();
            this.pnlConfig = new MELRERO.UI.UserControls.STLayoutControl();
            this.chkCreateNew = new MELRERO.UI.UserControls.STCheckBox();
            this.peService = new DevExpress.XtraEditors.PictureEdit();
            this.lblSqlConfig = new MELRERO.UI.UserControls.STLabel();
            this.serviceCredInput = new DatabaseCredentialInput();
            this.chkServiceUseAlternate = new MELRERO.UI.UserControls.STCheckBox();
            this.lblKerberosNote = new MELRERO.UI.UserControls.STLabel();
            this.cmbSqlInstance = new MELRERO.UI.UserControls.STComboBox();
            this.interactiveUserCredInput = new DatabaseCredentialInput();
            this.root = new MELRERO.UI.UserControls.STLayoutControlGroup();
            this.grpServer = new MELRERO.UI.UserControls.STLayoutControlGroup();
            this.lcCmbDatabaseName = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcChkCreateNew = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcCmbSqlInstance = new DevExpress.XtraLayout.LayoutControlItem();
            this.grpInteractive = new MELRERO.UI.UserControls.STLayoutControlGroup();
            this.lcInteractiveUserCredInput = new DevExpress.XtraLayout.LayoutControlItem();
            this.grpServices = new MELRERO.UI.UserControls.STLayoutControlGroup();
            this.lcLblKerberosNote = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcServiceCredInput = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcPeService = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcChkServiceUseAlternate = new DevExpress.XtraLayout.LayoutControlItem();
            this.grpConfigText = new MELRERO.UI.UserControls.STLayoutControlGroup();
            this.lcLblSqlConfig = new DevExpress.XtraLayout.LayoutControlItem();
            this.databaseNameErrorProvider = new DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider(this.components);
            this.serverNameErrorProvider = new DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.cmbDatabaseName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlConfig)).BeginInit();
            this.pnlConfig.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkCreateNew.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.peService.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkServiceUseAlternate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbSqlInstance.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.root)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpServer)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcCmbDatabaseName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcChkCreateNew)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcCmbSqlInstance)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpInteractive)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcInteractiveUserCredInput)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpServices)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLblKerberosNote)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcServiceCredInput)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcPeService)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcChkServiceUseAlternate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpConfigText)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLblSqlConfig)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.databaseNameErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.serverNameErrorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // cmbDatabaseName
            // 
            resources.ApplyResources(this.cmbDatabaseName, "cmbDatabaseName");
            this.cmbDatabaseName.Name = "cmbDatabaseName";
            this.cmbDatabaseName.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cmbDatabaseName.Properties.Buttons"))))});
            this.cmbDatabaseName.Properties.ImmediatePopup = true;
            this.cmbDatabaseName.Properties.NullValuePrompt = resources.GetString("cmbDatabaseName.Properties.NullValuePrompt");
            this.cmbDatabaseName.Properties.PopupFormMinSize = new System.Drawing.Size(356, 40);
            this.cmbDatabaseName.Properties.PopupSizeable = true;
            this.cmbDatabaseName.StyleController = this.pnlConfig;
            this.cmbDatabaseName.EditValueChanged += new System.EventHandler(this.CmbDatabaseNameEditValueChanged);
            this.cmbDatabaseName.Validating += new System.ComponentModel.CancelEventHandler(this.CmbDatabaseNameValidating);
            this.cmbDatabaseName.Validated += new System.EventHandler(this.CmbDatabaseNameValidated);
            // 
            // pnlConfig
            // 
            this.pnlConfig.AllowCustomization = false;
            this.pnlConfig.Controls.Add(this.chkCreateNew);
            this.pnlConfig.Controls.Add(this.peService);
            this.pnlConfig.Controls.Add(this.lblSqlConfig);
            this.pnlConfig.Controls.Add(this.serviceCredInput);
            this.pnlConfig.Controls.Add(this.chkServiceUseAlternate);
            this.pnlConfig.Controls.Add(this.lblKerberosNote);
            this.pnlConfig.Controls.Add(this.cmbDatabaseName);
            this.pnlConfig.Controls.Add(this.cmbSqlInstance);
            this.pnlConfig.Controls.Add(this.interactiveUserCredInput);
            resources.ApplyResources(this.pnlConfig, "pnlConfig");
            this.pnlConfig.Name = "pnlConfig";
            this.pnlConfig.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(666, 220, 650, 400);
            this.pnlConfig.Root = this.root;
            // 
            // chkCreateNew
            // 
            this.chkCreateNew.AutoSizeInLayoutControl = true;
            this.chkCreateNew.CausesValidation = false;
            resources.ApplyResources(this.chkCreateNew, "chkCreateNew");
            this.chkCreateNew.Name = "chkCreateNew";
            this.chkCreateNew.Properties.AccessibleRole = System.Windows.Forms.AccessibleRole.CheckButton;
            this.chkCreateNew.Properties.Caption = resources.GetString("chkCreateNew.Properties.Caption");
            this.chkCreateNew.StyleController = this.pnlConfig;
            // 
            // peService
            // 
            resources.ApplyResources(this.peService, "peService");
            this.peService.Name = "peService";
            this.peService.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.peService.Properties.Appearance.Options.UseBackColor = true;
            this.peService.Properties.ShowCameraMenuItem = DevExpress.XtraEditors.Controls.CameraMenuItemVisibility.Auto;
            this.peService.StyleController = this.pnlConfig;
            // 
            // lblSqlConfig
            // 
            this.lblSqlConfig.Appearance.Options.UseTextOptions = true;
            this.lblSqlConfig.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            resources.ApplyResources(this.lblSqlConfig, "lblSqlConfig");
            this.lblSqlConfig.Name = "lblSqlConfig";
            this.lblSqlConfig.StyleController = this.pnlConfig;
            // 
            // serviceCredInput
            // 
            resources.ApplyResources(this.serviceCredInput, "serviceCredInput");
            this.serviceCredInput.Name = "serviceCredInput";
            this.serviceCredInput.TestConnectionVisible = false;
            // 
            // chkServiceUseAlternate
            // 
            this.chkServiceUseAlternate.AutoSizeInLayoutControl = true;
            this.chkServiceUseAlternate.CausesValidation = false;
            resources.ApplyResources(this.chkServiceUseAlternate, "chkServiceUseAlternate");
            this.chkServiceUseAlternate.Name = "chkServiceUseAlternate";
            this.chkServiceUseAlternate.Properties.AccessibleRole = System.Windows.Forms.AccessibleRole.CheckButton;
            this.chkServiceUseAlternate.Properties.Caption = resources.GetString("chkServiceUseAlternate.Properties.Caption");
            this.chkServiceUseAlternate.StyleController = this.pnlConfig;
            // 
            // lblKerberosNote
            // 
            resources.ApplyResources(this.lblKerberosNote, "lblKerberosNote");
            this.lblKerberosNote.Name = "lblKerberosNote";
            this.lblKerberosNote.StyleController = this.pnlConfig;
            // 
            // cmbSqlInstance
            // 
            resources.ApplyResources(this.cmbSqlInstance, "cmbSqlInstance");
            this.cmbSqlInstance.Name = "cmbSqlInstance";
            this.cmbSqlInstance.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.cmbSqlInstance.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cmbSqlInstance.Properties.Buttons"))))});
            this.cmbSqlInstance.Properties.ImmediatePopup = true;
            this.cmbSqlInstance.Properties.NullValuePrompt = resources.GetString("cmbSqlInstance.Properties.NullValuePrompt");
            this.cmbSqlInstance.Properties.PopupFormMinSize = new System.Drawing.Size(356, 40);
            this.cmbSqlInstance.Properties.PopupSizeable = true;
            this.cmbSqlInstance.StyleController = this.pnlConfig;
            this.cmbSqlInstance.EditValueChanged += new System.EventHandler(this.CmbSqlInstanceEditValueChanged);
            this.cmbSqlInstance.Validating += new System.ComponentModel.CancelEventHandler(this.CmbSqlInstanceServerNameValidating);
            this.cmbSqlInstance.Validated += new System.EventHandler(this.CmbSqlInstanceServerNameValidated);
            // 
            // interactiveUserCredInput
            // 
            resources.ApplyResources(this.interactiveUserCredInput, "interactiveUserCredInput");
            this.interactiveUserCredInput.Name = "interactiveUserCredInput";
            this.interactiveUserCredInput.CredentialsChanged += new System.EventHandler(this.OnUserCredentialChanged);
            this.interactiveUserCredInput.TestConnection += new System.EventHandler(this.BtnTestConnectionClicked);
            // 
            // root
            // 
            resources.ApplyResources(this.root, "root");
            this.root.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.root.GroupBordersVisible = false;
            this.root.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.grpServer,
            this.grpInteractive,
            this.grpServices,
            this.grpConfigText});
            this.root.Name = "Root";
            this.root.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.root.Size = new System.Drawing.Size(619, 512);
            this.root.TextVisible = false;
            // 
            // grpServer
            // 
            this.grpServer.AppearanceGroup.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("grpServer.AppearanceGroup.FontStyleDelta")));
            this.grpServer.AppearanceGroup.Options.UseFont = true;
            resources.ApplyResources(this.grpServer, "grpServer");
            this.grpServer.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lcCmbDatabaseName,
            this.lcChkCreateNew,
            this.lcCmbSqlInstance});
            this.grpServer.Location = new System.Drawing.Point(0, 0);
            this.grpServer.Name = "grpServer";
            this.grpServer.Size = new System.Drawing.Size(619, 123);
            // 
            // lcCmbDatabaseName
            // 
            this.lcCmbDatabaseName.Control = this.cmbDatabaseName;
            this.lcCmbDatabaseName.Location = new System.Drawing.Point(0, 24);
            this.lcCmbDatabaseName.Name = "lcCmbDatabaseName";
            this.lcCmbDatabaseName.Size = new System.Drawing.Size(595, 24);
            resources.ApplyResources(this.lcCmbDatabaseName, "lcCmbDatabaseName");
            this.lcCmbDatabaseName.TextSize = new System.Drawing.Size(79, 13);
            // 
            // lcChkCreateNew
            // 
            this.lcChkCreateNew.Control = this.chkCreateNew;
            this.lcChkCreateNew.Location = new System.Drawing.Point(0, 48);
            this.lcChkCreateNew.Name = "lcChkCreateNew";
            this.lcChkCreateNew.Size = new System.Drawing.Size(595, 29);
            this.lcChkCreateNew.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 5, 0);
            resources.ApplyResources(this.lcChkCreateNew, "lcChkCreateNew");
            this.lcChkCreateNew.TextSize = new System.Drawing.Size(79, 13);
            // 
            // lcCmbSqlInstance
            // 
            this.lcCmbSqlInstance.Control = this.cmbSqlInstance;
            this.lcCmbSqlInstance.Location = new System.Drawing.Point(0, 0);
            this.lcCmbSqlInstance.Name = "lcCmbSqlInstance";
            this.lcCmbSqlInstance.Size = new System.Drawing.Size(595, 24);
            resources.ApplyResources(this.lcCmbSqlInstance, "lcCmbSqlInstance");
            this.lcCmbSqlInstance.TextSize = new System.Drawing.Size(79, 13);
            // 
            // grpInteractive
            // 
            this.grpInteractive.AppearanceGroup.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("grpInteractive.AppearanceGroup.FontStyleDelta")));
            this.grpInteractive.AppearanceGroup.Options.UseFont = true;
            resources.ApplyResources(this.grpInteractive, "grpInteractive");
            this.grpInteractive.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lcInteractiveUserCredInput});
            this.grpInteractive.Location = new System.Drawing.Point(0, 123);
            this.grpInteractive.Name = "grpInteractive";
            this.grpInteractive.Size = new System.Drawing.Size(619, 159);
            // 
            // lcInteractiveUserCredInput
            // 
            this.lcInteractiveUserCredInput.Control = this.interactiveUserCredInput;
            this.lcInteractiveUserCredInput.Location = new System.Drawing.Point(0, 0);
            this.lcInteractiveUserCredInput.Name = "lcInteractiveUserCredInput";
            this.lcInteractiveUserCredInput.Size = new System.Drawing.Size(595, 113);
            this.lcInteractiveUserCredInput.TextSize = new System.Drawing.Size(0, 0);
            this.lcInteractiveUserCredInput.TextVisible = false;
            // 
            // grpServices
            // 
            this.grpServices.AppearanceGroup.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("grpServices.AppearanceGroup.FontStyleDelta")));
            this.grpServices.AppearanceGroup.Options.UseFont = true;
            resources.ApplyResources(this.grpServices, "grpServices");
            this.grpServices.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lcLblKerberosNote,
            this.lcServiceCredInput,
            this.lcPeService,
            this.lcChkServiceUseAlternate});
            this.grpServices.Location = new System.Drawing.Point(0, 299);
            this.grpServices.Name = "grpServices";
            this.grpServices.Size = new System.Drawing.Size(619, 213);
            // 
            // lcLblKerberosNote
            // 
            this.lcLblKerberosNote.ContentVertAlignment = DevExpress.Utils.VertAlignment.Center;
            this.lcLblKerberosNote.Control = this.lblKerberosNote;
            resources.ApplyResources(this.lcLblKerberosNote, "lcLblKerberosNote");
            this.lcLblKerberosNote.Location = new System.Drawing.Point(44, 0);
            this.lcLblKerberosNote.Name = "lcLblKerberosNote";
            this.lcLblKerberosNote.Size = new System.Drawing.Size(551, 36);
            this.lcLblKerberosNote.TextSize = new System.Drawing.Size(0, 0);
            this.lcLblKerberosNote.TextVisible = false;
            // 
            // lcServiceCredInput
            // 
            this.lcServiceCredInput.Control = this.serviceCredInput;
            this.lcServiceCredInput.Location = new System.Drawing.Point(0, 60);
            this.lcServiceCredInput.Name = "lcServiceCredInput";
            this.lcServiceCredInput.Size = new System.Drawing.Size(595, 107);
            this.lcServiceCredInput.TextSize = new System.Drawing.Size(0, 0);
            this.lcServiceCredInput.TextVisible = false;
            // 
            // lcPeService
            // 
            this.lcPeService.Control = this.peService;
            this.lcPeService.Location = new System.Drawing.Point(0, 0);
            this.lcPeService.Name = "lcPeService";
            this.lcPeService.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 10, 2, 2);
            this.lcPeService.Size = new System.Drawing.Size(44, 36);
            this.lcPeService.TextSize = new System.Drawing.Size(0, 0);
            this.lcPeService.TextVisible = false;
            // 
            // lcChkServiceUseAlternate
            // 
            this.lcChkServiceUseAlternate.Control = this.chkServiceUseAlternate;
            this.lcChkServiceUseAlternate.Location = new System.Drawing.Point(0, 36);
            this.lcChkServiceUseAlternate.Name = "lcChkServiceUseAlternate";
            this.lcChkServiceUseAlternate.Size = new System.Drawing.Size(595, 24);
            this.lcChkServiceUseAlternate.TextSize = new System.Drawing.Size(0, 0);
            this.lcChkServiceUseAlternate.TextVisible = false;
            // 
            // grpConfigText
            // 
            resources.ApplyResources(this.grpConfigText, "grpConfigText");
            this.grpConfigText.GroupBordersVisible = false;
            this.grpConfigText.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lcLblSqlConfig});
            this.grpConfigText.Location = new System.Drawing.Point(0, 282);
            this.grpConfigText.Name = "grpConfigText";
            this.grpConfigText.Size = new System.Drawing.Size(619, 17);
            this.grpConfigText.TextVisible = false;
            // 
            // lcLblSqlConfig
            // 
            this.lcLblSqlConfig.ContentHorzAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.lcLblSqlConfig.Control = this.lblSqlConfig;
            resources.ApplyResources(this.lcLblSqlConfig, "lcLblSqlConfig");
            this.lcLblSqlConfig.Location = new System.Drawing.Point(0, 0);
            this.lcLblSqlConfig.Name = "lcLblSqlConfig";
            this.lcLblSqlConfig.Size = new System.Drawing.Size(619, 17);
            this.lcLblSqlConfig.TextSize = new System.Drawing.Size(0, 0);
            this.lcLblSqlConfig.TextVisible = false;
            // 
            // databaseNameErrorProvider
            // 
            this.databaseNameErrorProvider.ContainerControl = this;
            // 
            // serverNameErrorProvider
            // 
            this.serverNameErrorProvider.ContainerControl = this;
            // 
            // ConfigureDatabaseConnection
            // 
            resources.ApplyResources(this, "$this");
            this.AutoValidate = System.Windows.Forms.AutoValidate.Disable;
            this.Controls.Add(this.pnlConfig);
            this.Name = "ConfigureDatabaseConnection";
            ((System.ComponentModel.ISupportInitialize)(this.cmbDatabaseName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlConfig)).EndInit();
            this.pnlConfig.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chkCreateNew.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.peService.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkServiceUseAlternate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbSqlInstance.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.root)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpServer)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcCmbDatabaseName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcChkCreateNew)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcCmbSqlInstance)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpInteractive)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcInteractiveUserCredInput)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpServices)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLblKerberosNote)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcServiceCredInput)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcPeService)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcChkServiceUseAlternate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpConfigText)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLblSqlConfig)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.databaseNameErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.serverNameErrorProvider)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
