namespace EMConditions.Registry.Views
{
    partial class RegQwordView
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
            this.components = new System.ComponentModel.Container();
            this.baseRadioGroup = new DevExpress.XtraEditors.RadioGroup();
            this.qwordEntry = new DevExpress.XtraEditors.TextEdit();
            this.qwordErrorProvider = new DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.baseRadioGroup.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.qwordEntry.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.qwordErrorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // baseRadioGroup
            // 
            this.baseRadioGroup.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.baseRadioGroup.Location = new System.Drawing.Point(0, 31);
            this.baseRadioGroup.Name = "baseRadioGroup";
            this.baseRadioGroup.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.baseRadioGroup.Properties.Appearance.Options.UseFont = true;
            this.baseRadioGroup.Size = new System.Drawing.Size(311, 50);
            this.baseRadioGroup.TabIndex = 1;
            // 
            // qwordEntry
            // 
            this.qwordEntry.Dock = System.Windows.Forms.DockStyle.Top;
            this.qwordEntry.Location = new System.Drawing.Point(0, 0);
            this.qwordEntry.Name = "qwordEntry";
            this.qwordEntry.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.qwordEntry.Properties.Appearance.Options.UseFont = true;
            this.qwordEntry.Size = new System.Drawing.Size(311, 24);
            this.qwordEntry.TabIndex = 0;
            // 
            // qwordErrorProvider
            // 
            this.qwordErrorProvider.ContainerControl = this;
            // 
            // RegQwordView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.baseRadioGroup);
            this.Controls.Add(this.qwordEntry);
            this.Name = "RegQwordView";
            this.Size = new System.Drawing.Size(311, 81);
            ((System.ComponentModel.ISupportInitialize)(this.baseRadioGroup.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.qwordEntry.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.qwordErrorProvider)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.RadioGroup baseRadioGroup;
        private DevExpress.XtraEditors.TextEdit qwordEntry;
        private DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider qwordErrorProvider;
    }
}
