// Stand-in for the DevExpress library (DevExpress.Utils.Menu), written from the callers.
// Menus are shown as System.Windows.Forms.ContextMenuStrip.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.Utils.Menu
{
    public enum DXMenuItemPriority { Low, Normal, High }
    public enum MenuViewType { Menu, RibbonMiniToolbar }

    /// <summary>A menu command.</summary>
    public class DXMenuItem
    {
        private bool _enabled = true, _visible = true;
        public DXMenuItem() : this(string.Empty) { }
        public DXMenuItem(string caption) { Caption = caption; }
        public DXMenuItem(string caption, EventHandler click) : this(caption) { if (click != null) Click += click; }
        public DXMenuItem(string caption, EventHandler click, Image image) : this(caption, click) { Image = image; }
        /// <summary>
        /// The imageDisabled argument is ignored in this stub, whereas DevExpress keeps it as the
        /// image the item shows while disabled.
        /// </summary>
        public DXMenuItem(string caption, EventHandler click, Image image, Image imageDisabled) : this(caption, click, image) { }
        public DXMenuItem(string caption, EventHandler click, Svg.SvgImage svgImage) : this(caption, click) { ImageOptions.SvgImage = svgImage; }

        public string Caption { get; set; }
        public object Tag { get; set; }
        public bool BeginGroup { get; set; }
        public bool Enabled { get { return _enabled; } set { _enabled = value; } }
        public bool Visible { get { return _visible; } set { _visible = value; } }
        public Image Image { get { return ImageOptions.Image; } set { ImageOptions.Image = value; } }
        public Svg.SvgImage SvgImage { get { return ImageOptions.SvgImage; } set { ImageOptions.SvgImage = value; } }
        public ImageOptions ImageOptions { get; } = new ImageOptions();
        public Shortcut Shortcut { get; set; }
        public DXMenuItemPriority Priority { get; set; }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public SuperToolTip SuperTip { get; set; }
        public DXSubMenuItem Collection { get; internal set; }

        public event EventHandler Click;
        public void GenerateClickEvent() { OnClick(); }
        protected virtual void OnClick() { Click?.Invoke(this, EventArgs.Empty); }

        internal virtual ToolStripItem ToToolStripItem()
        {
            // Shortcut, Appearance and SuperTip are not carried over to the shown item in this
            // stub, unlike DevExpress, which displays the shortcut text, the appearance and the
            // super tooltip.
            var t = new ToolStripMenuItem(Caption, ImageOptions.GetImage()) { Enabled = Enabled, Visible = Visible, Tag = this };
            t.Click += (s, e) => OnClick();
            return t;
        }
    }

    /// <summary>A menu item with a check mark.</summary>
    public class DXMenuCheckItem : DXMenuItem
    {
        private bool _checked;
        public DXMenuCheckItem() { }
        public DXMenuCheckItem(string caption) : base(caption) { }
        public DXMenuCheckItem(string caption, bool check) : base(caption) { _checked = check; }
        public DXMenuCheckItem(string caption, bool check, Image image, EventHandler checkedChanged) : base(caption, null, image) { _checked = check; if (checkedChanged != null) CheckedChanged += checkedChanged; }
        public bool Checked { get { return _checked; } set { if (_checked == value) return; _checked = value; CheckedChanged?.Invoke(this, EventArgs.Empty); } }
        public event EventHandler CheckedChanged;
        protected override void OnClick() { Checked = !Checked; base.OnClick(); }
        internal override ToolStripItem ToToolStripItem()
        {
            var t = (ToolStripMenuItem)base.ToToolStripItem();
            t.Checked = Checked;
            return t;
        }
    }

    /// <summary>The items of a menu.</summary>
    public class DXMenuItemCollection : CollectionBase, IEnumerable<DXMenuItem>
    {
        private readonly DXSubMenuItem _owner;
        public DXMenuItemCollection() { }
        public DXMenuItemCollection(DXSubMenuItem owner) { _owner = owner; }
        public DXMenuItem this[int index] => (DXMenuItem)List[index];
        public DXMenuItem this[string caption] { get { foreach (DXMenuItem i in List) if (i.Caption == caption) return i; return null; } }
        public int Add(DXMenuItem item) { item.Collection = _owner; return List.Add(item); }
        public void AddRange(IEnumerable<DXMenuItem> items) { foreach (var i in items) Add(i); }
        public void Insert(int index, DXMenuItem item) { item.Collection = _owner; List.Insert(index, item); }
        public void Remove(DXMenuItem item) { List.Remove(item); }
        public bool Contains(DXMenuItem item) { return List.Contains(item); }
        public int IndexOf(DXMenuItem item) { return List.IndexOf(item); }
        public new IEnumerator<DXMenuItem> GetEnumerator() { foreach (DXMenuItem i in List) yield return i; }
    }

    /// <summary>A menu item that opens a sub menu.</summary>
    public class DXSubMenuItem : DXMenuItem
    {
        public DXSubMenuItem() : this(string.Empty) { }
        public DXSubMenuItem(string caption) : base(caption) { Items = new DXMenuItemCollection(this); }
        public DXSubMenuItem(string caption, EventHandler beforePopup) : this(caption) { if (beforePopup != null) BeforePopup += beforePopup; }
        public DXMenuItemCollection Items { get; }
        public event EventHandler BeforePopup;
        protected void RaiseBeforePopup() { BeforePopup?.Invoke(this, EventArgs.Empty); }

        internal override ToolStripItem ToToolStripItem()
        {
            var t = (ToolStripMenuItem)base.ToToolStripItem();
            // This stub raises BeforePopup while the parent menu is being built, before that menu
            // opens, whereas DevExpress raises it just before the sub menu itself opens.
            RaiseBeforePopup();
            AddItems(t.DropDownItems, Items);
            return t;
        }

        internal static void AddItems(ToolStripItemCollection target, DXMenuItemCollection items)
        {
            foreach (DXMenuItem i in items)
            {
                if (!i.Visible) continue;
                if (i.BeginGroup && target.Count > 0) target.Add(new ToolStripSeparator());
                target.Add(i.ToToolStripItem());
            }
        }
    }

    /// <summary>A pop-up (context) menu.</summary>
    public class DXPopupMenu : DXSubMenuItem
    {
        public DXPopupMenu() { }
        public DXPopupMenu(EventHandler beforePopup) : base(string.Empty, beforePopup) { }
        public MenuViewType MenuViewType { get; set; }
        public event EventHandler CloseUp;

        /// <summary>Shows the menu at a point of the control.</summary>
        public void ShowPopup(Control control, Point pos)
        {
            RaiseBeforePopup();
            var strip = new ContextMenuStrip();
            AddItems(strip.Items, Items);
            strip.Closed += (s, e) => CloseUp?.Invoke(this, EventArgs.Empty);
            strip.Show(control, pos);
        }
    }

    /// <summary>Shows DX menus.</summary>
    public interface IDXMenuManager
    {
        void ShowPopupMenu(DXPopupMenu menu, Control control, Point pos);
    }

    public static class MenuManagerHelper
    {
        public static IDXMenuManager Standard { get; } = new StandardMenuManager();
        /// <summary>
        /// The lookAndFeel argument is ignored in this stub, whereas DevExpress paints the menu
        /// with it.
        /// </summary>
        public static void ShowMenu(DXPopupMenu menu, object lookAndFeel, IDXMenuManager manager, Control control, Point pos)
        {
            (manager ?? Standard).ShowPopupMenu(menu, control, pos);
        }
        private class StandardMenuManager : IDXMenuManager
        {
            public void ShowPopupMenu(DXPopupMenu menu, Control control, Point pos) { menu.ShowPopup(control, pos); }
        }
    }
}
