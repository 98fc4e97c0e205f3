namespace EMConditions.Citrix.Views
{
    public class CitrixVDiskConditionView : DevExpress.XtraEditors.XtraUserControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Default Constructor for our CitrixVDiskConditionView user control
        /// </summary>
        public CitrixVDiskConditionView()
        {
            InitializeComponent();
            this.rgDiskMode.Enabled = false;
            this.isvDiskInUse.Checked = false;
        }

        /// <summary>
        /// Sets the instruction label text
        /// </summary>
        public string InstructionText
        {
            set
            {
                this.instructionLabel.Text = value;
            }
        }

        /// <summary>
        /// Gets CheckEdit IsCached User control
        /// </summary>
        public DevExpress.XtraEditors.CheckEdit IsCached
        {
            get { return this.isCachedCheckEdit; }
        }

        /// <summary>
        /// Sets the title label text
        /// </summary>
        public string TitleLabel
        {
            set
            {
                this.titleLabel.Text = value;
            }
        }

        /// <summary>
        /// Method to enable and disable radio button group user control
        /// </summary>
        /// <param name="sender">I Disk In Use Condition User Control</param>
        /// <param name="e">isvDiskInUse_CheckedChanged User Event arguments</param>
        private void isvDiskInUse_CheckedChanged(object sender, System.EventArgs e)
        {
            if (this.isvDiskInUse.Checked == true)
            {
                this.rgDiskMode.Enabled = true;
            }
            else
            {
                this.rgDiskMode.Enabled = false;
            }
        }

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

        /// <summary>
        /// Gets I Disk In Use Condition User Control
        /// </summary>
        public DevExpress.XtraEditors.CheckEdit IsvDiskInUse
        {
            get { return this.isvDiskInUse; }
        }

        /// <summary>
        /// Gets vDisk In Use Group Condition User Control
        /// </summary>
        public DevExpress.XtraEditors.RadioGroup vDiskMode
        {
            get { return this.rgDiskMode; }
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.titleLabel = new DevExpress.XtraEditors.LabelControl();
            this.instructionLabel = new DevExpress.XtraEditors.LabelControl();
            this.isvDiskInUse = new DevExpress.XtraEditors.CheckEdit();
            this.rgDiskMode = new DevExpress.XtraEditors.RadioGroup();
            this.isCachedCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            ((System.ComponentModel.ISupportInitialize)(this.isvDiskInUse.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rgDiskMode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.isCachedCheckEdit.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // titleLabel
            // 
            this.titleLabel.Appearance.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.titleLabel.Appearance.ForeColor = System.Drawing.Color.Black;
            this.titleLabel.Location = new System.Drawing.Point(13, 3);
            this.titleLabel.Name = "titleLabel";
            this.titleLabel.Size = new System.Drawing.Size(70, 21);
            this.titleLabel.TabIndex = 209;
            this.titleLabel.Text = "TypeText";
            // 
            // instructionLabel
            // 
            this.instructionLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.instructionLabel.Appearance.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.instructionLabel.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            this.instructionLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.instructionLabel.Location = new System.Drawing.Point(13, 30);
            this.instructionLabel.Name = "instructionLabel";
            this.instructionLabel.Size = new System.Drawing.Size(616, 17);
            this.instructionLabel.TabIndex = 202;
            this.instructionLabel.Text = "text";
            // 
            // isvDiskInUse
            // 
            this.isvDiskInUse.Location = new System.Drawing.Point(11, 81);
            this.isvDiskInUse.Name = "isvDiskInUse";
            this.isvDiskInUse.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.isvDiskInUse.Properties.Appearance.Options.UseFont = true;
            this.isvDiskInUse.Properties.Caption = "Is vDisk in use";
            this.isvDiskInUse.Size = new System.Drawing.Size(116, 20);
            this.isvDiskInUse.TabIndex = 210;
            this.isvDiskInUse.CheckedChanged += new System.EventHandler(this.isvDiskInUse_CheckedChanged);
            // 
            // rgDiskMode
            // 
            this.rgDiskMode.Location = new System.Drawing.Point(50, 107);
            this.rgDiskMode.Name = "rgDiskMode";
            this.rgDiskMode.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rgDiskMode.Properties.Appearance.Options.UseFont = true;
            this.rgDiskMode.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {new DevExpress.XtraEditors.Controls.RadioGroupItem("any", "Any Mode"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem("standard", "Standard vDisk mode"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem("private", "Private vDisk mode")});
            this.rgDiskMode.Size = new System.Drawing.Size(206, 89);
            this.rgDiskMode.TabIndex = 211;
            // 
            // isCachedCheckEdit
            // 
            this.isCachedCheckEdit.Location = new System.Drawing.Point(11, 230);
            this.isCachedCheckEdit.Name = "isCachedCheckEdit";
            this.isCachedCheckEdit.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.isCachedCheckEdit.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(31)))), ((int)(((byte)(53)))));
            this.isCachedCheckEdit.Properties.Appearance.Options.UseFont = true;
            this.isCachedCheckEdit.Properties.Appearance.Options.UseForeColor = true;
            this.isCachedCheckEdit.Properties.Caption = "checkEdit1";
            this.isCachedCheckEdit.Size = new System.Drawing.Size(436, 22);
            this.isCachedCheckEdit.TabIndex = 212;
            // 
            // CitrixVDiskConditionView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.rgDiskMode);
            this.Controls.Add(this.isvDiskInUse);
            this.Controls.Add(this.instructionLabel);
            this.Controls.Add(this.titleLabel);
            this.Controls.Add(this.isCachedCheckEdit);
            this.Name = "CitrixVDiskConditionView";
            this.Size = new System.Drawing.Size(636, 434);
            ((System.ComponentModel.ISupportInitialize)(this.isvDiskInUse.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rgDiskMode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.isCachedCheckEdit.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private DevExpress.XtraEditors.LabelControl titleLabel;
        private DevExpress.XtraEditors.LabelControl instructionLabel;
        private DevExpress.XtraEditors.CheckEdit isvDiskInUse;
        private DevExpress.XtraEditors.RadioGroup rgDiskMode;
        private DevExpress.XtraEditors.CheckEdit isCachedCheckEdit;
    }
}
