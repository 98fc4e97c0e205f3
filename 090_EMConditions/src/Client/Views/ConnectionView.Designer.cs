namespace EMConditions.Client.Views
{
    partial class ConnectionView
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
            this.instructionLabel = new DevExpress.XtraEditors.LabelControl();
            this.labelConnection = new DevExpress.XtraEditors.LabelControl();
            this.textConnection = new DevExpress.XtraEditors.TextEdit();
            this.labelPort = new DevExpress.XtraEditors.LabelControl();
            this.textPort = new DevExpress.XtraEditors.TextEdit();
            this.titleLabel = new DevExpress.XtraEditors.LabelControl();
            this.panelExamples = new System.Windows.Forms.Panel();
            this.lblExampleHeading = new System.Windows.Forms.Label();
            this.labelExample3 = new DevExpress.XtraEditors.LabelControl();
            this.labelExample2 = new DevExpress.XtraEditors.LabelControl();
            this.labelExample1 = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.textConnection.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textPort.Properties)).BeginInit();
            this.panelExamples.SuspendLayout();
            this.SuspendLayout();
            // 
            // instructionLabel
            // 
            this.instructionLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.instructionLabel.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.instructionLabel.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            this.instructionLabel.Appearance.Options.UseFont = true;
            this.instructionLabel.Appearance.Options.UseForeColor = true;
            this.instructionLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.instructionLabel.Location = new System.Drawing.Point(14, 35);
            this.instructionLabel.Name = "instructionLabel";
            this.instructionLabel.Size = new System.Drawing.Size(489, 17);
            this.instructionLabel.TabIndex = 1;
            this.instructionLabel.Text = "Description text";
            // 
            // labelConnection
            // 
            this.labelConnection.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Bold);
            this.labelConnection.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            this.labelConnection.Appearance.Options.UseFont = true;
            this.labelConnection.Appearance.Options.UseForeColor = true;
            this.labelConnection.Location = new System.Drawing.Point(15, 76);
            this.labelConnection.Name = "labelConnection";
            this.labelConnection.Size = new System.Drawing.Size(70, 17);
            this.labelConnection.TabIndex = 2;
            this.labelConnection.Text = "Connection";
            // 
            // textConnection
            // 
            this.textConnection.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textConnection.Location = new System.Drawing.Point(113, 73);
            this.textConnection.Name = "textConnection";
            this.textConnection.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.textConnection.Properties.Appearance.Options.UseFont = true;
            this.textConnection.Properties.Mask.EditMask = "(25[0-5]|2[0-4][0-9]|[01]?[0-9][0-9]?)\\.(25[0-5]|2[0-4][0-9]|[01]?[0-9][0-9]?)" +
    "\\.(25[0-5]|2[0-4][0-9]|[01]?[0-9][0-9]?)\\.(25[0-5]|2[0-4][0-9]|[01]?[0-9][0-9]?" +
    ")";
            this.textConnection.Properties.Mask.IgnoreMaskBlank = false;
            this.textConnection.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
            this.textConnection.Properties.Mask.SaveLiteral = false;
            this.textConnection.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.textConnection.Size = new System.Drawing.Size(449, 22);
            this.textConnection.TabIndex = 3;
            // 
            // labelPort
            // 
            this.labelPort.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Bold);
            this.labelPort.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            this.labelPort.Appearance.Options.UseFont = true;
            this.labelPort.Appearance.Options.UseForeColor = true;
            this.labelPort.Location = new System.Drawing.Point(15, 123);
            this.labelPort.Name = "labelPort";
            this.labelPort.Size = new System.Drawing.Size(26, 17);
            this.labelPort.TabIndex = 4;
            this.labelPort.Text = "Port";
            // 
            // textPort
            // 
            this.textPort.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textPort.CausesValidation = false;
            this.textPort.Location = new System.Drawing.Point(113, 120);
            this.textPort.Name = "textPort";
            this.textPort.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.textPort.Properties.Appearance.Options.UseFont = true;
            this.textPort.Properties.Mask.EditMask = "[0-9A-F]{2}:[0-9A-F]{2}:[0-9A-F]{2}:[0-9A-F]{2}:[0-9A-F]{2}:[0-9A-F]{2}";
            this.textPort.Properties.Mask.IgnoreMaskBlank = false;
            this.textPort.Properties.Mask.SaveLiteral = false;
            this.textPort.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.textPort.Size = new System.Drawing.Size(112, 22);
            this.textPort.TabIndex = 5;
            // 
            // titleLabel
            // 
            this.titleLabel.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.titleLabel.Appearance.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.titleLabel.Appearance.ForeColor = System.Drawing.Color.Black;
            this.titleLabel.Appearance.Options.UseBackColor = true;
            this.titleLabel.Appearance.Options.UseFont = true;
            this.titleLabel.Appearance.Options.UseForeColor = true;
            this.titleLabel.Location = new System.Drawing.Point(15, 8);
            this.titleLabel.Name = "titleLabel";
            this.titleLabel.Size = new System.Drawing.Size(196, 21);
            this.titleLabel.TabIndex = 0;
            this.titleLabel.Text = "~Set a Connecting Device";
            // 
            // panelExamples
            // 
            this.panelExamples.Controls.Add(this.labelExample3);
            this.panelExamples.Controls.Add(this.labelExample2);
            this.panelExamples.Controls.Add(this.labelExample1);
            this.panelExamples.Controls.Add(this.lblExampleHeading);
            this.panelExamples.Location = new System.Drawing.Point(0, 307);
            this.panelExamples.Name = "panelExamples";
            this.panelExamples.Size = new System.Drawing.Size(614, 106);
            this.panelExamples.TabIndex = 6;
            // 
            // lblExampleHeading
            // 
            this.lblExampleHeading.AutoSize = true;
            this.lblExampleHeading.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblExampleHeading.Location = new System.Drawing.Point(7, 16);
            this.lblExampleHeading.Name = "lblExampleHeading";
            this.lblExampleHeading.Size = new System.Drawing.Size(83, 21);
            this.lblExampleHeading.TabIndex = 0;
            this.lblExampleHeading.Text = "Examples";
            // 
            // labelExample3
            // 
            this.labelExample3.AllowHtmlString = true;
            this.labelExample3.Appearance.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.labelExample3.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            this.labelExample3.Appearance.Options.UseFont = true;
            this.labelExample3.Appearance.Options.UseForeColor = true;
            this.labelExample3.Location = new System.Drawing.Point(15, 78);
            this.labelExample3.Name = "labelExample3";
            this.labelExample3.Size = new System.Drawing.Size(78, 17);
            this.labelExample3.TabIndex = 3;
            this.labelExample3.Text = "labelControl3";
            // 
            // labelExample2
            // 
            this.labelExample2.AllowHtmlString = true;
            this.labelExample2.Appearance.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.labelExample2.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            this.labelExample2.Appearance.Options.UseFont = true;
            this.labelExample2.Appearance.Options.UseForeColor = true;
            this.labelExample2.Location = new System.Drawing.Point(14, 59);
            this.labelExample2.Name = "labelExample2";
            this.labelExample2.Size = new System.Drawing.Size(78, 17);
            this.labelExample2.TabIndex = 2;
            this.labelExample2.Text = "labelControl2";
            // 
            // labelExample1
            // 
            this.labelExample1.AllowHtmlString = true;
            this.labelExample1.Appearance.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.labelExample1.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            this.labelExample1.Appearance.Options.UseFont = true;
            this.labelExample1.Appearance.Options.UseForeColor = true;
            this.labelExample1.Location = new System.Drawing.Point(14, 40);
            this.labelExample1.Name = "labelExample1";
            this.labelExample1.Size = new System.Drawing.Size(78, 17);
            this.labelExample1.TabIndex = 1;
            this.labelExample1.Text = "labelControl1";
            // 
            // ConnectionView
            // 
            this.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.Appearance.Options.UseBackColor = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelExamples);
            this.Controls.Add(this.titleLabel);
            this.Controls.Add(this.labelPort);
            this.Controls.Add(this.textPort);
            this.Controls.Add(this.labelConnection);
            this.Controls.Add(this.textConnection);
            this.Controls.Add(this.instructionLabel);
            this.Name = "ConnectionView";
            this.Size = new System.Drawing.Size(620, 445);
            ((System.ComponentModel.ISupportInitialize)(this.textConnection.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textPort.Properties)).EndInit();
            this.panelExamples.ResumeLayout(false);
            this.panelExamples.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DevExpress.XtraEditors.LabelControl instructionLabel;
        private DevExpress.XtraEditors.LabelControl labelConnection;
        private DevExpress.XtraEditors.TextEdit textConnection;
        private DevExpress.XtraEditors.LabelControl labelPort;
        private DevExpress.XtraEditors.TextEdit textPort;
        private DevExpress.XtraEditors.LabelControl titleLabel;
        private System.Windows.Forms.Panel panelExamples;
        private System.Windows.Forms.Label lblExampleHeading;
        private DevExpress.XtraEditors.LabelControl labelExample3;
        private DevExpress.XtraEditors.LabelControl labelExample2;
        private DevExpress.XtraEditors.LabelControl labelExample1;
    }
}
