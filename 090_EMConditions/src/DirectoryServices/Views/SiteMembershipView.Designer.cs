namespace EMConditions.DirectoryServices.Views
{
    partial class SiteMembershipView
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
            if ( disposing && ( components != null ) )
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
            this.lType = new DevExpress.XtraEditors.LabelControl();
            this.instructionLabel = new DevExpress.XtraEditors.LabelControl();
            this.lMatchBind = new DevExpress.XtraEditors.LabelControl();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.cbSites = new DevExpress.XtraEditors.ComboBoxEdit();
            this.dxValidationProvider = new DevExpress.XtraEditors.DXErrorProvider.DXValidationProvider(this.components);
            this.isCachedCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.panel4 = new System.Windows.Forms.Panel();
            this.labelExample3 = new DevExpress.XtraEditors.LabelControl();
            this.labelExample2 = new DevExpress.XtraEditors.LabelControl();
            this.labelExample1 = new DevExpress.XtraEditors.LabelControl();
            this.labelExampleHeading = new DevExpress.XtraEditors.LabelControl();
            this.comboCondition = new DevExpress.XtraEditors.ComboBoxEdit();
            this.matchCase = new DevExpress.XtraEditors.CheckEdit();
            ((System.ComponentModel.ISupportInitialize)(this.cbSites.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dxValidationProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.isCachedCheckEdit.Properties)).BeginInit();
            this.panel4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.comboCondition.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.matchCase.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // lType
            // 
            this.lType.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.lType.Appearance.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Bold);
            this.lType.Appearance.ForeColor = System.Drawing.Color.Black;
            this.lType.Location = new System.Drawing.Point(9, 6);
            this.lType.Name = "lType";
            this.lType.Size = new System.Drawing.Size(70, 21);
            this.lType.TabIndex = 106;
            this.lType.Text = "TypeText";
            // 
            // instructionLabel
            // 
            this.instructionLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.instructionLabel.Appearance.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.instructionLabel.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            this.instructionLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.instructionLabel.Location = new System.Drawing.Point(9, 33);
            this.instructionLabel.Name = "instructionLabel";
            this.instructionLabel.Size = new System.Drawing.Size(510, 17);
            this.instructionLabel.TabIndex = 108;
            this.instructionLabel.Text = "Description text";
            // 
            // lMatchBind
            // 
            this.lMatchBind.Appearance.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Bold);
            this.lMatchBind.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            this.lMatchBind.Location = new System.Drawing.Point(9, 117);
            this.lMatchBind.Name = "lMatchBind";
            this.lMatchBind.Size = new System.Drawing.Size(38, 17);
            this.lMatchBind.TabIndex = 110;
            this.lMatchBind.Text = "Match";
            // 
            // labelControl2
            // 
            this.labelControl2.Appearance.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Bold);
            this.labelControl2.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            this.labelControl2.Location = new System.Drawing.Point(9, 73);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(61, 17);
            this.labelControl2.TabIndex = 109;
            this.labelControl2.Text = "Condition";
            // 
            // cbSites
            // 
            this.cbSites.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cbSites.Location = new System.Drawing.Point(85, 114);
            this.cbSites.Name = "cbSites";
            this.cbSites.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.cbSites.Properties.Appearance.Options.UseFont = true;
            this.cbSites.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbSites.Size = new System.Drawing.Size(434, 22);
            this.cbSites.TabIndex = 1;
            // 
            // dxValidationProvider
            // 
            this.dxValidationProvider.ValidationMode = DevExpress.XtraEditors.DXErrorProvider.ValidationMode.Manual;
            // 
            // isCachedCheckEdit
            // 
            this.isCachedCheckEdit.Location = new System.Drawing.Point(83, 170);
            this.isCachedCheckEdit.Name = "isCachedCheckEdit";
            this.isCachedCheckEdit.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.isCachedCheckEdit.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(31)))), ((int)(((byte)(53)))));
            this.isCachedCheckEdit.Properties.Appearance.Options.UseFont = true;
            this.isCachedCheckEdit.Properties.Appearance.Options.UseForeColor = true;
            this.isCachedCheckEdit.Properties.Caption = "checkEdit1";
            this.isCachedCheckEdit.Size = new System.Drawing.Size(436, 22);
            this.isCachedCheckEdit.TabIndex = 2;
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.labelExample3);
            this.panel4.Controls.Add(this.labelExample2);
            this.panel4.Controls.Add(this.labelExample1);
            this.panel4.Controls.Add(this.labelExampleHeading);
            this.panel4.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel4.Location = new System.Drawing.Point(0, 265);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(531, 94);
            this.panel4.TabIndex = 161;
            // 
            // labelExample3
            // 
            this.labelExample3.AllowHtmlString = true;
            this.labelExample3.Appearance.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelExample3.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            this.labelExample3.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.labelExample3.Location = new System.Drawing.Point(9, 65);
            this.labelExample3.Name = "labelExample3";
            this.labelExample3.Size = new System.Drawing.Size(55, 18);
            this.labelExample3.TabIndex = 162;
            this.labelExample3.Text = "Examples";
            // 
            // labelExample2
            // 
            this.labelExample2.AllowHtmlString = true;
            this.labelExample2.Appearance.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelExample2.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            this.labelExample2.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.labelExample2.Location = new System.Drawing.Point(9, 45);
            this.labelExample2.Name = "labelExample2";
            this.labelExample2.Size = new System.Drawing.Size(55, 18);
            this.labelExample2.TabIndex = 161;
            this.labelExample2.Text = "Examples";
            // 
            // labelExample1
            // 
            this.labelExample1.AllowHtmlString = true;
            this.labelExample1.Appearance.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelExample1.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            this.labelExample1.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.labelExample1.Location = new System.Drawing.Point(9, 25);
            this.labelExample1.Name = "labelExample1";
            this.labelExample1.Size = new System.Drawing.Size(55, 18);
            this.labelExample1.TabIndex = 160;
            this.labelExample1.Text = "Examples";
            // 
            // labelExampleHeading
            // 
            this.labelExampleHeading.Appearance.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Bold);
            this.labelExampleHeading.Appearance.ForeColor = System.Drawing.Color.Black;
            this.labelExampleHeading.Location = new System.Drawing.Point(9, 3);
            this.labelExampleHeading.Name = "labelExampleHeading";
            this.labelExampleHeading.Size = new System.Drawing.Size(73, 21);
            this.labelExampleHeading.TabIndex = 159;
            this.labelExampleHeading.Text = "Examples";
            // 
            // comboCondition
            // 
            this.comboCondition.Location = new System.Drawing.Point(85, 70);
            this.comboCondition.Name = "comboCondition";
            this.comboCondition.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.comboCondition.Properties.Appearance.Options.UseFont = true;
            this.comboCondition.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboCondition.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.comboCondition.Size = new System.Drawing.Size(207, 22);
            this.comboCondition.TabIndex = 0;
            // 
            // matchCase
            // 
            this.matchCase.Location = new System.Drawing.Point(83, 142);
            this.matchCase.Name = "matchCase";
            this.matchCase.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.matchCase.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(31)))), ((int)(((byte)(53)))));
            this.matchCase.Properties.Appearance.Options.UseFont = true;
            this.matchCase.Properties.Appearance.Options.UseForeColor = true;
            this.matchCase.Properties.Caption = "Match case";
            this.matchCase.Size = new System.Drawing.Size(436, 22);
            this.matchCase.TabIndex = 163;
            this.matchCase.Visible = false;
            // 
            // SiteMembershipView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.matchCase);
            this.Controls.Add(this.comboCondition);
            this.Controls.Add(this.panel4);
            this.Controls.Add(this.isCachedCheckEdit);
            this.Controls.Add(this.cbSites);
            this.Controls.Add(this.lMatchBind);
            this.Controls.Add(this.labelControl2);
            this.Controls.Add(this.lType);
            this.Controls.Add(this.instructionLabel);
            this.Name = "SiteMembershipView";
            this.Size = new System.Drawing.Size(531, 359);
            ((System.ComponentModel.ISupportInitialize)(this.cbSites.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dxValidationProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.isCachedCheckEdit.Properties)).EndInit();
            this.panel4.ResumeLayout(false);
            this.panel4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.comboCondition.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.matchCase.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DevExpress.XtraEditors.LabelControl lType;
        private DevExpress.XtraEditors.LabelControl instructionLabel;
        private DevExpress.XtraEditors.LabelControl lMatchBind;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.ComboBoxEdit cbSites;
        private DevExpress.XtraEditors.DXErrorProvider.DXValidationProvider dxValidationProvider;
        private DevExpress.XtraEditors.CheckEdit isCachedCheckEdit;
        private System.Windows.Forms.Panel panel4;
        private DevExpress.XtraEditors.LabelControl labelExample3;
        private DevExpress.XtraEditors.LabelControl labelExample2;
        private DevExpress.XtraEditors.LabelControl labelExample1;
        private DevExpress.XtraEditors.LabelControl labelExampleHeading;
        private DevExpress.XtraEditors.ComboBoxEdit comboCondition;
        private DevExpress.XtraEditors.CheckEdit matchCase;
    }
}
