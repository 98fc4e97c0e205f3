namespace EMConditions.FileFolder.Views
{
    partial class TextFileSearchConditionView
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
            this.txtSearchFor = new DevExpress.XtraEditors.MemoEdit();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.chkUseRegularExpression = new DevExpress.XtraEditors.CheckEdit();
            this.chkMatchCase = new DevExpress.XtraEditors.CheckEdit();
            this.selectedFile = new DevExpress.XtraEditors.ButtonEdit();
            this.filePathLabel = new DevExpress.XtraEditors.LabelControl();
            this.instructionLabel = new DevExpress.XtraEditors.LabelControl();
            this.titleLabel = new DevExpress.XtraEditors.LabelControl();
            this.cmbOperators = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.isCachedCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSearchFor.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkUseRegularExpression.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkMatchCase.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.selectedFile.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbOperators.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.isCachedCheckEdit.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // txtSearchFor
            // 
            this.txtSearchFor.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtSearchFor.Location = new System.Drawing.Point(90, 175);
            this.txtSearchFor.Name = "txtSearchFor";
            this.txtSearchFor.Properties.AcceptsReturn = false;
            this.txtSearchFor.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.txtSearchFor.Properties.Appearance.Options.UseFont = true;
            this.txtSearchFor.Properties.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.txtSearchFor.Size = new System.Drawing.Size(483, 105);
            this.txtSearchFor.TabIndex = 2;
            // 
            // labelControl1
            // 
            this.labelControl1.Appearance.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl1.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            this.labelControl1.Location = new System.Drawing.Point(16, 177);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(27, 17);
            this.labelControl1.TabIndex = 196;
            this.labelControl1.Text = "Text";
            // 
            // chkUseRegularExpression
            // 
            this.chkUseRegularExpression.Location = new System.Drawing.Point(207, 286);
            this.chkUseRegularExpression.Name = "chkUseRegularExpression";
            this.chkUseRegularExpression.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.chkUseRegularExpression.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(31)))), ((int)(((byte)(53)))));
            this.chkUseRegularExpression.Properties.Appearance.Options.UseFont = true;
            this.chkUseRegularExpression.Properties.Appearance.Options.UseForeColor = true;
            this.chkUseRegularExpression.Properties.Caption = "Use regular expressions";
            this.chkUseRegularExpression.Size = new System.Drawing.Size(170, 22);
            this.chkUseRegularExpression.TabIndex = 4;
            // 
            // chkMatchCase
            // 
            this.chkMatchCase.Location = new System.Drawing.Point(88, 286);
            this.chkMatchCase.Name = "chkMatchCase";
            this.chkMatchCase.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.chkMatchCase.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(31)))), ((int)(((byte)(53)))));
            this.chkMatchCase.Properties.Appearance.Options.UseFont = true;
            this.chkMatchCase.Properties.Appearance.Options.UseForeColor = true;
            this.chkMatchCase.Properties.Caption = "Match case";
            this.chkMatchCase.Size = new System.Drawing.Size(98, 22);
            this.chkMatchCase.TabIndex = 3;
            // 
            // selectedFile
            // 
            this.selectedFile.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.selectedFile.Location = new System.Drawing.Point(90, 82);
            this.selectedFile.Name = "selectedFile";
            this.selectedFile.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.selectedFile.Properties.Appearance.Options.UseFont = true;
            this.selectedFile.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.selectedFile.Size = new System.Drawing.Size(483, 22);
            this.selectedFile.TabIndex = 0;
            // 
            // filePathLabel
            // 
            this.filePathLabel.Appearance.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.filePathLabel.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            this.filePathLabel.Location = new System.Drawing.Point(16, 85);
            this.filePathLabel.Name = "filePathLabel";
            this.filePathLabel.Size = new System.Drawing.Size(22, 17);
            this.filePathLabel.TabIndex = 193;
            this.filePathLabel.Text = "File";
            // 
            // instructionLabel
            // 
            this.instructionLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.instructionLabel.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.instructionLabel.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            this.instructionLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.instructionLabel.Location = new System.Drawing.Point(16, 33);
            this.instructionLabel.Name = "instructionLabel";
            this.instructionLabel.Size = new System.Drawing.Size(544, 17);
            this.instructionLabel.TabIndex = 192;
            this.instructionLabel.Text = "This allows you to set the conditions on file selected.";
            // 
            // titleLabel
            // 
            this.titleLabel.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.titleLabel.Appearance.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Bold);
            this.titleLabel.Appearance.ForeColor = System.Drawing.Color.Black;
            this.titleLabel.Location = new System.Drawing.Point(16, 10);
            this.titleLabel.Name = "titleLabel";
            this.titleLabel.Size = new System.Drawing.Size(70, 21);
            this.titleLabel.TabIndex = 199;
            this.titleLabel.Text = "TypeText";
            // 
            // cmbOperators
            // 
            this.cmbOperators.Location = new System.Drawing.Point(90, 129);
            this.cmbOperators.Name = "cmbOperators";
            this.cmbOperators.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.cmbOperators.Properties.Appearance.Options.UseFont = true;
            this.cmbOperators.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmbOperators.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cmbOperators.Size = new System.Drawing.Size(156, 22);
            this.cmbOperators.TabIndex = 1;
            // 
            // labelControl4
            // 
            this.labelControl4.Appearance.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl4.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            this.labelControl4.Location = new System.Drawing.Point(16, 132);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(61, 17);
            this.labelControl4.TabIndex = 200;
            this.labelControl4.Text = "Condition";
            // 
            // isCachedCheckEdit
            // 
            this.isCachedCheckEdit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.isCachedCheckEdit.Location = new System.Drawing.Point(88, 314);
            this.isCachedCheckEdit.Name = "isCachedCheckEdit";
            this.isCachedCheckEdit.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.isCachedCheckEdit.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(31)))), ((int)(((byte)(53)))));
            this.isCachedCheckEdit.Properties.Appearance.Options.UseFont = true;
            this.isCachedCheckEdit.Properties.Appearance.Options.UseForeColor = true;
            this.isCachedCheckEdit.Properties.Caption = "checkEdit1";
            this.isCachedCheckEdit.Size = new System.Drawing.Size(446, 22);
            this.isCachedCheckEdit.TabIndex = 201;
            // 
            // TextFileSearchConditionView
            // 
            this.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.Appearance.Options.UseBackColor = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.isCachedCheckEdit);
            this.Controls.Add(this.cmbOperators);
            this.Controls.Add(this.labelControl4);
            this.Controls.Add(this.titleLabel);
            this.Controls.Add(this.txtSearchFor);
            this.Controls.Add(this.labelControl1);
            this.Controls.Add(this.chkUseRegularExpression);
            this.Controls.Add(this.chkMatchCase);
            this.Controls.Add(this.selectedFile);
            this.Controls.Add(this.filePathLabel);
            this.Controls.Add(this.instructionLabel);
            this.Name = "TextFileSearchConditionView";
            this.Size = new System.Drawing.Size(593, 400);
            ((System.ComponentModel.ISupportInitialize)(this.txtSearchFor.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkUseRegularExpression.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkMatchCase.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.selectedFile.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbOperators.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.isCachedCheckEdit.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DevExpress.XtraEditors.MemoEdit txtSearchFor;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.CheckEdit chkUseRegularExpression;
        private DevExpress.XtraEditors.CheckEdit chkMatchCase;
        private DevExpress.XtraEditors.ButtonEdit selectedFile;
        private DevExpress.XtraEditors.LabelControl filePathLabel;
        private DevExpress.XtraEditors.LabelControl instructionLabel;
        private DevExpress.XtraEditors.LabelControl titleLabel;
        private DevExpress.XtraEditors.ComboBoxEdit cmbOperators;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private DevExpress.XtraEditors.CheckEdit isCachedCheckEdit;
    }
}
