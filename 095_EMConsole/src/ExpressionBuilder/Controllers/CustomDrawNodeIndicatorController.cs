/*
 * Draws a bracket in the indicator column that joins a run of sibling leaf nodes, using the static
 * _StartOrIndicator flag carried from one draw event to the next. A leaf with a next sibling opens
 * the run with the start angle and later such leaves get a line. The next node that doesn't
 * qualify gets the end angle and clears the flag. The result depends on rows being drawn top to
 * bottom, and the flag is shared by every tree list using this handler.
 */
using DevExpress.Skins;
using DevExpress.XtraTreeList;
using System.Drawing;
using EMConsole.ExpressionBuilder.Controllers;
using DevExpress.XtraTreeList.Nodes;

namespace EMConsole.ExpressionBuilder.Controllers
{
  internal static class CustomDrawNodeIndicatorController
  {
    #region Others

    static bool _StartOrIndicator;

    public static void TreeListCustomDrawNodeIndicator(object sender, CustomDrawNodeIndicatorEventArgs e)
    {
      var Tree = sender as TreeList;
      if (Tree == null)
      {
        return;
      }

      // The cell is first cleared with the skin's window colour, so rows outside a run show blank.
      ResetCellBackgroundColour(Tree, e.Bounds, e.Graphics);
      // Example: for leaf siblings A, B and C, A sets the flag and draws the start angle, B draws
      // a line, and C has no NextNode, so it draws the end angle and resets the flag.
      if (!_StartOrIndicator && e.Node.NextNode != null && !e.Node.HasChildren)
      {
        _StartOrIndicator = true;

        using (Bitmap Angle = ExpressionBuilder.startangle1)
        {
          if (null != Angle)
          {
            e.Graphics.DrawImage(Angle, e.Bounds.Left, e.Bounds.Top, e.Bounds.Width, e.Bounds.Height);
          }
        }
      }
      else if (_StartOrIndicator && e.Node.NextNode != null && !e.Node.HasChildren)
      {
        using (Bitmap Line = ExpressionBuilder.line1)
        {
          if (null != Line)
          {
            e.Graphics.DrawImage(Line, e.Bounds.Left, e.Bounds.Top, e.Bounds.Width, e.Bounds.Height);
          }
        }
      }
      else if (_StartOrIndicator)
      {
        _StartOrIndicator = false;

        using (Bitmap Angle = ExpressionBuilder.endangle1)
        {
          if (null != Angle)
          {
            e.Graphics.DrawImage(Angle, e.Bounds.Left, e.Bounds.Top, e.Bounds.Width, e.Bounds.Height);
          }
        }
      }

      // Index -1 and Handled = true keep the default indicator from painting over this drawing.
      e.ImageIndex = -1;
        e.Handled = true;
    }

    private static void ResetCellBackgroundColour(TreeList treeList, Rectangle rect, Graphics graphics)
    {
      using (SolidBrush Brush = new SolidBrush(CommonSkins.GetSkin(treeList.LookAndFeel.ActiveLookAndFeel).TranslateColor(SystemColors.Window)))
      {
        graphics.FillRectangle(Brush, rect);
      }
    }

    #endregion Others
  }
}
