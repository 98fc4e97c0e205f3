namespace MELRERO.UI.UserControls
{
    partial class STSecureCredentialsInput
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(STSecureCredentialsInput));
            this.txtUserName = new STTextBox();
            this.pnlBackground = new STLayoutControl();
            this.lblDoNotMatch = new STLabel();
            this.txtPassword = new STPasswordBox();
            this.txtVerifyPassword = new STPasswordBox();
            this.root = new STLayoutControlGroup();
            this.lcTxtUserName = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcTxtVerifyPassword = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcTxtPassword = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcLblDoNotMatch = new DevExpress.XtraLayout.LayoutControlItem();
            this.ep = new DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.txtUserName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlBackground)).BeginInit();
            this.pnlBackground.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtPassword.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtVerifyPassword.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.root)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcTxtUserName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcTxtVerifyPassword)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcTxtPassword)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLblDoNotMatch)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ep)).BeginInit();
            this.SuspendLayout();
            // 
            // txtUserName
            // 
            resources.ApplyResources(this.txtUserName, "txtUserName");
            this.txtUserName.MaxLength = 0;
            this.txtUserName.Name = "txtUserName";
            this.txtUserName.StyleController = this.pnlBackground;
            this.txtUserName.UseSystemPasswordChar = false;
            this.txtUserName.TextChanged += new System.EventHandler(this.TxtUserNameTextChanged);
            this.txtUserName.SizeChanged += new System.EventHandler(this.TxtUserNameSizeChanged);
            // 
            // pnlBackground
            // 
            this.pnlBackground.AllowCustomization = false;
            this.pnlBackground.Controls.Add(this.lblDoNotMatch);
            this.pnlBackground.Controls.Add(this.txtUserName);
            this.pnlBackground.Controls.Add(this.txtPassword);
            this.pnlBackground.Controls.Add(this.txtVerifyPassword);
            resources.ApplyResources(this.pnlBackground, "pnlBackground");
            this.pnlBackground.Name = "pnlBackground";
            this.pnlBackground.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(803, 303, 766, 628);
            this.pnlBackground.Root = this.root;
            // 
            // lblDoNotMatch
            // 
            resources.ApplyResources(this.lblDoNotMatch, "lblDoNotMatch");
            this.lblDoNotMatch.Name = "lblDoNotMatch";
            this.lblDoNotMatch.StyleController = this.pnlBackground;
            // 
            // txtPassword
            // 
            resources.ApplyResources(this.txtPassword, "txtPassword");
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.StyleController = this.pnlBackground;
            // 
            // txtVerifyPassword
            // 
            resources.ApplyResources(this.txtVerifyPassword, "txtVerifyPassword");
            this.txtVerifyPassword.Name = "txtVerifyPassword";
            this.txtVerifyPassword.StyleController = this.pnlBackground;
            // 
            // root
            // 
            resources.ApplyResources(this.root, "root");
            this.root.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.root.GroupBordersVisible = false;
            this.root.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lcTxtUserName,
            this.lcTxtVerifyPassword,
            this.lcTxtPassword,
            this.lcLblDoNotMatch});
            this.root.Name = "Root";
            this.root.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.root.Size = new System.Drawing.Size(260, 102);
            this.root.TextVisible = false;
            // 
            // lcTxtUserName
            // 
            this.lcTxtUserName.Control = this.txtUserName;
            resources.ApplyResources(this.lcTxtUserName, "lcTxtUserName");
            this.lcTxtUserName.Location = new System.Drawing.Point(0, 0);
            this.lcTxtUserName.Name = "lcTxtUserName";
            this.lcTxtUserName.Size = new System.Drawing.Size(260, 24);
            this.lcTxtUserName.TextSize = new System.Drawing.Size(81, 13);
            // 
            // lcTxtVerifyPassword
            // 
            this.lcTxtVerifyPassword.Control = this.txtVerifyPassword;
            resources.ApplyResources(this.lcTxtVerifyPassword, "lcTxtVerifyPassword");
            this.lcTxtVerifyPassword.Location = new System.Drawing.Point(0, 48);
            this.lcTxtVerifyPassword.Name = "lcTxtVerifyPassword";
            this.lcTxtVerifyPassword.Size = new System.Drawing.Size(260, 24);
            this.lcTxtVerifyPassword.TextSize = new System.Drawing.Size(81, 13);
            // 
            // lcTxtPassword
            // 
            this.lcTxtPassword.Control = this.txtPassword;
            resources.ApplyResources(this.lcTxtPassword, "lcTxtPassword");
            this.lcTxtPassword.Location = new System.Drawing.Point(0, 24);
            this.lcTxtPassword.Name = "lcTxtPassword";
            this.lcTxtPassword.Size = new System.Drawing.Size(260, 24);
            this.lcTxtPassword.TextSize = new System.Drawing.Size(81, 13);
            // 
            // lcLblDoNotMatch
            // 
            this.lcLblDoNotMatch.Control = this.lblDoNotMatch;
            resources.ApplyResources(this.lcLblDoNotMatch, "lcLblDoNotMatch");
            this.lcLblDoNotMatch.Location = new System.Drawing.Point(0, 72);
            this.lcLblDoNotMatch.Name = "lcLblDoNotMatch";
            this.lcLblDoNotMatch.Size = new System.Drawing.Size(260, 30);
            this.lcLblDoNotMatch.TextSize = new System.Drawing.Size(0, 0);
            this.lcLblDoNotMatch.TextVisible = false;
            // 
            // ep
            // 
            this.ep.ContainerControl = this;
            // 
            // STSecureCredentialsInput
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.pnlBackground);
            this.Name = "STSecureCredentialsInput";
            ((System.ComponentModel.ISupportInitialize)(this.txtUserName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlBackground)).EndInit();
            this.pnlBackground.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txtPassword.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtVerifyPassword.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.root)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcTxtUserName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcTxtVerifyPassword)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcTxtPassword)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLblDoNotMatch)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ep)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private STTextBox txtUserName;
        private STLabel lblDoNotMatch;
        private STPasswordBox txtPassword;
        private STPasswordBox txtVerifyPassword;
        private STLayoutControl pnlBackground;
        private STLayoutControlGroup root;
        private DevExpress.XtraLayout.LayoutControlItem lcTxtUserName;
        private DevExpress.XtraLayout.LayoutControlItem lcTxtVerifyPassword;
        private DevExpress.XtraLayout.LayoutControlItem lcTxtPassword;
        private DevExpress.XtraLayout.LayoutControlItem lcLblDoNotMatch;
        private DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider ep;
    }
}
