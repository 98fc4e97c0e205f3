/*
 * Shows a page with a title, an instruction label, a labelled text box for the connection, and up
 * to four example lines under an Examples heading. The owning code reaches these controls through
 * their properties and fills the examples by setting HelpText.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors;
using EMConditions.Helpers;

namespace EMConditions.Client.Views
{
    public partial class ConnectionTypeView : DevExpress.XtraEditors.XtraUserControl
    {
        public ConnectionTypeView()
        {
            InitializeComponent();
            // Blanking the labels replaces the designer placeholder text, so no example shows
            // until HelpText is set.
            ClearLabelText();
        }

        private void ClearLabelText()
        {
            labelExample1.Text = "";
            labelExample2.Text = "";
            labelExample3.Text = "";
            labelExample4.Text = "";
        }

        public TextEdit ConnectionNameControl { get { return textConnection; } }
        public LabelControl ConnectionNameLabelControl { get { return labelConnection; } }

        /// <summary>
        /// The help text is the examples below the text box.
        /// Set with \r\n separated line breaks, it shows them on seperate lines up to four lines only.
        /// </summary>
        public string HelpText
        {
            set
            {
                // Clearing first means a new value with fewer lines leaves nothing behind from an
                // earlier one.
                ClearLabelText();
                if (string.IsNullOrEmpty(value))
                {
                    lblExampleHeading.Visible = false;
                    return;
                }
                lblExampleHeading.Visible = true;
                // The separator is the escaped text \r\n (a backslash then r, a backslash then n),
                // not a real line break, and empty pieces are dropped. So a value with two such
                // separators between a and b gives two lines, a and b, and labels 3 and 4 stay
                // blank. A fifth or later line is not shown.
                string[] lines = value.Split(new string[] { "\\r\\n" }, StringSplitOptions.RemoveEmptyEntries);
                if (lines.Length >= 1) { labelExample1.Text = ConditionHelper.GetFormattedString(lines[0]); };
                if (lines.Length >= 2) { labelExample2.Text = ConditionHelper.GetFormattedString(lines[1]); };
                if (lines.Length >= 3) { labelExample3.Text = ConditionHelper.GetFormattedString(lines[2]); };
                if (lines.Length >= 4) { labelExample4.Text = ConditionHelper.GetFormattedString(lines[3]); };
            }
        }

        public LabelControl InstructionLabelControl { get { return instructionLabel; } }
        public LabelControl TitleLabel { get { return titleLabel; } }

        public void ResetUI()
        {
        }
    }
}
