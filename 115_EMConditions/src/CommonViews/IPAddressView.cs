/*
 * Builds the page for an IP address condition with a title, a description, an operator list that
 * only accepts picks from its items, a start address, an end address with its "and" label, and a
 * cache check box, stacked in rows below offset 80. The view holds no values of its own, so
 * callers fill and read each editor through the read-only properties. ShowOperand2 is the only
 * switch, and it turns the end address row on or off for a range.
 */
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace EMConditions.CommonViews
{
    /// <summary>
    /// Page of the IP address condition: an operator, the address, and for "Between" the end
    /// address of the range.
    /// </summary>
    public class IPAddressView : XtraUserControl
    {
        private readonly LabelControl typeLabel;
        private readonly LabelControl descriptionLabel;
        private readonly ComboBoxEdit operatorCombo;
        private readonly TextEdit ipAddress;
        private readonly LabelControl endIPAddressLabel;
        private readonly TextEdit endIPAddress;
        private readonly CheckEdit isCached;

        public IPAddressView()
        {
            SuspendLayout();
            Name = "IPAddressView";
            Size = new Size(636, 300);

            typeLabel = ViewLayout.Title(this, "typeLabel");
            descriptionLabel = ViewLayout.Description(this, "descriptionLabel", 30);

            operatorCombo = new ComboBoxEdit { Name = "operatorCombo" };
            operatorCombo.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            ViewLayout.Row(this, "Operator", operatorCombo, 80);

            ipAddress = new TextEdit { Name = "ipAddress" };
            ViewLayout.Row(this, "IP address", ipAddress, 80 + ViewLayout.RowHeight);

            endIPAddress = new TextEdit { Name = "endIPAddress" };
            // The label returned for this row is kept so ShowOperand2 can hide it together with
            // its editor.
            endIPAddressLabel = ViewLayout.Row(this, "and", endIPAddress, 80 + 2 * ViewLayout.RowHeight);

            isCached = new CheckEdit { Name = "isCached" };
            // The check box sits four row heights down, which leaves the third slot below the end
            // address empty.
            ViewLayout.Line(this, isCached, 80 + 4 * ViewLayout.RowHeight);

            // Starts with the end address hidden, so a new page shows a single-address test until
            // a caller turns the range on.
            ShowOperand2 = false;
            ResumeLayout(false);
        }

        public LabelControl TypeLabel => typeLabel;

        public LabelControl DescriptionLabel => descriptionLabel;

        public ComboBoxEdit Operator => operatorCombo;

        public TextEdit IPAddress => ipAddress;

        public TextEdit EndIPAddress => endIPAddress;

        public CheckEdit IsCached => isCached;

        /// <summary>
        /// Shows the end address (a range) or hides it (a single address).
        /// </summary>
        public bool ShowOperand2
        {
            // Set-only, because the label and the editor always change together and nothing reads
            // the state back.
            set
            {
                endIPAddressLabel.Visible = value;
                endIPAddress.Visible = value;
            }
        }
    }
}
