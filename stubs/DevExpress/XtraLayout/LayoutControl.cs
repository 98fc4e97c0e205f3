// Stand-in for the DevExpress library (DevExpress.XtraLayout.LayoutControl): a container that places the
// controls of its layout items at the bounds the items give, stretches the rows and columns that can grow
// when it is resized, closes up rows whose items are hidden, and paints item captions, group borders
// and tab headers. Written from the callers.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraLayout.Utils;

namespace DevExpress.XtraLayout
{
    public class OptionsCustomizationForm
    {
        public Rectangle? DesignTimeCustomizationFormPositionAndSize { get; set; }
        public bool ShowPropertyGrid { get; set; }
        public bool EnableUndoManager { get; set; } = true;
        public bool ShowLoadButton { get; set; } = true;
        public bool ShowSaveButton { get; set; } = true;
    }

    public class LayoutControlOptionsView
    {
        public AutoSizeModes AutoSizeInLayoutControl { get; set; }
        public bool FitControlsToDisplayAreaHeight { get; set; }
        public bool FitControlsToDisplayAreaWidth { get; set; }
        public Color ItemBorderColor { get; set; }
        public bool AllowHotTrack { get; set; } = true;
        public bool UseDefaultDragAndDropRendering { get; set; } = true;
        public bool DrawItemBorders { get; set; }
        public bool HighlightFocusedItem { get; set; }
        public bool AllowItemSkinning { get; set; } = true;
        public bool ShareLookAndFeelWithChildren { get; set; } = true;
        public bool EnableIndentsInGroupsWithoutBorders { get; set; }
        public bool UseParentAutoScaleFactor { get; set; }
        public bool AlwaysScrollActiveControlIntoView { get; set; } = true;
    }

    public class OptionsFocus
    {
        public bool EnableAutoTabOrder { get; set; } = true;
        public bool AllowFocusControlOnLabelClick { get; set; }
        public bool AllowFocusGroups { get; set; } = true;
        public bool AllowFocusTabbedGroups { get; set; } = true;
        public bool ActivateSelectedControlOnGotFocus { get; set; } = true;
    }

    public class LayoutAppearanceCollection
    {
        public AppearanceObject Control { get; } = new AppearanceObject();
        public AppearanceObject ControlFocused { get; } = new AppearanceObject();
        public AppearanceObject ControlDisabled { get; } = new AppearanceObject();
        public AppearanceObject ControlReadOnly { get; } = new AppearanceObject();
        public AppearanceObject DisabledLayoutItem { get; } = new AppearanceObject();
        public AppearanceObject DisabledLayoutGroupCaption { get; } = new AppearanceObject();
    }

    public class OptionsSerialization
    {
        public bool DiscardOldItems { get; set; }
        public bool RestoreLayoutItemText { get; set; } = true;
        public bool RestoreAppearanceItemCaption { get; set; }
        public bool RestoreGroupPadding { get; set; } = true;
    }

    public class LayoutAllowEventArgs : EventArgs
    {
        public LayoutAllowEventArgs(string previousVersion) { PreviousVersion = previousVersion; }
        public string PreviousVersion { get; }
        public bool Allow { get; set; } = true;
    }

    public delegate void LayoutAllowEventHandler(object sender, LayoutAllowEventArgs e);

    /// <summary>What a layout implementor asks of the control it serves.</summary>
    public interface ILayoutControlOwner
    {
        LayoutControl Control { get; }
    }

    /// <summary>Creates the groups and items of a layout control; a derived control may supply its own.</summary>
    public class LayoutControlImplementor
    {
        public LayoutControlImplementor(ILayoutControlOwner owner) { Owner = owner; }

        public ILayoutControlOwner Owner { get; }

        public virtual LayoutGroup CreateLayoutGroup(LayoutGroup parent) => new LayoutControlGroup();

        public virtual BaseLayoutItem CreateLayoutItem(LayoutGroup parent) => new LayoutControlItem();

        public virtual TabbedGroup CreateTabbedGroup(LayoutGroup parent) => new TabbedControlGroup();
    }

    /// <summary>Container that places its controls by layout items.</summary>
    public class LayoutControl : ContainerControl, ISupportInitialize, DevExpress.XtraEditors.IStyleController, ILayoutControlOwner, DevExpress.Utils.ISupportXtraSerializer
    {
        private LayoutControlImplementor _implementor;
        private LayoutControlGroup _root;
        private int _updateCount;
        private bool _inLayout;
        private readonly Dictionary<BaseLayoutItem, Rectangle> _bounds = new Dictionary<BaseLayoutItem, Rectangle>();
        private readonly Dictionary<BaseLayoutItem, Rectangle> _textBounds = new Dictionary<BaseLayoutItem, Rectangle>();
        private readonly List<KeyValuePair<Rectangle, Action>> _headerHits = new List<KeyValuePair<Rectangle, Action>>();

        public LayoutControl()
        {
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint | ControlStyles.SupportsTransparentBackColor, true);
            _implementor = CreateILayoutControlImplementorCore();
            var root = (_implementor.CreateLayoutGroup(null) as LayoutControlGroup) ?? new LayoutControlGroup();
            root.Name = "Root";
            root.GroupBordersVisible = false;
            root.TextVisible = false;
            root.EnableIndentsWithoutBorders = DefaultBoolean.True;
            Root = root;
        }

        LayoutControl ILayoutControlOwner.Control => this;

        protected virtual LayoutControlImplementor CreateILayoutControlImplementorCore() => new LayoutControlImplementor(this);

        internal LayoutControlImplementor Implementor => _implementor ?? (_implementor = CreateILayoutControlImplementorCore());

        public string LayoutVersion { get; set; }

        public OptionsSerialization OptionsSerialization { get; } = new OptionsSerialization();

        public event LayoutAllowEventHandler BeforeLoadLayout;

        public event EventHandler LayoutUpgrade;

        internal void RaiseItemAdded(BaseLayoutItem item) => ItemAdded?.Invoke(item, EventArgs.Empty);

        internal void RaiseItemRemoved(BaseLayoutItem item) => ItemRemoved?.Invoke(item, EventArgs.Empty);

        /// <summary>Writes the bounds, visibility and text of every named item, with the layout version.</summary>
        public void SaveLayoutToFile(string path)
        {
            if (string.IsNullOrEmpty(path))
            {
                return;
            }

            using (var stream = System.IO.File.Create(path))
            {
                SaveLayoutToStream(stream);
            }
        }

        public void SaveLayoutToXml(string path) => SaveLayoutToFile(path);

        /// <summary>
        /// The stub writes only the name, bounds, visibility and text of named items, in XML of its
        /// own. The DevExpress layout file also stores the group hierarchy and other item settings,
        /// so the two formats differ.
        /// </summary>
        public void SaveLayoutToStream(System.IO.Stream stream)
        {
            var root = new System.Xml.Linq.XElement("Layout", new System.Xml.Linq.XAttribute("Version", LayoutVersion ?? string.Empty));
            foreach (BaseLayoutItem item in Items.Where(i => !string.IsNullOrEmpty(i.Name)))
            {
                root.Add(new System.Xml.Linq.XElement("Item",
                    new System.Xml.Linq.XAttribute("Name", item.Name),
                    new System.Xml.Linq.XAttribute("X", item.X), new System.Xml.Linq.XAttribute("Y", item.Y),
                    new System.Xml.Linq.XAttribute("Width", item.Width), new System.Xml.Linq.XAttribute("Height", item.Height),
                    new System.Xml.Linq.XAttribute("Visibility", item.Visibility),
                    new System.Xml.Linq.XAttribute("Text", item.Text ?? string.Empty)));
            }

            root.Save(stream);
        }

        /// <summary>Reads a layout written by SaveLayoutToFile; BeforeLoadLayout may refuse it (for another version).</summary>
        public void LoadLayoutFromFile(string path)
        {
            if (string.IsNullOrEmpty(path) || !System.IO.File.Exists(path))
            {
                return;
            }

            using (var stream = System.IO.File.OpenRead(path))
            {
                RestoreLayoutFromStream(stream);
            }
        }

        public void RestoreLayoutFromXml(string path) => LoadLayoutFromFile(path);

        public void SaveLayoutToRegistry(string path) => DevExpress.Utils.XtraSerializerRegistry.Save(path, SaveLayoutToStream);

        public void RestoreLayoutFromRegistry(string path) => DevExpress.Utils.XtraSerializerRegistry.Restore(path, RestoreLayoutFromStream);

        public void RestoreLayoutFromStream(System.IO.Stream stream)
        {
            System.Xml.Linq.XElement root;
            try
            {
                root = System.Xml.Linq.XElement.Load(stream);
            }
            catch (System.Xml.XmlException)
            {
                return;
            }

            var args = new LayoutAllowEventArgs((string)root.Attribute("Version") ?? string.Empty);
            BeforeLoadLayout?.Invoke(this, args);
            if (!args.Allow)
            {
                return;
            }

            BeginUpdate();
            try
            {
                Dictionary<string, BaseLayoutItem> byName = Items.Where(i => !string.IsNullOrEmpty(i.Name)).GroupBy(i => i.Name).ToDictionary(g => g.Key, g => g.First());
                foreach (System.Xml.Linq.XElement element in root.Elements("Item"))
                {
                    if (!byName.TryGetValue((string)element.Attribute("Name") ?? string.Empty, out BaseLayoutItem item))
                    {
                        continue;
                    }

                    item.Location = new Point((int?)element.Attribute("X") ?? item.X, (int?)element.Attribute("Y") ?? item.Y);
                    item.Size = new Size((int?)element.Attribute("Width") ?? item.Width, (int?)element.Attribute("Height") ?? item.Height);
                    if (Enum.TryParse((string)element.Attribute("Visibility"), out LayoutVisibility visibility))
                    {
                        item.Visibility = visibility;
                    }

                    if (OptionsSerialization.RestoreLayoutItemText && element.Attribute("Text") != null)
                    {
                        item.Text = (string)element.Attribute("Text");
                    }
                }
            }
            finally
            {
                EndUpdate();
            }

            if (args.PreviousVersion != (LayoutVersion ?? string.Empty))
            {
                LayoutUpgrade?.Invoke(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// The argument is ignored, so a root group is always created. In DevExpress, passing false
        /// creates the control with no root group.
        /// </summary>
        public LayoutControl(bool createDefaultRoot) : this() { }

        public LayoutControlGroup Root
        {
            get { return _root; }
            set
            {
                if (_root != null && _root.OwnerControl == this)
                {
                    _root.OwnerControl = null;
                }

                _root = value;
                if (value != null)
                {
                    value.OwnerControl = this;
                    value.OnItemsChanged();
                }

                RequestLayout();
            }
        }

        /// <summary>Every item, the root included.</summary>
        public List<BaseLayoutItem> Items
        {
            get
            {
                var items = new List<BaseLayoutItem>();
                if (_root != null)
                {
                    items.Add(_root);
                    items.AddRange(_root.Flatten());
                }

                return items;
            }
        }

        public List<BaseLayoutItem> HiddenItems => Items.Where(i => !i.Visible).ToList();

        public bool AllowCustomization { get; set; } = true;

        public bool AllowCustomizationMenu { get; set; } = true;

        public new AutoSizeMode AutoSizeMode
        {
            get { return GetAutoSizeMode(); }
            set { SetAutoSizeMode(value); }
        }

        public OptionsCustomizationForm OptionsCustomizationForm { get; } = new OptionsCustomizationForm();

        public LayoutControlOptionsView OptionsView { get; } = new LayoutControlOptionsView();

        public OptionsFocus OptionsFocus { get; } = new OptionsFocus();

        public OptionsItemText OptionsItemText { get; } = new OptionsItemText();

        public LayoutAppearanceCollection Appearance { get; } = new LayoutAppearanceCollection();

        public DevExpress.LookAndFeel.UserLookAndFeel LookAndFeel { get; } = new DevExpress.LookAndFeel.UserLookAndFeel(null);

        public object StyleController { get; set; }

        private readonly AppearanceObject _styleAppearance = new AppearanceObject();
        private readonly AppearanceObject _styleAppearanceFocused = new AppearanceObject();
        private readonly AppearanceObject _styleAppearanceDisabled = new AppearanceObject();
        private readonly AppearanceObject _styleAppearanceReadOnly = new AppearanceObject();
        private readonly AppearanceObject _styleAppearanceDropDown = new AppearanceObject();
        private readonly AppearanceObject _styleAppearanceDropDownHeader = new AppearanceObject();

        AppearanceObject DevExpress.XtraEditors.IStyleController.Appearance => _styleAppearance;
        AppearanceObject DevExpress.XtraEditors.IStyleController.AppearanceFocused => _styleAppearanceFocused;
        AppearanceObject DevExpress.XtraEditors.IStyleController.AppearanceDisabled => _styleAppearanceDisabled;
        AppearanceObject DevExpress.XtraEditors.IStyleController.AppearanceReadOnly => _styleAppearanceReadOnly;
        AppearanceObject DevExpress.XtraEditors.IStyleController.AppearanceDropDown => _styleAppearanceDropDown;
        AppearanceObject DevExpress.XtraEditors.IStyleController.AppearanceDropDownHeader => _styleAppearanceDropDownHeader;
        DevExpress.XtraEditors.Controls.BorderStyles DevExpress.XtraEditors.IStyleController.BorderStyle => DevExpress.XtraEditors.Controls.BorderStyles.Default;

        public event EventHandler PropertiesChanged;

        public bool IsUpdateLocked => _updateCount > 0;

        public event EventHandler Changed;

        public event EventHandler ItemAdded;

        public event EventHandler ItemRemoved;

        public void BeginInit() => BeginUpdate();

        public void EndInit() => EndUpdate();

        public void BeginUpdate() => _updateCount++;

        public void EndUpdate()
        {
            if (_updateCount > 0)
            {
                _updateCount--;
            }

            RequestLayout();
        }

        public void CancelUpdate()
        {
            if (_updateCount > 0)
            {
                _updateCount--;
            }
        }

        public LayoutControlItem GetItemByControl(Control control)
        {
            return Items.OfType<LayoutControlItem>().FirstOrDefault(i => i.Control == control);
        }

        public LayoutControlItem GetItemByControl(Control control, LayoutControlGroup group)
        {
            return (group ?? _root)?.Flatten().OfType<LayoutControlItem>().FirstOrDefault(i => i.Control == control);
        }

        public LayoutControlGroup AddGroup() => _root.AddGroup();


        public LayoutControlGroup AddGroup(string text) => _root.AddGroup(text);

        public LayoutControlItem AddItem() => _root.AddItem();

        public LayoutControlItem AddItem(string text, Control control) => _root.AddItem(text, control);

        public BaseLayoutItem AddItem(BaseLayoutItem item) => _root.AddItem(item);

        public void Remove(BaseLayoutItem item)
        {
            if (item?.ParentGroup != null)
            {
                item.ParentGroup.Items.Remove(item);
            }
        }

        public void BestFit() => RequestLayout();

        public void Refresh(bool layout) { RequestLayout(); Invalidate(); }

        /// <summary>
        /// The body is empty in this stub, so no customization form appears, unlike DevExpress,
        /// which opens its customization form here.
        /// </summary>
        public void ShowCustomizationForm() { }

        /// <summary>
        /// The body is empty in this stub, unlike DevExpress, which closes an open customization
        /// form.
        /// </summary>
        public void HideCustomizationForm() { }


        /// <summary>Places the items again now, or when the pending update ends.</summary>
        internal void RequestLayout()
        {
            if (_updateCount == 0 && IsHandleCreated)
            {
                PerformItemLayout();
            }

            Changed?.Invoke(this, EventArgs.Empty);
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            PerformItemLayout();
        }

        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);
            if (_updateCount == 0)
            {
                PerformItemLayout();
            }
        }

        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            RequestLayout();
        }

        /// <summary>Maps the designed bounds of every item onto the client area and moves the controls there.</summary>
        public void PerformItemLayout()
        {
            if (_inLayout || _root == null)
            {
                return;
            }

            _inLayout = true;
            SuspendLayout();
            try
            {
                _bounds.Clear();
                _textBounds.Clear();
                Rectangle area = DisplayRectangle;
                if (area.Width <= 0 || area.Height <= 0)
                {
                    area = new Rectangle(Point.Empty, _root.Size.IsEmpty ? Size : _root.Size);
                }

                LayoutItem(_root, area, true, true);
            }
            finally
            {
                ResumeLayout(false);
                _inLayout = false;
            }

            Invalidate();
        }

        private void LayoutItem(BaseLayoutItem item, Rectangle rect, bool shown, bool enabled)
        {
            _bounds[item] = rect;
            enabled = enabled && item.Enabled;
            if (item is TabbedControlGroup tabbed)
            {
                Rectangle pageRect = Rectangle.FromLTRB(rect.Left, rect.Top + TabbedControlGroup.HeaderHeight, rect.Right, rect.Bottom);
                foreach (LayoutControlGroup page in tabbed.TabPages)
                {
                    LayoutItem(page, pageRect, shown && page.Visible && page == tabbed.SelectedTabPage, enabled);
                }

                return;
            }

            if (item is LayoutControlGroup group)
            {
                LayoutChildren(group, rect, shown, enabled);
                return;
            }

            if (item is LayoutControlItem lci && !(item is EmptySpaceItem))
            {
                PlaceControl(lci, rect, shown, enabled);
            }
        }

        private void LayoutChildren(LayoutControlGroup group, Rectangle rect, bool shown, bool enabled)
        {
            List<BaseLayoutItem> children = group.Items.ToList();
            if (children.Count == 0)
            {
                return;
            }

            Size extent = group.ChildrenExtent();
            Size designed = group == _root && group.Size.IsEmpty ? extent : group.Size;
            int insetX = Math.Max(0, (designed.Width - extent.Width) / 2);
            int insetTop = Math.Max(0, designed.Height - extent.Height - insetX);
            int insetBottom = Math.Min(insetX, Math.Max(0, designed.Height - extent.Height - insetTop));
            Rectangle inner = Rectangle.FromLTRB(rect.Left + insetX, rect.Top + insetTop, Math.Max(rect.Left + insetX, rect.Right - insetX), Math.Max(rect.Top + insetTop, rect.Bottom - insetBottom));

            if (group.LayoutMode == LayoutMode.Table && group.OptionsTableLayoutGroup.ColumnDefinitions.Count > 0)
            {
                LayoutTable(group, children, inner, shown, enabled);
                return;
            }

            if (group.LayoutMode == LayoutMode.Flow)
            {
                LayoutFlow(group, children, inner, shown, enabled);
                return;
            }

            var xs = new AxisMap(children.Select(c => new Span(c.X, c.X + c.Width, c.Visible, GrowsHorizontally(c))), extent.Width, inner.Width, true);
            var ys = new AxisMap(children.Select(c => new Span(c.Y, c.Y + c.Height, c.Visible, GrowsVertically(c))), extent.Height, inner.Height, false);
            foreach (BaseLayoutItem child in children)
            {
                int l = xs.Map(child.X), r = xs.Map(child.X + child.Width);
                int t = ys.Map(child.Y), b = ys.Map(child.Y + child.Height);
                var childRect = new Rectangle(inner.Left + l, inner.Top + t, Math.Max(0, r - l), Math.Max(0, b - t));
                LayoutItem(child, childRect, shown && child.Visible, enabled);
            }
        }

        /// <summary>Places the visible children at their own sizes one after another in the group's FlowDirection, wrapping at the edge.</summary>
        private void LayoutFlow(LayoutControlGroup group, List<BaseLayoutItem> children, Rectangle inner, bool shown, bool enabled)
        {
            System.Windows.Forms.FlowDirection direction = group.FlowDirection;
            bool vertical = direction == System.Windows.Forms.FlowDirection.TopDown || direction == System.Windows.Forms.FlowDirection.BottomUp;
            int along = 0, across = 0, line = 0;
            foreach (BaseLayoutItem child in children)
            {
                if (!child.Visible)
                {
                    LayoutItem(child, Rectangle.Empty, false, enabled);
                    continue;
                }

                int len = vertical ? child.Height : child.Width, thick = vertical ? child.Width : child.Height;
                int limit = vertical ? inner.Height : inner.Width;
                if (along > 0 && along + len > limit)
                {
                    across += line;
                    along = 0;
                    line = 0;
                }

                Rectangle r;
                switch (direction)
                {
                    case System.Windows.Forms.FlowDirection.TopDown: r = new Rectangle(inner.Left + across, inner.Top + along, thick, len); break;
                    case System.Windows.Forms.FlowDirection.BottomUp: r = new Rectangle(inner.Left + across, inner.Bottom - along - len, thick, len); break;
                    case System.Windows.Forms.FlowDirection.RightToLeft: r = new Rectangle(inner.Right - along - len, inner.Top + across, len, thick); break;
                    default: r = new Rectangle(inner.Left + along, inner.Top + across, len, thick); break;
                }

                LayoutItem(child, r, shown, enabled);
                along += len;
                line = Math.Max(line, thick);
            }
        }

        private void LayoutTable(LayoutControlGroup group, List<BaseLayoutItem> children, Rectangle inner, bool shown, bool enabled)
        {
            int[] cols = Distribute(group.OptionsTableLayoutGroup.ColumnDefinitions.Select(c => Tuple.Create(c.Width, c.SizeType)).ToList(), inner.Width);
            List<Tuple<double, SizeType>> rowDefs = group.OptionsTableLayoutGroup.RowDefinitions.Select(r => Tuple.Create(r.Height, r.SizeType)).ToList();
            if (rowDefs.Count == 0)
            {
                rowDefs.Add(Tuple.Create(100.0, SizeType.Percent));
            }

            int[] rows = Distribute(rowDefs, inner.Height);
            foreach (BaseLayoutItem child in children)
            {
                OptionsTableLayoutItem cell = child.OptionsTableLayoutItem;
                int c = Math.Min(cell.ColumnIndex, cols.Length - 1), r = Math.Min(cell.RowIndex, rows.Length - 1);
                int x = inner.Left + cols.Take(c).Sum(), y = inner.Top + rows.Take(r).Sum();
                int w = cols.Skip(c).Take(Math.Max(1, cell.ColumnSpan)).Sum(), h = rows.Skip(r).Take(Math.Max(1, cell.RowSpan)).Sum();
                LayoutItem(child, new Rectangle(x, y, w, h), shown && child.Visible, enabled);
            }
        }

        private static int[] Distribute(List<Tuple<double, SizeType>> defs, int total)
        {
            var sizes = new int[defs.Count];
            double fixedSum = defs.Where(d => d.Item2 != SizeType.Percent).Sum(d => d.Item1);
            double percentSum = defs.Where(d => d.Item2 == SizeType.Percent).Sum(d => d.Item1);
            double rest = Math.Max(0, total - fixedSum);
            for (int i = 0; i < defs.Count; i++)
            {
                sizes[i] = defs[i].Item2 == SizeType.Percent
                    ? (percentSum > 0 ? (int)(rest * defs[i].Item1 / percentSum) : 0)
                    : (int)defs[i].Item1;
            }

            return sizes;
        }

        /// <summary>
        /// Whether an item stretches is guessed in this stub from its type, including a control
        /// type name ending in "Button". In DevExpress this follows from the item's size
        /// constraints and its control's minimum and maximum sizes.
        /// </summary>
        private static bool GrowsHorizontally(BaseLayoutItem item)
        {
            if (item is SplitterItem || item is SimpleSeparator)
            {
                return !IsVerticalBar(item);
            }

            if (item is SimpleLabelItem)
            {
                return true;
            }

            if (item is LayoutControlItem lci && lci.Control != null)
            {
                string typeName = lci.Control.GetType().Name;
                return !(lci.Control is ButtonBase) && !typeName.EndsWith("Button", StringComparison.Ordinal) && !(lci.Control is Label);
            }

            return true;
        }

        /// <summary>
        /// The stub treats an item as growing vertically when its designed content height is over
        /// 40 pixels. DevExpress decides this from size constraints rather than from a height
        /// threshold.
        /// </summary>
        private static bool GrowsVertically(BaseLayoutItem item)
        {
            if (item is SplitterItem || item is SimpleSeparator)
            {
                return IsVerticalBar(item);
            }

            if (item is SimpleLabelItem)
            {
                return false;
            }

            if (item is LayoutGroup group)
            {
                return group.Items.Any(GrowsVertically);
            }

            if (item is EmptySpaceItem)
            {
                return true;
            }

            return item.Height - item.Padding.Height - item.Spacing.Height > 40;
        }

        private void PlaceControl(LayoutControlItem item, Rectangle rect, bool shown, bool enabled)
        {
            Control control = item.Control;
            if (control == null)
            {
                return;
            }

            if (control.Parent != this)
            {
                Controls.Add(control);
            }

            Rectangle r = Deflate(Deflate(rect, item.Spacing), item.Padding);
            if (item.TextVisible && !string.IsNullOrEmpty(item.Text))
            {
                Size textSize = item.TextSize;
                if (textSize.Width <= 0 || textSize.Height <= 0)
                {
                    textSize = TextRenderer.MeasureText(item.Text, CaptionFont(item));
                }

                int gap = item.TextToControlDistance;
                Rectangle text;
                switch (item.TextLocation)
                {
                    case Locations.Top:
                        text = new Rectangle(r.Left, r.Top, r.Width, textSize.Height);
                        r = Rectangle.FromLTRB(r.Left, Math.Min(r.Bottom, text.Bottom + gap), r.Right, r.Bottom);
                        break;
                    case Locations.Bottom:
                        text = new Rectangle(r.Left, r.Bottom - textSize.Height, r.Width, textSize.Height);
                        r = Rectangle.FromLTRB(r.Left, r.Top, r.Right, Math.Max(r.Top, text.Top - gap));
                        break;
                    case Locations.Right:
                        text = new Rectangle(r.Right - textSize.Width, r.Top, textSize.Width, r.Height);
                        r = Rectangle.FromLTRB(r.Left, r.Top, Math.Max(r.Left, text.Left - gap), r.Bottom);
                        break;
                    default:
                        text = new Rectangle(r.Left, r.Top, textSize.Width, r.Height);
                        r = Rectangle.FromLTRB(Math.Min(r.Right, text.Right + gap), r.Top, r.Right, r.Bottom);
                        break;
                }

                _textBounds[item] = text;
            }

            Rectangle target = r;

            // a fixed-size control keeps its designed size when its row or column grew
            int designedHeight = item.Height - item.Padding.Height - item.Spacing.Height
                - (_textBounds.ContainsKey(item) && (item.TextLocation == Locations.Top || item.TextLocation == Locations.Bottom) ? item.TextSize.Height + item.TextToControlDistance : 0);
            if (!GrowsVertically(item) && designedHeight > 0 && target.Height > designedHeight)
            {
                int y = item.ContentVertAlignment == VertAlignment.Bottom ? target.Bottom - designedHeight
                    : item.ContentVertAlignment == VertAlignment.Top ? target.Top : target.Top + (target.Height - designedHeight) / 2;
                target = new Rectangle(target.Left, y, target.Width, designedHeight);
            }

            int designedWidth = item.Width - item.Padding.Width - item.Spacing.Width
                - (_textBounds.ContainsKey(item) && item.TextLocation != Locations.Top && item.TextLocation != Locations.Bottom ? item.TextSize.Width + item.TextToControlDistance : 0);
            if (!GrowsHorizontally(item) && designedWidth > 0 && target.Width > designedWidth)
            {
                int x = item.ContentHorzAlignment == HorzAlignment.Far ? target.Right - designedWidth
                    : item.ContentHorzAlignment == HorzAlignment.Center ? target.Left + (target.Width - designedWidth) / 2 : target.Left;
                target = new Rectangle(x, target.Top, designedWidth, target.Height);
            }

            if (item.ContentHorzAlignment != HorzAlignment.Default && control.Width < r.Width)
            {
                int w = control.Width;
                int x = item.ContentHorzAlignment == HorzAlignment.Center ? r.Left + (r.Width - w) / 2
                    : item.ContentHorzAlignment == HorzAlignment.Far ? r.Right - w : r.Left;
                target = new Rectangle(x, target.Top, w, target.Height);
            }

            control.Bounds = target;
            if (control.Height != target.Height)
            {
                int h = control.Height;
                int y = item.ContentVertAlignment == VertAlignment.Bottom ? target.Bottom - h
                    : item.ContentVertAlignment == VertAlignment.Top ? target.Top : target.Top + Math.Max(0, (target.Height - h) / 2);
                control.Top = y;
            }

            bool visible = shown && item.ContentVisible;
            if (control.Visible != visible)
            {
                control.Visible = visible;
            }

            control.Enabled = enabled;
        }

        private static Rectangle Deflate(Rectangle r, DevExpress.XtraLayout.Utils.Padding p)
        {
            return Rectangle.FromLTRB(r.Left + p.Left, r.Top + p.Top, Math.Max(r.Left + p.Left, r.Right - p.Right), Math.Max(r.Top + p.Top, r.Bottom - p.Bottom));
        }

        private Font CaptionFont(BaseLayoutItem item)
        {
            AppearanceObject a = item.AppearanceItemCaption;
            Font font = a.Options.UseFont && a.Font != null ? a.Font : Font;
            if (a.FontStyleDelta != FontStyle.Regular || a.FontSizeDelta != 0)
            {
                font = new Font(font.FontFamily, Math.Max(1, font.Size + a.FontSizeDelta), font.Style | a.FontStyleDelta);
            }

            return font;
        }

        /// <summary>
        /// The stub paints captions, borders, tab headers and separators with fixed system colors
        /// and pens. DevExpress draws these through the skin chosen by LookAndFeel.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            _headerHits.Clear();
            if (_root != null)
            {
                PaintItem(e.Graphics, _root, true);
            }
        }

        private void PaintItem(Graphics g, BaseLayoutItem item, bool shown)
        {
            if (!shown || !item.Visible || !_bounds.TryGetValue(item, out Rectangle rect))
            {
                return;
            }

            Color fore = item.AppearanceItemCaption.Options.UseForeColor && !item.AppearanceItemCaption.ForeColor.IsEmpty ? item.AppearanceItemCaption.ForeColor : ForeColor;
            if (!item.Enabled)
            {
                fore = SystemColors.GrayText;
            }

            if (item is TabbedControlGroup tabbed)
            {
                int x = rect.Left;
                foreach (LayoutControlGroup page in tabbed.TabPages.Where(p => p.Visible))
                {
                    Size size = TextRenderer.MeasureText(page.Text, Font);
                    var header = new Rectangle(x, rect.Top, size.Width + 16, TabbedControlGroup.HeaderHeight);
                    bool selected = page == tabbed.SelectedTabPage;
                    using (var brush = new SolidBrush(selected ? SystemColors.Window : SystemColors.Control))
                    {
                        g.FillRectangle(brush, header);
                    }

                    g.DrawRectangle(SystemPens.ControlDark, header);
                    TextRenderer.DrawText(g, page.Text, Font, header, fore, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
                    LayoutControlGroup target = page;
                    _headerHits.Add(new KeyValuePair<Rectangle, Action>(header, () => tabbed.SelectedTabPage = target));
                    x = header.Right;
                }

                g.DrawRectangle(SystemPens.ControlDark, Rectangle.FromLTRB(rect.Left, rect.Top + TabbedControlGroup.HeaderHeight, rect.Right - 1, rect.Bottom - 1));
                if (tabbed.SelectedTabPage != null)
                {
                    PaintItem(g, tabbed.SelectedTabPage, true);
                }

                return;
            }

            if (item is LayoutControlGroup group)
            {
                if (group.GroupBordersVisible && group != _root && !(group.ParentGroup is TabbedControlGroup))
                {
                    var border = Rectangle.FromLTRB(rect.Left + 1, rect.Top + 1, rect.Right - 2, rect.Bottom - 2);
                    g.DrawRectangle(SystemPens.ControlDark, border);
                    if (group.TextVisible && !string.IsNullOrEmpty(group.Text))
                    {
                        var caption = new Rectangle(border.Left + 1, border.Top + 1, border.Width - 1, Math.Min(border.Height, Font.Height + 6));
                        g.FillRectangle(SystemBrushes.ControlLight, caption);
                        TextRenderer.DrawText(g, group.Text, CaptionFont(group), new Rectangle(caption.Left + 4, caption.Top, caption.Width - 4, caption.Height), fore, TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
                    }
                }

                foreach (BaseLayoutItem child in group.Items)
                {
                    PaintItem(g, child, true);
                }

                return;
            }

            if (item is SplitterItem splitterItem)
            {
                if (splitterItem.ShowSplitGlyph == DefaultBoolean.True)
                {
                    var mid = new Point(rect.Left + rect.Width / 2, rect.Top + rect.Height / 2);
                    for (int i = -2; i <= 2; i++)
                    {
                        Point dot = IsVerticalBar(splitterItem) ? new Point(mid.X, mid.Y + i * 4) : new Point(mid.X + i * 4, mid.Y);
                        g.FillRectangle(SystemBrushes.ControlDark, dot.X - 1, dot.Y - 1, 2, 2);
                    }
                }

                return;
            }

            if (item is SimpleSeparator)
            {
                int mid = rect.Top + rect.Height / 2;
                g.DrawLine(SystemPens.ControlDark, rect.Left, mid, rect.Right, mid);
                return;
            }

            if (item is SimpleLabelItem label)
            {
                if (label.TextVisible)
                {
                    TextRenderer.DrawText(g, label.Text, CaptionFont(label), Deflate(rect, label.Padding), fore, TextFormatFlags.VerticalCenter | TextFormatFlags.WordBreak | TextFormatFlags.EndEllipsis);
                }

                return;
            }

            if (_textBounds.TryGetValue(item, out Rectangle text))
            {
                TextFormatFlags flags = TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis;
                if (item is LayoutControlItem lci && lci.Control != null && item.TextLocation != Locations.Top && item.TextLocation != Locations.Bottom)
                {
                    text = new Rectangle(text.Left, lci.Control.Top, text.Width, Math.Max(lci.Control.Height, text.Height > 0 ? Math.Min(text.Height, lci.Control.Height) : 0));
                }

                TextRenderer.DrawText(g, item.Text, CaptionFont(item), text, fore, flags);
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            foreach (KeyValuePair<Rectangle, Action> hit in _headerHits)
            {
                if (hit.Key.Contains(e.Location))
                {
                    hit.Value();
                    return;
                }
            }

            _dragSplitter = _bounds.Where(b => b.Key is SplitterItem && b.Value.Contains(e.Location) && b.Key.ShownInTree)
                .Select(b => (SplitterItem)b.Key).FirstOrDefault();
            _dragStart = e.Location;
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            SplitterItem over = _dragSplitter ?? _bounds.Where(b => b.Key is SplitterItem && b.Value.Contains(e.Location)).Select(b => (SplitterItem)b.Key).FirstOrDefault();
            Cursor = over == null ? Cursors.Default : IsVerticalBar(over) ? Cursors.VSplit : Cursors.HSplit;
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            SplitterItem splitter = _dragSplitter;
            _dragSplitter = null;
            if (splitter?.ParentGroup == null)
            {
                return;
            }

            bool vertical = IsVerticalBar(splitter);
            int delta = vertical ? e.X - _dragStart.X : e.Y - _dragStart.Y;
            if (delta != 0)
            {
                MoveSplitter(splitter, vertical, delta);
            }
        }

        private SplitterItem _dragSplitter;
        private Point _dragStart;

        private static bool IsVerticalBar(BaseLayoutItem item) => item.Height > item.Width;

        /// <summary>Moves a splitter by a distance: the items that end at it grow, the items that start after it shrink.</summary>
        private void MoveSplitter(SplitterItem splitter, bool vertical, int delta)
        {
            List<BaseLayoutItem> siblings = splitter.ParentGroup.Items.Where(i => i != splitter).ToList();
            int start = vertical ? splitter.X : splitter.Y;
            int end = vertical ? splitter.X + splitter.Width : splitter.Y + splitter.Height;
            List<BaseLayoutItem> before = siblings.Where(i => (vertical ? i.X + i.Width : i.Y + i.Height) == start).ToList();
            List<BaseLayoutItem> after = siblings.Where(i => (vertical ? i.X : i.Y) == end).ToList();
            int min = before.Select(i => (vertical ? i.Width : i.Height) - 20).DefaultIfEmpty(0).Min();
            int max = after.Select(i => (vertical ? i.Width : i.Height) - 20).DefaultIfEmpty(0).Min();
            delta = Math.Max(-Math.Max(0, min), Math.Min(Math.Max(0, max), delta));
            if (delta == 0)
            {
                return;
            }

            BeginUpdate();
            try
            {
                foreach (BaseLayoutItem item in before)
                {
                    item.Size = vertical ? new Size(item.Width + delta, item.Height) : new Size(item.Width, item.Height + delta);
                }

                foreach (BaseLayoutItem item in after)
                {
                    item.Location = vertical ? new Point(item.X + delta, item.Y) : new Point(item.X, item.Y + delta);
                    item.Size = vertical ? new Size(item.Width - delta, item.Height) : new Size(item.Width, item.Height - delta);
                }

                splitter.Location = vertical ? new Point(splitter.X + delta, splitter.Y) : new Point(splitter.X, splitter.Y + delta);
            }
            finally
            {
                EndUpdate();
            }
        }

        /// <summary>The innermost shown control item at a point (its caption or free area).</summary>
        private LayoutControlItem ItemAt(Point point)
        {
            return _bounds.Where(b => b.Key is LayoutControlItem && b.Value.Contains(point) && b.Key.ShownInTree)
                .Select(b => (LayoutControlItem)b.Key)
                .OrderBy(i => _bounds[i].Width * _bounds[i].Height)
                .FirstOrDefault();
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            ItemAt(e.Location)?.RaiseClick();
        }

        protected override void OnMouseDoubleClick(MouseEventArgs e)
        {
            base.OnMouseDoubleClick(e);
            ItemAt(e.Location)?.RaiseDoubleClick();
        }

        /// <summary>A run of one item along an axis.</summary>
        private struct Span
        {
            public Span(int start, int end, bool visible, bool grows) { Start = start; End = end; Visible = visible; Grows = grows; }
            public int Start;
            public int End;
            public bool Visible;
            public bool Grows;
        }

        /// <summary>
        /// Maps designed coordinates along one axis to actual ones: stretches the segments a growing item
        /// covers, closes the segments only hidden items cover.
        /// </summary>
        private sealed class AxisMap
        {
            private readonly List<int> _from = new List<int>();
            private readonly List<double> _to = new List<double>();

            public AxisMap(IEnumerable<Span> spans, int extent, int actual, bool stretchAllWhenNoneGrows)
            {
                List<Span> list = spans.ToList();
                var points = new SortedSet<int> { 0, extent };
                foreach (Span s in list)
                {
                    points.Add(s.Start);
                    points.Add(s.End);
                }

                int[] p = points.ToArray();
                var lengths = new double[p.Length - 1];
                var grows = new bool[p.Length - 1];
                var growable = new bool[p.Length - 1];
                double kept = 0, growing = 0;
                for (int i = 0; i < p.Length - 1; i++)
                {
                    int a = p[i], b = p[i + 1];
                    List<Span> covering = list.Where(s => s.Start <= a && s.End >= b).ToList();
                    bool visible = covering.Any(s => s.Visible);
                    bool hidden = !visible && covering.Count > 0;
                    lengths[i] = hidden ? 0 : b - a;
                    growable[i] = covering.Any(s => s.Visible && s.Grows);

                    // a run grows when a growing item covers it and no fixed-size item does
                    grows[i] = growable[i] && !covering.Any(s => s.Visible && !s.Grows);
                    kept += lengths[i];
                }

                if (!grows.Any(g => g))
                {
                    grows = growable;
                }

                for (int i = 0; i < grows.Length; i++)
                {
                    if (grows[i])
                    {
                        growing += lengths[i];
                    }
                }

                double extra = actual - kept;
                if (growing <= 0 && stretchAllWhenNoneGrows && extra > 0)
                {
                    for (int i = 0; i < grows.Length; i++)
                    {
                        grows[i] = lengths[i] > 0;
                    }

                    growing = kept;
                }

                double pos = 0;
                _from.Add(p[0]);
                _to.Add(0);
                for (int i = 0; i < lengths.Length; i++)
                {
                    double len = lengths[i];
                    if (grows[i] && growing > 0)
                    {
                        len = Math.Max(0, len + extra * lengths[i] / growing);
                    }

                    pos += len;
                    _from.Add(p[i + 1]);
                    _to.Add(pos);
                }
            }

            public int Map(int value)
            {
                for (int i = 0; i < _from.Count; i++)
                {
                    if (_from[i] >= value)
                    {
                        return (int)Math.Round(_to[i]);
                    }
                }

                return (int)Math.Round(_to[_to.Count - 1]);
            }
        }
    }
}
