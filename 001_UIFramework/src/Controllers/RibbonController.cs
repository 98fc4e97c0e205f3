using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using UIFramework.Interfaces;
using UIFramework.Ribbons.Command;

namespace UIFramework.Controllers
{
    /// <summary>
    /// Base class that binds CommandNode trees to ribbon BarItems by name and controls ribbon page,
    /// category and group visibility.
    /// </summary>
    public abstract class RibbonController : IRibbonController
    {
        /// <summary>
        /// Event raised when Ribbon Application Button is double clicked
        /// </summary>
        public event EventHandler ApplicationButtonDoubleClickEventHanlder
        {
            // Reads ribbonManager, so subscribing before Init throws a NullReferenceException.
            add { ribbonManager.RibbonControl.ApplicationButtonDoubleClick += value; }
            remove { ribbonManager.RibbonControl.ApplicationButtonDoubleClick -= value; }
        }

        /// <summary>
        /// Gets the manager that supplies the ribbon control and status bar.
        /// </summary>
        protected abstract IRibbonManager RibbonManager { get; }

        #region IRibbonController Members
        private IRibbonManager ribbonManager;

        /// <summary>
        /// Each Wire keeps one command-to-button binding alive until DisconnectHandlers disposes
        /// it.
        /// </summary>
        internal List<Wire> eventWires = new List<Wire>();

        /// <summary>
        /// Initializes the Ribbon with ribbonHost
        /// </summary>
        /// <param name="ribbonHost">Host that receives the ribbon control and status bar</param>
        public void Init(IRibbonHost ribbonHost)
        {
            // Caches the abstract RibbonManager once; every other member depends on Init having
            // run first.
            ribbonManager = RibbonManager;
            InitRibbons(ribbonHost);
        }

        /// <summary>
        /// Returns a ribbon control based on it's name
        /// </summary>
        /// <param name="name">Name of Ribbon control that we want to get</param>
        /// <returns>Component with name = name else null</returns>
        public System.ComponentModel.Component GetControl(string name)
        {
            return FindControl(name, ribbonManager.RibbonControl.Items);
        }

        /// <summary>
        /// Enumerates the controls
        /// </summary>
        /// <returns>IEnumerable of Components</returns>
        public System.Collections.Generic.IEnumerable<System.ComponentModel.Component> Controls()
        {
            foreach (Component control in ribbonManager.RibbonControl.Items)
            {
                if (control is BarItem)
                    yield return control;
            }
        }

        /// <summary>
        /// Returns the active barmanager for ribbon bars
        /// </summary>
        public BarManager BarManager
        {
            get { return ribbonManager.RibbonControl.Manager; }
        }

        /// <summary>
        /// Shows the passed in Ribbon Pages
        /// </summary>
        /// <param name="pageName"></param>
        public void ShowPage(string pageName)
        {
            List<string> pageNames = new List<string>();
            pageNames.Add(pageName);

            Show(pageNames);
        }

        /// <summary>
        /// Performs a button click if the button exists and if it's enabled
        /// </summary>
        /// <param name="commandName">the name/commandName of the bar button</param>
        /// <returns>Returns TRUE if the button is found and is not disabled. Performs the click only on that case</returns>
        public bool ClickIfEnabled(string commandName)
        {
            BarItem barButton = FindButton(commandName);
            if (barButton != null && barButton.Enabled)
            {
                barButton.PerformClick();
                return true;
            }
            return false;
        }

        /// <summary>
        /// Hides the passed in Ribbon Pages
        /// </summary>
        /// <param name="pageName"></param>
        public void HidePage(string pageName)
        {
            List<string> pageNames = new List<string>();
            pageNames.Add(pageName);

            Hide(pageNames);
        }

        /// <summary>
        /// Shows the passed in Ribbon Groups
        /// </summary>
        /// <param name="groupName"></param>
        public void ShowGroup(string groupName)
        {
            SetRibbonGroupVisible(groupName, true);
        }

        /// <summary>
        /// Hides the passed in Ribbon Groups
        /// </summary>
        /// <param name="groupName"></param>
        public void HideGroup(string groupName)
        {
            SetRibbonGroupVisible(groupName, false);
        }

        /// <summary>
        /// Wires up the command set to the ribbon controls.
        /// This method will search for existing command instances and bind them accordingly
        /// </summary>
        /// <param name="menuHandlers">Command Set that may be refered by the Ribbon Control</param>
        public void ConnectHandlersToRibbon(IMenuHandler menuHandlers)
        {
            if (menuHandlers == null)
                throw new ArgumentNullException("menuHandlers");

            // Pages are shown before commands are wired, and the active page is selected last,
            // after it is visible.
            Show(menuHandlers.Ribbons);
            WireCommands(menuHandlers.MenuHandlers);

            // Throws when ActiveRibbonPage is null; an empty string leaves the selected page
            // unchanged.
            if (menuHandlers.ActiveRibbonPage.Length > 0)
                SetCurrentPage(menuHandlers.ActiveRibbonPage);
        }

        /// <summary>
        /// Utility method to disconnect all the control handlers to prevent memory leaks
        /// </summary>
        /// <param name="menuHandlers"></param>
        public void DisconnectHandlers(IMenuHandler menuHandlers)
        {
            if (menuHandlers == null)
                throw new ArgumentNullException("menuHandlers");

            Hide(menuHandlers.Ribbons);
            UnwireCommands(menuHandlers.MenuHandlers);
        }

        /// <summary>
        /// returns a ribbon page by name
        /// </summary>
        /// <param name="pageName"></param>
        /// <returns></returns>
        public RibbonPage GetRibbonPage(string pageName)
        {
            foreach (RibbonPage page in ribbonManager.RibbonControl.Pages)
            {
                if (page.Name == pageName)
                    return page;
            }
            return null;
        }

        /// <summary>
        /// Returns the Ribbon Quick Access Toolbar
        /// </summary>
        public RibbonQuickAccessToolbar QuickAccessToolbar
        {
            get { return ribbonManager.RibbonControl.Toolbar; }
        }

        /// <summary>
        /// Returns the Ribbon Control
        /// </summary>
        public RibbonControl Ribbon
        {
            get { return ribbonManager.RibbonControl; }
        }


        private BarItem FindButton(string name)
        {
            // Returns the first item whose Name matches; any later items with the same name are
            // never wired.
            foreach (BarItem item in ribbonManager.RibbonControl.Items)
            {
                if (item.Name == name)
                    return item;
            }
            return null;
        }

        #endregion IRibbonController Members
        
        private static Component FindControl(string name, RibbonBarItems collection)
        {
            foreach (Component control in collection)
            {
                Control actualControl = control as Control;
                // Throws if a matching control has a null Name.
                if (actualControl != null && actualControl.Name.Equals(name))
                {
                    return control;
                }
                BarItem actualItem = control as BarItem;
                if (actualItem != null && actualItem.Name.Equals(name))
                {
                    return control;
                }
            }
            return null;
        }

        private static RibbonPage FindPage(string name, RibbonPageCollection pages)
        {
            foreach (RibbonPage page in pages)
            {
                if (page.Name == name)
                    return page;
            }
            return null;
        }

        /// <summary>
        /// Makes the page's category visible first, because a page inside a hidden category cannot
        /// be selected.
        /// </summary>
        private void SetCurrentPage(string pageName)
        {
            SetRibbonPageVisible(pageName, true);

            // Pages inside categories are searched before the ribbon's own Pages collection.
            foreach (RibbonPageCategory category in ribbonManager.RibbonControl.PageCategories)
            {
                RibbonPage ribbonPage = FindPage(pageName, category.Pages);
                if (ribbonPage != null)
                {
                    ribbonManager.RibbonControl.SelectedPage = ribbonPage;
                    return;
                }
            }

            RibbonPage page = FindPage(pageName, ribbonManager.RibbonControl.Pages);
            if (page != null) ribbonManager.RibbonControl.SelectedPage = page;
        }

        private void UnwireCommands(UIFramework.Ribbons.Command.CommandSet commandSet)
        {
            if (commandSet != null)
            {
                foreach (CommandNode node in commandSet)
                {
                    // if we were able to read a CommandSet that means that the CommandNode is also a direct descendent of CommandSet
                    CommandSet subSet = node as CommandSet;
                    // Child sets are unwired before the node itself, so nested wires are removed
                    // too.
                    if (subSet != null)
                        UnwireCommands(subSet);

                    // Matches are collected first because removing from eventWires while
                    // enumerating it would throw.
                    List<Wire> removableWires = new List<Wire>();
                    foreach (Wire wire in eventWires)
                    {
                        if (wire.Command.Equals(node))
                           removableWires.Add(wire);
                    }
                    foreach (Wire removableWire in removableWires)
                    {
                        eventWires.Remove(removableWire);
                        removableWire.Dispose();
                    }
                }
            }
        }

        // Traverses the command tree and setup commands for commands in the menu
        private void WireCommands(UIFramework.Ribbons.Command.CommandSet commandSet)
        {
            if (commandSet != null)
            {
                foreach (CommandNode node in commandSet)
                {
                    BarItem button = FindButton(node.CommandName);
                    if (button != null)
                    {
                        // The nested set is only walked when its own button exists; a button-less
                        // set is walked in the else branch.
                        eventWires.Add(new Wire(node, button));

                        // if we were able to read a CommandSet that means that the CommandNode is also a direct descendent of CommandSet
                        UIFramework.Ribbons.Command.SimpleCommandSet commandSetToProcess = node as UIFramework.Ribbons.Command.SimpleCommandSet;
                        if (commandSetToProcess != null)
                            WireCommands(commandSetToProcess);
                    }
                    else
                    {
                        // if we were able to read a CommandSet that means that the CommandNode is also a direct descendent of CommandSet
                        UIFramework.Ribbons.Command.CommandSet commandSetToProcess = node as UIFramework.Ribbons.Command.CommandSet;
                        // Dynamic sets are skipped here because their items are built each time
                        // the menu opens.
                        if (commandSetToProcess != null && !(commandSetToProcess is UIFramework.Ribbons.Command.DynamicCommandSet))
                            WireCommands(commandSetToProcess);                        
                    }                    
                }
            }
        }

        private void InitRibbons(IRibbonHost host)
        {
            host.AddRibbonControl(ribbonManager.RibbonControl);
            foreach (BarItem o in ribbonManager.RibbonControl.Items)
            {
                // Every item starts disabled; a Wire enables it from its command's Enabled state.
                o.Enabled = false;
            }
            host.RibbonStatusBar = ribbonManager.StatusBar;
            HideAllRibbons();
        }

        private void HideAllRibbons()
        {
            foreach (RibbonPage o in ribbonManager.RibbonControl.Pages)
                o.Visible = false;
            foreach (RibbonPageCategory o in ribbonManager.RibbonControl.PageCategories)
                o.Visible = false;
        }

        /// <summary>
        /// Shows the named category, or the category or page holding the named page
        /// </summary>
        /// <param name="name">Category category to make visible</param>
        /// <returns>True if name was good else false</returns>
        public bool ShowCategory(string name)
        {
            return SetRibbonPageVisible(name, true);
        }

        /// <summary>
        /// Hides the named category, or the category or page holding the named page
        /// </summary>
        /// <param name="name">Category category to hide</param>
        /// <returns>True if name was good else false</returns>
        public bool HideCategory(string name)
        {
            return SetRibbonPageVisible(name, false);
        }


        private void SetRibbonGroupVisible(string groupName, bool visible)
        {
            foreach (RibbonPage page in ribbonManager.RibbonControl.Pages)
            {
                foreach (RibbonPageGroup group in page.Groups)
                {
                    if (group.Name == groupName)
                    {
                        group.Visible = visible;
                        return;
                    }
                }
            }
            foreach (RibbonPageCategory category in ribbonManager.RibbonControl.PageCategories)
            {
                foreach (RibbonPage page in category.Pages)
                {
                    foreach (RibbonPageGroup group in page.Groups)
                    {
                        if (group.Name == groupName)
                        {
                            group.Visible = visible;
                            return;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Category names are checked first; the first category that matches or contains the page
        /// stops the search.
        /// </summary>
        private bool SetRibbonPageVisible(string name, bool visible)
        {
            bool found = false;

            foreach (RibbonPageCategory category in ribbonManager.RibbonControl.PageCategories)
            {
                if (category.Name == name)
                {
                    category.Visible = visible;
                    found = true;
                    break;
                }
                else if (FindPage(name, category.Pages) != null)
                {
                    category.Visible = visible;
                    found = true;
                    break;
                }
            }

            if (!found)
            {
                // Unlike the category loop, this does not stop at the first match, so every page
                // with this name is changed.
                foreach (RibbonPage page in ribbonManager.RibbonControl.Pages)
                {
                    if (page.Name == name)
                    {
                        page.Visible = visible;
                        found = true;
                    }
                }
            }

            return found;
        }

        private void Show(List<string> names)
        {
            foreach (string name in names)
            {
                ShowCategory(name);
            }
        }

        private void Hide(List<string> names)
        {
            foreach (string name in names)
            {
                HideCategory(name);
            }
        }

        /// <summary>
        /// Links one CommandNode to one BarItem; Dispose detaches every handler attached in the
        /// constructor.
        /// </summary>
        internal class Wire : IDisposable
        {
            private readonly BarItem m_button;
            private readonly CommandNode m_commandNode;
            private readonly PopupMenu m_menu;
            private readonly bool m_ownsMenu;

            public Wire(CommandNode commandNode, BarItem button)
            {
                m_commandNode = commandNode;
                m_button = button;

                commandNode.OnEnabledChanged += command_EnabledChanged;
                commandNode.OnChangeGlyph += OnChangeGlyph;
                commandNode.OnChangeLargeGlyph += OnChangeLargeGlyph;
                commandNode.OnChangeCaption += OnChangeCaption;

                // Only check commands push their Checked state to the button's Down state.
                if (m_commandNode is CheckCommand)
                    ((CheckCommand)m_commandNode).OnDownStateChanged += OnDownStateChanged;

                button.Enabled = commandNode.Enabled;
                if (m_commandNode is Command)
                    m_button.ItemClick += ((Command)m_commandNode).Execute;
                else if (m_commandNode is CommandSet && (button is BarButtonItem))
                {

                    // Reuses an existing drop-down, which the cast assumes is a PopupMenu;
                    // otherwise it creates and attaches a new one.
                    if (((BarButtonItem)m_button).DropDownControl == null)
                    {
                        m_menu = new PopupMenu(button.Manager);
                        m_ownsMenu = true;
                        ((BarButtonItem)m_button).DropDownControl = m_menu;
                    }
                    else
                    {
                        m_menu = (PopupMenu)((BarButtonItem)m_button).DropDownControl;
                    }

                    m_menu.BeforePopup += menu_BeforePopup;
                }
            }

            public void Dispose()
            {
                if (m_menu != null)
                {
                    m_menu.BeforePopup -= menu_BeforePopup;
                    // A menu created here is detached from the button and disposed; one that was
                    // already on the button is left in place.
                    if (m_ownsMenu)
                    {
                        ((BarButtonItem)m_button).DropDownControl = null;
                        m_menu.Dispose();
                    }
                }
                if (m_commandNode is CheckCommand)
                    ((CheckCommand)m_commandNode).OnDownStateChanged -= OnDownStateChanged;
                if (m_commandNode is Command)
                    m_button.ItemClick -= ((Command)m_commandNode).Execute;

                m_commandNode.OnEnabledChanged -= command_EnabledChanged;
                m_commandNode.OnChangeGlyph -= OnChangeGlyph;
                m_commandNode.OnChangeLargeGlyph -= OnChangeLargeGlyph;
                m_commandNode.OnChangeCaption -= OnChangeCaption;

                // The button is left disabled after unbinding, matching the state InitRibbons
                // gives it.
                m_button.Enabled = false;
            }

            public CommandNode Command
            {
                get { return m_commandNode; }
            }

            private void ClearMenuBarItems()
            {
                if (m_menu != null)
                {
                    // Disposes from the end of the list backwards while the links are still in
                    // place, then clears the list.
                    for (int i = m_menu.ItemLinks.Count - 1; i >= 0; i--)
                    {
                        IDisposable item = m_menu.ItemLinks[i];
                        if (item != null)
                            item.Dispose();
                    }

                    m_menu.ItemLinks.Clear();
                }
            }

            void command_EnabledChanged(object sender, EventArgs eventArgs)
            {
                m_button.Enabled = m_commandNode.Enabled;
            }

            // when a menu opens
            private void menu_BeforePopup(object sender, EventArgs e)
            {
                if (m_commandNode is DynamicCommandSet)
                {
                    // Rebuilt on every popup so the menu follows the set's current contents.
                    ClearMenuBarItems();
                    foreach (CommandNode subCommand in ((CommandSet)m_commandNode))
                    {
                        if (subCommand != null)
                        {
                            BarItem b = new BarButtonItem();
                            b.Name = subCommand.CommandName;
                            b.Caption = subCommand.Caption;
                            // The cast throws InvalidCastException if a child of a dynamic set is
                            // not a SimpleCommand.
                            b.ItemClick += ((SimpleCommand)subCommand).Execute;
                            b.Enabled = subCommand.Enabled;
                            b.Tag = subCommand;
                            m_menu.AddItem(b);
                        }
                    }
                }
            }

            void OnChangeCaption(object sender, EventArgs eventArgs)
            {
                m_button.Caption = m_commandNode.Caption;
            }

            void OnChangeGlyph(object sender, EventArgs eventArgs)
            {
                m_button.Glyph = m_commandNode.Glyph;
            }

            void OnChangeLargeGlyph(object sender, EventArgs eventArgs)
            {
                m_button.LargeGlyph = m_commandNode.LargeGlyph;
            }

            void OnDownStateChanged(object sender, EventArgs e)
            {
                BarBaseButtonItem barButtonItem = m_button as BarBaseButtonItem;
                if (barButtonItem != null && m_commandNode is CheckCommand)
                {
                    barButtonItem.Down = ((CheckCommand)m_commandNode).Checked;
                }
            }
        }
    }
}
