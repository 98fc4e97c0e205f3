using MELRERO.Data.Protect.Patches;
using MELRERO.UI.UserControls;

namespace MELRERO.Protect.Forms.PatchGroups
{
    partial class PatchGroupUsedByView 
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private PatchGroupUsedBy uxUsedBy;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PatchGroupUsedByView));
            this.uxUsedBy = new PatchGroupUsedBy();
            this.SuspendLayout();
            // 
            // uxUsedBy
            // 
            resources.ApplyResources(this.uxUsedBy, "uxUsedBy");
            this.uxUsedBy.Name = "uxUsedBy";
            // 
            // PatchGroupUsedByView
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.uxUsedBy);
            this.MinimizeBox = false;
            this.Name = "PatchGroupUsedByView";
            this.ShowInTaskbar = false;
            this.ResumeLayout(false);

        }
        #endregion

    }
}
