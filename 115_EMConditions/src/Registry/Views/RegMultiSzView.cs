/*
 * Hosts a multi-line memo editor for a multi-string value, which a caller binds through
 * MultiStringDataBindings and turns on or off with EnabledState.
 */
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using EMConditions.Registry.Interfaces;

namespace EMConditions.Registry.Views
{
    /// <summary>
    /// Editor of a multi-string value (REG_MULTI_SZ): one string per line.
    /// </summary>
    public class RegMultiSzView : XtraUserControl, IRegMultiSzView
    {
        private readonly MemoEdit multiStringEntry;

        public RegMultiSzView()
        {
            Name = "RegMultiSzView";
            Size = new Size(311, 100);
            multiStringEntry = new MemoEdit { Name = "multiStringEntry", Location = new Point(0, 0), Size = new Size(311, 100) };
            // Anchored on all four sides, so the memo grows in both directions with the panel that
            // holds this view.
            multiStringEntry.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            Controls.Add(multiStringEntry);
        }

        public Control View => this;

        public ControlBindingsCollection MultiStringDataBindings => multiStringEntry.DataBindings;

        public bool EnabledState
        {
            set { multiStringEntry.Enabled = value; }
        }
    }
}
