namespace MELRERO.Protect.Forms.SummaryViews
{
  internal sealed partial class NixPatchScanItemView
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
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NixPatchScanItemView));
      this.navPatchInformation = new MELRERO.UI.UserControls.STTabControl();
      this.tpPatch = new DevExpress.XtraTab.XtraTabPage();
      this.uxPatchComposite = new NixPatchCompositeDetails();
      this.tpAffectedMachines = new DevExpress.XtraTab.XtraTabPage();
      this.uxAffectedMachines = new AffectedMachineGridView();
      this.pnlNoneSelected = new MELRERO.UI.UserControls.NoItemsMessageContainer();
      ((System.ComponentModel.ISupportInitialize)(this.navPatchInformation)).BeginInit();
      this.navPatchInformation.SuspendLayout();
      this.tpPatch.SuspendLayout();
      this.tpAffectedMachines.SuspendLayout();
      this.SuspendLayout();
      // 
      // navPatchInformation
      // 
      resources.ApplyResources(this.navPatchInformation, "navPatchInformation");
      this.navPatchInformation.Name = "navPatchInformation";
      this.navPatchInformation.SelectedTabPage = this.tpPatch;
      this.navPatchInformation.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.tpPatch,
            this.tpAffectedMachines});
      // 
      // tpPatch
      // 
      this.tpPatch.Controls.Add(this.uxPatchComposite);
      this.tpPatch.Name = "tpPatch";
      resources.ApplyResources(this.tpPatch, "tpPatch");
      // 
      // uxPatchComposite
      // 
      resources.ApplyResources(this.uxPatchComposite, "uxPatchComposite");
      this.uxPatchComposite.Name = "uxPatchComposite";
      // 
      // tpAffectedMachines
      // 
      this.tpAffectedMachines.Controls.Add(this.uxAffectedMachines);
      this.tpAffectedMachines.Name = "tpAffectedMachines";
      resources.ApplyResources(this.tpAffectedMachines, "tpAffectedMachines");
      // 
      // uxAffectedMachines
      // 
      resources.ApplyResources(this.uxAffectedMachines, "uxAffectedMachines");
      this.uxAffectedMachines.Name = "uxAffectedMachines";
      // 
      // pnlNoneSelected
      // 
      resources.ApplyResources(this.pnlNoneSelected, "pnlNoneSelected");
      this.pnlNoneSelected.Name = "pnlNoneSelected";
      // 
      // NixPatchScanItemView
      // 
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.pnlNoneSelected);
      this.Controls.Add(this.navPatchInformation);
      this.Name = "NixPatchScanItemView";
      ((System.ComponentModel.ISupportInitialize)(this.navPatchInformation)).EndInit();
      this.navPatchInformation.ResumeLayout(false);
      this.tpPatch.ResumeLayout(false);
      this.tpAffectedMachines.ResumeLayout(false);
      this.ResumeLayout(false);
    }

    private MELRERO.UI.UserControls.STTabControl navPatchInformation;
    private DevExpress.XtraTab.XtraTabPage tpPatch;
    private DevExpress.XtraTab.XtraTabPage tpAffectedMachines;
    private AffectedMachineGridView uxAffectedMachines;
    private MELRERO.UI.UserControls.NoItemsMessageContainer pnlNoneSelected;
    private NixPatchCompositeDetails uxPatchComposite;
  }
}
