/*
 * Paints the images beside an expression node in the tree list and marks the event handled so
 * default image drawing is skipped. The record's glyph goes in the state area. DrawOrIcon or
 * DrawAndIcon then puts a connector icon in the select area, chosen by the node's place among its
 * siblings.
 */
using EMConsole.ExpressionBuilder.View;
using System.Drawing;
using DevExpress.XtraTreeList;

namespace EMConsole.ExpressionBuilder.Controllers
{
  internal static class CustomDrawNodeImageController
  {
    #region Methods

    public static void TreeListCustomDrawNodeImages(ExpressionBuilderView view, CustomDrawNodeImagesEventArgs e)
    {
      // Nodes with no expression record return before Handled is set, which leaves them to default
      // drawing.
      Expression Expression = view.GetDataRecordFromNode(e.Node);
      if (Expression == null)
      {
        return;
      }

      Image Glyph = null;
      try
      {
        // A disabled expression shows its disabled image, or its normal image when it has no
        // disabled image.
        Glyph = Expression.Enabled ? Expression.ItemImage : Expression.DisableItemImage;
        if (Glyph == null && !Expression.Enabled && Expression.ItemImage != null)
        {
          Glyph = Expression.ItemImage;
        }

        if (Glyph != null)
        {
          e.Graphics.DrawImageUnscaled(Glyph, e.StateRect);
        }
      }
      finally
      {
        // Whatever image the property returned is disposed once drawing is done.
        if (Glyph != null)
        {
          Glyph.Dispose();
        }
      }

      DrawOrIcon(e);
      DrawAndIcon(e);
      
      e.Handled = true;
    }

    #endregion Methods

    #region Others

    /// <summary>
    /// AND goes on a node with a parent and no previous sibling, meaning the first child. This
    /// excludes the OR case, which needs a previous sibling, so a node gets at most one icon.
    /// </summary>
    static void DrawAndIcon(CustomDrawNodeImagesEventArgs e)
    {
      // Draw AND Icon
      if (e.Node.ParentNode != null && e.Node.PrevNode == null)
      {
        using (Bitmap AndIcon = ExpressionBuilder.and_plain1)
        {
          if (null != AndIcon)
          {
            e.Graphics.DrawImageUnscaled(AndIcon, e.SelectRect);
          }
        }
      }
    }

    /// <summary>
    /// Example: with children A, B and C all leaves, A gets AND and B and C get OR. If B had
    /// children, C would get no icon.
    /// </summary>
    static void DrawOrIcon(CustomDrawNodeImagesEventArgs e)
    {
      // Draw OR Icon
      if (e.Node.PrevNode != null && !HasPreviousNodeChildren(e))
      {
        using (Bitmap OrIcon = ExpressionBuilder.or_plain1)
        {
          if (null != OrIcon)
          {
            e.Graphics.DrawImageUnscaled(OrIcon, e.SelectRect);
          }
        }
      }
    }

    static bool HasPreviousNodeChildren(CustomDrawNodeImagesEventArgs e)
    {
      return e.Node.PrevNode != null && e.Node.PrevNode.HasChildren;
    }

    #endregion Others
  }
}
