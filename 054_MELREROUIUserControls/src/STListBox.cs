/*
 * A DevExpress list box whose constructor turns on incremental search, so typing jumps to matching
 * items.
 */
using System.ComponentModel;

namespace MELRERO.UI.UserControls
{
    [ToolboxItem(true)]
    public sealed class STListBox : DevExpress.XtraEditors.ListBoxControl
    {
        #region Constructors

        public STListBox()
        {
            IncrementalSearch = true;
        }

        #endregion
    }
}
