using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;

namespace EMConditions.Computer.Views
{
    public partial class MACAddressView : DevExpress.XtraEditors.XtraUserControl
    {
        private System.ComponentModel.IContainer components = null;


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
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.lType = new DevExpress.XtraEditors.LabelControl();
            this.instructionLabel = new DevExpress.XtraEditors.LabelControl();
            this.lMatchBind = new DevExpress.XtraEditors.LabelControl();
            this.beMatch = new DevExpress.XtraEditors.ButtonEdit();
            this.dxValidationProvider = new DevExpress.XtraEditors.DXErrorProvider.DXValidationProvider(this.components);
            this.isCachedCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.comboCondition = new DevExpress.XtraEditors.ComboBoxEdit();
            ((System.ComponentModel.ISupportInitialize)(this.beMatch.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dxValidationProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.isCachedCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboCondition.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // labelControl2
            // 
            this.labelControl2.Appearance.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Bold);
            this.labelControl2.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            this.labelControl2.Location = new System.Drawing.Point(15, 77);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(61, 17);
            this.labelControl2.TabIndex = 139;
            this.labelControl2.Text = "Condition";
            // 
            // lType
            // 
            this.lType.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.lType.Appearance.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Bold);
            this.lType.Appearance.ForeColor = System.Drawing.Color.Black;
            this.lType.Location = new System.Drawing.Point(15, 11);
            this.lType.Name = "lType";
            this.lType.Size = new System.Drawing.Size(70, 21);
            this.lType.TabIndex = 136;
            this.lType.Text = "TypeText";
            // 
            // instructionLabel
            // 
            this.instructionLabel.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) 
            | AnchorStyles.Right)));
            this.instructionLabel.Appearance.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.instructionLabel.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            this.instructionLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.instructionLabel.Location = new System.Drawing.Point(15, 34);
            this.instructionLabel.Name = "instructionLabel";
            this.instructionLabel.Size = new System.Drawing.Size(511, 17);
            this.instructionLabel.TabIndex = 138;
            this.instructionLabel.Text = "Description text";
            // 
            // lMatchBind
            //             
            this.lMatchBind.Appearance.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Bold);
            this.lMatchBind.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            this.lMatchBind.Location = new System.Drawing.Point(15, 125);
            this.lMatchBind.Name = "lMatchBind";
            this.lMatchBind.Size = new System.Drawing.Size(38, 17);
            this.lMatchBind.TabIndex = 142;
            this.lMatchBind.Text = "Match";
            // 
            // beMatch
            // 
            this.beMatch.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) 
            | AnchorStyles.Right)));
            this.beMatch.CausesValidation = false;
            this.beMatch.Location = new System.Drawing.Point(88, 122);
            this.beMatch.Name = "beMatch";
            this.beMatch.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.beMatch.Properties.Appearance.Options.UseFont = true;
            this.beMatch.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.beMatch.Properties.Mask.EditMask = "[0-9A-F]{2}:[0-9A-F]{2}:[0-9A-F]{2}:[0-9A-F]{2}:[0-9A-F]{2}:[0-9A-F]{2}";
            this.beMatch.Properties.Mask.IgnoreMaskBlank = false;
            this.beMatch.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Regular;
            this.beMatch.Properties.Mask.SaveLiteral = false;
            this.beMatch.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.beMatch.Size = new System.Drawing.Size(438, 22);
            this.beMatch.TabIndex = 1;
            // 
            // dxValidationProvider
            // 
            this.dxValidationProvider.ValidationMode = DevExpress.XtraEditors.DXErrorProvider.ValidationMode.Auto;
            // 
            // isCachedCheckEdit
            // 
            this.isCachedCheckEdit.Location = new System.Drawing.Point(86, 152);
            this.isCachedCheckEdit.Name = "isCachedCheckEdit";
            this.isCachedCheckEdit.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.isCachedCheckEdit.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(31)))), ((int)(((byte)(53)))));
            this.isCachedCheckEdit.Properties.Appearance.Options.UseFont = true;
            this.isCachedCheckEdit.Properties.Appearance.Options.UseForeColor = true;
            this.isCachedCheckEdit.Properties.Caption = "checkEdit1";
            this.isCachedCheckEdit.Size = new System.Drawing.Size(440, 22);
            this.isCachedCheckEdit.TabIndex = 2;
            // 
            // comboCondition
            // 
            this.comboCondition.Location = new System.Drawing.Point(90, 74);
            this.comboCondition.Name = "comboCondition";
            this.comboCondition.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.comboCondition.Properties.Appearance.Options.UseFont = true;
            this.comboCondition.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboCondition.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboCondition.Size = new System.Drawing.Size(196, 22);
            this.comboCondition.TabIndex = 0;
            // 
            // MACAddressView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.comboCondition);
            this.Controls.Add(this.isCachedCheckEdit);
            this.Controls.Add(this.lMatchBind);
            this.Controls.Add(this.beMatch);
            this.Controls.Add(this.labelControl2);
            this.Controls.Add(this.lType);
            this.Controls.Add(this.instructionLabel);
            this.Name = "MACAddressView";
            this.Size = new System.Drawing.Size(537, 384);
            ((System.ComponentModel.ISupportInitialize)(this.beMatch.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dxValidationProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.isCachedCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboCondition.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.LabelControl lType;
        private DevExpress.XtraEditors.LabelControl instructionLabel;
        private DevExpress.XtraEditors.LabelControl lMatchBind;
        private DevExpress.XtraEditors.ButtonEdit beMatch;
        private DevExpress.XtraEditors.DXErrorProvider.DXValidationProvider dxValidationProvider;
        private DevExpress.XtraEditors.CheckEdit isCachedCheckEdit;
        private DevExpress.XtraEditors.ComboBoxEdit comboCondition;

        public DevExpress.XtraEditors.LabelControl DescriptionLabel => instructionLabel;

        public DevExpress.XtraEditors.CheckEdit IsCached => isCachedCheckEdit;

        public DevExpress.XtraEditors.ButtonEdit Match => beMatch;

        public DevExpress.XtraEditors.ComboBoxEdit Operator => comboCondition;

        public DevExpress.XtraEditors.LabelControl TypeLabel => lType;

        public DevExpress.XtraEditors.DXErrorProvider.DXValidationProvider ValidationProvider => dxValidationProvider;
    }
}
