namespace EMConditions.User.Views
{
    partial class IsAdministratorView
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(IsAdministratorView));
            this.lType = new DevExpress.XtraEditors.LabelControl();
            this.instructionLabel = new DevExpress.XtraEditors.LabelControl();
            this.ilChecks = new System.Windows.Forms.ImageList(this.components);
            this.ceAdministrator = new DevExpress.XtraEditors.CheckEdit();
            this.isCachedCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            ((System.ComponentModel.ISupportInitialize)(this.ceAdministrator.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.isCachedCheckEdit.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // lType
            // 
            this.lType.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.lType.Appearance.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lType.Appearance.ForeColor = System.Drawing.Color.Black;
            this.lType.Location = new System.Drawing.Point(18, 17);
            this.lType.Name = "lType";
            this.lType.Size = new System.Drawing.Size(70, 21);
            this.lType.TabIndex = 109;
            this.lType.Text = "TypeText";
            // 
            // instructionLabel
            // 
            this.instructionLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.instructionLabel.Appearance.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.instructionLabel.Appearance.ForeColor = System.Drawing.Color.FromArgb(100, 100, 100);
            this.instructionLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.instructionLabel.Location = new System.Drawing.Point(18, 44);
            this.instructionLabel.Name = "instructionLabel";
            this.instructionLabel.Size = new System.Drawing.Size(493, 17);
            this.instructionLabel.TabIndex = 111;
            this.instructionLabel.Text = "Description text";
            // 
            // ilChecks
            // 
            this.ilChecks.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ilChecks.ImageStream")));
            this.ilChecks.TransparentColor = System.Drawing.Color.Transparent;
            this.ilChecks.Images.SetKeyName(0, "True");
            this.ilChecks.Images.SetKeyName(1, "False");
            // 
            // ceAdministrator
            // 
            this.ceAdministrator.Location = new System.Drawing.Point(16, 76);
            this.ceAdministrator.Name = "ceAdministrator";
            this.ceAdministrator.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ceAdministrator.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(32, 31, 53);
            this.ceAdministrator.Properties.Appearance.Options.UseFont = true;
            this.ceAdministrator.Properties.Appearance.Options.UseForeColor = true;
            this.ceAdministrator.Properties.Caption = "Is administrator";
            this.ceAdministrator.Size = new System.Drawing.Size(495, 22);
            this.ceAdministrator.TabIndex = 0;
            // 
            // isCachedCheckEdit
            // 
            this.isCachedCheckEdit.Location = new System.Drawing.Point(16, 104);
            this.isCachedCheckEdit.Name = "isCachedCheckEdit";
            this.isCachedCheckEdit.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.isCachedCheckEdit.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(32, 31, 53);
            this.isCachedCheckEdit.Properties.Appearance.Options.UseFont = true;
            this.isCachedCheckEdit.Properties.Appearance.Options.UseForeColor = true;
            this.isCachedCheckEdit.Properties.Caption = "checkEdit1";
            this.isCachedCheckEdit.Size = new System.Drawing.Size(495, 22);
            this.isCachedCheckEdit.TabIndex = 1;
            // 
            // IsAdministratorView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.isCachedCheckEdit);
            this.Controls.Add(this.ceAdministrator);
            this.Controls.Add(this.lType);
            this.Controls.Add(this.instructionLabel);
            this.Name = "IsAdministratorView";
            this.Size = new System.Drawing.Size(527, 349);
            ((System.ComponentModel.ISupportInitialize)(this.ceAdministrator.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.isCachedCheckEdit.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private DevExpress.XtraEditors.LabelControl lType;
        private DevExpress.XtraEditors.LabelControl instructionLabel;
        private System.Windows.Forms.ImageList ilChecks;
        private DevExpress.XtraEditors.CheckEdit ceAdministrator;
        private DevExpress.XtraEditors.CheckEdit isCachedCheckEdit;
    }
}
