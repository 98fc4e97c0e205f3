namespace AMConsole.Views
{
    internal sealed class AMConfigurationSettingsMessageBoxSettingsView : DevExpress.XtraEditors.XtraUserControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private DevExpress.XtraLayout.LayoutControl pnlRootLayout;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroupView;
        private DevExpress.XtraLayout.TabbedControlGroup lcTabControl;
        private UIFramework.ViewBanner.Views.V10ViewBanner v10ViewBanner;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroupBanner;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemBanner;
        private DevExpress.XtraLayout.LayoutControlGroup lcMessageSettingsLogo;
        private DevExpress.XtraEditors.SimpleButton btnSelectLogo;
        private DevExpress.XtraLayout.LayoutControlItem lciBtnSelectLogo;
        private DevExpress.XtraEditors.SimpleButton btnRemoveLogo;
        private DevExpress.XtraLayout.LayoutControlItem lciBtnRestoreDefaults;
        private DevExpress.XtraLayout.EmptySpaceItem lcEmptySpace;
        private DevExpress.XtraEditors.LabelControl lblUploadPrompt;
        private DevExpress.XtraLayout.LayoutControlItem lciLblUploadPrompt;
        private DevExpress.XtraEditors.PictureEdit picLogo;
        private DevExpress.XtraLayout.LayoutControlItem lciPicLogo;
        private DevExpress.XtraEditors.LabelControl lblInstruction;
        private DevExpress.XtraLayout.LayoutControlItem lciLblInstruction;

        public AMConfigurationSettingsMessageBoxSettingsView()
        {
            InitializeComponent();
            v10ViewBanner.LeftImage = global::AMConsole.Properties.Resources.Active_message_settings_48;
            v10ViewBanner.Title = global::AMConsole.Properties.Resources.MessageSettingsTitle;
            picLogo.Image = AMConsole.MessageBoxSettings.Logo.LogoStorage.Instance.LogoImage;
            SetRemoveButtonState();
        }

        public System.Func<bool> LogoChanged { get; internal set; }

        private void btnRemoveLogo_Click(object sender, System.EventArgs e)
        {
            AMConsole.MessageBoxSettings.Logo.LogoStorage.Instance.Reset();
            picLogo.Image = null;
            SetRemoveButtonState();
            LogoChanged?.Invoke();
        }

        private void btnSelectLogo_Click(object sender, System.EventArgs e)
        {
            using (var openFileDialog = new System.Windows.Forms.OpenFileDialog())
            {
                openFileDialog.Filter = global::AMConsole.Properties.Resources.MessageSettingsImageFileSelectionFilter;
                openFileDialog.Title = global::AMConsole.Properties.Resources.MessageSettingsImageFileSelectionCaption;

                if (openFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    picLogo.Image = AMConsole.MessageBoxSettings.Logo.LogoStorage.Instance.SetLogo(openFileDialog.FileName);
                    SetRemoveButtonState();
                    LogoChanged?.Invoke();
                }
            }
        }

        private void SetRemoveButtonState()
        {
            btnRemoveLogo.Enabled = picLogo.Image != null;
        }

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AMConfigurationSettingsMessageBoxSettingsView));
            this.pnlRootLayout = new DevExpress.XtraLayout.LayoutControl();
            this.picLogo = new DevExpress.XtraEditors.PictureEdit();
            this.lblUploadPrompt = new DevExpress.XtraEditors.LabelControl();
            this.v10ViewBanner = new UIFramework.ViewBanner.Views.V10ViewBanner();
            this.btnSelectLogo = new DevExpress.XtraEditors.SimpleButton();
            this.btnRemoveLogo = new DevExpress.XtraEditors.SimpleButton();
            this.layoutControlGroupView = new DevExpress.XtraLayout.LayoutControlGroup();
            this.lcTabControl = new DevExpress.XtraLayout.TabbedControlGroup();
            this.lcMessageSettingsLogo = new DevExpress.XtraLayout.LayoutControlGroup();
            this.lciBtnSelectLogo = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciBtnRestoreDefaults = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcEmptySpace = new DevExpress.XtraLayout.EmptySpaceItem();
            this.lciLblUploadPrompt = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciPicLogo = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlGroupBanner = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItemBanner = new DevExpress.XtraLayout.LayoutControlItem();
            this.lblInstruction = new DevExpress.XtraEditors.LabelControl();
            this.lciLblInstruction = new DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)(this.pnlRootLayout)).BeginInit();
            this.pnlRootLayout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picLogo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcTabControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcMessageSettingsLogo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciBtnSelectLogo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciBtnRestoreDefaults)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcEmptySpace)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciLblUploadPrompt)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciPicLogo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupBanner)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemBanner)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciLblInstruction)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlRootLayout
            // 
            this.pnlRootLayout.AllowCustomization = false;
            resources.ApplyResources(this.pnlRootLayout, "pnlRootLayout");
            this.pnlRootLayout.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowOnly;
            this.pnlRootLayout.Controls.Add(this.lblInstruction);
            this.pnlRootLayout.Controls.Add(this.picLogo);
            this.pnlRootLayout.Controls.Add(this.lblUploadPrompt);
            this.pnlRootLayout.Controls.Add(this.v10ViewBanner);
            this.pnlRootLayout.Controls.Add(this.btnSelectLogo);
            this.pnlRootLayout.Controls.Add(this.btnRemoveLogo);
            this.pnlRootLayout.Name = "pnlRootLayout";
            this.pnlRootLayout.Root = this.layoutControlGroupView;
            // 
            // picLogo
            // 
            resources.ApplyResources(this.picLogo, "picLogo");
            this.picLogo.Name = "picLogo";
            this.picLogo.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.picLogo.Properties.Appearance.Options.UseBackColor = true;
            this.picLogo.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.picLogo.Properties.NullText = resources.GetString("picLogo.Properties.NullText");
            this.picLogo.Properties.ShowCameraMenuItem = DevExpress.XtraEditors.Controls.CameraMenuItemVisibility.Auto;
            this.picLogo.Properties.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Zoom;
            this.picLogo.StyleController = this.pnlRootLayout;
            // 
            // lblUploadPrompt
            // 
            resources.ApplyResources(this.lblUploadPrompt, "lblUploadPrompt");
            this.lblUploadPrompt.Name = "lblUploadPrompt";
            this.lblUploadPrompt.StyleController = this.pnlRootLayout;
            // 
            // v10ViewBanner
            // 
            this.v10ViewBanner.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.v10ViewBanner.Appearance.Options.UseBackColor = true;
            resources.ApplyResources(this.v10ViewBanner, "v10ViewBanner");
            this.v10ViewBanner.Name = "v10ViewBanner";
            // 
            // btnSelectLogo
            // 
            this.btnSelectLogo.AutoWidthInLayoutControl = true;
            resources.ApplyResources(this.btnSelectLogo, "btnSelectLogo");
            this.btnSelectLogo.Name = "btnSelectLogo";
            this.btnSelectLogo.StyleController = this.pnlRootLayout;
            this.btnSelectLogo.Click += new System.EventHandler(this.btnSelectLogo_Click);
            // 
            // btnRemoveLogo
            // 
            this.btnRemoveLogo.AutoWidthInLayoutControl = true;
            resources.ApplyResources(this.btnRemoveLogo, "btnRemoveLogo");
            this.btnRemoveLogo.Name = "btnRemoveLogo";
            this.btnRemoveLogo.StyleController = this.pnlRootLayout;
            this.btnRemoveLogo.Click += new System.EventHandler(this.btnRemoveLogo_Click);
            // 
            // layoutControlGroupView
            // 
            this.layoutControlGroupView.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroupView.GroupBordersVisible = false;
            this.layoutControlGroupView.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lcTabControl,
            this.layoutControlGroupBanner});
            this.layoutControlGroupView.Name = "Root";
            this.layoutControlGroupView.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlGroupView.Size = new System.Drawing.Size(572, 431);
            resources.ApplyResources(this.layoutControlGroupView, "layoutControlGroupView");
            this.layoutControlGroupView.TextVisible = false;
            // 
            // lcTabControl
            // 
            this.lcTabControl.Location = new System.Drawing.Point(0, 79);
            this.lcTabControl.Name = "lcTabControl";
            this.lcTabControl.SelectedTabPage = this.lcMessageSettingsLogo;
            this.lcTabControl.Size = new System.Drawing.Size(572, 352);
            this.lcTabControl.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.lcTabControl.TabPages.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lcMessageSettingsLogo});
            resources.ApplyResources(this.lcTabControl, "lcTabControl");
            // 
            // lcMessageSettingsLogo
            // 
            this.lcMessageSettingsLogo.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lciBtnSelectLogo,
            this.lciBtnRestoreDefaults,
            this.lcEmptySpace,
            this.lciLblUploadPrompt,
            this.lciPicLogo,
            this.lciLblInstruction});
            this.lcMessageSettingsLogo.Location = new System.Drawing.Point(0, 0);
            this.lcMessageSettingsLogo.Name = "lcMessageSettingsLogo";
            this.lcMessageSettingsLogo.Size = new System.Drawing.Size(548, 306);
            resources.ApplyResources(this.lcMessageSettingsLogo, "lcMessageSettingsLogo");
            // 
            // lciBtnSelectLogo
            // 
            this.lciBtnSelectLogo.Control = this.btnSelectLogo;
            resources.ApplyResources(this.lciBtnSelectLogo, "lciBtnSelectLogo");
            this.lciBtnSelectLogo.Location = new System.Drawing.Point(0, 79);
            this.lciBtnSelectLogo.Name = "lciBtnSelectLogo";
            this.lciBtnSelectLogo.Padding = new DevExpress.XtraLayout.Utils.Padding(20, 2, 10, 2);
            this.lciBtnSelectLogo.Size = new System.Drawing.Size(97, 35);
            this.lciBtnSelectLogo.TextSize = new System.Drawing.Size(0, 0);
            this.lciBtnSelectLogo.TextVisible = false;
            // 
            // lciBtnRestoreDefaults
            // 
            this.lciBtnRestoreDefaults.Control = this.btnRemoveLogo;
            this.lciBtnRestoreDefaults.Location = new System.Drawing.Point(97, 79);
            this.lciBtnRestoreDefaults.Name = "lciBtnRestoreDefaults";
            this.lciBtnRestoreDefaults.Padding = new DevExpress.XtraLayout.Utils.Padding(4, 2, 10, 2);
            this.lciBtnRestoreDefaults.Size = new System.Drawing.Size(81, 35);
            this.lciBtnRestoreDefaults.TextSize = new System.Drawing.Size(0, 0);
            this.lciBtnRestoreDefaults.TextVisible = false;
            // 
            // lcEmptySpace
            // 
            this.lcEmptySpace.AllowHotTrack = false;
            this.lcEmptySpace.Location = new System.Drawing.Point(178, 79);
            this.lcEmptySpace.MaxSize = new System.Drawing.Size(355, 26);
            this.lcEmptySpace.MinSize = new System.Drawing.Size(355, 26);
            this.lcEmptySpace.Name = "lcEmptySpace";
            this.lcEmptySpace.Size = new System.Drawing.Size(370, 35);
            this.lcEmptySpace.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.lcEmptySpace.TextSize = new System.Drawing.Size(0, 0);
            // 
            // lciLblUploadPrompt
            // 
            this.lciLblUploadPrompt.Control = this.lblUploadPrompt;
            resources.ApplyResources(this.lciLblUploadPrompt, "lciLblUploadPrompt");
            this.lciLblUploadPrompt.Location = new System.Drawing.Point(0, 42);
            this.lciLblUploadPrompt.Name = "lciLblUploadPrompt";
            this.lciLblUploadPrompt.Padding = new DevExpress.XtraLayout.Utils.Padding(20, 2, 2, 2);
            this.lciLblUploadPrompt.Size = new System.Drawing.Size(548, 37);
            this.lciLblUploadPrompt.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 20, 0);
            this.lciLblUploadPrompt.TextSize = new System.Drawing.Size(0, 0);
            this.lciLblUploadPrompt.TextVisible = false;
            // 
            // lciPicLogo
            // 
            this.lciPicLogo.Control = this.picLogo;
            resources.ApplyResources(this.lciPicLogo, "lciPicLogo");
            this.lciPicLogo.Location = new System.Drawing.Point(0, 114);
            this.lciPicLogo.Name = "lciPicLogo";
            this.lciPicLogo.Padding = new DevExpress.XtraLayout.Utils.Padding(20, 0, 10, 0);
            this.lciPicLogo.Size = new System.Drawing.Size(548, 192);
            this.lciPicLogo.TextSize = new System.Drawing.Size(0, 0);
            this.lciPicLogo.TextVisible = false;
            // 
            // layoutControlGroupBanner
            // 
            this.layoutControlGroupBanner.GroupBordersVisible = false;
            this.layoutControlGroupBanner.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItemBanner});
            this.layoutControlGroupBanner.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroupBanner.Name = "layoutControlGroupBanner";
            this.layoutControlGroupBanner.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlGroupBanner.ShowInCustomizationForm = false;
            this.layoutControlGroupBanner.Size = new System.Drawing.Size(572, 79);
            this.layoutControlGroupBanner.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            resources.ApplyResources(this.layoutControlGroupBanner, "layoutControlGroupBanner");
            this.layoutControlGroupBanner.TextVisible = false;
            // 
            // layoutControlItemBanner
            // 
            this.layoutControlItemBanner.Control = this.v10ViewBanner;
            resources.ApplyResources(this.layoutControlItemBanner, "layoutControlItemBanner");
            this.layoutControlItemBanner.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItemBanner.Name = "layoutControlItemBanner";
            this.layoutControlItemBanner.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlItemBanner.Size = new System.Drawing.Size(572, 79);
            this.layoutControlItemBanner.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemBanner.TextVisible = false;
            // 
            // lblInstruction
            // 
            resources.ApplyResources(this.lblInstruction, "lblInstruction");
            this.lblInstruction.Name = "lblInstruction";
            this.lblInstruction.StyleController = this.pnlRootLayout;
            // 
            // lciLblInstruction
            // 
            this.lciLblInstruction.Control = this.lblInstruction;
            this.lciLblInstruction.Location = new System.Drawing.Point(0, 0);
            this.lciLblInstruction.Name = "lciLblInstruction";
            this.lciLblInstruction.Padding = new DevExpress.XtraLayout.Utils.Padding(20, 2, 2, 2);
            this.lciLblInstruction.Size = new System.Drawing.Size(548, 42);
            this.lciLblInstruction.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 25, 0);
            resources.ApplyResources(this.lciLblInstruction, "lciLblInstruction");
            this.lciLblInstruction.TextSize = new System.Drawing.Size(0, 0);
            this.lciLblInstruction.TextVisible = false;
            // 
            // AMConfigurationSettingsMessageBoxSettingsView
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlRootLayout);
            this.Name = "AMConfigurationSettingsMessageBoxSettingsView";
            ((System.ComponentModel.ISupportInitialize)(this.pnlRootLayout)).EndInit();
            this.pnlRootLayout.ResumeLayout(false);
            this.pnlRootLayout.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picLogo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcTabControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcMessageSettingsLogo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciBtnSelectLogo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciBtnRestoreDefaults)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcEmptySpace)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciLblUploadPrompt)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciPicLogo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupBanner)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemBanner)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciLblInstruction)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
