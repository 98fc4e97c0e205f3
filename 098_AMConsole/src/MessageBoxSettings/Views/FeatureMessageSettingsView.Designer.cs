namespace AMConsole.MessageBoxSettings.Views
{
    internal sealed class FeatureMessageSettingsView : DevExpress.XtraEditors.XtraUserControl
    {
        private System.ComponentModel.IContainer components;
        private UIFramework.ViewBanner.Views.V10ViewBanner viewBanner;
        private DevExpress.XtraLayout.LayoutControl pnlRootLayout;
        private DevExpress.XtraLayout.LayoutControlGroup lcGroupMain;
        private DevExpress.XtraLayout.LayoutControlItem V10ViewBanneritem;
        private MessageBoxSettingsControl messageBoxSettingsControl;
        private DevExpress.XtraLayout.LayoutControlItem lcilMessageBoxSettingsControl;

        /// <summary>
        /// Message settings view constructor
        /// </summary>
        public FeatureMessageSettingsView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Message Box Settings Control ViewBanner
        /// </summary>
        public UIFramework.ViewBanner.Views.V10ViewBanner ViewBanner
        {
            get { return viewBanner; }
        }

        /// <summary>
        /// Message Box Settings View
        /// </summary>
        public MessageBoxSettingsControl MessageBoxSettingsControl
        {
            get { return messageBoxSettingsControl; }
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

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources =
                new System.ComponentModel.ComponentResourceManager(typeof(FeatureMessageSettingsView));
            messageBoxSettingsControl = new MessageBoxSettingsControl();
            viewBanner = new UIFramework.ViewBanner.Views.V10ViewBanner();
            pnlRootLayout = new DevExpress.XtraLayout.LayoutControl();
            lcGroupMain = new DevExpress.XtraLayout.LayoutControlGroup();
            V10ViewBanneritem = new DevExpress.XtraLayout.LayoutControlItem();
            lcilMessageBoxSettingsControl = new DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)(pnlRootLayout)).BeginInit();
            pnlRootLayout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(lcGroupMain)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(V10ViewBanneritem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(lcilMessageBoxSettingsControl)).BeginInit();
            SuspendLayout();
            // 
            // viewBanner
            // 
            viewBanner.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("viewBanner.Appearance.BackColor")));
            viewBanner.Appearance.Options.UseBackColor = true;
            resources.ApplyResources(viewBanner, "viewBanner");
            viewBanner.Name = "viewBanner";
            // 
            // pnlRootLayout
            // 
            pnlRootLayout.AllowCustomization = false;
            pnlRootLayout.Controls.Add(messageBoxSettingsControl);
            pnlRootLayout.Controls.Add(viewBanner);
            resources.ApplyResources(pnlRootLayout, "pnlRootLayout");
            pnlRootLayout.Name = "pnlRootLayout";
            pnlRootLayout.Root = lcGroupMain;
            // 
            // messageBoxSettingsControl
            // 
            resources.ApplyResources(messageBoxSettingsControl, "messageBoxSettingsControl");
            messageBoxSettingsControl.Name = "messageBoxSettingsControl";
            // 
            // lcGroupMain
            // 
            lcGroupMain.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            lcGroupMain.GroupBordersVisible = false;
            lcGroupMain.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] { V10ViewBanneritem, lcilMessageBoxSettingsControl });
            lcGroupMain.Name = "lcGroupMain";
            lcGroupMain.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            lcGroupMain.Size = new System.Drawing.Size(525, 446);
            lcGroupMain.TextVisible = false;
            // 
            // V10ViewBanneritem
            // 
            V10ViewBanneritem.Control = viewBanner;
            V10ViewBanneritem.Location = new System.Drawing.Point(0, 0);
            V10ViewBanneritem.Name = "V10ViewBanneritem";
            V10ViewBanneritem.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            V10ViewBanneritem.Size = new System.Drawing.Size(525, 79);
            V10ViewBanneritem.TextSize = new System.Drawing.Size(0, 0);
            V10ViewBanneritem.TextVisible = false;
            // 
            // lcilMessageBoxSettingsControl
            // 
            lcilMessageBoxSettingsControl.Control = messageBoxSettingsControl;
            lcilMessageBoxSettingsControl.Location = new System.Drawing.Point(0, 79);
            lcilMessageBoxSettingsControl.Name = "lcilMessageBoxSettingsControl";
            lcilMessageBoxSettingsControl.Size = new System.Drawing.Size(525, 367);
            lcilMessageBoxSettingsControl.TextSize = new System.Drawing.Size(0, 0);
            lcilMessageBoxSettingsControl.TextVisible = false;
            // 
            // BaseMessageSettingsView
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(pnlRootLayout);
            Name = "BaseMessageSettingsView";
            ((System.ComponentModel.ISupportInitialize)(pnlRootLayout)).EndInit();
            pnlRootLayout.ResumeLayout(false);
            pnlRootLayout.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(lcGroupMain)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(V10ViewBanneritem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(lcilMessageBoxSettingsControl)).EndInit();
            ResumeLayout(false);
        }
    }
}
