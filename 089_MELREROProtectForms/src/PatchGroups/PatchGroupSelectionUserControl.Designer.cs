namespace MELRERO.Protect.Forms.PatchGroups
{
    using System.Windows.Forms;
    using MELRERO.UI.UserControls;

    partial class PatchGroupSelectionUserControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private STCheckedListBox clbWhitelist;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PatchGroupSelectionUserControl));
            this.clbWhitelist = new STCheckedListBox();
            ((System.ComponentModel.ISupportInitialize)(this.clbWhitelist)).BeginInit();
            this.SuspendLayout();
            // 
            // clbWhitelist
            // 
            this.clbWhitelist.CheckOnClick = true;
            resources.ApplyResources(this.clbWhitelist, "clbWhitelist");
            this.clbWhitelist.Name = "clbWhitelist";
            this.clbWhitelist.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            // 
            // PatchGroupSelectionUserControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.clbWhitelist);
            this.Name = "PatchGroupSelectionUserControl";
            ((System.ComponentModel.ISupportInitialize)(this.clbWhitelist)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
