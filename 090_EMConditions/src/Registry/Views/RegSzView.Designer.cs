namespace EMConditions.Registry.Views
{
    partial class RegSzView
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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
            this.stringEntry = new DevExpress.XtraEditors.TextEdit();
            ((System.ComponentModel.ISupportInitialize)(this.stringEntry.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // stringEntry
            // 
            this.stringEntry.Dock = System.Windows.Forms.DockStyle.Fill;
            this.stringEntry.Location = new System.Drawing.Point(0, 0);
            this.stringEntry.Name = "stringEntry";
            this.stringEntry.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.stringEntry.Properties.Appearance.Options.UseFont = true;
            this.stringEntry.Size = new System.Drawing.Size(311, 22);
            this.stringEntry.TabIndex = 0;
            // 
            // RegSzView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.stringEntry);
            this.Name = "RegSzView";
            this.Size = new System.Drawing.Size(311, 28);
            ((System.ComponentModel.ISupportInitialize)(this.stringEntry.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.TextEdit stringEntry;
    }
}
