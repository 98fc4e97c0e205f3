/*
 * Turns a command tree into DevExpress bar items for a menu. BuildMenu walks one level of the set
 * and hands nested sets to BuildBarSubItem, which calls BuildMenu again for their children, so the
 * whole tree is built depth first. Gallery and simple commands become buttons through the two
 * BuildBarButtonItem overloads. Simple commands and submenus borrow caption and glyph from a
 * ribbon item with the same command name when one exists. Each built item is attached to
 * barManager, and each button carries its command in Tag along with the shared click callback.
 */
using DevExpress.XtraBars;
using PlugInActions.Controllers;
using System;
using System.Collections.Generic;
using System.Linq;
using UIFramework.Ribbons.Command;

namespace EMConsole.ExpressionBuilder.Controllers
{
  public static class ConditionMenuBuilder
  {
    #region Methods

    public static BarItem[] BuildMenu(CommandSet menuItems, BarManager ribbonBarManager, BarManager barManager, ItemClickEventHandler itemClickCallback)
    {
      if (menuItems == null)
      {
        throw new ArgumentNullException("menuItems");
      }
      List<BarItem> Items = new List<BarItem>();

      foreach (CommandNode CommandNode in menuItems)
      {
        // Sets are tested first, so a CommandSet never reaches the button branches below.
        if (CommandNode is CommandSet)
        {
          Items.Add(BuildBarSubItem(CommandNode, ribbonBarManager, barManager, itemClickCallback));
        }
        else
        {
          GalleryCommand GalleryCommand = CommandNode as GalleryCommand;
          if ((GalleryCommand != null) && (!(CommandNode.Tag is IExpressionBuilder)))
          {
            Items.Add(BuildBarButtonItem(GalleryCommand, barManager, itemClickCallback));
          }
          else
          {
            SimpleCommand SimpleCommand = CommandNode as SimpleCommand;
            // A GalleryCommand tagged with an IExpressionBuilder falls through to here and fails
            // the GalleryCommand == null test, so it is skipped, as is any node of neither kind.
            if ((SimpleCommand != null) && (GalleryCommand == null))
            {
              Items.Add(BuildBarButtonItem(SimpleCommand, ribbonBarManager, barManager, itemClickCallback));
            }
          }
        }
      }
      return Items.ToArray();
    }

    #endregion Methods

    #region Others

    /// <summary>
    /// Gallery buttons take caption, enabled state and image only from the command itself; no
    /// ribbon lookup is made.
    /// </summary>
    static BarItem BuildBarButtonItem(GalleryCommand command, BarManager barManager, ItemClickEventHandler itemClickCallback)
    {
      var BarButtonItem = new BarButtonItem();
      try
      {
        BarButtonItem.Caption = command.Caption;
        BarButtonItem.Enabled = command.Enabled;
        BarButtonItem.Glyph = command.ItemImage;
        BarButtonItem.Tag = command;
        BarButtonItem.Manager = barManager;
        BarButtonItem.ItemClick += itemClickCallback;
        return BarButtonItem;
      }
      catch
      {
        // The partly built item is disposed before the exception is rethrown, so a failed build
        // leaves no orphaned bar item.
        BarButtonItem.Dispose();
        throw;
      }
    }

    static BarItem BuildBarButtonItem(SimpleCommand command, BarManager ribbonBarManager, BarManager barManager, ItemClickEventHandler itemClickCallback)
    {
      var BarButtonItem = new BarButtonItem();
      try
      {
        // Caption source in order: the matching ribbon item (which also supplies glyph and enabled
        // state), then the command's own non-empty caption, then the command name.
        BarItem RibbonItem = ribbonBarManager.Items[command.CommandName];
        if (RibbonItem != null)
        {
          BarButtonItem.Caption = RibbonItem.Caption;
          BarButtonItem.Glyph = RibbonItem.Glyph;
          BarButtonItem.Enabled = RibbonItem.Enabled;
        }
        else if (command.Caption.Length > 0)
        {
          BarButtonItem.Caption = command.Caption;
          BarButtonItem.Enabled = command.Enabled;
        }
        else
        {
          BarButtonItem.Caption = command.CommandName;
          BarButtonItem.Enabled = command.Enabled;
        }
        BarButtonItem.Tag = command;
        BarButtonItem.Manager = barManager;
        BarButtonItem.ItemClick += itemClickCallback;
        return BarButtonItem;
      }
      catch
      {
        BarButtonItem.Dispose();
        throw;
      }
    }

    /// <summary>
    /// The node is cast to CommandSet below; BuildMenu calls this only after its CommandSet test.
    /// The submenu itself gets no Tag or click handler, only its children do.
    /// </summary>
    static BarSubItem BuildBarSubItem(CommandNode node, BarManager ribbonBarManager, BarManager barManager, ItemClickEventHandler itemClickCallback)
    {
      var BarButtonItem = new BarSubItem();
      try
      {
        BarItem RibbonItem = ribbonBarManager.Items[node.CommandName];
        if (RibbonItem != null)
        {
          BarButtonItem.Caption = RibbonItem.Caption;
          BarButtonItem.Glyph = RibbonItem.Glyph;
          BarButtonItem.LargeGlyph = RibbonItem.LargeGlyph;
        }
        else if (node.Caption.Length > 0)
        {
          BarButtonItem.Caption = node.Caption;
        }
        else
        {
          BarButtonItem.Caption = node.CommandName;
        }

        BarButtonItem.Manager = barManager;

        BarButtonItem.AddItems(BuildMenu((CommandSet)node, ribbonBarManager, barManager, itemClickCallback));
        // A submenu is enabled only when at least one child item was built, so a set whose
        // children were all skipped shows disabled.
        BarButtonItem.Enabled = BarButtonItem.ItemLinks.Count > 0;
        return BarButtonItem;
      }
      catch
      {
        BarButtonItem.Dispose();
        throw;
      }
    } 
    #endregion Others
  }
}
