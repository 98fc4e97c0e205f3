namespace MELRERO.Protect.Forms.AgentPolicy.Patch
{
    partial class PatchTaskControl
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PatchTaskControl));
            this.taskEditor = new EditPatchTask();
            ((System.ComponentModel.ISupportInitialize)(this.pnlContainer)).BeginInit();
            this.pnlContainer.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlContainer
            // 
            this.pnlContainer.Controls.Add(this.taskEditor);
            resources.ApplyResources(this.pnlContainer, "pnlContainer");
            // 
            // taskEditor
            // 
            resources.ApplyResources(this.taskEditor, "taskEditor");
            this.taskEditor.Name = "taskEditor";
            // 
            // PatchTaskControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "PatchTaskControl";
            ((System.ComponentModel.ISupportInitialize)(this.pnlContainer)).EndInit();
            this.pnlContainer.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private EditPatchTask taskEditor;
    }
}
