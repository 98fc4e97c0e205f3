namespace MELRERO.Protect.Forms.AgentPolicy.Patch {
  using System.ComponentModel;
  using System.Drawing;
  using System.Windows.Forms;
  using MELRERO.Data.Protect.Deployments;
  using DevExpress.XtraLayout;
  using MELRERO.UI.UserControls;

  public sealed partial class EditPatchDeployment {
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing) {
      if(disposing) {
        ppcDeployOptions.EditClicked -= PpcDeployOptionsEditClicked;
        ppcDeployOptions.NewClicked -= PpcDeployOptionsNewClicked;
        ppcDeployOptions.SelectedIndexChanged -= PpcDeployOptionsSelectedIndexChanged;

        approvedPatches.EditPatchGroupClicked -= ApprovedPatchesEditPatchGroupClicked;
        approvedPatches.NewPatchGroupClicked -= ApprovedPatchesNewPatchGroupClicked;
      }

      if (disposing && (components != null)) {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Component Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent() {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EditPatchDeployment));
      this.lblPatchDeployment = new MELRERO.UI.UserControls.STLabel();
      this.pnlEditPatchDeployment = new MELRERO.UI.UserControls.STLayoutControl();
      this.approvedPatches = new MELRERO.Protect.Forms.AgentPolicy.Patch.EditApprovedProducts();
      this.ppcDeployOptions = new MELRERO.Protect.Forms.AgentPolicy.PolicyPartChooser();
      this.lblInstruction = new MELRERO.UI.UserControls.STLabel();
      this.grpEditPatchDeployment = new MELRERO.UI.UserControls.STLayoutControlGroup();
      this.lcHeader = new DevExpress.XtraLayout.LayoutControlItem();
      this.lcInstruction = new DevExpress.XtraLayout.LayoutControlItem();
      this.lcParts = new DevExpress.XtraLayout.LayoutControlItem();
      this.lcApprovedPatches = new DevExpress.XtraLayout.LayoutControlItem();
      ((System.ComponentModel.ISupportInitialize)(this.pnlEditPatchDeployment)).BeginInit();
      this.pnlEditPatchDeployment.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.grpEditPatchDeployment)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.lcHeader)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.lcInstruction)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.lcParts)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.lcApprovedPatches)).BeginInit();
      this.SuspendLayout();
      #region lblPatchDeployment
      this.lblPatchDeployment.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("lblPatchDeployment.Appearance.FontStyleDelta")));
      this.lblPatchDeployment.Appearance.Options.UseFont = true;
      resources.ApplyResources(this.lblPatchDeployment, "lblPatchDeployment");
      this.lblPatchDeployment.Name = "lblPatchDeployment";
      this.lblPatchDeployment.StyleController = this.pnlEditPatchDeployment;
      #endregion
      #region pnlEditPatchDeployment
      this.pnlEditPatchDeployment.AllowCustomization = false;
      resources.ApplyResources(this.pnlEditPatchDeployment, "pnlEditPatchDeployment");
      this.pnlEditPatchDeployment.Controls.Add(this.approvedPatches);
      this.pnlEditPatchDeployment.Controls.Add(this.ppcDeployOptions);
      this.pnlEditPatchDeployment.Controls.Add(this.lblInstruction);
      this.pnlEditPatchDeployment.Controls.Add(this.lblPatchDeployment);
      this.pnlEditPatchDeployment.Name = "pnlEditPatchDeployment";
      this.pnlEditPatchDeployment.Root = this.grpEditPatchDeployment;
      #endregion
      #region approvedPatches
      resources.ApplyResources(this.approvedPatches, "approvedPatches");
      this.approvedPatches.Name = "approvedPatches";
      #endregion
      #region ppcDeployOptions
      resources.ApplyResources(this.ppcDeployOptions, "ppcDeployOptions");
      this.ppcDeployOptions.Name = "ppcDeployOptions";
      #endregion
      #region lblInstruction
      resources.ApplyResources(this.lblInstruction, "lblInstruction");
      this.lblInstruction.Name = "lblInstruction";
      this.lblInstruction.StyleController = this.pnlEditPatchDeployment;
      #endregion
      #region grpEditPatchDeployment
      resources.ApplyResources(this.grpEditPatchDeployment, "grpEditPatchDeployment");
      this.grpEditPatchDeployment.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
      this.grpEditPatchDeployment.GroupBordersVisible = false;
      this.grpEditPatchDeployment.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lcHeader,
            this.lcInstruction,
            this.lcParts,
            this.lcApprovedPatches});
      this.grpEditPatchDeployment.Name = "grpEditPatchDeployment";
      this.grpEditPatchDeployment.Padding = new DevExpress.XtraLayout.Utils.Padding(0);
      this.grpEditPatchDeployment.Size = new System.Drawing.Size(554, 415);
      this.grpEditPatchDeployment.TextVisible = false;
      #endregion
      #region lcHeader
      this.lcHeader.Control = this.lblPatchDeployment;
      this.lcHeader.Location = new System.Drawing.Point(0, 0);
      this.lcHeader.Name = "lcHeader";
      this.lcHeader.Size = new System.Drawing.Size(554, 17);
      this.lcHeader.TextSize = new System.Drawing.Size(0, 0);
      this.lcHeader.TextVisible = false;
      #endregion
      #region lcInstruction
      this.lcInstruction.Control = this.lblInstruction;
      this.lcInstruction.Location = new System.Drawing.Point(0, 17);
      this.lcInstruction.Name = "lcInstruction";
      this.lcInstruction.Size = new System.Drawing.Size(554, 30);
      this.lcInstruction.TextSize = new System.Drawing.Size(0, 0);
      this.lcInstruction.TextVisible = false;
      #endregion
      #region lcParts
      this.lcParts.Control = this.ppcDeployOptions;
      this.lcParts.Location = new System.Drawing.Point(0, 47);
      this.lcParts.Name = "lcParts";
      this.lcParts.Size = new System.Drawing.Size(554, 64);
      this.lcParts.Spacing = new DevExpress.XtraLayout.Utils.Padding(22, 0, 0, 0);
      this.lcParts.TextSize = new System.Drawing.Size(0, 0);
      this.lcParts.TextVisible = false;
      #endregion
      #region lcApprovedPatches
      this.lcApprovedPatches.Control = this.approvedPatches;
      this.lcApprovedPatches.Location = new System.Drawing.Point(0, 111);
      this.lcApprovedPatches.Name = "lcApprovedPatches";
      this.lcApprovedPatches.Size = new System.Drawing.Size(554, 304);
      this.lcApprovedPatches.TextSize = new System.Drawing.Size(0, 0);
      this.lcApprovedPatches.TextVisible = false;
      #endregion
      #region EditPatchDeployment
      this.Appearance.BackColor = System.Drawing.Color.Transparent;
      this.Appearance.Options.UseBackColor = true;
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.pnlEditPatchDeployment);
      this.Name = "EditPatchDeployment";
      #endregion
      ((System.ComponentModel.ISupportInitialize)(this.pnlEditPatchDeployment)).EndInit();
      this.pnlEditPatchDeployment.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.grpEditPatchDeployment)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.lcHeader)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.lcInstruction)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.lcParts)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.lcApprovedPatches)).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();
    }
    #endregion

    private EditApprovedProducts approvedPatches;
    private PolicyPartChooser ppcDeployOptions;
    private STLabel lblPatchDeployment;
    private STLabel lblInstruction;
    private STLayoutControl pnlEditPatchDeployment;
    private STLayoutControlGroup grpEditPatchDeployment;
    private LayoutControlItem lcHeader;
    private LayoutControlItem lcInstruction;
    private LayoutControlItem lcParts;
    private LayoutControlItem lcApprovedPatches;
  }
}
