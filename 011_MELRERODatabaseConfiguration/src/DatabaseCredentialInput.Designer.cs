namespace MELRERO.DatabaseConfiguration
{
    partial class DatabaseCredentialInput
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DatabaseCredentialInput));
            this.txtPassword = new UI.UserControls.STPasswordBox();
            this.pnlCredential = new UI.UserControls.STLayoutControl();
            this.btnTestConnection = new UI.UserControls.STSimpleButton();
            this.cmbAuthMode = new UI.UserControls.STComboBox();
            this.txtUserName = new UI.UserControls.STTextBox();
            this.grpCredInput = new UI.UserControls.STLayoutControlGroup();
            this.lcCmbAuthMode = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcTxtUserName = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcTxtPassword = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.lcTestConnection = new DevExpress.XtraLayout.LayoutControlItem();
            this.passwordError = new DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider(this.components);
            this.userNameError = new DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider(this.components);
            this.authenticationMethodError = new DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.pnlCredential)).BeginInit();
            this.pnlCredential.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbAuthMode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtUserName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpCredInput)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcCmbAuthMode)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcTxtUserName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcTxtPassword)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcTestConnection)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.passwordError)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.userNameError)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.authenticationMethodError)).BeginInit();
            base.SuspendLayout();
            this.txtPassword.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.txtPassword, "txtPassword");
            this.txtPassword.ForeColor = System.Drawing.Color.FromArgb(32, 0x1f, 0x35);
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.PasswordChanged += new System.EventHandler(this.TxtPasswordChanged);
            this.txtPassword.Validating += new System.ComponentModel.CancelEventHandler(this.TxtPasswordValidating);
            this.txtPassword.Validated += new System.EventHandler(this.TxtPasswordValidated);
            this.pnlCredential.AllowCustomization = false;
            this.pnlCredential.BackColor = System.Drawing.Color.Transparent;
            this.pnlCredential.Controls.Add(this.btnTestConnection);
            this.pnlCredential.Controls.Add(this.txtPassword);
            this.pnlCredential.Controls.Add(this.cmbAuthMode);
            this.pnlCredential.Controls.Add(this.txtUserName);
            resources.ApplyResources(this.pnlCredential, "pnlCredential");
            this.pnlCredential.Name = "pnlCredential";
            this.pnlCredential.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(0x7eb, 0xe3, 250, 350);
            this.pnlCredential.Root = this.grpCredInput;
            this.btnTestConnection.AutoWidthInLayoutControl = true;
            resources.ApplyResources(this.btnTestConnection, "btnTestConnection");
            this.btnTestConnection.Name = "btnTestConnection";
            this.btnTestConnection.StyleController = this.pnlCredential;
            this.btnTestConnection.Click += new System.EventHandler(this.BtnTestConnectionClick);
            resources.ApplyResources(this.cmbAuthMode, "cmbAuthMode");
            this.cmbAuthMode.Name = "cmbAuthMode";
            this.cmbAuthMode.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.cmbAuthMode.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton((DevExpress.XtraEditors.Controls.ButtonPredefines)resources.GetObject("cmbAuthMode.Properties.Buttons"))});
            this.cmbAuthMode.Properties.PopupFormMinSize = new System.Drawing.Size(0x11a, 40);
            this.cmbAuthMode.Properties.PopupResizeMode = DevExpress.XtraEditors.Controls.ResizeMode.LiveResize;
            this.cmbAuthMode.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.cmbAuthMode.StyleController = this.pnlCredential;
            resources.ApplyResources(this.txtUserName, "txtUserName");
            this.txtUserName.MaxLength = 0;
            this.txtUserName.Name = "txtUserName";
            this.txtUserName.StyleController = this.pnlCredential;
            this.txtUserName.UseSystemPasswordChar = false;
            this.txtUserName.TextChanged += new System.EventHandler(this.TxtUserNameChanged);
            this.txtUserName.Validating += new System.ComponentModel.CancelEventHandler(this.TxtUserNameValidating);
            this.txtUserName.Validated += new System.EventHandler(this.TxtUserNameValidated);
            resources.ApplyResources(this.grpCredInput, "grpCredInput");
            this.grpCredInput.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.grpCredInput.GroupBordersVisible = false;
            this.grpCredInput.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] { this.lcCmbAuthMode, this.lcTxtUserName, this.lcTxtPassword, this.emptySpaceItem1, this.lcTestConnection});
            this.grpCredInput.Name = "Root";
            this.grpCredInput.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.grpCredInput.Size = new System.Drawing.Size(0x15c, 0x71);
            this.grpCredInput.TextVisible = false;
            this.lcCmbAuthMode.Control = this.cmbAuthMode;
            this.lcCmbAuthMode.Location = new System.Drawing.Point(0, 0);
            this.lcCmbAuthMode.Name = "lcCmbAuthMode";
            this.lcCmbAuthMode.Size = new System.Drawing.Size(0x15c, 0x18);
            resources.ApplyResources(this.lcCmbAuthMode, "lcCmbAuthMode");
            this.lcCmbAuthMode.TextSize = new System.Drawing.Size(0x67, 13);
            this.lcTxtUserName.Control = this.txtUserName;
            this.lcTxtUserName.Location = new System.Drawing.Point(0, 0x18);
            this.lcTxtUserName.Name = "lcTxtUserName";
            this.lcTxtUserName.Size = new System.Drawing.Size(0x15c, 0x18);
            resources.ApplyResources(this.lcTxtUserName, "lcTxtUserName");
            this.lcTxtUserName.TextSize = new System.Drawing.Size(0x67, 13);
            this.lcTxtPassword.Control = this.txtPassword;
            this.lcTxtPassword.Location = new System.Drawing.Point(0, 0x30);
            this.lcTxtPassword.Name = "lcTxtPassword";
            this.lcTxtPassword.Size = new System.Drawing.Size(0x15c, 0x18);
            resources.ApplyResources(this.lcTxtPassword, "lcTxtPassword");
            this.lcTxtPassword.TextSize = new System.Drawing.Size(0x67, 13);
            this.emptySpaceItem1.AllowHotTrack = false;
            this.emptySpaceItem1.BestFitWeight = 0x2710;
            this.emptySpaceItem1.Location = new System.Drawing.Point(0, 0x63);
            this.emptySpaceItem1.Name = "emptySpaceItem1";
            this.emptySpaceItem1.Size = new System.Drawing.Size(0x15c, 14);
            this.emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
            this.lcTestConnection.Control = this.btnTestConnection;
            this.lcTestConnection.Location = new System.Drawing.Point(0, 0x48);
            this.lcTestConnection.Name = "lcTestConnection";
            this.lcTestConnection.Size = new System.Drawing.Size(0x15c, 0x1b);
            resources.ApplyResources(this.lcTestConnection, "lcTestConnection");
            this.lcTestConnection.TextSize = new System.Drawing.Size(0x67, 13);
            this.passwordError.ContainerControl = this;
            this.userNameError.ContainerControl = this;
            this.authenticationMethodError.ContainerControl = this;
            base.Appearance.BackColor = System.Drawing.Color.Transparent;
            base.Appearance.Options.UseBackColor = true;
            resources.ApplyResources(this, "$this");
            base.Controls.Add(this.pnlCredential);
            base.Name = "DatabaseCredentialInput";
            ((System.ComponentModel.ISupportInitialize)(this.pnlCredential)).EndInit();
            this.pnlCredential.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cmbAuthMode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtUserName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpCredInput)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcCmbAuthMode)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcTxtUserName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcTxtPassword)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcTestConnection)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.passwordError)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.userNameError)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.authenticationMethodError)).EndInit();
            base.ResumeLayout(false);
        }

        private UI.UserControls.STTextBox txtUserName;
        private UI.UserControls.STComboBox cmbAuthMode;
        private UI.UserControls.STPasswordBox txtPassword;
        private UI.UserControls.STLayoutControl pnlCredential;
        private UI.UserControls.STLayoutControlGroup grpCredInput;
        private DevExpress.XtraLayout.LayoutControlItem lcCmbAuthMode;
        private DevExpress.XtraLayout.LayoutControlItem lcTxtUserName;
        private DevExpress.XtraLayout.LayoutControlItem lcTxtPassword;
        private DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider passwordError;
        private DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider userNameError;
        private DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider authenticationMethodError;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
        private UI.UserControls.STSimpleButton btnTestConnection;
        private DevExpress.XtraLayout.LayoutControlItem lcTestConnection;
    }
}
