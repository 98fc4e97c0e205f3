// Stand-in for the DevExpress library (DevExpress.XtraLayout): the layout items a LayoutControl places.
// Written from the callers (designer files and the code that reads the items back).
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraLayout.Utils;
using Padding = DevExpress.XtraLayout.Utils.Padding;

namespace DevExpress.XtraLayout
{
    /// <summary>
    /// Models the items a layout control arranges. Each item keeps its designed location, size,
    /// padding and visibility. Setting most of these asks the owning control to lay out again; that
    /// control is found by walking up through parent groups to the one that has an owner set.
    /// Groups hold their children in an item collection and place new ones below the existing ones,
    /// and control items add their control to the owner's Controls. A tabbed group keeps its pages
    /// both in TabPages and in its item collection and shows only the selected page, so ShownInTree
    /// is false for everything on the other pages.
    /// </summary>
    public enum SizeConstraintsType { Default, Custom, SupportHorzAlignment }
    public enum TextAlignModeItem { UseParentOptions, AutoSize, CustomSize }
    public enum TextAlignModeGroup { UseParentOptions, AlignLocal, AlignWithChildren, AutoSize, CustomSize }
    public enum TextAlignMode { AlignInLayoutControl, AlignInGroups, AlignInGroupsRecursive, CustomSize, AutoSize }
    public enum AutoSizeModes { UseMinSizeAndGrow, ResizeToMinSize, UseMinimumSize, UseMinAndMaxSize }
    public enum EmptySpaceItemContentVisibility { Default }

    /// <summary>Row/column cell of an item in a group laid out as a table.</summary>
    public class OptionsTableLayoutItem
    {
        public int ColumnIndex { get; set; }
        public int RowIndex { get; set; }
        public int ColumnSpan { get; set; } = 1;
        public int RowSpan { get; set; } = 1;
    }

    public class ColumnDefinition
    {
        public ColumnDefinition() { }
        public ColumnDefinition(double width, SizeType sizeType) { Width = width; SizeType = sizeType; }
        public double Width { get; set; }
        public SizeType SizeType { get; set; } = SizeType.Percent;
    }

    public class RowDefinition
    {
        public RowDefinition() { }
        public RowDefinition(double height, SizeType sizeType) { Height = height; SizeType = sizeType; }
        public double Height { get; set; }
        public SizeType SizeType { get; set; } = SizeType.Percent;
    }

    public class ColumnDefinitions : List<ColumnDefinition> { }
    public class RowDefinitions : List<RowDefinition> { }

    public class OptionsTableLayoutGroup
    {
        public ColumnDefinitions ColumnDefinitions { get; } = new ColumnDefinitions();
        public RowDefinitions RowDefinitions { get; } = new RowDefinitions();
        public DefaultBoolean ShrinkEmptyAutoSizeDefinition { get; set; } = DefaultBoolean.Default;
    }

    public class LayoutItemImageOptions : DevExpress.Utils.ImageOptions
    {
        public DevExpress.XtraEditors.ImageAlignToText ImageToTextAlignment { get; set; }
    }

    public class OptionsItemText
    {
        public int TextToControlDistance { get; set; } = 5;
        public TextAlignModeGroup TextAlignMode { get; set; }
    }

    /// <summary>Base of every layout item: bounds within its group, caption, visibility.</summary>
    [ToolboxItem(false)]
    public abstract class BaseLayoutItem : Component, ISupportInitialize
    {
        private Point _location;
        private Size _size;
        private string _text;
        private bool _textVisible = true;
        private LayoutVisibility _visibility = LayoutVisibility.Always;
        private bool _enabled = true;
        private Padding _padding;
        private Padding _spacing;
        private LayoutGroup _parent;

        protected BaseLayoutItem()
        {
            _padding = DefaultPadding;
            _spacing = Padding.Empty;
            AppearanceItemCaption.Changed += (s, e) => Invalidate();
        }

        protected virtual Padding DefaultPadding => new Padding(2);

        public string Name { get; set; }

        public object Tag { get; set; }

        public virtual string Text
        {
            get { return _text ?? Name ?? string.Empty; }
            set { _text = value; Invalidate(); }
        }

        public virtual string CustomizationFormText { get; set; }

        public bool TextVisible
        {
            get { return _textVisible; }
            set { _textVisible = value; Changed(); }
        }

        public Size TextSize { get; set; }

        public Locations TextLocation { get; set; }

        public Point Location
        {
            get { return _location; }
            set { _location = value; Changed(); }
        }

        public Size Size
        {
            get { return _size; }
            set { _size = value; Changed(); }
        }

        public int X { get { return _location.X; } set { Location = new Point(value, _location.Y); } }
        public int Y { get { return _location.Y; } set { Location = new Point(_location.X, value); } }
        public int Width { get { return _size.Width; } set { Size = new Size(value, _size.Height); } }
        public int Height { get { return _size.Height; } set { Size = new Size(_size.Width, value); } }

        public Rectangle Bounds => new Rectangle(_location, _size);

        public Size MinSize { get; set; }

        public Size MaxSize { get; set; }

        public SizeConstraintsType SizeConstraintsType { get; set; }

        public Padding Padding
        {
            get { return _padding; }
            set { _padding = value; Changed(); }
        }

        public Padding Spacing
        {
            get { return _spacing; }
            set { _spacing = value; Changed(); }
        }

        public LayoutVisibility Visibility
        {
            get { return _visibility; }
            set { _visibility = value; Changed(); }
        }

        /// <summary>True when the item shows at run time.</summary>
        public bool Visible
        {
            get { return _visibility == LayoutVisibility.Always || _visibility == LayoutVisibility.OnlyInRuntime; }
            set { Visibility = value ? LayoutVisibility.Always : LayoutVisibility.Never; }
        }

        public bool Enabled
        {
            get { return _enabled; }
            set { _enabled = value; OnEnabledChanged(); Changed(); }
        }

        public bool ShowInCustomizationForm { get; set; } = true;

        public bool AllowHotTrack { get; set; } = true;

        public bool AllowHtmlStringInCaption { get; set; }

        public bool StartNewLine { get; set; }

        public double BestFitWeight { get; set; } = 100;

        public bool Selected { get; set; }

        public bool IsHidden => !Visible;

        public AppearanceObject AppearanceItemCaption { get; } = new AppearanceObject();

        public OptionsTableLayoutItem OptionsTableLayoutItem { get; } = new OptionsTableLayoutItem();

        public LayoutItemImageOptions ImageOptions { get; } = new LayoutItemImageOptions();

        public int TextToControlDistance { get; set; } = 5;

        public TextAlignModeItem TextAlignMode { get; set; }

        public LayoutControlGroup Parent => _parent as LayoutControlGroup;

        internal LayoutGroup ParentGroup => _parent;

        public LayoutControl Owner => GetOwner();

        internal virtual LayoutControl GetOwner() => _parent?.GetOwner();

        public virtual string TypeName => GetType().Name;

        internal virtual void SetParent(LayoutGroup parent) { _parent = parent; }

        protected virtual void OnEnabledChanged() { }

        /// <summary>Asks the owning layout control to place its items again.</summary>
        protected void Changed()
        {
            Owner?.RequestLayout();
        }

        protected void Invalidate()
        {
            Owner?.Invalidate();
        }

        public void BeginInit() { }

        public void EndInit() { Changed(); }

        /// <summary>
        /// This only sets the visibility to Never. In DevExpress, hiding to customization also
        /// takes the item out of its group and into the layout control's hidden items list, which
        /// this stub does not do.
        /// </summary>
        public virtual void HideToCustomization() { Visibility = LayoutVisibility.Never; }

        public virtual void RestoreFromCustomization() { Visibility = LayoutVisibility.Always; }

        /// <summary>True when the item and every group above it show.</summary>
        internal bool ShownInTree
        {
            get
            {
                if (!Visible)
                {
                    return false;
                }

                LayoutGroup parent = _parent;
                BaseLayoutItem child = this;
                while (parent != null)
                {
                    if (!parent.Visible || !parent.ShowsChild(child))
                    {
                        return false;
                    }

                    child = parent;
                    parent = parent.ParentGroup;
                }

                return true;
            }
        }

        public override string ToString() => Text;
    }

    /// <summary>Item that holds one control and its caption.</summary>
    public class LayoutControlItem : BaseLayoutItem
    {
        private Control _control;

        public LayoutControlItem() { }

        public LayoutControlItem(LayoutControl layoutControl, Control control)
        {
            Control = control;
            layoutControl?.Root.AddItem(this);
        }

        public Control Control
        {
            get { return _control; }
            set
            {
                _control = value;
                if (value != null && Owner != null && value.Parent != Owner)
                {
                    Owner.Controls.Add(value);
                }

                Changed();
            }
        }

        public HorzAlignment ContentHorzAlignment { get; set; }

        public VertAlignment ContentVertAlignment { get; set; }

        public ContentAlignment ControlAlignment { get; set; } = ContentAlignment.MiddleCenter;

        public bool ContentVisible { get; set; } = true;

        public ContentAlignment ImageAlignment { get; set; } = ContentAlignment.MiddleLeft;

        public bool TrimClientAreaToControl { get; set; } = true;

        public bool FillControlToClientArea { get; set; } = true;

        public Size ControlMaxSize { get; set; }

        public Size ControlMinSize { get; set; }

        public event EventHandler DoubleClick;

        public event EventHandler Click;

        internal void RaiseDoubleClick() => DoubleClick?.Invoke(this, EventArgs.Empty);

        internal void RaiseClick() => Click?.Invoke(this, EventArgs.Empty);

        protected override void OnEnabledChanged()
        {
            if (_control != null)
            {
                _control.Enabled = Enabled;
            }
        }
    }

    /// <summary>Blank space that takes up room in the layout.</summary>
    public class EmptySpaceItem : LayoutControlItem
    {
        public EmptySpaceItem() { }

        public EmptySpaceItem(LayoutControlGroup parent) { parent?.AddItem(this); }

        protected override Padding DefaultPadding => Padding.Empty;
    }

    /// <summary>Item that shows its text as a label.</summary>
    public class SimpleLabelItem : EmptySpaceItem
    {
        public AppearanceObject Appearance => AppearanceItemCaption;
    }

    /// <summary>A thin line between items.</summary>
    public class SimpleSeparator : EmptySpaceItem { }

    /// <summary>A bar between items that the user may drag.</summary>
    public class SplitterItem : EmptySpaceItem
    {
        public DefaultBoolean ShowSplitGlyph { get; set; } = DefaultBoolean.Default;
        public DefaultBoolean IsCollapsible { get; set; } = DefaultBoolean.Default;
        public bool IsCollapsed { get; set; }
    }

    public class LayoutGroupEventArgs : EventArgs
    {
        public LayoutGroupEventArgs(LayoutGroup group) { Group = group; }
        public LayoutGroup Group { get; }
    }

    /// <summary>Base of the item containers.</summary>
    public abstract class LayoutGroup : BaseLayoutItem
    {
        private LayoutControl _owner;

        protected LayoutGroup()
        {
            Items = new BaseItemCollection(this);
        }

        public BaseItemCollection Items { get; }

        private bool _groupBordersVisible = true;

        public bool GroupBordersVisible
        {
            get { return _groupBordersVisible; }
            set { _groupBordersVisible = value; Changed(); }
        }

        public DefaultBoolean EnableIndentsWithoutBorders { get; set; } = DefaultBoolean.Default;

        internal LayoutControl OwnerControl { get { return _owner; } set { _owner = value; } }

        internal override LayoutControl GetOwner() => _owner ?? base.GetOwner();

        internal virtual bool ShowsChild(BaseLayoutItem child) => true;

        internal virtual void OnItemsChanged()
        {
            LayoutControl owner = Owner;
            if (owner == null)
            {
                return;
            }

            foreach (BaseLayoutItem item in Flatten())
            {
                if (item is LayoutControlItem lci && lci.Control != null && lci.Control.Parent != owner)
                {
                    owner.Controls.Add(lci.Control);
                }
            }

            owner.RequestLayout();
        }

        /// <summary>Every item below this group, depth first.</summary>
        internal IEnumerable<BaseLayoutItem> Flatten()
        {
            foreach (BaseLayoutItem item in Items)
            {
                yield return item;
                if (item is LayoutGroup group)
                {
                    foreach (BaseLayoutItem inner in group.Flatten())
                    {
                        yield return inner;
                    }
                }
            }
        }
    }

    /// <summary>Group of items with optional border and caption.</summary>
    public class LayoutControlGroup : LayoutGroup
    {
        public LayoutControlGroup() { }

        public LayoutControlGroup(LayoutControl owner) { OwnerControl = owner; }

        protected override Padding DefaultPadding => new Padding(10);

        public GroupStyle GroupStyle { get; set; }

        public bool AllowCustomizeChildren { get; set; } = true;

        public bool ExpandButtonVisible { get; set; }

        /// <summary>
        /// Expanded is only stored here. Collapsing a group neither hides its children nor makes
        /// ShownInTree false for them, unlike DevExpress, where a collapsed group shows only its
        /// header.
        /// </summary>
        public bool Expanded { get; set; } = true;

        public LayoutMode LayoutMode { get; set; }

        /// <summary>The order children are placed in when LayoutMode is Flow.</summary>
        public System.Windows.Forms.FlowDirection FlowDirection { get; set; }

        /// <summary>Where the header buttons are drawn, relative to the caption.</summary>
        public DevExpress.Utils.GroupElementLocation HeaderButtonsLocation { get; set; }

        public LayoutType DefaultLayoutType { get; set; }

        public OptionsTableLayoutGroup OptionsTableLayoutGroup { get; } = new OptionsTableLayoutGroup();

        public OptionsItemText OptionsItemText { get; } = new OptionsItemText();

        public AppearanceObject AppearanceGroup { get; } = new AppearanceObject();

        public AppearanceObject AppearanceTabPage { get; } = new AppearanceObject();

        public Image CaptionImage { get; set; }

        public LayoutItemImageOptions CaptionImageOptions { get; } = new LayoutItemImageOptions();

        public LayoutControlItem AddItem() => AddItem(string.Empty);

        public LayoutControlItem AddItem(string text)
        {
            var item = new LayoutControlItem { Text = text, Name = text };
            AddItem(item);
            return item;
        }

        public LayoutControlItem AddItem(string text, Control control)
        {
            var item = new LayoutControlItem { Text = text, Name = text };
            AddItem(item);
            item.Control = control;
            return item;
        }

        /// <summary>Adds the item below the items already in the group (or beside, when it starts no new line).</summary>
        public BaseLayoutItem AddItem(BaseLayoutItem item)
        {
            if (item.Size.IsEmpty)
            {
                int height = item is LayoutControlItem lci && lci.Control != null ? lci.Control.Height + item.Padding.Height : 24;
                item.Size = new Size(Math.Max(ChildrenExtent().Width, 100), height);
            }

            if (item.Location.IsEmpty && Items.Count > 0)
            {
                item.Location = new Point(0, ChildrenExtent().Height);
            }

            Items.Add(item);
            return item;
        }

        public BaseLayoutItem AddItem(BaseLayoutItem item, BaseLayoutItem baseItem, InsertType insertType)
        {
            if (baseItem != null)
            {
                Rectangle b = baseItem.Bounds;
                switch (insertType)
                {
                    case InsertType.Left:
                        item.Location = b.Location;
                        baseItem.Location = new Point(b.X + item.Width, b.Y);
                        break;
                    case InsertType.Right:
                        item.Location = new Point(b.Right, b.Y);
                        break;
                    case InsertType.Top:
                        item.Location = b.Location;
                        baseItem.Location = new Point(b.X, b.Y + item.Height);
                        break;
                    default:
                        item.Location = new Point(b.X, b.Bottom);
                        break;
                }
            }

            Items.Add(item);
            return item;
        }

        public LayoutControlGroup AddGroup() => AddGroup(string.Empty);

        public LayoutControlGroup AddGroup(string text)
        {
            var group = (Owner?.Implementor.CreateLayoutGroup(this) as LayoutControlGroup) ?? new LayoutControlGroup();
            group.Text = text;
            group.Name = text;
            AddItem(group);
            return group;
        }

        public TabbedControlGroup AddTabbedGroup()
        {
            var group = new TabbedControlGroup();
            AddItem(group);
            return group;
        }

        public void Remove(BaseLayoutItem item) => Items.Remove(item);

        public void RemoveAt(int index) => Items.RemoveAt(index);

        public void Clear() => Items.Clear();

        public void BeginUpdate() => Owner?.BeginUpdate();

        public void EndUpdate() => Owner?.EndUpdate();

        /// <summary>Size the children span, from their designed bounds.</summary>
        internal Size ChildrenExtent()
        {
            int w = 0, h = 0;
            foreach (BaseLayoutItem item in Items)
            {
                w = Math.Max(w, item.Location.X + item.Size.Width);
                h = Math.Max(h, item.Location.Y + item.Size.Height);
            }

            return new Size(w, h);
        }
    }

    public enum InsertType { Left, Right, Top, Bottom }

    public class LayoutTabPageChangedEventArgs : EventArgs
    {
        public LayoutTabPageChangedEventArgs(LayoutGroup prevPage, LayoutGroup page) { PrevPage = prevPage; Page = page; }
        public LayoutGroup PrevPage { get; }
        public LayoutGroup Page { get; }
    }

    public delegate void LayoutTabPageChangedEventHandler(object sender, LayoutTabPageChangedEventArgs e);

    public class LayoutTabPageChangingEventArgs : CancelEventArgs
    {
        public LayoutTabPageChangingEventArgs(LayoutGroup prevPage, LayoutGroup page) { PrevPage = prevPage; Page = page; }
        public LayoutGroup PrevPage { get; }
        public LayoutGroup Page { get; }
    }

    public delegate void LayoutTabPageChangingEventHandler(object sender, LayoutTabPageChangingEventArgs e);

    /// <summary>The pages of a tabbed group (each a LayoutControlGroup).</summary>
    public class TabbedGroupsCollection : List<LayoutControlGroup>
    {
        private readonly TabbedControlGroup _owner;

        internal TabbedGroupsCollection(TabbedControlGroup owner) { _owner = owner; }

        public new void Add(LayoutControlGroup page)
        {
            base.Add(page);
            _owner.Items.Add(page);
        }

        public void AddRange(BaseLayoutItem[] pages)
        {
            foreach (BaseLayoutItem page in pages)
            {
                if (page is LayoutControlGroup group)
                {
                    Add(group);
                }
            }
        }

        public new bool Remove(LayoutControlGroup page)
        {
            _owner.Items.Remove(page);
            return base.Remove(page);
        }
    }

    /// <summary>Base of the tabbed groups.</summary>
    public abstract class TabbedGroup : LayoutGroup
    {
    }

    /// <summary>Group whose pages show one at a time under a row of tab headers.</summary>
    public class TabbedControlGroup : TabbedGroup
    {
        internal const int HeaderHeight = 22;
        private int _selectedIndex;

        public TabbedControlGroup()
        {
            TabPages = new TabbedGroupsCollection(this);
        }

        public TabbedControlGroup(LayoutControlGroup parent) : this() { parent?.AddItem(this); }

        public TabbedGroupsCollection TabPages { get; }

        public DevExpress.XtraTab.Buttons.CustomHeaderButtonCollection CustomHeaderButtons { get; } = new DevExpress.XtraTab.Buttons.CustomHeaderButtonCollection();

        /// <summary>Selects the first page holding a control the provider reports an error for; true when one was found.</summary>
        public bool ActivateTabWithValidationError(DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider provider)
        {
            if (provider == null)
            {
                return false;
            }

            foreach (LayoutControlGroup page in TabPages)
            {
                if (page.Flatten().OfType<LayoutControlItem>().Any(i => i.Control != null && !string.IsNullOrEmpty(provider.GetError(i.Control))))
                {
                    SelectedTabPage = page;
                    return true;
                }
            }

            return false;
        }

        public DefaultBoolean ShowTabHeader { get; set; } = DefaultBoolean.Default;

        public event LayoutTabPageChangedEventHandler SelectedPageChanged;

        public event LayoutTabPageChangingEventHandler SelectedPageChanging;

        public event DevExpress.XtraTab.ViewInfo.CustomHeaderButtonEventHandler CustomHeaderButtonClick;

        public int SelectedTabPageIndex
        {
            get { return TabPages.Count == 0 ? -1 : Math.Min(_selectedIndex, TabPages.Count - 1); }
            set
            {
                if (value < 0 || value >= TabPages.Count || value == _selectedIndex)
                {
                    return;
                }

                LayoutControlGroup prev = SelectedTabPage;
                var changing = new LayoutTabPageChangingEventArgs(prev, TabPages[value]);
                SelectedPageChanging?.Invoke(this, changing);
                if (changing.Cancel)
                {
                    return;
                }

                _selectedIndex = value;
                Changed();
                SelectedPageChanged?.Invoke(this, new LayoutTabPageChangedEventArgs(prev, TabPages[value]));
            }
        }

        public LayoutControlGroup SelectedTabPage
        {
            get { int i = SelectedTabPageIndex; return i < 0 ? null : TabPages[i]; }
            set { int i = TabPages.IndexOf(value); if (i >= 0) { SelectedTabPageIndex = i; } }
        }

        public LayoutControlGroup AddTabPage() => AddTabPage(string.Empty);

        public LayoutControlGroup AddTabPage(string text)
        {
            var page = new LayoutControlGroup { Text = text, Name = text };
            TabPages.Add(page);
            return page;
        }

        public LayoutControlGroup AddTabPage(LayoutControlGroup page)
        {
            TabPages.Add(page);
            return page;
        }

        internal override bool ShowsChild(BaseLayoutItem child) => child == SelectedTabPage;

        internal void RaiseHeaderButtonClick(DevExpress.XtraTab.Buttons.CustomHeaderButton button)
        {
            CustomHeaderButtonClick?.Invoke(this, new DevExpress.XtraTab.ViewInfo.CustomHeaderButtonEventArgs(button, null));
        }
    }
}
