/*
 * Hosts a single text box for an expandable string value, which a caller binds through
 * ExpandStringEntryDataBindings and turns on or off with EnabledState.
 */
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using EMConditions.Registry.Interfaces;

namespace EMConditions.Registry.Views
{
    /// <summary>
    /// Editor of an expandable string value (REG_EXPAND_SZ).
    /// </summary>
    public class RegExpandView : XtraUserControl, IRegExpandSzView
    {
        private readonly TextEdit expandStringEntry;

        public RegExpandView()
        {
            Name = "RegExpandView";
            Size = new Size(311, 24);
            expandStringEntry = new TextEdit { Name = "expandStringEntry", Location = new Point(0, 0), Size = new Size(311, 24) };
            // Anchored left and right, so the box widens with the panel that holds this view.
            expandStringEntry.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            Controls.Add(expandStringEntry);
        }

        public Control View => this;

        public ControlBindingsCollection ExpandStringEntryDataBindings => expandStringEntry.DataBindings;

        public bool EnabledState
        {
            set { expandStringEntry.Enabled = value; }
        }
    }
}
