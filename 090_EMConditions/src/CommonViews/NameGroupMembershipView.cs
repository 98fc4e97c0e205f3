/*
 * Lays out an editor for a name or group condition, with a title and description, an operator
 * list, a match field with a button, a disabled query box, a hidden match-case box, a cache check
 * box, a hidden message label and an examples panel docked at the bottom. The control holds no
 * logic of its own beyond the help text. Callers reach each editor through read-only properties
 * and wire up data, handlers and validation themselves.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraEditors.Repository;
using EMConditions.Helpers;

namespace EMConditions.CommonViews
{
	public class NameGroupMembershipView : XtraUserControl
	{
        #region Fields (18)

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components;
        private TextEdit teQuery;
        private LabelControl labelControl5;
        private LabelControl lType;
        private LabelControl lMatchBind;
        private LabelControl labelControl2;
        private ButtonEdit beMatch;
        private LabelControl instructionLabel;
        /// <summary>
        /// Manual mode means editors are checked only when the caller asks the provider to
        /// validate.
        /// </summary>
        private DXValidationProvider dxValidationProvider;
        private CheckEdit isCachedCheckEdit;
        private System.Windows.Forms.Panel panel4;
        private LabelControl labelExample3;
        private LabelControl labelExample2;
        private LabelControl labelExample1;
        private LabelControl lblExampleHeading;
        private ComboBoxEdit comboCondition;
        private CheckEdit matchCase;
        private LabelControl labelMessage;
        #endregion Fields
        #region Constructors (1)

        public NameGroupMembershipView()
        {
            // This call is required by the Windows.Forms Designer.
            this.InitializeComponent();
            // This call must follow InitializeComponent, which creates the example labels and
            // fills them with placeholder text.
            ClearLabelText();
        }
        #endregion Constructors
        #region Properties (8)

        /// <summary>
        /// These properties return the controls themselves, so changes made by callers show
        /// directly on screen.
        /// </summary>
        public LabelControl DescriptionLabel
        {
            get { return this.instructionLabel; }
        }
        public string HelpText
        {
            set
            {
                // Clearing first keeps examples from an earlier value from lingering when the new
                // text has fewer parts.
                this.ClearLabelText();

                if (string.IsNullOrEmpty(value))
                {
                    // With no help text, the heading is hidden and the three example labels stay
                    // blank.
                    this.lblExampleHeading.Visible = false;
                    return;
                }

                this.lblExampleHeading.Visible = true;

                // Populate the help text...
                string[] bits = value.Split(new string[] { "\\r\\n" }, StringSplitOptions.RemoveEmptyEntries);

                // The value is split on the literal four-character text backslash-r-backslash-n,
                // not on real line breaks, and empty parts are dropped. For example, a first
                // example, that separator twice, then a second example gives two parts; a fourth
                // part or any later one is ignored.
                if (bits.Length >= 1)
                {
                    // Each example label has AllowHtmlString set, so markup in the formatted text
                    // is rendered.
                    labelExample1.Text = ConditionHelper.GetFormattedString(bits[0]);
                }
                if (bits.Length >= 2)
                {
                    labelExample2.Text = ConditionHelper.GetFormattedString(bits[1]);
                }
                if (bits.Length >= 3)
                {
                    labelExample3.Text = ConditionHelper.GetFormattedString(bits[2]);
                }
            }
        }
        public CheckEdit IsCached
        {
            get { return this.isCachedCheckEdit; }
        }
        public ButtonEdit Match
		{
			get { return this.beMatch; }
		}
        public LabelControl MatchBindLabel
        {
            get { return this.lMatchBind; }
        }
        public CheckEdit MatchCase
        {
            get { return matchCase; }
        }    
        public LabelControl Message
        {
            get { return this.labelMessage; }
        }
        public ComboBoxEdit Operator
        {
            get { return this.comboCondition; }
        }
        public TextEdit Query
        {
            get { return this.teQuery; }
        }
        public LabelControl TypeLabel
        {
            get { return this.lType; }
        }
        public DXValidationProvider ValidationProvider
        {
            get { return dxValidationProvider; }
        }
		#endregion Properties

        #region Methods (4)

        // Private Methods (4)

        /// <summary>
        /// This shouldn't be required, but if I design the control and set the example labels with values
        /// they all show up but clear the minute the designer opens the form
        /// </summary>
        private void ClearLabelText()
        {
            this.labelExample1.Text = "";
            this.labelExample2.Text = "";
            this.labelExample3.Text = "";
        }
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            teQuery = new TextEdit();
            labelControl5 = new LabelControl();
            lType = new LabelControl();
            lMatchBind = new LabelControl();
            labelControl2 = new LabelControl();
            beMatch = new ButtonEdit();
            instructionLabel = new LabelControl();
            dxValidationProvider = new DXValidationProvider();
            isCachedCheckEdit = new CheckEdit();
            panel4 = new System.Windows.Forms.Panel();
            labelExample3 = new LabelControl();
            labelExample2 = new LabelControl();
            labelExample1 = new LabelControl();
            lblExampleHeading = new LabelControl();
            comboCondition = new ComboBoxEdit();
            matchCase = new CheckEdit();
            labelMessage = new LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.teQuery.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.beMatch.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dxValidationProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.isCachedCheckEdit.Properties)).BeginInit();
            this.panel4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.comboCondition.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.matchCase.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // teQuery
            // 
            this.teQuery.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right));
            this.teQuery.Enabled = false;
            this.teQuery.Location = new System.Drawing.Point(85, 175);
            this.teQuery.Name = "teQuery";
            this.teQuery.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.teQuery.Properties.Appearance.Options.UseFont = true;
            this.teQuery.Size = new System.Drawing.Size(445, 22);
            this.teQuery.TabIndex = 2;
            // 
            // labelControl5
            // 
            this.labelControl5.Appearance.Font = new System.Drawing.Font("Segoe UI", 9.75F, (System.Drawing.FontStyle.Bold));
            this.labelControl5.Appearance.ForeColor = System.Drawing.Color.FromArgb(100, 100, 100);
            this.labelControl5.Location = new System.Drawing.Point(8, 178);
            this.labelControl5.Name = "labelControl5";
            this.labelControl5.Size = new System.Drawing.Size(37, 17);
            this.labelControl5.TabIndex = 7;
            this.labelControl5.Text = "Query";
            // 
            // lType
            // 
            this.lType.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.lType.Appearance.Font = new System.Drawing.Font("Segoe UI", 12F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lType.Appearance.ForeColor = System.Drawing.Color.Black;
            this.lType.Location = new System.Drawing.Point(8, 3);
            this.lType.Name = "lType";
            this.lType.Size = new System.Drawing.Size(70, 21);
            this.lType.TabIndex = 0;
            this.lType.Text = "TypeText";
            // 
            // lMatchBind
            // 
            this.lMatchBind.Appearance.Font = new System.Drawing.Font("Segoe UI", 9.75F, (System.Drawing.FontStyle.Bold));
            this.lMatchBind.Appearance.ForeColor = System.Drawing.Color.FromArgb(100, 100, 100);
            this.lMatchBind.Location = new System.Drawing.Point(8, 131);
            this.lMatchBind.Name = "lMatchBind";
            this.lMatchBind.Size = new System.Drawing.Size(38, 17);
            this.lMatchBind.TabIndex = 5;
            this.lMatchBind.Text = "Match";
            // 
            // labelControl2
            // 
            this.labelControl2.Appearance.Font = new System.Drawing.Font("Segoe UI", 9.75F, (System.Drawing.FontStyle.Bold));
            this.labelControl2.Appearance.ForeColor = System.Drawing.Color.FromArgb(100, 100, 100);
            this.labelControl2.Location = new System.Drawing.Point(8, 82);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(61, 17);
            this.labelControl2.TabIndex = 3;
            this.labelControl2.Text = "Condition";
            // 
            // beMatch
            // 
            this.beMatch.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right));
            this.beMatch.Location = new System.Drawing.Point(85, 128);
            this.beMatch.Name = "beMatch";
            this.beMatch.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.beMatch.Properties.Appearance.Options.UseFont = true;
            this.beMatch.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.beMatch.Size = new System.Drawing.Size(445, 22);
            this.beMatch.TabIndex = 1;
            // 
            // instructionLabel
            // 
            this.instructionLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right));
            this.instructionLabel.Appearance.Font = new System.Drawing.Font("Segoe UI", 9.75F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Regular))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.instructionLabel.Appearance.ForeColor = System.Drawing.Color.FromArgb(100, 100, 100);
            this.instructionLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.instructionLabel.Location = new System.Drawing.Point(8, 26);
            this.instructionLabel.Name = "instructionLabel";
            this.instructionLabel.Size = new System.Drawing.Size(522, 17);
            this.instructionLabel.TabIndex = 2;
            this.instructionLabel.Text = "Description text";
            // 
            // dxValidationProvider
            // 
            this.dxValidationProvider.ValidationMode = DevExpress.XtraEditors.DXErrorProvider.ValidationMode.Manual;
            // 
            // isCachedCheckEdit
            // 
            this.isCachedCheckEdit.Location = new System.Drawing.Point(83, 231);
            this.isCachedCheckEdit.Name = "isCachedCheckEdit";
            this.isCachedCheckEdit.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 9.75F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Regular))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.isCachedCheckEdit.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(32, 31, 53);
            this.isCachedCheckEdit.Properties.Appearance.Options.UseFont = true;
            this.isCachedCheckEdit.Properties.Appearance.Options.UseForeColor = true;
            this.isCachedCheckEdit.Properties.Caption = "checkEdit1";
            this.isCachedCheckEdit.Size = new System.Drawing.Size(445, 22);
            this.isCachedCheckEdit.TabIndex = 3;
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.labelExample3);
            this.panel4.Controls.Add(this.labelExample2);
            this.panel4.Controls.Add(this.labelExample1);
            this.panel4.Controls.Add(this.lblExampleHeading);
            this.panel4.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel4.Location = new System.Drawing.Point(0, 315);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(544, 94);
            this.panel4.TabIndex = 160;
            // 
            // labelExample3
            // 
            this.labelExample3.AllowHtmlString = true;
            this.labelExample3.Appearance.Font = new System.Drawing.Font("Segoe UI", 9.75F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Regular))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelExample3.Appearance.ForeColor = System.Drawing.Color.FromArgb(100, 100, 100);
            this.labelExample3.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.labelExample3.Location = new System.Drawing.Point(8, 66);
            this.labelExample3.Name = "labelExample3";
            this.labelExample3.Size = new System.Drawing.Size(55, 17);
            this.labelExample3.TabIndex = 162;
            this.labelExample3.Text = "Examples";
            // 
            // labelExample2
            // 
            this.labelExample2.AllowHtmlString = true;
            this.labelExample2.Appearance.Font = new System.Drawing.Font("Segoe UI", 9.75F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Regular))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelExample2.Appearance.ForeColor = System.Drawing.Color.FromArgb(100, 100, 100);
            this.labelExample2.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.labelExample2.Location = new System.Drawing.Point(8, 46);
            this.labelExample2.Name = "labelExample2";
            this.labelExample2.Size = new System.Drawing.Size(55, 17);
            this.labelExample2.TabIndex = 161;
            this.labelExample2.Text = "Examples";
            // 
            // labelExample1
            // 
            this.labelExample1.AllowHtmlString = true;
            this.labelExample1.Appearance.Font = new System.Drawing.Font("Segoe UI", 9.75F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Regular))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelExample1.Appearance.ForeColor = System.Drawing.Color.FromArgb(100, 100, 100);
            this.labelExample1.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.labelExample1.Location = new System.Drawing.Point(8, 26);
            this.labelExample1.Name = "labelExample1";
            this.labelExample1.Size = new System.Drawing.Size(55, 17);
            this.labelExample1.TabIndex = 160;
            this.labelExample1.Text = "Examples";
            // 
            // lblExampleHeading
            // 
            this.lblExampleHeading.Appearance.Font = new System.Drawing.Font("Segoe UI", 12F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblExampleHeading.Appearance.ForeColor = System.Drawing.Color.Black;
            this.lblExampleHeading.Location = new System.Drawing.Point(8, 3);
            this.lblExampleHeading.Name = "lblExampleHeading";
            this.lblExampleHeading.Size = new System.Drawing.Size(73, 21);
            this.lblExampleHeading.TabIndex = 159;
            this.lblExampleHeading.Text = "Examples";
            // 
            // comboCondition
            // 
            this.comboCondition.Location = new System.Drawing.Point(85, 79);
            this.comboCondition.Name = "comboCondition";
            this.comboCondition.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.comboCondition.Properties.Appearance.Options.UseFont = true;
            this.comboCondition.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboCondition.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboCondition.Size = new System.Drawing.Size(184, 22);
            this.comboCondition.TabIndex = 0;
            // 
            // matchCase
            // 
            this.matchCase.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.matchCase.Location = new System.Drawing.Point(83, 203);
            this.matchCase.Name = "matchCase";
            this.matchCase.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 9.75F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Regular))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.matchCase.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(32, 31, 53);
            this.matchCase.Properties.Appearance.Options.UseFont = true;
            this.matchCase.Properties.Appearance.Options.UseForeColor = true;
            this.matchCase.Properties.Caption = "Match case";
            this.matchCase.Size = new System.Drawing.Size(447, 22);
            this.matchCase.TabIndex = 161;
            this.matchCase.Visible = false;
            // 
            // labelMessage
            // 
            this.labelMessage.AllowHtmlString = true;
            this.labelMessage.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelMessage.Appearance.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.labelMessage.Appearance.ForeColor = System.Drawing.Color.FromArgb(100, 100, 100);
            this.labelMessage.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.labelMessage.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.labelMessage.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.labelMessage.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelMessage.Location = new System.Drawing.Point(8, 272);
            this.labelMessage.Name = "labelMessage";
            this.labelMessage.Size = new System.Drawing.Size(520, 37);
            this.labelMessage.TabIndex = 162;
            this.labelMessage.Text = "Add your message here...";
            this.labelMessage.Visible = false;
            // 
            // NameGroupMembershipView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.labelMessage);
            this.Controls.Add(this.matchCase);
            this.Controls.Add(this.comboCondition);
            this.Controls.Add(this.panel4);
            this.Controls.Add(this.isCachedCheckEdit);
            this.Controls.Add(this.lType);
            this.Controls.Add(this.instructionLabel);
            this.Controls.Add(this.teQuery);
            this.Controls.Add(this.labelControl5);
            this.Controls.Add(this.lMatchBind);
            this.Controls.Add(this.labelControl2);
            this.Controls.Add(this.beMatch);
            this.Name = "NameGroupMembershipView";
            this.Size = new System.Drawing.Size(544, 409);
            ((System.ComponentModel.ISupportInitialize)(this.teQuery.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.beMatch.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dxValidationProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.isCachedCheckEdit.Properties)).EndInit();
            this.panel4.ResumeLayout(false);
            this.panel4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.comboCondition.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.matchCase.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
        #endregion Methods

    }
}
