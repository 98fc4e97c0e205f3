namespace MELRERO.Protect.Forms.Options
{
    partial class EmailOptions
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            this.StopListening();
            if( disposing && (components != null) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EmailOptions));
            this.btnHelp = new MELRERO.UI.UserControls.STHelpButton();
            this.grpEmailServer = new MELRERO.UI.UserControls.STLayoutControl();
            this.txtRecipientEmail = new MELRERO.UI.UserControls.STTextBox();
            this.btnSendTestEmail = new MELRERO.UI.UserControls.STSimpleButton();
            this.chkEnableEmail = new MELRERO.UI.UserControls.STCheckBox();
            this.uxEmailServiceCredentials = new MELRERO.Protect.Forms.Credentials.AssignCredential();
            this.txtSenderEmail = new MELRERO.UI.UserControls.STTextBox();
            this.txtMailServer = new MELRERO.UI.UserControls.STTextBox();
            this.numMailPort = new MELRERO.UI.UserControls.STNumericUpDown();
            this.chkUseSsl = new MELRERO.UI.UserControls.STCheckBox();
            this.layoutControlGroup1 = new MELRERO.UI.UserControls.STLayoutControlGroup();
            this.lcChkEnableEmail = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcTxtMailServer = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcNumMailPort = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcChkUseSsl = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcBtnHelp = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcTxtSenderEmail = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcUxEmailServiceCredentials = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcTxtRecipientEmail = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcBtnSendTestEmail = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.ep = new DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.grpEmailServer)).BeginInit();
            this.grpEmailServer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtRecipientEmail.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEnableEmail.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSenderEmail.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMailServer.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numMailPort.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkUseSsl.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcChkEnableEmail)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcTxtMailServer)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcNumMailPort)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcChkUseSsl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcBtnHelp)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcTxtSenderEmail)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcUxEmailServiceCredentials)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcTxtRecipientEmail)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcBtnSendTestEmail)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ep)).BeginInit();
            this.SuspendLayout();
            // 
            // btnHelp
            // 
            this.btnHelp.AllowFocus = false;
            resources.ApplyResources(this.btnHelp, "btnHelp");
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.StyleController = this.grpEmailServer;
            this.btnHelp.Click += new System.EventHandler(this.BtnHelpEmailClick);
            // 
            // grpEmailServer
            // 
            this.grpEmailServer.AllowCustomization = false;
            this.grpEmailServer.Controls.Add(this.txtRecipientEmail);
            this.grpEmailServer.Controls.Add(this.btnSendTestEmail);
            this.grpEmailServer.Controls.Add(this.btnHelp);
            this.grpEmailServer.Controls.Add(this.chkEnableEmail);
            this.grpEmailServer.Controls.Add(this.uxEmailServiceCredentials);
            this.grpEmailServer.Controls.Add(this.txtSenderEmail);
            this.grpEmailServer.Controls.Add(this.txtMailServer);
            this.grpEmailServer.Controls.Add(this.numMailPort);
            this.grpEmailServer.Controls.Add(this.chkUseSsl);
            resources.ApplyResources(this.grpEmailServer, "grpEmailServer");
            this.grpEmailServer.Name = "grpEmailServer";
            this.grpEmailServer.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(978, 121, 540, 404);
            this.grpEmailServer.Root = this.layoutControlGroup1;
            // 
            // txtRecipientEmail
            // 
            resources.ApplyResources(this.txtRecipientEmail, "txtRecipientEmail");
            this.txtRecipientEmail.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.txtRecipientEmail.MaxLength = 0;
            this.txtRecipientEmail.Name = "txtRecipientEmail";
            this.txtRecipientEmail.StyleController = this.grpEmailServer;
            this.txtRecipientEmail.UseSystemPasswordChar = false;
            // 
            // btnSendTestEmail
            // 
            resources.ApplyResources(this.btnSendTestEmail, "btnSendTestEmail");
            this.btnSendTestEmail.AutoWidthInLayoutControl = true;
            this.btnSendTestEmail.Name = "btnSendTestEmail";
            this.btnSendTestEmail.StyleController = this.grpEmailServer;
            // 
            // chkEnableEmail
            // 
            this.chkEnableEmail.AutoSizeInLayoutControl = true;
            this.chkEnableEmail.CausesValidation = false;
            resources.ApplyResources(this.chkEnableEmail, "chkEnableEmail");
            this.chkEnableEmail.Name = "chkEnableEmail";
            this.chkEnableEmail.Properties.AccessibleRole = System.Windows.Forms.AccessibleRole.CheckButton;
            this.chkEnableEmail.Properties.AutoWidth = true;
            this.chkEnableEmail.Properties.Caption = resources.GetString("chkEnableEmail.Properties.Caption");
            this.chkEnableEmail.StyleController = this.grpEmailServer;
            // 
            // uxEmailServiceCredentials
            // 
            resources.ApplyResources(this.uxEmailServiceCredentials, "uxEmailServiceCredentials");
            this.uxEmailServiceCredentials.Name = "uxEmailServiceCredentials";
            this.uxEmailServiceCredentials.ServiceCredentialsOnly = true;
            // 
            // txtSenderEmail
            // 
            resources.ApplyResources(this.txtSenderEmail, "txtSenderEmail");
            this.txtSenderEmail.MaxLength = 0;
            this.txtSenderEmail.Name = "txtSenderEmail";
            this.txtSenderEmail.StyleController = this.grpEmailServer;
            this.txtSenderEmail.UseSystemPasswordChar = false;
            // 
            // txtMailServer
            // 
            resources.ApplyResources(this.txtMailServer, "txtMailServer");
            this.txtMailServer.MaxLength = 0;
            this.txtMailServer.Name = "txtMailServer";
            this.txtMailServer.StyleController = this.grpEmailServer;
            this.txtMailServer.UseSystemPasswordChar = false;
            // 
            // numMailPort
            // 
            resources.ApplyResources(this.numMailPort, "numMailPort");
            this.numMailPort.Name = "numMailPort";
            this.numMailPort.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.numMailPort.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.numMailPort.Properties.EditFormat.FormatString = "d";
            this.numMailPort.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.numMailPort.Properties.IsFloatValue = false;
            this.numMailPort.Properties.Mask.EditMask = resources.GetString("numMailPort.Properties.Mask.EditMask");
            this.numMailPort.Properties.MaxValue = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.numMailPort.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numMailPort.StyleController = this.grpEmailServer;
            this.numMailPort.Value = 8027D;
            // 
            // chkUseSsl
            // 
            resources.ApplyResources(this.chkUseSsl, "chkUseSsl");
            this.chkUseSsl.AutoSizeInLayoutControl = true;
            this.chkUseSsl.CausesValidation = false;
            this.chkUseSsl.Name = "chkUseSsl";
            this.chkUseSsl.Properties.AccessibleRole = System.Windows.Forms.AccessibleRole.CheckButton;
            this.chkUseSsl.Properties.AutoWidth = true;
            this.chkUseSsl.Properties.Caption = resources.GetString("chkUseSsl.Properties.Caption");
            this.chkUseSsl.StyleController = this.grpEmailServer;
            // 
            // layoutControlGroup1
            // 
            this.layoutControlGroup1.AppearanceGroup.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("layoutControlGroup1.AppearanceGroup.FontStyleDelta")));
            this.layoutControlGroup1.AppearanceGroup.Options.UseFont = true;
            resources.ApplyResources(this.layoutControlGroup1, "layoutControlGroup1");
            this.layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lcChkEnableEmail,
            this.lcTxtMailServer,
            this.lcNumMailPort,
            this.lcChkUseSsl,
            this.lcBtnHelp,
            this.lcTxtSenderEmail,
            this.lcUxEmailServiceCredentials,
            this.lcTxtRecipientEmail,
            this.lcBtnSendTestEmail,
            this.emptySpaceItem1});
            this.layoutControlGroup1.Name = "Root";
            this.layoutControlGroup1.Size = new System.Drawing.Size(803, 678);
            // 
            // lcChkEnableEmail
            // 
            this.lcChkEnableEmail.Control = this.chkEnableEmail;
            this.lcChkEnableEmail.Location = new System.Drawing.Point(0, 0);
            this.lcChkEnableEmail.Name = "lcChkEnableEmail";
            this.lcChkEnableEmail.Size = new System.Drawing.Size(230, 24);
            this.lcChkEnableEmail.TextSize = new System.Drawing.Size(0, 0);
            this.lcChkEnableEmail.TextVisible = false;
            // 
            // lcTxtMailServer
            // 
            this.lcTxtMailServer.Control = this.txtMailServer;
            this.lcTxtMailServer.Location = new System.Drawing.Point(0, 24);
            this.lcTxtMailServer.Name = "lcTxtMailServer";
            this.lcTxtMailServer.Size = new System.Drawing.Size(230, 40);
            resources.ApplyResources(this.lcTxtMailServer, "lcTxtMailServer");
            this.lcTxtMailServer.TextLocation = DevExpress.Utils.Locations.Top;
            this.lcTxtMailServer.TextSize = new System.Drawing.Size(137, 13);
            // 
            // lcNumMailPort
            // 
            this.lcNumMailPort.ContentVertAlignment = DevExpress.Utils.VertAlignment.Bottom;
            this.lcNumMailPort.Control = this.numMailPort;
            this.lcNumMailPort.Location = new System.Drawing.Point(0, 64);
            this.lcNumMailPort.Name = "lcNumMailPort";
            this.lcNumMailPort.Size = new System.Drawing.Size(141, 40);
            resources.ApplyResources(this.lcNumMailPort, "lcNumMailPort");
            this.lcNumMailPort.TextLocation = DevExpress.Utils.Locations.Top;
            this.lcNumMailPort.TextSize = new System.Drawing.Size(137, 13);
            // 
            // lcChkUseSsl
            // 
            this.lcChkUseSsl.ContentVertAlignment = DevExpress.Utils.VertAlignment.Bottom;
            this.lcChkUseSsl.Control = this.chkUseSsl;
            resources.ApplyResources(this.lcChkUseSsl, "lcChkUseSsl");
            this.lcChkUseSsl.Location = new System.Drawing.Point(141, 64);
            this.lcChkUseSsl.Name = "lcChkUseSsl";
            this.lcChkUseSsl.Size = new System.Drawing.Size(644, 40);
            this.lcChkUseSsl.TextSize = new System.Drawing.Size(0, 0);
            this.lcChkUseSsl.TextVisible = false;
            // 
            // lcBtnHelp
            // 
            this.lcBtnHelp.ContentHorzAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.lcBtnHelp.ContentVertAlignment = DevExpress.Utils.VertAlignment.Top;
            this.lcBtnHelp.Control = this.btnHelp;
            resources.ApplyResources(this.lcBtnHelp, "lcBtnHelp");
            this.lcBtnHelp.Location = new System.Drawing.Point(230, 0);
            this.lcBtnHelp.Name = "lcBtnHelp";
            this.lcBtnHelp.Size = new System.Drawing.Size(555, 64);
            this.lcBtnHelp.TextSize = new System.Drawing.Size(0, 0);
            this.lcBtnHelp.TextVisible = false;
            // 
            // lcTxtSenderEmail
            // 
            this.lcTxtSenderEmail.Control = this.txtSenderEmail;
            this.lcTxtSenderEmail.Location = new System.Drawing.Point(0, 104);
            this.lcTxtSenderEmail.Name = "lcTxtSenderEmail";
            this.lcTxtSenderEmail.Size = new System.Drawing.Size(785, 40);
            resources.ApplyResources(this.lcTxtSenderEmail, "lcTxtSenderEmail");
            this.lcTxtSenderEmail.TextLocation = DevExpress.Utils.Locations.Top;
            this.lcTxtSenderEmail.TextSize = new System.Drawing.Size(137, 13);
            // 
            // lcUxEmailServiceCredentials
            // 
            this.lcUxEmailServiceCredentials.Control = this.uxEmailServiceCredentials;
            this.lcUxEmailServiceCredentials.Location = new System.Drawing.Point(0, 144);
            this.lcUxEmailServiceCredentials.Name = "lcUxEmailServiceCredentials";
            this.lcUxEmailServiceCredentials.Size = new System.Drawing.Size(785, 84);
            resources.ApplyResources(this.lcUxEmailServiceCredentials, "lcUxEmailServiceCredentials");
            this.lcUxEmailServiceCredentials.TextLocation = DevExpress.Utils.Locations.Top;
            this.lcUxEmailServiceCredentials.TextSize = new System.Drawing.Size(137, 13);
            // 
            // lcTxtRecipientEmail
            // 
            this.lcTxtRecipientEmail.Control = this.txtRecipientEmail;
            this.lcTxtRecipientEmail.Location = new System.Drawing.Point(0, 228);
            this.lcTxtRecipientEmail.Name = "lcTxtRecipientEmail";
            this.lcTxtRecipientEmail.Size = new System.Drawing.Size(692, 40);
            resources.ApplyResources(this.lcTxtRecipientEmail, "lcTxtRecipientEmail");
            this.lcTxtRecipientEmail.TextLocation = DevExpress.Utils.Locations.Top;
            this.lcTxtRecipientEmail.TextSize = new System.Drawing.Size(137, 13);
            // 
            // lcBtnSendTestEmail
            // 
            this.lcBtnSendTestEmail.ContentVertAlignment = DevExpress.Utils.VertAlignment.Bottom;
            this.lcBtnSendTestEmail.Control = this.btnSendTestEmail;
            resources.ApplyResources(this.lcBtnSendTestEmail, "lcBtnSendTestEmail");
            this.lcBtnSendTestEmail.Location = new System.Drawing.Point(692, 228);
            this.lcBtnSendTestEmail.Name = "lcBtnSendTestEmail";
            this.lcBtnSendTestEmail.Size = new System.Drawing.Size(93, 40);
            this.lcBtnSendTestEmail.TextSize = new System.Drawing.Size(0, 0);
            this.lcBtnSendTestEmail.TextVisible = false;
            // 
            // emptySpaceItem1
            // 
            this.emptySpaceItem1.AllowHotTrack = false;
            this.emptySpaceItem1.Location = new System.Drawing.Point(0, 268);
            this.emptySpaceItem1.Name = "emptySpaceItem1";
            this.emptySpaceItem1.Size = new System.Drawing.Size(785, 370);
            this.emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
            // 
            // ep
            // 
            this.ep.ContainerControl = this;
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.grpEmailServer);
            this.Name = "EmailOptions";
            ((System.ComponentModel.ISupportInitialize)(this.grpEmailServer)).EndInit();
            this.grpEmailServer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txtRecipientEmail.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEnableEmail.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSenderEmail.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMailServer.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numMailPort.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkUseSsl.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcChkEnableEmail)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcTxtMailServer)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcNumMailPort)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcChkUseSsl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcBtnHelp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcTxtSenderEmail)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcUxEmailServiceCredentials)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcTxtRecipientEmail)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcBtnSendTestEmail)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ep)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
        private UI.UserControls.STTextBox txtRecipientEmail;
        private UI.UserControls.STCheckBox chkEnableEmail;
        private Credentials.AssignCredential uxEmailServiceCredentials;
        private UI.UserControls.STTextBox txtSenderEmail;
        private UI.UserControls.STNumericUpDown numMailPort;
        private UI.UserControls.STCheckBox chkUseSsl;
        private UI.UserControls.STTextBox txtMailServer;
        private UI.UserControls.STSimpleButton btnSendTestEmail;
        private UI.UserControls.STHelpButton btnHelp;
        private UI.UserControls.STLayoutControl grpEmailServer;
        private UI.UserControls.STLayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraLayout.LayoutControlItem lcChkEnableEmail;
        private DevExpress.XtraLayout.LayoutControlItem lcTxtMailServer;
        private DevExpress.XtraLayout.LayoutControlItem lcNumMailPort;
        private DevExpress.XtraLayout.LayoutControlItem lcChkUseSsl;
        private DevExpress.XtraLayout.LayoutControlItem lcBtnHelp;
        private DevExpress.XtraLayout.LayoutControlItem lcTxtSenderEmail;
        private DevExpress.XtraLayout.LayoutControlItem lcUxEmailServiceCredentials;
        private DevExpress.XtraLayout.LayoutControlItem lcTxtRecipientEmail;
        private DevExpress.XtraLayout.LayoutControlItem lcBtnSendTestEmail;
        private DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider ep;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
    }
}
