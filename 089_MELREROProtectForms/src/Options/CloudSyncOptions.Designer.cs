namespace MELRERO.Protect.Forms.Options
{
    partial class CloudSyncOptions
    {
        private System.ComponentModel.IContainer components = null;

        #region Component Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CloudSyncOptions));
            this.btnHelp = new MELRERO.UI.UserControls.STHelpButton();
            this.grpCloudSyncOptions = new MELRERO.UI.UserControls.STLayoutControl();
            this.lnkSignUp = new MELRERO.UI.UserControls.STSimpleButton();
            this.navCloud = new MELRERO.UI.UserControls.STTabControl();
            this.tpRegisteredConsoles = new DevExpress.XtraTab.XtraTabPage();
            this.uxEnrollmentView = new MELRERO.Protect.Forms.Options.CloudEnrollmentView();
            this.tpAgentKeys = new DevExpress.XtraTab.XtraTabPage();
            this.uxAgentKeys = new MELRERO.Protect.Forms.Options.CloudAgentKeysView();
            this.lblResult = new MELRERO.UI.UserControls.STLabel();
            this.btnDeleteAll = new MELRERO.UI.UserControls.STSimpleButton();
            this.btnRegister = new MELRERO.UI.UserControls.STSimpleButton();
            this.btnSyncEverythingNow = new MELRERO.UI.UserControls.STSimpleButton();
            this.lblRegistered = new MELRERO.UI.UserControls.STLabel();
            this.uxCloudSyncCredential = new MELRERO.Protect.Forms.Credentials.AssignCredential();
            this.lblInstruction = new MELRERO.UI.UserControls.STLabel();
            this.root = new MELRERO.UI.UserControls.STLayoutControlGroup();
            this.lcBtnHelp = new DevExpress.XtraLayout.LayoutControlItem();
            this.grpRegister = new MELRERO.UI.UserControls.STLayoutControlGroup();
            this.lcUxCloudSyncCredential = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcBtnRegister = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcBtnSyncEverythingNow = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcBtnDeleteAll = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcLblResult = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcLblRegistered = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcNavCloud = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcLnkSignUp = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcLblInstruction = new DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)(this.grpCloudSyncOptions)).BeginInit();
            this.grpCloudSyncOptions.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.navCloud)).BeginInit();
            this.navCloud.SuspendLayout();
            this.tpRegisteredConsoles.SuspendLayout();
            this.tpAgentKeys.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.root)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcBtnHelp)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpRegister)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcUxCloudSyncCredential)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcBtnRegister)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcBtnSyncEverythingNow)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcBtnDeleteAll)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLblResult)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLblRegistered)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcNavCloud)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLnkSignUp)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLblInstruction)).BeginInit();
            this.SuspendLayout();
            // 
            // btnHelp
            // 
            this.btnHelp.AllowFocus = false;
            resources.ApplyResources(this.btnHelp, "btnHelp");
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.StyleController = this.grpCloudSyncOptions;
            this.btnHelp.Click += new System.EventHandler(this.BtnHelpDisplayClick);
            // 
            // grpCloudSyncOptions
            // 
            this.grpCloudSyncOptions.AllowCustomization = false;
            this.grpCloudSyncOptions.Controls.Add(this.lnkSignUp);
            this.grpCloudSyncOptions.Controls.Add(this.navCloud);
            this.grpCloudSyncOptions.Controls.Add(this.lblResult);
            this.grpCloudSyncOptions.Controls.Add(this.btnHelp);
            this.grpCloudSyncOptions.Controls.Add(this.btnDeleteAll);
            this.grpCloudSyncOptions.Controls.Add(this.btnRegister);
            this.grpCloudSyncOptions.Controls.Add(this.btnSyncEverythingNow);
            this.grpCloudSyncOptions.Controls.Add(this.lblRegistered);
            this.grpCloudSyncOptions.Controls.Add(this.uxCloudSyncCredential);
            this.grpCloudSyncOptions.Controls.Add(this.lblInstruction);
            resources.ApplyResources(this.grpCloudSyncOptions, "grpCloudSyncOptions");
            this.grpCloudSyncOptions.Name = "grpCloudSyncOptions";
            this.grpCloudSyncOptions.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(1464, 160, 250, 350);
            this.grpCloudSyncOptions.Root = this.root;
            // 
            // lnkSignUp
            // 
            this.lnkSignUp.AutoWidthInLayoutControl = true;
            resources.ApplyResources(this.lnkSignUp, "lnkSignUp");
            this.lnkSignUp.Name = "lnkSignUp";
            this.lnkSignUp.StyleController = this.grpCloudSyncOptions;
            this.lnkSignUp.Click += new System.EventHandler(this.LnkSignUpLinkClicked);
            // 
            // navCloud
            // 
            resources.ApplyResources(this.navCloud, "navCloud");
            this.navCloud.Name = "navCloud";
            this.navCloud.SelectedTabPage = this.tpRegisteredConsoles;
            this.navCloud.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.tpRegisteredConsoles,
            this.tpAgentKeys});
            this.navCloud.SelectedPageChanged += new DevExpress.XtraTab.TabPageChangedEventHandler(this.NavCloudSelectedPageChanged);
            // 
            // tpRegisteredConsoles
            // 
            this.tpRegisteredConsoles.Controls.Add(this.uxEnrollmentView);
            this.tpRegisteredConsoles.Name = "tpRegisteredConsoles";
            resources.ApplyResources(this.tpRegisteredConsoles, "tpRegisteredConsoles");
            // 
            // uxEnrollmentView
            // 
            resources.ApplyResources(this.uxEnrollmentView, "uxEnrollmentView");
            this.uxEnrollmentView.Name = "uxEnrollmentView";
            // 
            // tpAgentKeys
            // 
            this.tpAgentKeys.Controls.Add(this.uxAgentKeys);
            this.tpAgentKeys.Name = "tpAgentKeys";
            resources.ApplyResources(this.tpAgentKeys, "tpAgentKeys");
            // 
            // uxAgentKeys
            // 
            resources.ApplyResources(this.uxAgentKeys, "uxAgentKeys");
            this.uxAgentKeys.Name = "uxAgentKeys";
            // 
            // lblResult
            // 
            resources.ApplyResources(this.lblResult, "lblResult");
            this.lblResult.Name = "lblResult";
            this.lblResult.StyleController = this.grpCloudSyncOptions;
            // 
            // btnDeleteAll
            // 
            this.btnDeleteAll.AutoWidthInLayoutControl = true;
            resources.ApplyResources(this.btnDeleteAll, "btnDeleteAll");
            this.btnDeleteAll.Name = "btnDeleteAll";
            this.btnDeleteAll.StyleController = this.grpCloudSyncOptions;
            this.btnDeleteAll.Click += new System.EventHandler(this.BtnDeleteAllClick);
            // 
            // btnRegister
            // 
            resources.ApplyResources(this.btnRegister, "btnRegister");
            this.btnRegister.AutoWidthInLayoutControl = true;
            this.btnRegister.Name = "btnRegister";
            this.btnRegister.StyleController = this.grpCloudSyncOptions;
            this.btnRegister.Click += new System.EventHandler(this.BtnRegisterClick);
            // 
            // btnSyncEverythingNow
            // 
            this.btnSyncEverythingNow.AutoWidthInLayoutControl = true;
            resources.ApplyResources(this.btnSyncEverythingNow, "btnSyncEverythingNow");
            this.btnSyncEverythingNow.Name = "btnSyncEverythingNow";
            this.btnSyncEverythingNow.StyleController = this.grpCloudSyncOptions;
            this.btnSyncEverythingNow.Click += new System.EventHandler(this.BtnSyncEverythingNowClick);
            // 
            // lblRegistered
            // 
            resources.ApplyResources(this.lblRegistered, "lblRegistered");
            this.lblRegistered.Name = "lblRegistered";
            this.lblRegistered.StyleController = this.grpCloudSyncOptions;
            // 
            // uxCloudSyncCredential
            // 
            resources.ApplyResources(this.uxCloudSyncCredential, "uxCloudSyncCredential");
            this.uxCloudSyncCredential.Name = "uxCloudSyncCredential";
            // 
            // lblInstruction
            // 
            this.lblInstruction.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("lblInstruction.Appearance.FontStyleDelta")));
            this.lblInstruction.Appearance.Options.UseFont = true;
            this.lblInstruction.Appearance.Options.UseTextOptions = true;
            this.lblInstruction.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.lblInstruction.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.lblInstruction.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            resources.ApplyResources(this.lblInstruction, "lblInstruction");
            this.lblInstruction.Name = "lblInstruction";
            this.lblInstruction.StyleController = this.grpCloudSyncOptions;
            // 
            // root
            // 
            this.root.AppearanceGroup.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("root.AppearanceGroup.FontStyleDelta")));
            this.root.AppearanceGroup.Options.UseFont = true;
            resources.ApplyResources(this.root, "root");
            this.root.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.False;
            this.root.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lcBtnHelp,
            this.grpRegister,
            this.lcLblInstruction});
            this.root.Name = "Root";
            this.root.Size = new System.Drawing.Size(785, 614);
            // 
            // lcBtnHelp
            // 
            this.lcBtnHelp.ContentHorzAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.lcBtnHelp.ContentVertAlignment = DevExpress.Utils.VertAlignment.Top;
            this.lcBtnHelp.Control = this.btnHelp;
            resources.ApplyResources(this.lcBtnHelp, "lcBtnHelp");
            this.lcBtnHelp.Location = new System.Drawing.Point(742, 0);
            this.lcBtnHelp.MaxSize = new System.Drawing.Size(25, 25);
            this.lcBtnHelp.MinSize = new System.Drawing.Size(25, 25);
            this.lcBtnHelp.Name = "lcBtnHelp";
            this.lcBtnHelp.Size = new System.Drawing.Size(25, 46);
            this.lcBtnHelp.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.lcBtnHelp.TextSize = new System.Drawing.Size(0, 0);
            this.lcBtnHelp.TextVisible = false;
            // 
            // grpRegister
            // 
            resources.ApplyResources(this.grpRegister, "grpRegister");
            this.grpRegister.GroupBordersVisible = false;
            this.grpRegister.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lcUxCloudSyncCredential,
            this.lcBtnRegister,
            this.lcBtnSyncEverythingNow,
            this.lcBtnDeleteAll,
            this.lcLblResult,
            this.lcLblRegistered,
            this.lcNavCloud,
            this.lcLnkSignUp});
            this.grpRegister.Location = new System.Drawing.Point(0, 46);
            this.grpRegister.Name = "grpRegister";
            this.grpRegister.Size = new System.Drawing.Size(767, 528);
            this.grpRegister.TextVisible = false;
            // 
            // lcUxCloudSyncCredential
            // 
            this.lcUxCloudSyncCredential.Control = this.uxCloudSyncCredential;
            this.lcUxCloudSyncCredential.Location = new System.Drawing.Point(0, 27);
            this.lcUxCloudSyncCredential.Name = "lcUxCloudSyncCredential";
            this.lcUxCloudSyncCredential.Size = new System.Drawing.Size(767, 84);
            resources.ApplyResources(this.lcUxCloudSyncCredential, "lcUxCloudSyncCredential");
            this.lcUxCloudSyncCredential.TextLocation = DevExpress.Utils.Locations.Right;
            this.lcUxCloudSyncCredential.TextSize = new System.Drawing.Size(157, 13);
            // 
            // lcBtnRegister
            // 
            this.lcBtnRegister.Control = this.btnRegister;
            this.lcBtnRegister.Location = new System.Drawing.Point(0, 128);
            this.lcBtnRegister.Name = "lcBtnRegister";
            this.lcBtnRegister.Size = new System.Drawing.Size(110, 27);
            this.lcBtnRegister.TextSize = new System.Drawing.Size(0, 0);
            this.lcBtnRegister.TextVisible = false;
            // 
            // lcBtnSyncEverythingNow
            // 
            this.lcBtnSyncEverythingNow.Control = this.btnSyncEverythingNow;
            this.lcBtnSyncEverythingNow.Location = new System.Drawing.Point(280, 128);
            this.lcBtnSyncEverythingNow.Name = "lcBtnSyncEverythingNow";
            this.lcBtnSyncEverythingNow.Size = new System.Drawing.Size(487, 27);
            this.lcBtnSyncEverythingNow.TextSize = new System.Drawing.Size(0, 0);
            this.lcBtnSyncEverythingNow.TextVisible = false;
            // 
            // lcBtnDeleteAll
            // 
            this.lcBtnDeleteAll.Control = this.btnDeleteAll;
            this.lcBtnDeleteAll.Location = new System.Drawing.Point(110, 128);
            this.lcBtnDeleteAll.Name = "lcBtnDeleteAll";
            this.lcBtnDeleteAll.Size = new System.Drawing.Size(170, 27);
            this.lcBtnDeleteAll.TextSize = new System.Drawing.Size(0, 0);
            this.lcBtnDeleteAll.TextVisible = false;
            // 
            // lcLblResult
            // 
            this.lcLblResult.Control = this.lblResult;
            resources.ApplyResources(this.lcLblResult, "lcLblResult");
            this.lcLblResult.Location = new System.Drawing.Point(0, 155);
            this.lcLblResult.Name = "lcLblResult";
            this.lcLblResult.Padding = new DevExpress.XtraLayout.Utils.Padding(10, 10, 10, 10);
            this.lcLblResult.Size = new System.Drawing.Size(767, 33);
            this.lcLblResult.TextSize = new System.Drawing.Size(0, 0);
            this.lcLblResult.TextVisible = false;
            this.lcLblResult.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            // 
            // lcLblRegistered
            // 
            this.lcLblRegistered.Control = this.lblRegistered;
            resources.ApplyResources(this.lcLblRegistered, "lcLblRegistered");
            this.lcLblRegistered.Location = new System.Drawing.Point(0, 111);
            this.lcLblRegistered.Name = "lcLblRegistered";
            this.lcLblRegistered.Size = new System.Drawing.Size(767, 17);
            this.lcLblRegistered.TextSize = new System.Drawing.Size(0, 0);
            this.lcLblRegistered.TextVisible = false;
            this.lcLblRegistered.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            // 
            // lcNavCloud
            // 
            this.lcNavCloud.Control = this.navCloud;
            this.lcNavCloud.Location = new System.Drawing.Point(0, 188);
            this.lcNavCloud.Name = "lcNavCloud";
            this.lcNavCloud.Size = new System.Drawing.Size(767, 340);
            this.lcNavCloud.TextSize = new System.Drawing.Size(0, 0);
            this.lcNavCloud.TextVisible = false;
            // 
            // lcLnkSignUp
            // 
            this.lcLnkSignUp.Control = this.lnkSignUp;
            this.lcLnkSignUp.Location = new System.Drawing.Point(0, 0);
            this.lcLnkSignUp.Name = "lcLnkSignUp";
            this.lcLnkSignUp.Size = new System.Drawing.Size(767, 27);
            this.lcLnkSignUp.TextSize = new System.Drawing.Size(0, 0);
            this.lcLnkSignUp.TextVisible = false;
            // 
            // lcLblInstruction
            // 
            this.lcLblInstruction.Control = this.lblInstruction;
            this.lcLblInstruction.Location = new System.Drawing.Point(0, 0);
            this.lcLblInstruction.Name = "lcLblInstruction";
            this.lcLblInstruction.Padding = new DevExpress.XtraLayout.Utils.Padding(10, 10, 10, 10);
            this.lcLblInstruction.Size = new System.Drawing.Size(742, 46);
            this.lcLblInstruction.TextSize = new System.Drawing.Size(0, 0);
            this.lcLblInstruction.TextVisible = false;
            // 
            // CloudSyncOptions
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.grpCloudSyncOptions);
            this.Name = "CloudSyncOptions";
            ((System.ComponentModel.ISupportInitialize)(this.grpCloudSyncOptions)).EndInit();
            this.grpCloudSyncOptions.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.navCloud)).EndInit();
            this.navCloud.ResumeLayout(false);
            this.tpRegisteredConsoles.ResumeLayout(false);
            this.tpAgentKeys.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.root)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcBtnHelp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpRegister)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcUxCloudSyncCredential)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcBtnRegister)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcBtnSyncEverythingNow)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcBtnDeleteAll)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLblResult)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLblRegistered)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcNavCloud)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLnkSignUp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLblInstruction)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private MELRERO.UI.UserControls.STSimpleButton btnSyncEverythingNow;
        private MELRERO.UI.UserControls.STSimpleButton btnDeleteAll;
        private MELRERO.Protect.Forms.Credentials.AssignCredential uxCloudSyncCredential;
        private MELRERO.UI.UserControls.STLabel lblInstruction;
        private MELRERO.UI.UserControls.STSimpleButton btnRegister;
        private MELRERO.UI.UserControls.STLabel lblRegistered;
        private MELRERO.UI.UserControls.STHelpButton btnHelp;
        private MELRERO.UI.UserControls.STLayoutControl grpCloudSyncOptions;
        private MELRERO.UI.UserControls.STLayoutControlGroup root;
        private DevExpress.XtraLayout.LayoutControlItem lcLblInstruction;
        private DevExpress.XtraLayout.LayoutControlItem lcUxCloudSyncCredential;
        private DevExpress.XtraLayout.LayoutControlItem lcBtnRegister;
        private DevExpress.XtraLayout.LayoutControlItem lcLblRegistered;
        private DevExpress.XtraLayout.LayoutControlItem lcBtnSyncEverythingNow;
        private DevExpress.XtraLayout.LayoutControlItem lcBtnDeleteAll;
        private DevExpress.XtraLayout.LayoutControlItem lcBtnHelp;
        private MELRERO.UI.UserControls.STLabel lblResult;
        private DevExpress.XtraLayout.LayoutControlItem lcLblResult;
        private MELRERO.UI.UserControls.STLayoutControlGroup grpRegister;
        private CloudEnrollmentView uxEnrollmentView;
        private MELRERO.UI.UserControls.STTabControl navCloud;
        private DevExpress.XtraTab.XtraTabPage tpRegisteredConsoles;
        private DevExpress.XtraTab.XtraTabPage tpAgentKeys;
        private CloudAgentKeysView uxAgentKeys;
        private DevExpress.XtraLayout.LayoutControlItem lcNavCloud;
        private MELRERO.UI.UserControls.STSimpleButton lnkSignUp;
        private DevExpress.XtraLayout.LayoutControlItem lcLnkSignUp;
    }
}
