namespace AMConsole.Views
{
    partial class AMConfigurationSettingsUserRightsView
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Views.AMConfigurationSettingsUserRightsView));
            this.pnlRootLayout = new DevExpress.XtraLayout.LayoutControl();
            this.v10ViewBanner = new UIFramework.ViewBanner.Views.V10ViewBanner();
            this.layoutControlGroupView = new DevExpress.XtraLayout.LayoutControlGroup();
            this.lcTabControl = new DevExpress.XtraLayout.TabbedControlGroup();
            this.lcTabPageSelfElevation = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlGroupBanner = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItemBanner = new DevExpress.XtraLayout.LayoutControlItem();
            this.selfElevationOptionsView = new AMConsole.Views.SelfElevationOptionsView();
            this.lcSelfElevationOptionsView = new DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)(this.pnlRootLayout)).BeginInit();
            this.pnlRootLayout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcTabControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcTabPageSelfElevation)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupBanner)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemBanner)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcSelfElevationOptionsView)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlRootLayout
            // 
            this.pnlRootLayout.AllowCustomization = false;
            resources.ApplyResources(this.pnlRootLayout, "pnlRootLayout");
            this.pnlRootLayout.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowOnly;
            this.pnlRootLayout.Controls.Add(this.selfElevationOptionsView);
            this.pnlRootLayout.Controls.Add(this.v10ViewBanner);
            this.pnlRootLayout.Name = "pnlRootLayout";
            this.pnlRootLayout.Root = this.layoutControlGroupView;
            // 
            // v10ViewBanner
            // 
            this.v10ViewBanner.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("v10ViewBanner.Appearance.BackColor")));
            this.v10ViewBanner.Appearance.Options.UseBackColor = true;
            resources.ApplyResources(this.v10ViewBanner, "v10ViewBanner");
            this.v10ViewBanner.Name = "v10ViewBanner";
            // 
            // layoutControlGroupView
            // 
            this.layoutControlGroupView.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.False;
            this.layoutControlGroupView.GroupBordersVisible = false;
            this.layoutControlGroupView.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lcTabControl,
            this.layoutControlGroupBanner});
            this.layoutControlGroupView.Name = "layoutControlGroupView";
            this.layoutControlGroupView.Padding = new DevExpress.XtraLayout.Utils.Padding(0);
            this.layoutControlGroupView.Size = new System.Drawing.Size(550, 382);
            resources.ApplyResources(this.layoutControlGroupView, "layoutControlGroupView");
            this.layoutControlGroupView.TextVisible = false;
            // 
            // lcTabControl
            // 
            this.lcTabControl.Location = new System.Drawing.Point(0, 79);
            this.lcTabControl.Name = "lcTabControl";
            this.lcTabControl.SelectedTabPage = this.lcTabPageSelfElevation;
            this.lcTabControl.SelectedTabPageIndex = 0;
            this.lcTabControl.Size = new System.Drawing.Size(550, 303);
            this.lcTabControl.Spacing = new DevExpress.XtraLayout.Utils.Padding(0);
            this.lcTabControl.TabPages.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lcTabPageSelfElevation});
            resources.ApplyResources(this.lcTabControl, "lcTabControl");
            // 
            // lcTabPageSelfElevation
            // 
            this.lcTabPageSelfElevation.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lcSelfElevationOptionsView});
            this.lcTabPageSelfElevation.Location = new System.Drawing.Point(0, 0);
            this.lcTabPageSelfElevation.Name = "lcTabPageSelfElevation";
            this.lcTabPageSelfElevation.Size = new System.Drawing.Size(526, 257);
            resources.ApplyResources(this.lcTabPageSelfElevation, "lcTabPageSelfElevation");
            // 
            // layoutControlGroupBanner
            // 
            this.layoutControlGroupBanner.GroupBordersVisible = false;
            this.layoutControlGroupBanner.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItemBanner});
            this.layoutControlGroupBanner.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroupBanner.Name = "layoutControlGroupBanner";
            this.layoutControlGroupBanner.Padding = new DevExpress.XtraLayout.Utils.Padding(0);
            this.layoutControlGroupBanner.ShowInCustomizationForm = false;
            this.layoutControlGroupBanner.Size = new System.Drawing.Size(550, 79);
            this.layoutControlGroupBanner.Spacing = new DevExpress.XtraLayout.Utils.Padding(0);
            resources.ApplyResources(this.layoutControlGroupBanner, "layoutControlGroupBanner");
            this.layoutControlGroupBanner.TextVisible = false;
            // 
            // layoutControlItemBanner
            // 
            this.layoutControlItemBanner.Control = this.v10ViewBanner;
            resources.ApplyResources(this.layoutControlItemBanner, "layoutControlItemBanner");
            this.layoutControlItemBanner.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItemBanner.Name = "layoutControlItemBanner";
            this.layoutControlItemBanner.Padding = new DevExpress.XtraLayout.Utils.Padding(0);
            this.layoutControlItemBanner.Size = new System.Drawing.Size(550, 79);
            this.layoutControlItemBanner.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemBanner.TextVisible = false;
            // 
            // selfElevationOptionsView
            // 
            resources.ApplyResources(this.selfElevationOptionsView, "selfElevationOptionsView");
            this.selfElevationOptionsView.Name = "selfElevationOptionsView";
            // 
            // lcSelfElevationOptionsView
            // 
            this.lcSelfElevationOptionsView.Control = this.selfElevationOptionsView;
            this.lcSelfElevationOptionsView.Location = new System.Drawing.Point(0, 0);
            this.lcSelfElevationOptionsView.Name = "lcSelfElevationOptionsView";
            this.lcSelfElevationOptionsView.Size = new System.Drawing.Size(526, 257);
            resources.ApplyResources(this.lcSelfElevationOptionsView, "lcSelfElevationOptionsView");
            this.lcSelfElevationOptionsView.TextSize = new System.Drawing.Size(0, 0);
            this.lcSelfElevationOptionsView.TextVisible = false;
            // 
            // AMConfigurationSettingsUserRightsView
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlRootLayout);
            this.Name = "AMConfigurationSettingsUserRightsView";
            ((System.ComponentModel.ISupportInitialize)(this.pnlRootLayout)).EndInit();
            this.pnlRootLayout.ResumeLayout(false);
            this.pnlRootLayout.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcTabControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcTabPageSelfElevation)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupBanner)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemBanner)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcSelfElevationOptionsView)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DevExpress.XtraLayout.LayoutControl pnlRootLayout;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroupView;
        private DevExpress.XtraLayout.TabbedControlGroup lcTabControl;
        private DevExpress.XtraLayout.LayoutControlGroup lcTabPageSelfElevation;
        private UIFramework.ViewBanner.Views.V10ViewBanner v10ViewBanner;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroupBanner;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemBanner;
        private Views.SelfElevationOptionsView selfElevationOptionsView;
        private DevExpress.XtraLayout.LayoutControlItem lcSelfElevationOptionsView;
    }
}
