// Stand-in for the DevExpress library (DevExpress.XtraBars): the bar manager, its bars, dock controls
// and pop-up menus, built over System.Windows.Forms ToolStrip/MenuStrip/ContextMenuStrip.
// Written from the callers.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraBars
{
    /// <summary>
    /// Bars, items and pop-up menus are shown here through Windows Forms tool strips. A BarManager
    /// keeps its bars, items and dock controls in lists that call RequestRebuild when they change.
    /// Rebuild groups the bars by their dock control, makes a MenuStrip, StatusStrip or ToolStrip
    /// for each one and fills it from the bar's links through FillItems. While BeginInit or
    /// BeginUpdate calls are still open, rebuilds wait and then run at the last EndInit. When Form
    /// is set outside design mode, a message filter is added that runs the item whose shortcut is
    /// pressed. PopupMenu fills a ContextMenuStrip from its links each time it opens.
    /// </summary>
    public class BarOptions
    {
        public bool MultiLine { get; set; }
        public bool UseWholeRow { get; set; }
        public bool DrawDragBorder { get; set; } = true;
        public bool AllowQuickCustomization { get; set; } = true;
        public bool DisableClose { get; set; }
        public bool DisableCustomization { get; set; }
        public bool AllowDelete { get; set; }
        public bool AllowRename { get; set; }
        public bool DrawBorder { get; set; } = true;
        public bool DrawSizeGrip { get; set; }
        public bool AllowCollapse { get; set; }
        public bool RotateWhenVertical { get; set; } = true;
        public bool Hidden { get; set; }
    }

    /// <summary>A toolbar, main menu or status bar: a row of links docked in a dock control.</summary>
    public class Bar : IBarLinksOwner, BarLinksHolder, IDisposable
    {
        private bool _visible = true;
        private BarDockStyle _dockStyle = BarDockStyle.Top;
        internal ToolStrip Strip;

        public Bar()
        {
            ItemLinks = new BarItemLinkCollection(this);
            LinksPersistInfo = new LinksInfo(ItemLinks);
        }

        public Bar(BarManager manager) : this() { manager?.Bars.Add(this); }

        public Bar(BarManager manager, string name) : this(manager) { BarName = name; Text = name; }

        public BarManager Manager { get; internal set; }

        public string BarName { get; set; }

        public string Text { get; set; }

        public int DockCol { get; set; }

        public int DockRow { get; set; }

        public BarDockStyle DockStyle
        {
            get { return _dockStyle; }
            set { _dockStyle = value; Manager?.RequestRebuild(); }
        }

        public BarCanDockStyle CanDockStyle { get; set; } = BarCanDockStyle.All;

        public StandaloneBarDockControl StandaloneBarDockControl { get; set; }

        public Point FloatLocation { get; set; }

        public Size FloatSize { get; set; }

        public int Offset { get; set; }

        public BarOptions OptionsBar { get; } = new BarOptions();

        public BarItemLinkCollection ItemLinks { get; }

        public LinksInfo LinksPersistInfo { get; }

        public AppearanceObject Appearance { get; } = new AppearanceObject();

        public object Tag { get; set; }

        public bool IsMainMenu => Manager != null && Manager.MainMenu == this;

        public bool IsStatusBar => Manager != null && Manager.StatusBar == this;

        public bool Visible
        {
            get { return _visible; }
            set { _visible = value; if (Strip != null) { Strip.Visible = value; } }
        }

        public BarItemLink AddItem(BarItem item) => ItemLinks.Add(item);

        public void AddItems(BarItem[] items) => ItemLinks.AddRange(items);

        public void ClearLinks() => ItemLinks.Clear();

        public void ApplyDockRowCol() => Manager?.RequestRebuild();

        void IBarLinksOwner.OnLinksChanged() => Manager?.RequestRebuild();

        public void Dispose() => Manager?.Bars.Remove(this);

        public override string ToString() => BarName ?? Text ?? base.ToString();
    }

    public class Bars : List<Bar>
    {
        private readonly BarManager _manager;

        internal Bars(BarManager manager) { _manager = manager; }

        public Bar this[string name] => this.FirstOrDefault(b => b.BarName == name);

        public new void Add(Bar bar)
        {
            if (bar == null || Contains(bar))
            {
                return;
            }

            bar.Manager = _manager;
            base.Add(bar);
            _manager.RequestRebuild();
        }

        public void AddRange(Bar[] bars)
        {
            foreach (Bar bar in bars)
            {
                Add(bar);
            }
        }

        public new bool Remove(Bar bar)
        {
            bool removed = base.Remove(bar);
            _manager.RequestRebuild();
            return removed;
        }
    }

    public class BarManagerItems : List<BarItem>
    {
        private readonly BarManager _manager;

        internal BarManagerItems(BarManager manager) { _manager = manager; }

        public BarItem this[string name] => this.FirstOrDefault(i => i.Name == name);

        public BarItem FindById(int id) => this.FirstOrDefault(i => i.Id == id);

        public new void Add(BarItem item)
        {
            if (item == null || Contains(item))
            {
                return;
            }

            item.Manager = _manager;
            if (Contains(item))
            {
                return;
            }

            if (item.Id < 0)
            {
                item.Id = _manager.GetNewItemId();
            }

            base.Add(item);
        }

        public void AddRange(BarItem[] items)
        {
            foreach (BarItem item in items)
            {
                Add(item);
            }
        }

        public new bool Remove(BarItem item)
        {
            if (item != null && item.Manager == _manager)
            {
                item.Manager = null;
            }

            return base.Remove(item);
        }
    }

    public class BarDockControls : List<BarDockControl>
    {
        private readonly BarManager _manager;
        private static readonly DockStyle[] Order = { DockStyle.Top, DockStyle.Bottom, DockStyle.Left, DockStyle.Right };

        internal BarDockControls(BarManager manager) { _manager = manager; }

        public new void Add(BarDockControl control)
        {
            if (control == null || Contains(control))
            {
                return;
            }

            int standard = this.Count(c => !(c is StandaloneBarDockControl));
            if (!(control is StandaloneBarDockControl) && control.Dock == DockStyle.None && standard < Order.Length)
            {
                // the designer adds them top, bottom, left, right
                control.Dock = Order[standard];
            }

            base.Add(control);
            control.Manager = _manager;
            _manager.RequestRebuild();
        }

        public BarDockControl this[BarDockStyle style] => this.FirstOrDefault(c => c.BarDockStyle == style);
    }

    public class BarAndDockingController : Component, ISupportInitialize
    {
        /// <summary>The controller bar managers use when none is given.</summary>
        public static BarAndDockingController Default { get; } = new BarAndDockingController();

        public BarAndDockingController() { }
        public BarAndDockingController(IContainer container) { container?.Add(this); }
        public string PaintStyleName { get; set; }
        public BarManagerProperties PropertiesBar { get; } = new BarManagerProperties();

        public BarManagerProperties PropertiesRibbon { get; } = new BarManagerProperties();
        public DevExpress.LookAndFeel.UserLookAndFeel LookAndFeel { get; } = new DevExpress.LookAndFeel.UserLookAndFeel(null);
        public void BeginInit() { }
        public void EndInit() { }
    }

    public class BarManagerProperties
    {
        public bool ScaleEditors { get; set; }
        public Size DefaultGlyphSize { get; set; } = new Size(16, 16);
        public bool AllowLinkLighting { get; set; } = true;
        public bool LargeIcons { get; set; }
        public bool ScaleIcons { get; set; }
    }

    public class BarManagerOptionsLayout
    {
        public bool AllowAddNewItems { get; set; } = true;
        public bool AllowRemoveOldItems { get; set; }
    }

    public class BarManagerOptionsMenu
    {
        public bool ShowMenuCaption { get; set; }
    }

    public class ShortcutItemClickEventArgs : CancelEventArgs
    {
        public ShortcutItemClickEventArgs(BarItem item, BarShortcut shortcut) { Item = item; Shortcut = shortcut; }
        public BarItem Item { get; }
        public BarShortcut Shortcut { get; }
    }

    public delegate void ShortcutItemClickEventHandler(object sender, ShortcutItemClickEventArgs e);

    /// <summary>Runs the item whose shortcut is pressed while the manager's form is active.</summary>
    internal sealed class ShortcutFilter : IMessageFilter
    {
        private const int WmKeyDown = 0x100;
        private const int WmSysKeyDown = 0x104;
        private readonly BarManager _manager;

        internal ShortcutFilter(BarManager manager) { _manager = manager; }

        public bool PreFilterMessage(ref Message m)
        {
            if (m.Msg != WmKeyDown && m.Msg != WmSysKeyDown)
            {
                return false;
            }

            Control target = Control.FromChildHandle(m.HWnd);
            Form form = target?.FindForm();
            Control managed = _manager.Form;
            if (form == null || managed == null || (managed != form && managed.FindForm() != form) || Form.ActiveForm != form)
            {
                return false;
            }

            Keys keys = (Keys)(int)(long)m.WParam & Keys.KeyCode | Control.ModifierKeys;
            return _manager.ProcessShortcut(keys);
        }
    }

    public delegate void HighlightedLinkChangedEventHandler(object sender, HighlightedLinkChangedEventArgs e);

    public class HighlightedLinkChangedEventArgs : EventArgs
    {
        public HighlightedLinkChangedEventArgs(BarItemLink link, BarItemLink prevLink) { Link = link; PrevLink = prevLink; }
        public BarItemLink Link { get; }
        public BarItemLink PrevLink { get; }
    }

    /// <summary>Holds the bars and items of a form and shows the bars in its dock controls.</summary>
    public class BarManager : Component, ISupportInitialize, DevExpress.Utils.Menu.IDXMenuManager
    {
        private Control _form;
        private int _initCount;
        private int _maxItemId;
        private bool _pending;

        public BarManager()
        {
            Bars = new Bars(this);
            Items = new BarManagerItems(this);
            DockControls = new BarDockControls(this);
        }

        public BarManager(IContainer container) : this() { container?.Add(this); }

        public Bars Bars { get; }

        public BarManagerItems Items { get; }

        public BarDockControls DockControls { get; }

        public Control Form
        {
            get { return _form; }
            set
            {
                _form = value;
                if (value != null && _shortcutFilter == null && !DesignMode)
                {
                    _shortcutFilter = new ShortcutFilter(this);
                    Application.AddMessageFilter(_shortcutFilter);
                }

                RequestRebuild();
            }
        }

        private ShortcutFilter _shortcutFilter;

        public event ShortcutItemClickEventHandler ShortcutItemClick;

        /// <summary>Clicks the enabled, visible item whose shortcut is the key; true when one ran.</summary>
        internal bool ProcessShortcut(Keys keys)
        {
            if (keys == Keys.None)
            {
                return false;
            }

            BarItem item = Items.FirstOrDefault(i => i.ItemShortcut.Key == keys && i.Enabled && i.IsVisible);
            if (item == null)
            {
                return false;
            }

            var args = new ShortcutItemClickEventArgs(item, item.ItemShortcut);
            ShortcutItemClick?.Invoke(this, args);
            if (!args.Cancel)
            {
                item.PerformClick();
            }

            return true;
        }

        public int MaxItemId
        {
            get { return _maxItemId; }
            set { _maxItemId = value; }
        }

        public Bar MainMenu { get; set; }

        public Bar StatusBar { get; set; }

        public bool AllowCustomization { get; set; } = true;

        public bool AllowQuickCustomization { get; set; } = true;

        public bool AllowMoveBarOnToolbar { get; set; } = true;

        public bool AllowShowToolbarsPopup { get; set; } = true;

        public bool ShowFullMenus { get; set; }

        public bool ShowFullMenusAfterDelay { get; set; } = true;

        public bool ShowScreenTipsInToolbars { get; set; } = true;

        public bool ShowShortcutInScreenTips { get; set; } = true;

        public bool ShowCloseButton { get; set; }

        public bool CloseButtonAffectAllTabs { get; set; }

        public bool UseAltKeyForMenu { get; set; } = true;

        public bool TransparentEditors { get; set; }

        public bool AutoSaveInRegistry { get; set; }

        public string RegistryPath { get; set; }

        public BarAndDockingController Controller { get; set; }

        public object Images { get; set; }

        public object LargeImages { get; set; }

        public DevExpress.Utils.ToolTipController ToolTipController { get; set; }

        public DevExpress.XtraEditors.Repository.RepositoryItemCollection RepositoryItems { get; } = new DevExpress.XtraEditors.Repository.RepositoryItemCollection();

        public List<BarManagerCategory> Categories { get; } = new List<BarManagerCategory>();

        public BarManagerOptionsLayout OptionsLayout { get; } = new BarManagerOptionsLayout();

        public BarManagerOptionsMenu OptionsMenu { get; } = new BarManagerOptionsMenu();

        public bool IsDesignMode => DesignMode;

        public bool IsLoading => _initCount > 0;

        public event ItemClickEventHandler ItemClick;

        public event ItemClickEventHandler ItemPress;

        public event HighlightedLinkChangedEventHandler HighlightedLinkChanged;

        public event EventHandler Merge;

        public event EventHandler UnMerge;

        public void BeginInit() => _initCount++;

        public void EndInit()
        {
            if (_initCount > 0)
            {
                _initCount--;
            }

            if (_initCount == 0 && _pending)
            {
                Rebuild();
            }
        }

        public void BeginUpdate() => BeginInit();

        public void EndUpdate() => EndInit();

        public void ForceInitialize() => Rebuild();

        public void ForceLinkCreate() => Rebuild();

        public int GetNewItemId() => _maxItemId++;

        public void RaiseItemClick(ItemClickEventArgs e) => ItemClick?.Invoke(this, e);

        public void SetPopupContextMenu(Control control, PopupMenu menu)
        {
            if (control == null)
            {
                return;
            }

            control.MouseUp -= ShowPopupOnRightClick;
            if (menu != null)
            {
                PopupMenus[control] = menu;
                control.MouseUp += ShowPopupOnRightClick;
            }
            else
            {
                PopupMenus.Remove(control);
            }
        }

        public PopupMenu GetPopupContextMenu(Control control) => control != null && PopupMenus.TryGetValue(control, out PopupMenu menu) ? menu : null;

        private Dictionary<Control, PopupMenu> PopupMenus { get; } = new Dictionary<Control, PopupMenu>();

        private void ShowPopupOnRightClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right && sender is Control control && PopupMenus.TryGetValue(control, out PopupMenu menu))
            {
                menu.ShowPopup(control.PointToScreen(e.Location));
            }
        }

        /// <summary>Shows an editor's or grid's menu for the controls this manager serves.</summary>
        public void ShowPopupMenu(DevExpress.Utils.Menu.DXPopupMenu menu, Control control, Point pos) => menu?.ShowPopup(control, pos);

        /// <summary>
        /// Does nothing in this stub, unlike DevExpress, where it closes the menus the manager has
        /// open.
        /// </summary>
        public void CloseMenus() { }

        public void HideCustomization() { }

        /// <summary>
        /// Opens nothing in this stub, unlike DevExpress, which shows the bar customization window.
        /// </summary>
        public void Customize() { }

        /// <summary>
        /// Writes no file in this stub, unlike DevExpress, which saves the bar layout to the XML
        /// file at the given path.
        /// </summary>
        public void SaveLayoutToXml(string path) { }

        /// <summary>
        /// Reads nothing in this stub, so the layout stays as built, unlike DevExpress, which
        /// restores the bar layout from the XML file.
        /// </summary>
        public void RestoreLayoutFromXml(string path) { }

        /// <summary>
        /// Neither this nor RestoreFromRegistry touches the registry in this stub, unlike
        /// DevExpress, which saves and restores the layout under RegistryPath.
        /// </summary>
        public void SaveToRegistry() { }

        public void RestoreFromRegistry() { }

        internal void RequestRebuild()
        {
            if (_initCount > 0)
            {
                _pending = true;
                return;
            }

            Rebuild();
        }

        /// <summary>Puts a tool strip for every bar in its dock control.</summary>
        internal void Rebuild()
        {
            _pending = false;
            var used = new HashSet<ToolStrip>();
            foreach (IGrouping<Control, Bar> dock in Bars.GroupBy(DockFor).Where(g => g.Key != null))
            {
                Control host = dock.Key;
                host.SuspendLayout();
                foreach (Bar bar in dock.OrderByDescending(b => b.DockRow).ThenByDescending(b => b.DockCol))
                {
                    ToolStrip strip = bar.Strip;
                    bool menu = bar.IsMainMenu, status = bar.IsStatusBar;
                    if (strip == null || (menu && !(strip is MenuStrip)) || (status && !(strip is StatusStrip)))
                    {
                        strip?.Dispose();
                        strip = menu ? new MenuStrip() : status ? new StatusStrip() : new ToolStrip { GripStyle = ToolStripGripStyle.Hidden };
                        bar.Strip = strip;
                    }

                    strip.Name = bar.BarName;
                    strip.Tag = bar;
                    strip.Text = bar.Text ?? bar.BarName;
                    strip.Visible = bar.Visible;
                    strip.Stretch = bar.OptionsBar.UseWholeRow || menu || status;
                    bool vertical = bar.DockStyle == BarDockStyle.Left || bar.DockStyle == BarDockStyle.Right;
                    strip.LayoutStyle = vertical ? ToolStripLayoutStyle.VerticalStackWithOverflow
                        : bar.OptionsBar.MultiLine ? ToolStripLayoutStyle.Flow : ToolStripLayoutStyle.HorizontalStackWithOverflow;
                    strip.Dock = bar.DockStyle == BarDockStyle.Standalone ? DockStyle.Top
                        : bar.DockStyle == BarDockStyle.Bottom ? DockStyle.Bottom
                        : vertical ? (bar.DockStyle == BarDockStyle.Left ? DockStyle.Left : DockStyle.Right) : DockStyle.Top;
                    strip.SuspendLayout();
                    FillItems(strip.Items, bar.ItemLinks, false);
                    strip.ResumeLayout();
                    if (strip.Parent != host)
                    {
                        host.Controls.Add(strip);
                    }

                    used.Add(strip);
                }

                host.ResumeLayout();
                (host as BarDockControl)?.FitToBars();
            }

            foreach (Bar bar in Bars)
            {
                if (bar.Strip != null && !used.Contains(bar.Strip))
                {
                    bar.Strip.Parent?.Controls.Remove(bar.Strip);
                }
            }

            foreach (BarDockControl dock in DockControls)
            {
                dock.FitToBars();
            }
        }

        /// <summary>The dock control a bar goes to; makes one on the form when the form has none.</summary>
        private Control DockFor(Bar bar)
        {
            if (bar.DockStyle == BarDockStyle.Standalone || bar.StandaloneBarDockControl != null)
            {
                return bar.StandaloneBarDockControl;
            }

            if (bar.DockStyle == BarDockStyle.None)
            {
                return null;
            }

            BarDockControl control = DockControls.FirstOrDefault(c => !(c is StandaloneBarDockControl) && c.BarDockStyle == bar.DockStyle);
            if (control == null && _form != null)
            {
                control = new BarDockControl { Dock = ToDock(bar.DockStyle), CausesValidation = false };
                DockControls.Add(control);
                _form.Controls.Add(control);
            }

            return control;
        }

        private static DockStyle ToDock(BarDockStyle style)
        {
            switch (style)
            {
                case BarDockStyle.Bottom: return DockStyle.Bottom;
                case BarDockStyle.Left: return DockStyle.Left;
                case BarDockStyle.Right: return DockStyle.Right;
                default: return DockStyle.Top;
            }
        }

        /// <summary>Replaces the tool items of a strip with views of the links (separators where a group begins).</summary>
        internal static void FillItems(ToolStripItemCollection target, BarItemLinkCollection links, bool inMenu) => FillItems(target, links, inMenu, true);

        /// <summary>Adds views of the links to the tool items, after removing the old ones when asked.</summary>
        internal static void FillItems(ToolStripItemCollection target, BarItemLinkCollection links, bool inMenu, bool clear)
        {
            if (clear)
            {
                foreach (ToolStripItem old in target.Cast<ToolStripItem>().ToArray())
                {
                    target.Remove(old);
                    if (old.Tag is BarItemLink)
                    {
                        old.Dispose();
                    }
                }
            }

            bool first = true;
            foreach (BarItemLink link in links)
            {
                if (link.Item == null)
                {
                    continue;
                }

                if (link.BeginGroup && !first)
                {
                    target.Add(new ToolStripSeparator());
                }

                link.IsLinkInMenu = inMenu;
                if (link.Item is BarLinkContainerItem container && !(link.Item is BarSubItem))
                {
                    // a link container shows its own links in place of itself
                    FillItems(target, container.ItemLinks, inMenu, false);
                    first = false;
                    continue;
                }

                ToolStripItem view = link.Item.GetView(link, inMenu);
                target.Add(view);
                link.Item.UpdateView(view);
                first = false;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (_shortcutFilter != null)
                {
                    Application.RemoveMessageFilter(_shortcutFilter);
                    _shortcutFilter = null;
                }

                foreach (Bar bar in Bars)
                {
                    bar.Strip?.Dispose();
                    bar.Strip = null;
                }
            }

            base.Dispose(disposing);
        }
    }

    /// <summary>Area at a side of the form that holds the docked bars.</summary>
    [ToolboxItem(false)]
    public class BarDockControl : Panel
    {
        private BarManager _manager;

        public BarDockControl()
        {
            Size = Size.Empty;
        }

        public BarManager Manager
        {
            get { return _manager; }
            set
            {
                _manager = value;
                value?.DockControls.Add(this);
            }
        }

        public bool IsVertical => Dock == DockStyle.Left || Dock == DockStyle.Right;

        internal virtual BarDockStyle BarDockStyle
        {
            get
            {
                switch (Dock)
                {
                    case DockStyle.Top: return BarDockStyle.Top;
                    case DockStyle.Bottom: return BarDockStyle.Bottom;
                    case DockStyle.Left: return BarDockStyle.Left;
                    case DockStyle.Right: return BarDockStyle.Right;
                    default: return BarDockStyle.None;
                }
            }
        }

        /// <summary>Grows or shrinks to the bars it holds.</summary>
        internal virtual void FitToBars()
        {
            var strips = Controls.OfType<ToolStrip>().Where(s => !(s.Tag is Bar bar) || bar.Visible).ToList();
            if (IsVertical)
            {
                Width = strips.Sum(s => s.PreferredSize.Width);
            }
            else if (Dock == DockStyle.Top || Dock == DockStyle.Bottom || this is StandaloneBarDockControl)
            {
                int height = strips.Sum(s => s.PreferredSize.Height);
                if (!(this is StandaloneBarDockControl) || AutoSize || height > 0)
                {
                    Height = height;
                }
            }
        }
    }

    /// <summary>A dock control placed anywhere on a form, holding bars whose DockStyle is Standalone.</summary>
    public class StandaloneBarDockControl : BarDockControl
    {
        public StandaloneBarDockControl() { }

        public new bool IsVertical { get; set; }

        public bool AutoSizeInLayoutControl { get; set; }

        public AppearanceObject Appearance { get; } = new AppearanceObject();

        internal override BarDockStyle BarDockStyle => BarDockStyle.Standalone;
    }

    /// <summary>Base of the drop-down controls an item may open.</summary>
    public abstract class PopupControl : Component, ISupportInitialize
    {
        public void BeginInit() { }

        public void EndInit() { }

        public BarManager Manager { get; set; }

        public DevExpress.XtraBars.Ribbon.RibbonControl Ribbon { get; set; }

        public abstract void HidePopup();
    }

    /// <summary>Base of the pop-up menus.</summary>
    public abstract class PopupMenuBase : PopupControl
    {
        public abstract void ShowPopup(Point screenPoint);
    }

    /// <summary>A context menu of links, shown as a ContextMenuStrip.</summary>
    public class PopupMenu : PopupMenuBase, IBarLinksOwner, BarLinksHolder
    {
        private ContextMenuStrip _strip;

        public PopupMenu()
        {
            ItemLinks = new BarItemLinkCollection(this);
            LinksPersistInfo = new LinksInfo(ItemLinks);
        }

        public PopupMenu(IContainer container) : this() { container?.Add(this); }

        public PopupMenu(BarManager manager) : this() { Manager = manager; }

        public string Name { get; set; }

        public BarItemLinkCollection ItemLinks { get; }

        public LinksInfo LinksPersistInfo { get; }

        public bool ShowCaption { get; set; }

        public string MenuCaption { get; set; }

        public bool ShowNavigationHeader { get; set; }

        public bool Visible => _strip != null && _strip.Visible;

        /// <summary>
        /// Each read returns a new object in this stub, so settings made through it are lost,
        /// unlike DevExpress, where the menu keeps one appearance that it applies.
        /// </summary>
        public AppearanceObject MenuAppearance => new AppearanceObject();

        public event CancelEventHandler BeforePopup;

        public event EventHandler Popup;

        public event EventHandler CloseUp;

        public event EventHandler BeforeCloseUp;

        public BarItemLink AddItem(BarItem item) => ItemLinks.Add(item);

        public void AddItems(BarItem[] items) => ItemLinks.AddRange(items);

        public void ClearLinks() => ItemLinks.Clear();

        /// <summary>
        /// Holds nothing back in this stub, unlike DevExpress, where changes wait until EndUpdate.
        /// Here EndUpdate only refills the menu when it is open.
        /// </summary>
        public void BeginUpdate() { }

        public void EndUpdate() => ((IBarLinksOwner)this).OnLinksChanged();

        public override void ShowPopup(Point screenPoint) => ShowPopup(Manager, screenPoint);

        /// <summary>Raises BeforePopup (which may cancel), builds the menu from the links and opens it at the point.</summary>
        public void ShowPopup(BarManager manager, Point screenPoint)
        {
            var args = new CancelEventArgs();
            BeforePopup?.Invoke(this, args);
            if (args.Cancel)
            {
                return;
            }

            if (_strip == null)
            {
                _strip = new ContextMenuStrip();
                _strip.Closed += (s, e) => { BeforeCloseUp?.Invoke(this, EventArgs.Empty); CloseUp?.Invoke(this, EventArgs.Empty); };
            }

            FillDropDown(_strip);
            Popup?.Invoke(this, EventArgs.Empty);
            if (_strip.Items.Cast<ToolStripItem>().Any(i => i.Available || i.Visible))
            {
                _strip.Show(screenPoint);
            }
        }

        public override void HidePopup() => _strip?.Close();

        internal void FillDropDown(ToolStripDropDown dropDown)
        {
            dropDown.SuspendLayout();
            BarManager.FillItems(dropDown.Items, ItemLinks, true);
            if (ShowCaption && !string.IsNullOrEmpty(MenuCaption))
            {
                dropDown.Items.Insert(0, new ToolStripLabel(MenuCaption) { Font = new Font(dropDown.Font, FontStyle.Bold) });
            }

            dropDown.ResumeLayout();
        }

        void IBarLinksOwner.OnLinksChanged()
        {
            if (_strip != null && _strip.Visible)
            {
                FillDropDown(_strip);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                _strip?.Dispose();
                _strip = null;
            }

            base.Dispose(disposing);
        }
    }
}
