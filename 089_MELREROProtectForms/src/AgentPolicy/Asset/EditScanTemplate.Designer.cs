namespace MELRERO.Protect.Forms.AgentPolicy.Asset
{
    partial class EditScanTemplate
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EditScanTemplate));
            this.ppcAssetScanTemplate = new PolicyPartChooser();
            this.SuspendLayout();
            // 
            // ppcAssetScanTemplate
            // 
            resources.ApplyResources(this.ppcAssetScanTemplate, "ppcAssetScanTemplate");
            this.ppcAssetScanTemplate.Name = "ppcAssetScanTemplate";
            // 
            // EditScanTemplate
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.ppcAssetScanTemplate);
            this.Name = "EditScanTemplate";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private PolicyPartChooser ppcAssetScanTemplate;
    }
}
