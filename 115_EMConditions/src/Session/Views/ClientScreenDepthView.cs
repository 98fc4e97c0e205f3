/*
 * Lays out the colour depth page with two sliders in the same place: a single-value track bar and
 * a hidden range track bar, both running over positions 0 to 4. Nothing here reacts to the
 * operator. Slider visibility, the operator items and the text of the read-only depth boxes are
 * all left to the code using the exposed members. ShowEndColourDepth shows or hides the end depth.
 */
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using EMConditions.CommonViews;

namespace EMConditions.Session.Views
{
    /// <summary>
    /// Page of the colour depth condition: an operator and the depth picked on a slider of the
    /// five depths; "Between" uses a range slider and shows the end depth as well.
    /// </summary>
    public class ClientScreenDepthView : XtraUserControl
    {
        /// <summary>
        /// Positions 0 to 4: 16 colours up to 16 million colours.
        /// </summary>
        private const int DepthCount = 5;

        private readonly LabelControl typeLabel;
        private readonly LabelControl descriptionLabel;
        private readonly ComboBoxEdit operatorCombo;
        private readonly TrackBarControl colourDepthTrackBar1;
        private readonly RangeTrackBarControl colourDepthTrackBar2;
        private readonly LabelControl operand1Label;
        private readonly TextEdit colourDepth;
        private readonly LabelControl operand2Label;
        private readonly TextEdit endColourDepth;
        private readonly CheckEdit isCached;

        public ClientScreenDepthView()
        {
            SuspendLayout();
            Name = "ClientScreenDepthView";
            Size = new Size(636, 320);

            typeLabel = ViewLayout.Title(this, "typeLabel");
            descriptionLabel = ViewLayout.Description(this, "descriptionLabel", 30);

            int top = 80;
            operatorCombo = new ComboBoxEdit { Name = "operatorCombo" };
            operatorCombo.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            ViewLayout.Row(this, "Operator", operatorCombo, top);

            colourDepthTrackBar1 = new TrackBarControl { Name = "colourDepthTrackBar1" };
            colourDepthTrackBar1.Properties.Minimum = 0;
            // Maximum is DepthCount - 1, so the five depths take positions 0 to 4; the range
            // slider below uses the same bounds.
            colourDepthTrackBar1.Properties.Maximum = DepthCount - 1;
            colourDepthTrackBar1.Size = new Size(ViewLayout.EditWidth, 45);
            ViewLayout.Row(this, "Colour depth", colourDepthTrackBar1, top += ViewLayout.RowHeight, true);

            colourDepthTrackBar2 = new RangeTrackBarControl { Name = "colourDepthTrackBar2" };
            colourDepthTrackBar2.Properties.Minimum = 0;
            colourDepthTrackBar2.Properties.Maximum = DepthCount - 1;
            colourDepthTrackBar2.Size = new Size(ViewLayout.EditWidth, 45);
            // Copies the location ViewLayout.Row gave the first slider, so the range slider covers
            // it exactly. It starts hidden, so at first only the single slider shows.
            colourDepthTrackBar2.Location = colourDepthTrackBar1.Location;
            colourDepthTrackBar2.Visible = false;
            Controls.Add(colourDepthTrackBar2);

            // The sliders are 45 pixels high, taller than a row, so the next row starts 50 pixels
            // below them.
            top += 50;
            colourDepth = new TextEdit { Name = "colourDepth" };
            // Read-only because the depth is picked on a slider; the boxes only display it.
            colourDepth.Properties.ReadOnly = true;
            // The returned row label is kept so that it is reachable through Operand1Label, as the
            // end row's label is through Operand2Label.
            operand1Label = ViewLayout.Row(this, "From", colourDepth, top);
            endColourDepth = new TextEdit { Name = "endColourDepth" };
            endColourDepth.Properties.ReadOnly = true;
            operand2Label = ViewLayout.Row(this, "To", endColourDepth, top += ViewLayout.RowHeight);

            isCached = new CheckEdit { Name = "isCached" };
            // Placed two rows below the end depth row, leaving one row empty.
            ViewLayout.Line(this, isCached, top + 2 * ViewLayout.RowHeight);

            // Called last, once both controls exist, so the page opens in single-depth form with
            // the end depth hidden.
            ShowEndColourDepth = false;
            ResumeLayout(false);
        }

        public LabelControl TypeLabel => typeLabel;

        public LabelControl DescriptionLabel => descriptionLabel;

        public ComboBoxEdit Operator => operatorCombo;

        public TrackBarControl ColourDepthTrackBar1 => colourDepthTrackBar1;

        public RangeTrackBarControl ColourDepthTrackBar2 => colourDepthTrackBar2;

        public LabelControl Operand1Label => operand1Label;

        public LabelControl Operand2Label => operand2Label;

        public TextEdit ColourDepth => colourDepth;

        public TextEdit EndColourDepth => endColourDepth;

        public CheckEdit IsCached => isCached;

        /// <summary>
        /// Shows the end depth of a range, or hides it for a single depth.
        /// </summary>
        public bool ShowEndColourDepth
        {
            set
            {
                // The label and the box are switched together, so the caption is never shown
                // without its value.
                operand2Label.Visible = value;
                endColourDepth.Visible = value;
            }
        }
    }
}
