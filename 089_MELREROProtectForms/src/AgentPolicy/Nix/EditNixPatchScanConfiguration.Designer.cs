namespace MELRERO.Protect.Forms.AgentPolicy.Nix;


public sealed partial class EditNixPatchScanConfiguration
{
    private global::System.ComponentModel.IContainer components;
    private PolicyPartChooser ppcPatchOptions;

    protected override void Dispose(bool disposing)
    {
        if (disposing && this.components != null)
        {
            this.components.Dispose();
        }
        base.Dispose(disposing);
    }

    #region Component Designer generated code

    private void InitializeComponent()
    {
        var resources = new global::System.ComponentModel.ComponentResourceManager(typeof(global::MELRERO.Protect.Forms.AgentPolicy.Nix.EditNixPatchScanConfiguration));
        this.ppcPatchOptions = new PolicyPartChooser();
        this.SuspendLayout();
        //
        // ppcPatchOptions
        //
        resources.ApplyResources(this.ppcPatchOptions, "ppcPatchOptions");
        this.ppcPatchOptions.Name = "ppcPatchOptions";
        //
        // EditNixPatchScanConfiguration
        //
        resources.ApplyResources(this, "$this");
        this.Controls.Add(this.ppcPatchOptions);
        this.Name = "EditNixPatchScanConfiguration";
        this.ResumeLayout(false);
    }

    #endregion
}
