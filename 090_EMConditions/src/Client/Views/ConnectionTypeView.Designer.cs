namespace EMConditions.Client.Views
{
    partial class ConnectionTypeView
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
            this.titleLabel = new DevExpress.XtraEditors.LabelControl();
            this.panelExamples = new System.Windows.Forms.Panel();
            this.labelExample3 = new DevExpress.XtraEditors.LabelControl();
            this.labelExample2 = new DevExpress.XtraEditors.LabelControl();
            this.labelExample1 = new DevExpress.XtraEditors.LabelControl();
            this.lblExampleHeading = new System.Windows.Forms.Label();
            this.labelExample4 = new DevExpress.XtraEditors.LabelControl();
            this.textConnection = new DevExpress.XtraEditors.TextEdit();
            this.panelExamples.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textConnection.Properties)).BeginInit();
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
            this.labelConnection.Location = new System.Drawing.Point(15, 86);
            this.labelConnection.Name = "labelConnection";
            this.labelConnection.Size = new System.Drawing.Size(108, 17);
            this.labelConnection.TabIndex = 2;
            this.labelConnection.Text = "~connection type";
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
            this.titleLabel.Size = new System.Drawing.Size(181, 21);
            this.titleLabel.TabIndex = 0;
            this.titleLabel.Text = "~Set a Connection Type";
            // 
            // panelExamples
            // 
            this.panelExamples.Controls.Add(this.labelExample4);
            this.panelExamples.Controls.Add(this.labelExample3);
            this.panelExamples.Controls.Add(this.labelExample2);
            this.panelExamples.Controls.Add(this.labelExample1);
            this.panelExamples.Controls.Add(this.lblExampleHeading);
            this.panelExamples.Location = new System.Drawing.Point(0, 307);
            this.panelExamples.Name = "panelExamples";
            this.panelExamples.Size = new System.Drawing.Size(614, 106);
            this.panelExamples.TabIndex = 6;
            // 
            // labelExample3
            // 
            this.labelExample3.AllowHtmlString = true;
            this.labelExample3.Appearance.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.labelExample3.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            this.labelExample3.Appearance.Options.UseFont = true;
            this.labelExample3.Appearance.Options.UseForeColor = true;
            this.labelExample3.Location = new System.Drawing.Point(15, 66);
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
            this.labelExample2.Location = new System.Drawing.Point(14, 48);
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
            this.labelExample1.Location = new System.Drawing.Point(14, 29);
            this.labelExample1.Name = "labelExample1";
            this.labelExample1.Size = new System.Drawing.Size(78, 17);
            this.labelExample1.TabIndex = 1;
            this.labelExample1.Text = "labelControl1";
            // 
            // lblExampleHeading
            // 
            this.lblExampleHeading.AutoSize = true;
            this.lblExampleHeading.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblExampleHeading.Location = new System.Drawing.Point(7, 5);
            this.lblExampleHeading.Name = "lblExampleHeading";
            this.lblExampleHeading.Size = new System.Drawing.Size(83, 21);
            this.lblExampleHeading.TabIndex = 0;
            this.lblExampleHeading.Text = "Examples";
            // 
            // labelExample4
            // 
            this.labelExample4.AllowHtmlString = true;
            this.labelExample4.Appearance.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.labelExample4.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            this.labelExample4.Appearance.Options.UseFont = true;
            this.labelExample4.Appearance.Options.UseForeColor = true;
            this.labelExample4.Location = new System.Drawing.Point(15, 86);
            this.labelExample4.Name = "labelExample4";
            this.labelExample4.Size = new System.Drawing.Size(78, 17);
            this.labelExample4.TabIndex = 4;
            this.labelExample4.Text = "labelControl3";
            // 
            // textConnection
            // 
            this.textConnection.Location = new System.Drawing.Point(167, 86);
            this.textConnection.Name = "textConnection";
            this.textConnection.Size = new System.Drawing.Size(437, 20);
            this.textConnection.TabIndex = 7;
            // 
            // ConnectionTypeView
            // 
            this.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.Appearance.Options.UseBackColor = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.textConnection);
            this.Controls.Add(this.panelExamples);
            this.Controls.Add(this.titleLabel);
            this.Controls.Add(this.labelConnection);
            this.Controls.Add(this.instructionLabel);
            this.Name = "ConnectionTypeView";
            this.Size = new System.Drawing.Size(620, 445);
            this.panelExamples.ResumeLayout(false);
            this.panelExamples.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textConnection.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DevExpress.XtraEditors.LabelControl instructionLabel;
        private DevExpress.XtraEditors.LabelControl labelConnection;
        private DevExpress.XtraEditors.LabelControl titleLabel;
        private System.Windows.Forms.Panel panelExamples;
        private System.Windows.Forms.Label lblExampleHeading;
        private DevExpress.XtraEditors.LabelControl labelExample3;
        private DevExpress.XtraEditors.LabelControl labelExample2;
        private DevExpress.XtraEditors.LabelControl labelExample1;
        private DevExpress.XtraEditors.LabelControl labelExample4;
        private DevExpress.XtraEditors.TextEdit textConnection;
    }
}
