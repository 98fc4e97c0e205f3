namespace MELRERO.UI.UserControls;

using System;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.LookAndFeel;

/// <summary>
/// Top-down, non-wrapping, scrolling stack of controls that also routes mouse wheel input to the
/// window under the cursor.
/// </summary>
[ToolboxItem(true)]
public sealed class STStackPanel : FlowLayoutPanel, IMessageFilter
{
    public STStackPanel()
    {
        this.AutoScroll = true;
        this.FlowDirection = FlowDirection.TopDown;
        this.WrapContents = false;

        if (!ControlExtensions.IsActuallyDesignMode())
        {
            // The static style event holds a reference to this panel until Dispose unsubscribes
            // it.
            UserLookAndFeel.Default.ActiveLookAndFeel.StyleChanged += this.ActiveLookAndFeelStyleChanged;
            this.TryToMatchDevExpressStyle();

            // Application-wide filter; it sees wheel messages for every window, not only this
            // panel.
            Application.AddMessageFilter(this);
        }
    }

    public void AddControl(Control control)
    {
        // Lets background threads add children without touching the control off its UI thread.
        this.InvokeIfRequired(this.AddControlInternal, control);
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing)
        {
            UserLookAndFeel.Default.ActiveLookAndFeel.StyleChanged -= this.ActiveLookAndFeelStyleChanged;
            Application.RemoveMessageFilter(this);
        }

        base.Dispose(disposing);
    }

    public bool PreFilterMessage(ref Message m)
    {
        return PreFilterMouseWheelMessage(ref m);
    }

    private void ActiveLookAndFeelStyleChanged(object sender, EventArgs e)
    {
        this.TryToMatchDevExpressStyle();
    }

    private void AddControlInternal(Control control)
    {
        this.Controls.Add(control);
    }

    private static bool PreFilterMouseWheelMessage(ref Message message)
    {
        // Windows Forms doesn't scroll a STStackPanel if it isn't focused.
        // This is a simple workaround.
        const Int32 WM_MOUSEWHEEL = 522;
        if (message.Msg == WM_MOUSEWHEEL)
        {
            // Low word of LParam is X, high word is Y, in screen coordinates.
            IntPtr windowUnderMouse = NativeMethods.WindowFromPoint(NativeMethods.POINT.FromLParam(message.LParam));
            // Sending only to other windows owned by this process stops the message from looping
            // back to its own target.
            if (windowUnderMouse != IntPtr.Zero && windowUnderMouse != message.HWnd && Control.FromHandle(windowUnderMouse) != null)
            {
                NativeMethods.SendMessage(windowUnderMouse, message.Msg, message.WParam, message.LParam);
                // True swallows the original message so the focused control does not scroll as
                // well.
                return true;
            }
        }

        return false;
    }

    private void TryToMatchDevExpressStyle()
    {
        // Sadly, there is no convenient way to pick up the default background color from the current
        // DevExpress skin or theme. As an alternative you just pick this color from the DevExpress Theme Designer.
        BackColor = STPanel.DefaultPanelColor;
    }
}
