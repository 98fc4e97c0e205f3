namespace UIFramework.ViewBanner.Views
{
    partial class V10ViewBanner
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(V10ViewBanner));
            this.imgLeft = new System.Windows.Forms.PictureBox();
            this.V10ViewBannerLayoutControl = new DevExpress.XtraLayout.LayoutControl();
            this.lcGroupBanner = new DevExpress.XtraLayout.LayoutControlGroup();
            this.imgLeftitem = new DevExpress.XtraLayout.LayoutControlItem();
            this.lblTitleItem = new DevExpress.XtraLayout.SimpleLabelItem();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.imgLeft)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.V10ViewBannerLayoutControl)).BeginInit();
            this.V10ViewBannerLayoutControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lcGroupBanner)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgLeftitem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblTitleItem)).BeginInit();
            this.SuspendLayout();
            // 
            // imgLeft
            // 
            resources.ApplyResources(this.imgLeft, "imgLeft");
            this.imgLeft.Name = "imgLeft";
            this.imgLeft.TabStop = false;
            // 
            // V10ViewBannerLayoutControl
            // 
            this.V10ViewBannerLayoutControl.AllowCustomization = false;
            resources.ApplyResources(this.V10ViewBannerLayoutControl, "V10ViewBannerLayoutControl");
            this.V10ViewBannerLayoutControl.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowOnly;
            this.V10ViewBannerLayoutControl.Controls.Add(this.imgLeft);
            this.V10ViewBannerLayoutControl.Name = "V10ViewBannerLayoutControl";
            this.V10ViewBannerLayoutControl.OptionsView.AutoSizeInLayoutControl = DevExpress.XtraLayout.AutoSizeModes.UseMinimumSize;
            this.V10ViewBannerLayoutControl.Root = this.lcGroupBanner;
            // 
            // lcGroupBanner
            // 
            this.lcGroupBanner.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.lcGroupBanner.GroupBordersVisible = false;
            this.lcGroupBanner.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.imgLeftitem,
            this.lblTitleItem});
            this.lcGroupBanner.Name = "lcGroupBanner";
            this.lcGroupBanner.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.lcGroupBanner.ShowInCustomizationForm = false;
            this.lcGroupBanner.Size = new System.Drawing.Size(481, 69);
            resources.ApplyResources(this.lcGroupBanner, "lcGroupBanner");
            this.lcGroupBanner.TextVisible = false;
            // 
            // imgLeftitem
            // 
            this.imgLeftitem.Control = this.imgLeft;
            this.imgLeftitem.ControlAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            this.imgLeftitem.Location = new System.Drawing.Point(0, 0);
            this.imgLeftitem.Name = "imgLeftitem";
            this.imgLeftitem.ShowInCustomizationForm = false;
            this.imgLeftitem.Size = new System.Drawing.Size(52, 69);
            resources.ApplyResources(this.imgLeftitem, "imgLeftitem");
            this.imgLeftitem.TextSize = new System.Drawing.Size(0, 0);
            this.imgLeftitem.TextVisible = false;
            this.imgLeftitem.TrimClientAreaToControl = false;
            // 
            // lblTitleItem
            // 
            this.lblTitleItem.AllowHotTrack = false;
            this.lblTitleItem.AppearanceItemCaption.Font = ((System.Drawing.Font)(resources.GetObject("lblTitleItem.AppearanceItemCaption.Font")));
            this.lblTitleItem.AppearanceItemCaption.Options.UseFont = true;
            this.lblTitleItem.AppearanceItemCaption.Options.UseTextOptions = true;
            this.lblTitleItem.AppearanceItemCaption.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            resources.ApplyResources(this.lblTitleItem, "lblTitleItem");
            this.lblTitleItem.Location = new System.Drawing.Point(52, 0);
            this.lblTitleItem.Name = "lblTitleItem";
            this.lblTitleItem.Padding = new DevExpress.XtraLayout.Utils.Padding(5, 5, 0, 0);
            this.lblTitleItem.ShowInCustomizationForm = false;
            this.lblTitleItem.Size = new System.Drawing.Size(429, 69);
            this.lblTitleItem.TextSize = new System.Drawing.Size(72, 21);
            // 
            // V10ViewBanner
            // 
            this.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("V10ViewBanner.Appearance.BackColor")));
            this.Appearance.Options.UseBackColor = true;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.V10ViewBannerLayoutControl);
            this.Name = "V10ViewBanner";
            ((System.ComponentModel.ISupportInitialize)(this.imgLeft)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.V10ViewBannerLayoutControl)).EndInit();
            this.V10ViewBannerLayoutControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.lcGroupBanner)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgLeftitem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblTitleItem)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
        private System.Windows.Forms.PictureBox imgLeft;
        private System.Windows.Forms.ToolTip toolTip1;
        private DevExpress.XtraLayout.LayoutControl V10ViewBannerLayoutControl;
        private DevExpress.XtraLayout.LayoutControlGroup lcGroupBanner;
        private DevExpress.XtraLayout.LayoutControlItem imgLeftitem;
        private DevExpress.XtraLayout.SimpleLabelItem lblTitleItem;
    }
}
