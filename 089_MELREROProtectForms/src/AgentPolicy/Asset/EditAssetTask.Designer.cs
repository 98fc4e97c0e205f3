namespace MELRERO.Protect.Forms.AgentPolicy.Asset
{
    partial class EditAssetTask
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EditAssetTask));
            this.lblSchedule = new MELRERO.UI.UserControls.STLabel();
            this.pnlEditAsset = new MELRERO.UI.UserControls.STLayoutControl();
            this.scanTemplate = new EditScanTemplate();
            this.schedule = new TaskSchedule();
            this.layoutControlGroup1 = new MELRERO.UI.UserControls.STLayoutControlGroup();
            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem3 = new DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)(this.pnlEditAsset)).BeginInit();
            this.pnlEditAsset.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).BeginInit();
            this.SuspendLayout();
            // 
            // lblSchedule
            // 
            this.lblSchedule.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("lblSchedule.Appearance.FontStyleDelta")));
            this.lblSchedule.Appearance.Options.UseFont = true;
            resources.ApplyResources(this.lblSchedule, "lblSchedule");
            this.lblSchedule.Name = "lblSchedule";
            this.lblSchedule.StyleController = this.pnlEditAsset;
            // 
            // pnlEditAsset
            // 
            this.pnlEditAsset.AllowCustomization = false;
            this.pnlEditAsset.Controls.Add(this.scanTemplate);
            this.pnlEditAsset.Controls.Add(this.schedule);
            this.pnlEditAsset.Controls.Add(this.lblSchedule);
            resources.ApplyResources(this.pnlEditAsset, "pnlEditAsset");
            this.pnlEditAsset.Name = "pnlEditAsset";
            this.pnlEditAsset.Root = this.layoutControlGroup1;
            // 
            // scanTemplate
            // 
            resources.ApplyResources(this.scanTemplate, "scanTemplate");
            this.scanTemplate.Name = "scanTemplate";
            // 
            // schedule
            // 
            this.schedule.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.schedule.Appearance.Options.UseBackColor = true;
            resources.ApplyResources(this.schedule, "schedule");
            this.schedule.Name = "schedule";
            // 
            // layoutControlGroup1
            // 
            resources.ApplyResources(this.layoutControlGroup1, "layoutControlGroup1");
            this.layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroup1.GroupBordersVisible = false;
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem1,
            this.layoutControlItem2,
            this.layoutControlItem3});
            this.layoutControlGroup1.Name = "layoutControlGroup1";
            this.layoutControlGroup1.Size = new System.Drawing.Size(518, 517);
            this.layoutControlGroup1.TextVisible = false;
            // 
            // layoutControlItem1
            // 
            this.layoutControlItem1.Control = this.scanTemplate;
            this.layoutControlItem1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem1.MinSize = new System.Drawing.Size(404, 60);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Size = new System.Drawing.Size(498, 66);
            this.layoutControlItem1.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem1.TextVisible = false;
            // 
            // layoutControlItem2
            // 
            this.layoutControlItem2.Control = this.lblSchedule;
            this.layoutControlItem2.Location = new System.Drawing.Point(0, 66);
            this.layoutControlItem2.Name = "layoutControlItem2";
            this.layoutControlItem2.Size = new System.Drawing.Size(498, 17);
            this.layoutControlItem2.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem2.TextVisible = false;
            // 
            // layoutControlItem3
            // 
            this.layoutControlItem3.Control = this.schedule;
            this.layoutControlItem3.Location = new System.Drawing.Point(0, 83);
            this.layoutControlItem3.Name = "layoutControlItem3";
            this.layoutControlItem3.Size = new System.Drawing.Size(498, 414);
            this.layoutControlItem3.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem3.TextVisible = false;
            // 
            // EditAssetTask
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlEditAsset);
            this.Name = "EditAssetTask";
            ((System.ComponentModel.ISupportInitialize)(this.pnlEditAsset)).EndInit();
            this.pnlEditAsset.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).EndInit();
            this.ResumeLayout(false);
        }

        private EditScanTemplate scanTemplate;
        private TaskSchedule schedule;
        private MELRERO.UI.UserControls.STLabel lblSchedule;
        private MELRERO.UI.UserControls.STLayoutControl pnlEditAsset;
        private MELRERO.UI.UserControls.STLayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem3;
    }
}
