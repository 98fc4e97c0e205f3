using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using DevExpress.Utils.Animation;
using DevExpress.XtraLayout;
using DevExpress.XtraLayout.Utils;
using DevExpress.XtraWaitForm;

namespace MELRERO.UI.UserControls;

/// <summary>
/// A small ring-shaped wait indicator.
/// </summary>
public sealed class CircleProgressIndicator : ProgressPanel
{
    /// <summary>
    /// Initializes a new instance of the <see cref="T:CircleProgressIndicator"/> class.
    /// </summary>
    public CircleProgressIndicator()
    {
        InitializeComponent();

        // A single space keeps caption and description non-empty, so their space is kept while
        // nothing is shown.
        Caption = " ";
        Description = " ";
        ShowCaption = true;
        ShowDescription = true;

        // Double buffering with painting only in WM_PAINT avoids flicker while the ring animates;
        // ResizeRedraw repaints the whole control on resize.
        SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
        ResizeRedraw = true;
    }

    /// <summary>
    /// Starts the wait animation.
    /// </summary>
    public void Start()
    {
        // In the designer the visibility is left as designed.
        if (ControlExtensions.IsActuallyDesignMode())
        {
            return;
        }

        // Inside a LayoutControl the layout item's visibility is switched so the layout can
        // reclaim the space; setting Visible alone would not do that.
        if (!ShowIfInLayoutControl())
        {
            BringToFront();
            Visible = true;
        }
    }

    /// <summary>
    /// Stops the wait animation.
    /// </summary>
    public void Stop()
    {
        if (ControlExtensions.IsActuallyDesignMode())
        {
            return;
        }

        if (!HideIfInLayoutControl())
        {
            SendToBack();
            Visible = false;
        }
    }

    /// <summary>
    /// Hides this control within its parent <see cref="LayoutControl"/> if it is contained therein.
    /// </summary>
    /// <returns><c>true</c> if this control is in a LayoutControl; otherwise, <c>false</c>.</returns>
    private bool HideIfInLayoutControl() => ToggleIfInLayoutControl(LayoutVisibility.Never);

    /// <summary>
    /// Shows this control within its parent <see cref="LayoutControl"/> if it is contained therein.
    /// </summary>
    /// <returns><c>true</c> if this control is in a LayoutControl; otherwise, <c>false</c>.</returns>
    private bool ShowIfInLayoutControl() => ToggleIfInLayoutControl(LayoutVisibility.Always);

    /// <summary>
    /// Toggles this control's visibility within its parent <see cref="LayoutControl"/> if it is contained therein.
    /// </summary>
    /// <returns><c>true</c> if this control is in a LayoutControl; otherwise, <c>false</c>.</returns>
    private bool ToggleIfInLayoutControl(LayoutVisibility visibility)
    {
        // Only a direct LayoutControl parent is searched; deeper nesting falls back to plain
        // Visible.
        var item = (Parent as LayoutControl)?.Items.OfType<LayoutControlItem>().FirstOrDefault(li => li.Control == this);

        if (item is null)
        {
            return false;
        }

        item.Visibility = visibility;

        return true;
    }

    private void InitializeComponent()
    {
        SuspendLayout();
        MinimumSize = new Size(24, 24);
        RingAnimationDiameter = 22;
        ShowToolTips = false;
        Size = new Size(24, 24);
        WaitAnimationType = WaitingAnimatorType.Ring;
        ResumeLayout(false);
    }
}
