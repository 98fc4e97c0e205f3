using System;
using System.Collections.Generic;
using DevExpress.XtraBars;
using MELRERO.Data.Protect;
using MELRERO.Data.Protect.ServicePacks;

namespace MELRERO.Protect.Forms {
  /// <summary>
  ///   Encapulates the logic for dynamically populating a drop down menu with user entities such as files and server scripts
  /// </summary>
  internal static class MenuBuilder {
    /// <summary>
    ///   Dynamically build a menu with appropriately named drop down items based on the collection of UserEntity objects passed.
    ///   In addition, tag each toolstrip item with the appropriate UserEntity object to later reference when the item is clicked
    /// </summary>
    /// <param name="itemsToDisplay"> The collection of user entity objects to build our menu with. </param>
    /// <param name="bm"> The bar manager that will be responsible for the new menus that are built. </param>
    /// <param name="root">
    ///   The root menu item in the multidocument interface that houses our new drop downs which will house the appropriate user
    ///   entities
    /// </param>
    /// <param name="menuItemClick">
    ///   Event handler of each item should be set to this event. Cannot be a generic method since the
    ///   parameter toStrip.ItemClicked is a non-generic parameter. Also, an anonymous function cannot be declared to handle
    ///   the ItemClicked event since its type is System.EventArgs.
    /// </param>
    internal static void BuildDynamicDropDown(IReadOnlyCollection<InstallableServicePack> itemsToDisplay, BarManager bm,
      BarSubItem root, ItemClickEventHandler menuItemClick) {
      // Both bm and root are dereferenced below, but menuItemClick is not checked; a null handler
      // is simply attached and detached as a no-op.
      MELRERO.Core.Argument.NotNull(itemsToDisplay, "itemsToDisplay");
      MELRERO.Core.Argument.NotNull(bm, "bm");
      MELRERO.Core.Argument.NotNull(root, "root");

      // BeginUpdate is paired with EndUpdate at the end, but there is no finally, so an exception
      // while building items leaves the bar manager in update mode.
      bm.BeginUpdate();
      if (root.ItemLinks.Count > 0) {
        // Links are removed from the last index down so that RemoveAt does not shift the indexes
        // still to be visited.
        for (var i = root.ItemLinks.Count - 1; i >= 0; i--) {
          var link = root.ItemLinks[i];

          // The handler is detached before the link is disposed so that a rebuilt menu never holds
          // a second subscription from the earlier build.
          link.Item.ItemClick -= menuItemClick;
          root.ItemLinks.RemoveAt(i);
          link.Dispose();
        }
      }

      // Now build a menu item for each user entity and save in an array
      var items = new BarItem[itemsToDisplay.Count];
      var position = 0;
      foreach (var entity in itemsToDisplay) {
        BarButtonItem barItem = null;
        try {
          // Ampersands are escaped so a name like "A&B" shows literally instead of turning the
          // next character into a mnemonic.
          var itemDescrip = entity.Name.EscapeAmpersand();
          barItem = new BarButtonItem(bm, itemDescrip);
          barItem.Name = itemDescrip;
          barItem.ItemClick += menuItemClick;
          // The tag carries the entity so the shared click handler can tell which item was chosen.
          barItem.Tag = entity;
          barItem.Enabled = root.Enabled;
          items[position] = barItem;
          position++;
        } catch (Exception) {
          // Only the item that failed mid-setup is disposed here; items already stored in the
          // array have not yet been added to root.
          barItem?.Dispose();
          throw;
        }
      }

      // An empty collection leaves root with no links at all.
      if (items.Length > 0) {
        root.AddItems(items);
        items[0].Enabled = root.Enabled;
      }

      bm.EndUpdate();
    }

    /// <summary>
    ///   Dynamically build a menu with appropriately named drop down items based on the collection of UserEntity objects passed.
    ///   In addition, tag each toolstrip item with the appropriate UserEntity object to later reference when the item is clicked
    /// </summary>
    /// <typeparam name="TUserEntity"> Type of the entity used to build the drop down. </typeparam>
    /// <param name="itemsToDisplay"> The collection of user entity objects to build our menu with. </param>
    /// <param name="bm"> The bar manager that will be responsible for the new menus that are built. </param>
    /// <param name="root">
    ///   The root menu item in the multidocument interface that houses our new drop downs which will house the appropriate user
    ///   entities
    /// </param>
    /// <param name="menuItemClick">
    ///   Event handler of each item should be set to this event. Cannot be a generic method since the
    ///   parameter toStrip.ItemClicked is a non-generic parameter. Also, an anonymous function cannot be declared to handle
    ///   the ItemClicked event since its type is System.EventArgs.
    /// </param>
    internal static void BuildDynamicDropDown<TUserEntity>(IReadOnlyCollection<TUserEntity> itemsToDisplay, BarManager bm,
      BarSubItem root, ItemClickEventHandler menuItemClick)
      where TUserEntity : IUserCreated, INamedEntity {
      // An invariantCount of zero clears every link, which is the same as the non-generic
      // overload.
      BuildDynamicDropDown(itemsToDisplay, bm, root, menuItemClick, 0);
    }

    /// <summary>
    ///   Dynamically build a menu with appropriately named drop down items based on the collection of UserEntity objects passed.
    ///   In addition, tag each toolstrip item with the appropriate UserEntity object to later reference when the item is
    ///   clicked.
    /// </summary>
    internal static void BuildDynamicDropDown<TUserEntity>(this IReadOnlyCollection<TUserEntity> itemsToDisplay, BarManager bm,
      BarSubItem root, ItemClickEventHandler menuItemClick, int invariantCount)
      where TUserEntity : IUserCreated, INamedEntity {
      MELRERO.Core.Argument.NotNull(itemsToDisplay, "itemsToDisplay");
      MELRERO.Core.Argument.NotNull(bm, "bm");
      MELRERO.Core.Argument.NotNull(root, "root");
      bm.BeginUpdate();
      // The first invariantCount links are fixed entries that survive every rebuild; only the
      // links after them are removed. For example, with 2 fixed links and 5 links in all, indexes
      // 4, 3 and 2 are removed.
      if (root.ItemLinks.Count > invariantCount) {
        for (var i = root.ItemLinks.Count - 1; i > invariantCount - 1; i--) {
          var link = root.ItemLinks[i];

          link.Item.ItemClick -= menuItemClick;
          root.ItemLinks.RemoveAt(i);
          link.Dispose();
        }
      }

      // Now build a menu item for each user entity and save in an array
      var items = new BarItem[itemsToDisplay.Count];
      var position = 0;
      foreach (var entity in itemsToDisplay) {
        BarButtonItem barItem = null;
        try {
          var itemDescrip = entity.Name.EscapeAmpersand();
          barItem = new BarButtonItem(bm, itemDescrip);
          barItem.Name = itemDescrip;
          barItem.ItemClick += menuItemClick;
          barItem.Tag = entity;
          barItem.Enabled = root.Enabled;
          items[position] = barItem;
          position++;
        } catch (Exception) {
          barItem?.Dispose();
          throw;
        }
      }

      if (items.Length > 0) {
        root.AddItems(items);
        items[0].Enabled = root.Enabled;
        // This check always holds once items.Length is above zero, because the array is sized from
        // the same count.
        if (itemsToDisplay.Count > 0) {
          // The first dynamic link starts a group, which places a separator between the fixed
          // entries and the user items.
          root.ItemLinks[invariantCount].BeginGroup = true;
        }
      }

      bm.EndUpdate();
    }
  } // End class MenuBuilder
} // End namespace MELRERO.Protect.Forms
