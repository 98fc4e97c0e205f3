/*
 * Builds the OU membership condition page by stacking its controls from the top with ViewLayout,
 * then exposes each control so other code can fill in choices and texts and read what the user
 * entered. The constructor creates every control, and the page keeps no values beyond them.
 */
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace EMConditions.CommonViews
{
    /// <summary>
    /// Page of the OU membership conditions: an operator, the OU to match (browsed for with the
    /// button) or an LDAP query, whether sub OUs count, and a help line for the chosen operator.
    /// </summary>
    public class OUMembershipView : XtraUserControl
    {
        private readonly LabelControl typeLabel;
        private readonly LabelControl descriptionLabel;
        private readonly ComboBoxEdit operatorCombo;
        private readonly ButtonEdit match;
        private readonly TextEdit query;
        private readonly CheckEdit includeSubOUs;
        private readonly LabelControl helpLabel;
        private readonly CheckEdit isCached;

        public OUMembershipView()
        {
            SuspendLayout();
            Name = "OUMembershipView";
            Size = new Size(636, 330);

            typeLabel = ViewLayout.Title(this, "typeLabel");
            descriptionLabel = ViewLayout.Description(this, "descriptionLabel", 30);

            operatorCombo = new ComboBoxEdit { Name = "operatorCombo" };
            // The user can only pick an operator from the list, never type one; the constructor
            // adds no items, so the box stays empty until its user fills it.
            operatorCombo.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            ViewLayout.Row(this, "Operator", operatorCombo, 80);

            match = new ButtonEdit { Name = "match" };
            ViewLayout.Row(this, "Match", match, 80 + ViewLayout.RowHeight);

            includeSubOUs = new CheckEdit { Name = "includeSubOUs", Text = "Include sub OUs" };
            includeSubOUs.Properties.Caption = "Include sub OUs";
            ViewLayout.Line(this, includeSubOUs, 80 + 2 * ViewLayout.RowHeight);

            query = new TextEdit { Name = "query" };
            ViewLayout.Row(this, "Query", query, 80 + 3 * ViewLayout.RowHeight);

            // Description labels are 34 high, more than RowHeight (30), so this label spans 200 to
            // 234 and the next control skips row 5 (which would start at 230).
            helpLabel = ViewLayout.Description(this, "helpLabel", 80 + 4 * ViewLayout.RowHeight);

            // No text is set here, so the caption must be set through IsCached.
            isCached = new CheckEdit { Name = "isCached" };
            ViewLayout.Line(this, isCached, 80 + 6 * ViewLayout.RowHeight);

            ResumeLayout(false);
        }

        public LabelControl TypeLabel => typeLabel;

        public LabelControl DescriptionLabel => descriptionLabel;

        public ComboBoxEdit Operator => operatorCombo;

        public ButtonEdit Match => match;

        public TextEdit Query => query;

        public CheckEdit IncludeSubOUs => includeSubOUs;

        public CheckEdit IsCached => isCached;

        /// <summary>
        /// The help line under the editors: what to enter for the chosen operator.
        /// </summary>
        public string HelpText
        {
            // Plain pass-through to the label, so setting it replaces the text outright.
            get { return helpLabel.Text; }
            set { helpLabel.Text = value; }
        }
    }
}
