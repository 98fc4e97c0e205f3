/*
 * A WinForms user control, built on DevExpress editors, that lays out the inputs for a DNS query
 * condition: lookup type, condition operator, match value, query text, a cached flag and a
 * match-case flag, with a heading, a description and up to three example lines. It holds no
 * condition logic of its own. Its properties hand out the live editors, labels, data bindings and
 * validation provider, so outside code fills, binds and validates them. The constructor builds the
 * layout and hides the lookup-type row when the host is the registry browser. It then blanks the
 * example lines, which HelpText fills in later.
 */
using DevExpress.XtraEditors.Repository;
using EMConditions.DnsQuery.Interfaces;
using EMConditions.Helpers;
using PlugInActions;
using System;
using System.Linq;
using System.Windows.Forms;

namespace EMConditions.CommonViews
{
    public class DomainMembershipView : DevExpress.XtraEditors.XtraUserControl, IDnsQueryView
    {
        /// <summary>
        /// Set once in the constructor; its only use is deciding whether the lookup-type panel is
        /// shown.
        /// </summary>
        private readonly ParentConsole m_parentConsole;

        /// <summary>
        /// Owns the validation provider, which is created with this container, so disposing it in
        /// Dispose releases the provider too.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraEditors.DXErrorProvider.DXValidationProvider dxValidationProvider;
        private System.Windows.Forms.Panel panel4;
        private DevExpress.XtraEditors.LabelControl labelExample3;
        private DevExpress.XtraEditors.LabelControl labelExample2;
        private DevExpress.XtraEditors.LabelControl labelExample1;
        private DevExpress.XtraEditors.LabelControl lblExampleHeading;
        private System.Windows.Forms.Panel panel1;
        private DevExpress.XtraEditors.LabelControl lType;
        private DevExpress.XtraEditors.LabelControl instructionLabel;
        private System.Windows.Forms.Panel panelResolutionType;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.ComboBoxEdit dnsQueryComboBoxEdit;
        private System.Windows.Forms.Panel panel5;
        private DevExpress.XtraEditors.CheckEdit isCachedCheckEdit;
        private DevExpress.XtraEditors.TextEdit teQuery;
        private DevExpress.XtraEditors.LabelControl labelControl5;
        private DevExpress.XtraEditors.LabelControl lMatchBind;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.ButtonEdit beMatch;
        private DevExpress.XtraEditors.ComboBoxEdit comboCondition;
        private DevExpress.XtraEditors.CheckEdit matchCase;

        public DomainMembershipView(ParentConsole parentConsole)
        {
            InitializeComponent();

            m_parentConsole = parentConsole;

            // The panel is docked to the top, so hiding it lets the condition panel below move up;
            // the lookup combo still exists and its bindings still work.
            if (m_parentConsole == ParentConsole.REGISTRY_BROWSER)
            {
                panelResolutionType.Visible = false;
            }

            // The layout code gives each example label the placeholder text "Examples", so this
            // call stops that text from showing before HelpText is set. The heading itself stays
            // visible until then.
            ClearLabelText();
        }

        /// <summary>
        /// Adds items to the DNS query drop down
        /// </summary>
        /// <param name="items">An array of .ToString() objects to be added to combo box</param>
        public void AddDnsQueryOptionsItems(object[] items)
        {
            // Replaces the whole item list rather than appending to it. BeginUpdate and EndUpdate
            // bracket the Clear and AddRange so the combo refreshes once.
            dnsQueryComboBoxEdit.Properties.Items.BeginUpdate();

            dnsQueryComboBoxEdit.Properties.Items.Clear();
            dnsQueryComboBoxEdit.Properties.Items.AddRange(items);

            dnsQueryComboBoxEdit.Properties.Items.EndUpdate();
        }

        public ControlBindingsCollection DnsQueryDataBindings
        {
            get
            {
                return dnsQueryComboBoxEdit.DataBindings;
            }
        }

        public DevExpress.XtraEditors.LabelControl DescriptionLabel
        {
            get
            {
                return instructionLabel;
            }
        }

        public string HelpText
        {
            set
            {
                // Clearing first matters: if a set gives one example after an earlier set gave
                // three, labels two and three would otherwise keep the old text.
                ClearLabelText();

                // A null or empty value hides the heading and leaves all three example labels
                // blank.
                if (string.IsNullOrEmpty(value))
                {
                    lblExampleHeading.Visible = false;
                    return;
                }

                lblExampleHeading.Visible = true;

                // The verbatim string splits on the literal four characters backslash, r,
                // backslash, n, not on a real line break. So "a\r\n\r\nb" typed that way gives two
                // entries, because empty pieces are dropped. Entries past the third are ignored.
                string[] arrExamples = value.Split(new string[] { @"\r\n" }, StringSplitOptions.RemoveEmptyEntries);
                if (arrExamples.Length >= 1)
                {
                    labelExample1.Text = ConditionHelper.GetFormattedString(arrExamples[0]);
                }
                if (arrExamples.Length >= 2)
                {
                    labelExample2.Text = ConditionHelper.GetFormattedString(arrExamples[1]);
                }
                if (arrExamples.Length >= 3)
                {
                    labelExample3.Text = ConditionHelper.GetFormattedString(arrExamples[2]);
                }
            }
        }

        /// <summary>
        /// These accessors return the controls themselves, not copies of their values, so callers
        /// can read, set or bind them directly.
        /// </summary>
        public DevExpress.XtraEditors.CheckEdit IsCached
        {
            get
            {
                return isCachedCheckEdit;
            }
        }

        public DevExpress.XtraEditors.ButtonEdit Match
        {
            get
            {
                return beMatch;
            }
        }

        public DevExpress.XtraEditors.LabelControl MatchBindLabel
        {
            get
            {
                return lMatchBind;
            }
        }

        public DevExpress.XtraEditors.CheckEdit MatchCase
        {
            get
            {
                return matchCase;
            }
        }

        public DevExpress.XtraEditors.ComboBoxEdit Operator
        {
            get
            {
                return comboCondition;
            }
        }

        public DevExpress.XtraEditors.TextEdit Query
        {
            get
            {
                return teQuery;
            }
        }

        public DevExpress.XtraEditors.LabelControl TypeLabel
        {
            get
            {
                return lType;
            }
        }

        public DevExpress.XtraEditors.DXErrorProvider.DXValidationProvider ValidationProvider
        {
            get
            {
                return dxValidationProvider;
            }
        }

        private void ClearLabelText()
        {
            labelExample1.Text = "";
            labelExample2.Text = "";
            labelExample3.Text = "";
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Validation mode is Manual, so rules attached to the provider run only when the caller
        /// asks for them. The query box starts disabled and the match-case box starts hidden;
        /// outside code must change them if they are needed.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            dxValidationProvider = new DevExpress.XtraEditors.DXErrorProvider.DXValidationProvider(components);
            panel4 = new System.Windows.Forms.Panel();
            labelExample3 = new DevExpress.XtraEditors.LabelControl();
            labelExample2 = new DevExpress.XtraEditors.LabelControl();
            labelExample1 = new DevExpress.XtraEditors.LabelControl();
            lblExampleHeading = new DevExpress.XtraEditors.LabelControl();
            panel1 = new System.Windows.Forms.Panel();
            lType = new DevExpress.XtraEditors.LabelControl();
            instructionLabel = new DevExpress.XtraEditors.LabelControl();
            panelResolutionType = new System.Windows.Forms.Panel();
            labelControl1 = new DevExpress.XtraEditors.LabelControl();
            dnsQueryComboBoxEdit = new DevExpress.XtraEditors.ComboBoxEdit();
            panel5 = new System.Windows.Forms.Panel();
            matchCase = new DevExpress.XtraEditors.CheckEdit();
            comboCondition = new DevExpress.XtraEditors.ComboBoxEdit();
            isCachedCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            teQuery = new DevExpress.XtraEditors.TextEdit();
            labelControl5 = new DevExpress.XtraEditors.LabelControl();
            lMatchBind = new DevExpress.XtraEditors.LabelControl();
            labelControl2 = new DevExpress.XtraEditors.LabelControl();
            beMatch = new DevExpress.XtraEditors.ButtonEdit();
            ((System.ComponentModel.ISupportInitialize)dxValidationProvider).BeginInit();
            panel4.SuspendLayout();
            panel1.SuspendLayout();
            panelResolutionType.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)dnsQueryComboBoxEdit.Properties).BeginInit();
            panel5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)matchCase.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)comboCondition.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)isCachedCheckEdit.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)teQuery.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)beMatch.Properties).BeginInit();
            SuspendLayout();
            // 
            // dxValidationProvider
            // 
            dxValidationProvider.ValidationMode = DevExpress.XtraEditors.DXErrorProvider.ValidationMode.Manual;
            // 
            // panel4
            // 
            panel4.Controls.Add(labelExample3);
            panel4.Controls.Add(labelExample2);
            panel4.Controls.Add(labelExample1);
            panel4.Controls.Add(lblExampleHeading);
            panel4.Dock = System.Windows.Forms.DockStyle.Bottom;
            panel4.Location = new System.Drawing.Point(0, 347);
            panel4.Name = "panel4";
            panel4.Size = new System.Drawing.Size(563, 94);
            panel4.TabIndex = 160;
            // 
            // labelExample3
            // 
            labelExample3.AllowHtmlString = true;
            labelExample3.Appearance.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            labelExample3.Appearance.ForeColor = System.Drawing.Color.FromArgb(100, 100, 100);
            labelExample3.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            labelExample3.Location = new System.Drawing.Point(8, 66);
            labelExample3.Name = "labelExample3";
            labelExample3.Size = new System.Drawing.Size(55, 18);
            labelExample3.TabIndex = 162;
            labelExample3.Text = "Examples";
            // 
            // labelExample2
            // 
            labelExample2.AllowHtmlString = true;
            labelExample2.Appearance.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            labelExample2.Appearance.ForeColor = System.Drawing.Color.FromArgb(100, 100, 100);
            labelExample2.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            labelExample2.Location = new System.Drawing.Point(8, 46);
            labelExample2.Name = "labelExample2";
            labelExample2.Size = new System.Drawing.Size(55, 18);
            labelExample2.TabIndex = 161;
            labelExample2.Text = "Examples";
            // 
            // labelExample1
            // 
            labelExample1.AllowHtmlString = true;
            labelExample1.Appearance.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            labelExample1.Appearance.ForeColor = System.Drawing.Color.FromArgb(100, 100, 100);
            labelExample1.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            labelExample1.Location = new System.Drawing.Point(8, 26);
            labelExample1.Name = "labelExample1";
            labelExample1.Size = new System.Drawing.Size(55, 18);
            labelExample1.TabIndex = 160;
            labelExample1.Text = "Examples";
            // 
            // lblExampleHeading
            // 
            lblExampleHeading.Appearance.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            lblExampleHeading.Appearance.ForeColor = System.Drawing.Color.Black;
            lblExampleHeading.Location = new System.Drawing.Point(8, 3);
            lblExampleHeading.Name = "lblExampleHeading";
            lblExampleHeading.Size = new System.Drawing.Size(73, 21);
            lblExampleHeading.TabIndex = 159;
            lblExampleHeading.Text = "Examples";
            // 
            // panel1
            // 
            panel1.Controls.Add(lType);
            panel1.Controls.Add(instructionLabel);
            panel1.Dock = System.Windows.Forms.DockStyle.Top;
            panel1.Location = new System.Drawing.Point(0, 0);
            panel1.Name = "panel1";
            panel1.Size = new System.Drawing.Size(563, 61);
            panel1.TabIndex = 163;
            // 
            // lType
            // 
            lType.Appearance.BackColor = System.Drawing.Color.Transparent;
            lType.Appearance.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            lType.Appearance.ForeColor = System.Drawing.Color.Black;
            lType.Location = new System.Drawing.Point(8, 6);
            lType.Name = "lType";
            lType.Size = new System.Drawing.Size(70, 21);
            lType.TabIndex = 3;
            lType.Text = "TypeText";
            // 
            // instructionLabel
            // 
            instructionLabel.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            instructionLabel.Appearance.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            instructionLabel.Appearance.ForeColor = System.Drawing.Color.FromArgb(100, 100, 100);
            instructionLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            instructionLabel.Location = new System.Drawing.Point(8, 29);
            instructionLabel.Name = "instructionLabel";
            instructionLabel.Size = new System.Drawing.Size(541, 17);
            instructionLabel.TabIndex = 5;
            instructionLabel.Text = "Description text";
            // 
            // panelResolutionType
            // 
            panelResolutionType.Controls.Add(labelControl1);
            panelResolutionType.Controls.Add(dnsQueryComboBoxEdit);
            panelResolutionType.Dock = System.Windows.Forms.DockStyle.Top;
            panelResolutionType.Location = new System.Drawing.Point(0, 61);
            panelResolutionType.Name = "panelResolutionType";
            panelResolutionType.Size = new System.Drawing.Size(563, 39);
            panelResolutionType.TabIndex = 164;
            // 
            // labelControl1
            // 
            labelControl1.Appearance.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            labelControl1.Appearance.ForeColor = System.Drawing.Color.FromArgb(100, 100, 100);
            labelControl1.Location = new System.Drawing.Point(8, 18);
            labelControl1.Name = "labelControl1";
            labelControl1.Size = new System.Drawing.Size(77, 17);
            labelControl1.TabIndex = 164;
            labelControl1.Text = "Lookup type";
            // 
            // dnsQueryComboBoxEdit
            // 
            dnsQueryComboBoxEdit.Location = new System.Drawing.Point(105, 15);
            dnsQueryComboBoxEdit.Name = "dnsQueryComboBoxEdit";
            dnsQueryComboBoxEdit.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 9F);
            dnsQueryComboBoxEdit.Properties.Appearance.Options.UseFont = true;
            dnsQueryComboBoxEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            dnsQueryComboBoxEdit.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            dnsQueryComboBoxEdit.Size = new System.Drawing.Size(201, 22);
            dnsQueryComboBoxEdit.TabIndex = 0;
            // 
            // panel5
            // 
            panel5.Controls.Add(matchCase);
            panel5.Controls.Add(comboCondition);
            panel5.Controls.Add(isCachedCheckEdit);
            panel5.Controls.Add(teQuery);
            panel5.Controls.Add(labelControl5);
            panel5.Controls.Add(lMatchBind);
            panel5.Controls.Add(labelControl2);
            panel5.Controls.Add(beMatch);
            panel5.Dock = System.Windows.Forms.DockStyle.Fill;
            panel5.Location = new System.Drawing.Point(0, 100);
            panel5.Name = "panel5";
            panel5.Size = new System.Drawing.Size(563, 247);
            panel5.TabIndex = 165;
            // 
            // matchCase
            // 
            matchCase.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            matchCase.Location = new System.Drawing.Point(103, 129);
            matchCase.Name = "matchCase";
            matchCase.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            matchCase.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(32, 31, 53);
            matchCase.Properties.Appearance.Options.UseFont = true;
            matchCase.Properties.Appearance.Options.UseForeColor = true;
            matchCase.Properties.Caption = "Match case";
            matchCase.Size = new System.Drawing.Size(446, 22);
            matchCase.TabIndex = 152;
            matchCase.Visible = false;
            // 
            // comboCondition
            // 
            comboCondition.Location = new System.Drawing.Point(105, 16);
            comboCondition.Name = "comboCondition";
            comboCondition.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 9F);
            comboCondition.Properties.Appearance.Options.UseFont = true;
            comboCondition.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            comboCondition.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            comboCondition.Size = new System.Drawing.Size(201, 22);
            comboCondition.TabIndex = 0;
            // 
            // isCachedCheckEdit
            // 
            isCachedCheckEdit.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            isCachedCheckEdit.Location = new System.Drawing.Point(103, 157);
            isCachedCheckEdit.Name = "isCachedCheckEdit";
            isCachedCheckEdit.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            isCachedCheckEdit.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(32, 31, 53);
            isCachedCheckEdit.Properties.Appearance.Options.UseFont = true;
            isCachedCheckEdit.Properties.Appearance.Options.UseForeColor = true;
            isCachedCheckEdit.Properties.Caption = "checkEdit1";
            isCachedCheckEdit.Size = new System.Drawing.Size(446, 22);
            isCachedCheckEdit.TabIndex = 3;
            // 
            // teQuery
            // 
            teQuery.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            teQuery.Enabled = false;
            teQuery.Location = new System.Drawing.Point(105, 101);
            teQuery.Name = "teQuery";
            teQuery.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 9F);
            teQuery.Properties.Appearance.Options.UseFont = true;
            teQuery.Size = new System.Drawing.Size(444, 22);
            teQuery.TabIndex = 2;
            // 
            // labelControl5
            // 
            labelControl5.Appearance.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            labelControl5.Appearance.ForeColor = System.Drawing.Color.FromArgb(100, 100, 100);
            labelControl5.Location = new System.Drawing.Point(8, 104);
            labelControl5.Name = "labelControl5";
            labelControl5.Size = new System.Drawing.Size(37, 17);
            labelControl5.TabIndex = 151;
            labelControl5.Text = "Query";
            // 
            // lMatchBind
            // 
            lMatchBind.Appearance.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            lMatchBind.Appearance.ForeColor = System.Drawing.Color.FromArgb(100, 100, 100);
            lMatchBind.Location = new System.Drawing.Point(8, 59);
            lMatchBind.Name = "lMatchBind";
            lMatchBind.Size = new System.Drawing.Size(38, 17);
            lMatchBind.TabIndex = 149;
            lMatchBind.Text = "Match";
            // 
            // labelControl2
            // 
            labelControl2.Appearance.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            labelControl2.Appearance.ForeColor = System.Drawing.Color.FromArgb(100, 100, 100);
            labelControl2.Location = new System.Drawing.Point(8, 19);
            labelControl2.Name = "labelControl2";
            labelControl2.Size = new System.Drawing.Size(61, 17);
            labelControl2.TabIndex = 147;
            labelControl2.Text = "Condition";
            // 
            // beMatch
            // 
            beMatch.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            beMatch.Location = new System.Drawing.Point(105, 56);
            beMatch.Name = "beMatch";
            beMatch.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 9F);
            beMatch.Properties.Appearance.Options.UseFont = true;
            beMatch.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton()});
            beMatch.Size = new System.Drawing.Size(446, 22);
            beMatch.TabIndex = 1;
            // 
            // DomainMembershipView
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(panel5);
            Controls.Add(panelResolutionType);
            Controls.Add(panel1);
            Controls.Add(panel4);
            Name = "DomainMembershipView";
            Size = new System.Drawing.Size(563, 441);
            ((System.ComponentModel.ISupportInitialize)dxValidationProvider).EndInit();
            panel4.ResumeLayout(false);
            panel4.PerformLayout();
            panel1.ResumeLayout(false);
            panel1.PerformLayout();
            panelResolutionType.ResumeLayout(false);
            panelResolutionType.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)dnsQueryComboBoxEdit.Properties).EndInit();
            panel5.ResumeLayout(false);
            panel5.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)matchCase.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)comboCondition.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)isCachedCheckEdit.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)teQuery.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)beMatch.Properties).EndInit();
            ResumeLayout(false);
        }
    }
}
