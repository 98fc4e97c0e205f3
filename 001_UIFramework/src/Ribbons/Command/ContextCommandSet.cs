/*
 * Builds a DevExpress popup menu from this command set each time Show is called, and removes what
 * it created when that menu closes. The build is recursive: commands become buttons, check
 * commands become check buttons, nested sets become submenus and separators become group breaks.
 * Show then hooks the close, before-popup and popup events and opens the menu at a point given in
 * the control's coordinates. Every item and nested menu created during a build is listed under its
 * root menu, and menu_CloseUp removes those items from the manager and disposes the menus. The
 * static _currentMenu lets HidePopup close the latest menu.
 */
namespace UIFramework.Ribbons.Command
{
    using DevExpress.XtraBars;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using UIFramework.Interfaces;

    public class ContextCommandSet : SimpleCommandSet
    {
        /// <summary>
        /// Static, so it tracks the most recently shown menu across all instances; it is cleared
        /// when a menu closes and by HidePopup.
        /// </summary>
        private static PopupMenu _currentMenu;
        /// <summary>
        /// Maps each root menu to every item and popup created while building it, so menu_CloseUp
        /// undoes exactly that build.
        /// </summary>
        private readonly Dictionary<PopupMenu, List<object>> m_menuItemsToClean = new Dictionary<PopupMenu, List<object>>();

        public ContextCommandSet(string commandName) : base(commandName)
        {
        }

        public ContextCommandSet(string commandName, bool enabled) : base(commandName, enabled)
        {
        }

        public ContextCommandSet(string commandName, bool enabled, object tag) : base(commandName, enabled, tag)
        {
        }

        public event EventHandler<CancelEventArgs> MenuBeforePopup;

        public event EventHandler<EventArgs> MenuClose;

        public event EventHandler<EventArgs> MenuPopup;

        public event EventHandler<EventArgs> SubMenuPopup;

        /// <summary>
        /// When set, this manager is used for every menu instead of a site lookup, and commands
        /// whose names already exist in it get fresh copies instead of the shared item.
        /// </summary>
        public static BarManager BarManager { get; set; }

        private static void AddBarItemForClean(BarItem bi, List<object> itemsToClean, string baseName)
        {
            // A unique suffix keeps generated names from clashing with real items or earlier
            // builds, e.g. "Open_Popup_" followed by a new GUID.
            bi.Name = baseName + "_Popup_" + Guid.NewGuid().ToString();
            itemsToClean.Add(bi);
        }

        private PopupMenu BuildMenu(Control control)
        {
            return this.BuildMenu(this, control);
        }

        private PopupMenu BuildMenu(CommandSet commandSet, Control control)
        {
            List<object> itemsToClean = new List<object>();
            PopupMenu menu = this.BuildMenuRecursive(commandSet, control, itemsToClean);
            // Each build makes a new root PopupMenu, so the key is always new. When no manager was
            // found the menu is null, and Add throws ArgumentNullException.
            this.m_menuItemsToClean.Add(menu, itemsToClean);
            menu.CloseUp += new EventHandler(this.menu_CloseUp);
            return menu;
        }

        private PopupMenu BuildMenuRecursive(CommandSet commandSet, Control control, List<object> itemsToClean)
        {
            BarItem bi;
            // Looked up again at every level, so nested menus get the same manager as the root.
            BarManager manager = this.FindBarManager(control);
            if (manager == null)
            {
                return null;
            }
            PopupMenu menu = new PopupMenu(manager);
            // Nested menus are listed too, so they are disposed on close even though only their
            // items are moved into a submenu.
            itemsToClean.Add(menu);
            // True means no separator is waiting. A CommandSeparator sets it false, and the next
            // item added gets BeginGroup and resets it. For A, separator, separator, B, only B
            // starts a group; a trailing separator draws nothing.
            bool noSeparatorPending = true;
            foreach (CommandNode node in commandSet)
            {
                Command c = node as Command;
                if (c != null)
                {
                    // Three cases: no item with this name gets a new button built from the node;
                    // an existing item is used directly when no static BarManager is set;
                    // otherwise the existing item's caption and glyphs are copied into a throwaway
                    // button.
                    BarItem existingItem = menu.Manager.Items[node.CommandName];
                    if (existingItem == null)
                    {
                        bi = new BarButtonItem();
                        AddBarItemForClean(bi, itemsToClean, node.CommandName);
                        // An empty caption falls back to the command name.
                        if (node.Caption.Length > 0)
                        {
                            bi.Caption = node.Caption;
                        }
                        else
                        {
                            bi.Caption = node.CommandName;
                        }
                        bi.Glyph = node.Glyph;
                        bi.LargeGlyph = node.LargeGlyph;
                        GalleryCommand galleryCommand = node as GalleryCommand;
                        if (galleryCommand != null)
                        {
                            bi.Glyph = galleryCommand.ItemImage;
                            base.Tag = galleryCommand.Tag;
                        }
                        // c is declared inside the loop, so each delegate captures its own command
                        // rather than the last one.
                        bi.ItemClick += delegate (object source, ItemClickEventArgs e) {
                            c.Execute(source, e);
                        };
                    }
                    else if (BarManager == null)
                    {
                        // The shared item gets no click handler here and is not listed for
                        // cleanup, so it survives the menu's close. The Enabled assignment below
                        // changes it for every place that shows it.
                        bi = existingItem;
                    }
                    else
                    {
                        bi = new BarButtonItem();
                        AddBarItemForClean(bi, itemsToClean, node.CommandName);
                        bi.Caption = existingItem.Caption;
                        bi.Glyph = existingItem.Glyph;
                        bi.LargeGlyph = existingItem.LargeGlyph;
                        bi.ItemClick += delegate (object source, ItemClickEventArgs e) {
                            c.Execute(source, e);
                        };
                    }
                    bi.Enabled = node.Enabled;
                    BarItemLink link = menu.AddItem(bi);
                    if (!noSeparatorPending)
                    {
                        link.BeginGroup = true;
                        noSeparatorPending = true;
                    }
                    CheckCommand cc = node as CheckCommand;
                    if (cc != null)
                    {
                        BarButtonItem bbi = (BarButtonItem) bi;
                        bbi.ButtonStyle = BarButtonStyle.Check;
                        // Removing before adding keeps a reused item from collecting one OnClicked
                        // handler per build.
                        bbi.ItemClick -= new ItemClickEventHandler(cc.OnClicked);
                        bbi.ItemClick += new ItemClickEventHandler(cc.OnClicked);
                        bbi.Down = cc.Checked;
                        // Binds the command to this item so that later Checked changes update the
                        // button.
                        cc.BarItem = bi;
                        cc.BarItemLink = link;
                    }
                    continue;
                }
                CommandSet childSet = node as CommandSet;
                if (childSet != null)
                {
                    BarItem existingSubItem = menu.Manager.Items[node.CommandName];
                    // A new submenu is always created, even when an item with this name exists;
                    // the existing item only supplies caption and glyphs.
                    BarSubItem subItem = new BarSubItem();
                    AddBarItemForClean(subItem, itemsToClean, node.CommandName);
                    if (existingSubItem == null)
                    {
                        if (node.Caption.Length > 0)
                        {
                            subItem.Caption = node.Caption;
                        }
                        else
                        {
                            subItem.Caption = node.CommandName;
                        }
                        subItem.Glyph = node.Glyph;
                        subItem.LargeGlyph = node.LargeGlyph;
                    }
                    else
                    {
                        subItem.Caption = existingSubItem.Caption;
                        subItem.LargeGlyph = existingSubItem.LargeGlyph;
                        subItem.Glyph = existingSubItem.Glyph;
                        subItem.LargeGlyphDisabled = existingSubItem.LargeGlyphDisabled;
                        subItem.GlyphDisabled = existingSubItem.GlyphDisabled;
                    }
                    // The nested set is built as its own PopupMenu, and its items are moved into
                    // this submenu; that nested menu was listed for disposal during its build.
                    foreach (BarItemLink childLink in this.BuildMenuRecursive(childSet, control, itemsToClean).ItemLinks)
                    {
                        subItem.AddItem(childLink.Item);
                    }
                    // A submenu with no items is disabled, e.g. a nested set holding only
                    // separators.
                    subItem.Enabled = node.Enabled && (subItem.ItemLinks.Count != 0);
                    BarItemLink subItemLink = menu.AddItem(subItem);
                    if (!noSeparatorPending)
                    {
                        subItemLink.BeginGroup = true;
                        noSeparatorPending = true;
                    }
                    subItem.Popup += new EventHandler(this.FireSubMenuPopup);
                    continue;
                }
                // Separators only mark a pending group break; other node types are skipped.
                if (node is CommandSeparator)
                {
                    noSeparatorPending = false;
                }
            }
            return menu;
        }

        /// <summary>
        /// The static BarManager takes precedence; otherwise the manager comes from the
        /// IRibbonController service of the first site found up the parent chain, and it is null
        /// when no control in the chain has a site.
        /// </summary>
        protected BarManager FindBarManager(Control control)
        {
            if (BarManager != null)
            {
                return BarManager;
            }
            BarManager manager = null;
            ISite site = this.FindSite(control);
            if (site != null)
            {
                manager = (site.GetService(typeof(IRibbonController)) as IRibbonController).BarManager;
            }
            return manager;
        }

        /// <summary>
        /// Walks up the parent chain to the first control with a Container; returns null at the
        /// top.
        /// </summary>
        protected IContainer FindContainer(Control control)
        {
            if (control == null)
            {
                throw new ArgumentNullException("control");
            }
            if (control.Container != null)
            {
                return control.Container;
            }
            if (control.Parent != null)
            {
                return this.FindContainer(control.Parent);
            }
            return null;
        }

        /// <summary>
        /// Walks up the parent chain the same way to the first control with a Site.
        /// </summary>
        protected ISite FindSite(Control control)
        {
            if (control == null)
            {
                throw new ArgumentNullException("control");
            }
            if (control.Site != null)
            {
                return control.Site;
            }
            if (control.Parent != null)
            {
                return this.FindSite(control.Parent);
            }
            return null;
        }

        protected void FireMenuBeforePopup(object sender, CancelEventArgs e)
        {
            EventHandler<CancelEventArgs> menuBeforePopup = this.MenuBeforePopup;
            if (menuBeforePopup != null)
            {
                menuBeforePopup(sender, e);
            }
        }

        protected void FireMenuClose(object sender, EventArgs e)
        {
            // Cleared before listeners run, so HidePopup does not act on a menu that has already
            // closed.
            _currentMenu = null;
            EventHandler<EventArgs> menuClose = this.MenuClose;
            if (menuClose != null)
            {
                menuClose(sender, e);
            }
        }

        protected void FireMenuPopup(object sender, EventArgs e)
        {
            EventHandler<EventArgs> menuPopup = this.MenuPopup;
            if (menuPopup != null)
            {
                menuPopup(sender, e);
            }
        }

        protected void FireSubMenuPopup(object sender, EventArgs e)
        {
            EventHandler<EventArgs> subMenuPopup = this.SubMenuPopup;
            if (subMenuPopup != null)
            {
                subMenuPopup(sender, e);
            }
        }

        /// <summary>
        /// Hides whichever menu was shown last by any instance; does nothing if it has already
        /// closed.
        /// </summary>
        public static void HidePopup()
        {
            if (_currentMenu != null)
            {
                _currentMenu.HidePopup();
                _currentMenu = null;
            }
        }

        private void menu_CloseUp(object sender, EventArgs e)
        {
            PopupMenu menu = (PopupMenu) sender;
            BarManager manager = menu.Manager;
            // Items are removed from the manager and popups disposed; reused shared items were
            // never listed, so they stay.
            foreach (object createdObject in this.m_menuItemsToClean[menu])
            {
                BarItem item = createdObject as BarItem;
                if (item != null)
                {
                    manager.Items.Remove(item);
                    continue;
                }
                PopupMenu popup = createdObject as PopupMenu;
                if (popup != null)
                {
                    popup.Dispose();
                }
            }
            this.m_menuItemsToClean.Remove(menu);
        }

        public void Show(Control control, Point point)
        {
            if (control == null)
            {
                throw new ArgumentNullException("control");
            }
            // Builds a fresh menu on every call, so command state, captions and enabled flags are
            // read at show time.
            PopupMenu menu = this.BuildMenu(control);
            menu.CloseUp += new EventHandler(this.FireMenuClose);
            menu.BeforePopup += new CancelEventHandler(this.FireMenuBeforePopup);
            menu.Popup += new EventHandler(this.FireMenuPopup);
            _currentMenu = menu;
            // The point is relative to the control; PointToScreen converts it, e.g. (10, 20) on a
            // control whose client origin is at screen (300, 400) opens at (310, 420).
            menu.ShowPopup(control.PointToScreen(point));
        }
    }
}
