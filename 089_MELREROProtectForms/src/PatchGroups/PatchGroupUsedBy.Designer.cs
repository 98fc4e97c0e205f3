using MELRERO.Data.Protect.Patches;
using MELRERO.UI.UserControls;

namespace MELRERO.Protect.Forms.PatchGroups
{
    partial class PatchGroupUsedBy 
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private STGroupControl gpPolicies;
        private STMemoEdit lbPolicies;
        private STGroupControl gpScanTemplates;
        private STMemoEdit lblScanTemplates;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PatchGroupUsedBy));
            this.gpPolicies = new MELRERO.UI.UserControls.STGroupControl();
            this.lbPolicies = new MELRERO.UI.UserControls.STMemoEdit();
            this.gpScanTemplates = new MELRERO.UI.UserControls.STGroupControl();
            this.lblScanTemplates = new MELRERO.UI.UserControls.STMemoEdit();
            ((System.ComponentModel.ISupportInitialize)(this.gpPolicies)).BeginInit();
            this.gpPolicies.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lbPolicies.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gpScanTemplates)).BeginInit();
            this.gpScanTemplates.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lblScanTemplates.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // gpPolicies
            // 
            this.gpPolicies.Controls.Add(this.lbPolicies);
            resources.ApplyResources(this.gpPolicies, "gpPolicies");
            this.gpPolicies.Name = "gpPolicies";
            // 
            // lbPolicies
            // 
            resources.ApplyResources(this.lbPolicies, "lbPolicies");
            this.lbPolicies.Name = "lbPolicies";
            this.lbPolicies.Properties.AcceptsReturn = false;
            this.lbPolicies.Properties.ReadOnly = true;
            // 
            // gpScanTemplates
            // 
            this.gpScanTemplates.Controls.Add(this.lblScanTemplates);
            resources.ApplyResources(this.gpScanTemplates, "gpScanTemplates");
            this.gpScanTemplates.Name = "gpScanTemplates";
            // 
            // lblScanTemplates
            // 
            resources.ApplyResources(this.lblScanTemplates, "lblScanTemplates");
            this.lblScanTemplates.Name = "lblScanTemplates";
            this.lblScanTemplates.Properties.AcceptsReturn = false;
            this.lblScanTemplates.Properties.ReadOnly = true;
            // 
            // PatchGroupUsedBy
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gpPolicies);
            this.Controls.Add(this.gpScanTemplates);
            this.Name = "PatchGroupUsedBy";
            ((System.ComponentModel.ISupportInitialize)(this.gpPolicies)).EndInit();
            this.gpPolicies.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.lbPolicies.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gpScanTemplates)).EndInit();
            this.gpScanTemplates.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.lblScanTemplates.Properties)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

    }
}
