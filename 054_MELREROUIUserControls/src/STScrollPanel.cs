using DevExpress.XtraEditors;
using System.Windows.Forms;

namespace MELRERO.UI.UserControls
{
    /// <summary>
    /// An <see cref="XtraScrollableControl" /> scroll panel.
    /// </summary>
    public sealed class STScrollPanel : XtraScrollableControl
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="STScrollPanel"/> class.
        /// </summary>
        public STScrollPanel()
        {
            // Double buffering with all painting in WM_PAINT avoids background erase flicker while
            // scrolling.
            DoubleBuffered = true;
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
        }
    }
}
