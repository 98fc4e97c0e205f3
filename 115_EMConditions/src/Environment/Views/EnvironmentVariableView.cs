/*
 * Builds the environment variable condition page with a fixed title, an instruction label, the
 * variable name, an operator list limited to its items, the value, an expand check box and a cache
 * check box, each reached through a read-only property. The view holds no data itself, so callers
 * read and write the editors directly. ResetUI only clears error marks and leaves entered text and
 * choices in place.
 */
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using EMConditions.CommonViews;

namespace EMConditions.Environment.Views
{
    /// <summary>
    /// Page of the environment variable condition: the variable, how it is compared, the value
    /// and whether variables in the value are expanded first.
    /// </summary>
    public class EnvironmentVariableView : XtraUserControl
    {
        private readonly LabelControl typeLabel;
        private readonly LabelControl instructionLabel;
        private readonly TextEdit variableName;
        private readonly ComboBoxEdit operatorCombo;
        private readonly TextEdit value;
        private readonly CheckEdit expandValue;
        private readonly CheckEdit isCached;

        public EnvironmentVariableView()
        {
            SuspendLayout();
            Name = "EnvironmentVariableView";
            Size = new Size(636, 300);

            typeLabel = ViewLayout.Title(this, "typeLabel");
            // The title is fixed here; only the instruction text has a setter.
            typeLabel.Text = "Environment Variable";
            instructionLabel = ViewLayout.Description(this, "instructionLabel", 30);

            variableName = new TextEdit { Name = "variableName" };
            ViewLayout.Row(this, "Variable name", variableName, 80);

            operatorCombo = new ComboBoxEdit { Name = "operatorCombo" };
            operatorCombo.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            ViewLayout.Row(this, "Operator", operatorCombo, 80 + ViewLayout.RowHeight);

            value = new TextEdit { Name = "value" };
            ViewLayout.Row(this, "Value", value, 80 + 2 * ViewLayout.RowHeight);

            expandValue = new CheckEdit { Name = "expandValue", Text = "Expand variables in the value" };
            expandValue.Properties.Caption = "Expand variables in the value";
            ViewLayout.Line(this, expandValue, 80 + 3 * ViewLayout.RowHeight);

            isCached = new CheckEdit { Name = "isCached" };
            // Five row heights down, which leaves one empty row between the expand check box and
            // the cache check box.
            ViewLayout.Line(this, isCached, 80 + 5 * ViewLayout.RowHeight);

            ResumeLayout(false);
        }

        /// <summary>
        /// Set-only, because the caller pushes in the instruction text.
        /// </summary>
        public string InstrunctionLabel
        {
            set { instructionLabel.Text = value; }
        }

        public TextEdit VariableName => variableName;

        public ComboBoxEdit Operator => operatorCombo;

        public TextEdit Value => value;

        public CheckEdit ExpandValue => expandValue;

        public CheckEdit IsCached => isCached;

        /// <summary>
        /// Clears the error marks left on the entries by an earlier check.
        /// </summary>
        public void ResetUI()
        {
            // Only the two text entries are cleared, since the operator list and the check boxes
            // get no error marks here.
            variableName.ErrorText = string.Empty;
            value.ErrorText = string.Empty;
        }
    }
}
