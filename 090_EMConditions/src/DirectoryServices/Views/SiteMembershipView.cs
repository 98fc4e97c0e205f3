/*
 * Wraps the designer-built site-membership page and exposes its combos, check boxes, labels and
 * validation provider through read-only properties so a controller can bind them. It also spreads
 * help text over three example labels under an Examples heading.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraEditors;
using EMConditions.Helpers;

namespace EMConditions.DirectoryServices.Views
{
    public partial class SiteMembershipView : DevExpress.XtraEditors.XtraUserControl
    {
        public SiteMembershipView()
        {
            InitializeComponent();
        }

        public LabelControl DescriptionLabel
        {
            get { return instructionLabel; }
        }

        /// <summary>
        /// Each set clears all three examples first. Null or empty text hides the heading and
        /// leaves the labels blank. Otherwise the text is split on the literal four-character
        /// sequence backslash, r, backslash, n (not a real line break), and empty pieces are
        /// dropped. The first three pieces fill the labels in order: for "A\r\nB" label one gets A,
        /// label two gets B and label three stays empty. Any fourth piece is ignored.
        /// </summary>
        public string HelpText
        {
            set
            {
                ClearLabelText();
                ClearLabelText();
                if (string.IsNullOrEmpty(value))
                {
                    labelExampleHeading.Visible = false;
                    return;
                }
                else
                {
                    labelExampleHeading.Visible = true;
                }
                string[] newLine = { "\\r\\n" };
                string[] examples = value.Split(newLine, StringSplitOptions.RemoveEmptyEntries);
                if (examples.Length >= 1)
                {
                    labelExample1.Text = ConditionHelper.GetFormattedString(examples[0]);
                }
                if (examples.Length >= 2)
                {
                    labelExample2.Text = ConditionHelper.GetFormattedString(examples[1]);
                }
                if (examples.Length >= 3)
                {
                    labelExample3.Text = ConditionHelper.GetFormattedString(examples[2]);
                }
            }
        }

        public CheckEdit IsCached
        {
            get
            {
                return this.isCachedCheckEdit;
            }
        }

        public DevExpress.XtraEditors.ComboBoxEdit Match
        {
            get { return this.cbSites; }
        }

        public DevExpress.XtraEditors.CheckEdit MatchCase
        {
            get { return this.matchCase; }
        }

        public DevExpress.XtraEditors.ComboBoxEdit Operator
        {
            get { return this.comboCondition; }
        }

        public DevExpress.XtraEditors.LabelControl TypeLabel
        {
            get { return this.lType; }
        }

        public DevExpress.XtraEditors.DXErrorProvider.DXValidationProvider ValidationProvider
        {
            get { return this.dxValidationProvider; }
        }

        /// <summary>
        /// Used by HelpText so that examples from a previous value never linger.
        /// </summary>
        private void ClearLabelText()
        {
            this.labelExample1.Text = "";
            this.labelExample2.Text = "";
            this.labelExample3.Text = "";
        }
    }
}
