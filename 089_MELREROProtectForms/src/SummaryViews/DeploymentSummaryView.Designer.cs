namespace MELRERO.Protect.Forms.SummaryViews
{
  internal sealed partial class DeploymentSummaryView
  {
    private System.ComponentModel.IContainer components;

    protected override void Dispose(bool disposing)
    {
      if (disposing && components != null)
      {
        components.Dispose();
      }

      base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
      this.uxDeploymentSummary = new DeploymentSummary();
      this.SuspendLayout();
      // 
      // uxDeploymentSummary
      // 
      this.uxDeploymentSummary.Dock = System.Windows.Forms.DockStyle.Fill;
      this.uxDeploymentSummary.Location = new System.Drawing.Point(0, 0);
      this.uxDeploymentSummary.Margin = new System.Windows.Forms.Padding(6, 6, 6, 6);
      this.uxDeploymentSummary.Name = "uxDeploymentSummary";
      this.uxDeploymentSummary.Size = new System.Drawing.Size(730, 474);
      this.uxDeploymentSummary.TabIndex = 0;
      // 
      // DeploymentSummaryView
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(730, 474);
      this.Controls.Add(this.uxDeploymentSummary);
      this.Margin = new System.Windows.Forms.Padding(6, 6, 6, 6);
      this.MinimizeBox = false;
      this.Name = "DeploymentSummaryView";
      this.ResumeLayout(false);
    }

    private DeploymentSummary uxDeploymentSummary;
  }
}
