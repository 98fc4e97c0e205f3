/*
 * Disables a WinForms control or a DevExpress bar item while the instance lives, as in a using
 * block. Dispose puts back the control's captured text and enables whichever target was given.
 */
using DevExpress.XtraBars;
using System;
using System.Windows.Forms;
using MELRERO.Core;

namespace MELRERO.UI.UserControls
{
  public sealed class Disable : IDisposable
  {
    readonly Control _control;
    readonly BarItem _item;
    readonly string _originalText;

    public Disable(Control control)
    {
      Argument.NotNull(control, "control");

      _control = control;
      // The text is captured before any swap so that Dispose can restore it.
      _originalText = control.Text;
      control.Enabled = false;
    }

    public Disable(Control control, string disabledText)
    {
      Argument.NotNull(control, "control");

      _control = control;
      _originalText = control.Text;
      control.Text = disabledText;
      control.Enabled = false;
    }

    public Disable(BarItem item)
    {
      Argument.NotNull(item, "item");

      _item = item;
      item.Enabled = false;
    }

    public void Dispose()
    {
      // Each constructor sets only one of the two targets, so Dispose acts on whichever one is
      // non-null.
      if (_control != null)
      {
        _control.Text = _originalText;
        _control.Enabled = true;
      }
      if (_item != null)
      {
        _item.Enabled = true;
      }
    }
  }
}
