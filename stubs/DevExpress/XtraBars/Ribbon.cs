// Stand-in for the DevExpress library (DevExpress.XtraBars.Ribbon): the ribbon, its pages, groups and
// status bar. The ribbon shows a row of page tabs and, under it, the items of the selected page's groups
// as tool items; the status bar shows its links in a StatusStrip. Written from the callers.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.XtraBars.Ribbon.ViewInfo;

namespace DevExpress.XtraBars.Ribbon
{
    /// <summary>
    /// Imitates the DevExpress ribbon with stock WinForms strips instead of a self-painted control.
    /// RibbonControl keeps two ToolStrips. The upper one holds the application button, the
    /// quick-access links, one checked-state button per visible page, and the right-aligned
    /// page-header links. The lower one holds the links of the selected page's visible groups, with
    /// separators between groups and the image chosen from each link's ribbon style. Changes to
    /// pages, groups, categories or links call RefreshHeader or RefreshContent, which rebuild the
    /// strips from nothing and do nothing while BeginInit or BeginUpdate calls outnumber EndInit
    /// ones. No group captions or key tips are drawn here, unlike DevExpress.
    /// </summary>
    [Flags]
    public enum RibbonItemStyles { Default = 0, Large = 1, SmallWithText = 2, SmallWithoutText = 4, All = 7 }
    public enum RibbonControlStyle { Default, Office2007, Office2010, Office2013, MacOffice, TabletOffice, OfficeUniversal, Office2019 }
    public enum RibbonPageGroupState { Auto, Expanded, Collapsed }
    public enum ShowPageHeadersMode { Default, Show, Hide, ShowOnMultiplePages }
    public enum RibbonQuickAccessToolbarLocation { Default, Above, Below, Hidden }
    public enum RibbonControlColorScheme { Default, Blue, Orange, Green, Purple, Yellow, Red, DarkBlue }
    public enum ItemLinksDefaultStyle { Default }
    public enum RibbonPageGroupItemsLayout { Default, OneRow, TwoRows, ThreeRows }

    public class RibbonCustomizationMenuEventArgs : EventArgs
    {
        public RibbonCustomizationMenuEventArgs(PopupMenu menu, BarItemLink link) { CustomizationMenu = menu; Link = link; }
        public PopupMenu CustomizationMenu { get; }
        public BarItemLink Link { get; }
        public RibbonHitInfo HitInfo { get; set; }
        public bool ShowCustomizationMenu { get; set; } = true;
    }

    public delegate void RibbonCustomizationMenuEventHandler(object sender, RibbonCustomizationMenuEventArgs e);

    public class RibbonPageChangingEventArgs : CancelEventArgs
    {
        public RibbonPageChangingEventArgs(RibbonPage page) { Page = page; }
        public RibbonPage Page { get; }
    }

    public delegate void RibbonPageChangingEventHandler(object sender, RibbonPageChangingEventArgs e);

    public class RibbonPageGroupEventArgs : EventArgs
    {
        public RibbonPageGroupEventArgs(RibbonPageGroup group) { PageGroup = group; }
        public RibbonPageGroup PageGroup { get; }
    }

    public delegate void RibbonPageGroupEventHandler(object sender, RibbonPageGroupEventArgs e);

    /// <summary>A group of links on a ribbon page.</summary>
    public class RibbonPageGroup : Component, IBarLinksOwner, BarLinksHolder
    {
        private string _text;
        private bool _visible = true;

        public RibbonPageGroup()
        {
            ItemLinks = new RibbonPageGroupItemLinkCollection(this);
        }

        public RibbonPageGroup(string text) : this() { Text = text; }

        public string Name { get; set; }

        public string Text
        {
            get { return _text ?? Name ?? string.Empty; }
            set { _text = value; Changed(); }
        }

        public object Tag { get; set; }

        public RibbonPageGroupItemLinkCollection ItemLinks { get; }

        public RibbonPage Page { get; internal set; }

        public RibbonControl Ribbon => Page?.Ribbon;

        public bool ShowCaptionButton { get; set; } = true;

        public bool AllowTextClipping { get; set; } = true;

        public bool AllowMinimize { get; set; } = true;

        public RibbonPageGroupState State { get; set; }

        public RibbonPageGroupItemsLayout ItemsLayout { get; set; }

        public string KeyTip { get; set; }

        public SuperToolTip SuperTip { get; set; }

        public BarItemImageOptions ImageOptions { get; } = new BarItemImageOptions(null);

        public Image Glyph { get { return ImageOptions.Image; } set { ImageOptions.Image = value; } }

        public bool Visible
        {
            get { return _visible; }
            set { _visible = value; Changed(); }
        }

        public event RibbonPageGroupEventHandler CaptionButtonClick;

        BarItemLinkCollection BarLinksHolder.ItemLinks => ItemLinks;

        public BarItemLink AddItem(BarItem item) => ItemLinks.Add(item);

        public void ClearLinks() => ItemLinks.Clear();

        internal void RaiseCaptionButtonClick() => CaptionButtonClick?.Invoke(this, new RibbonPageGroupEventArgs(this));

        void IBarLinksOwner.OnLinksChanged() => Changed();

        private void Changed() => Ribbon?.RefreshContent();

        public override string ToString() => Text;
    }

    public class RibbonPageGroupItemLinkCollection : BarItemLinkCollection
    {
        public RibbonPageGroupItemLinkCollection(IBarLinksOwner owner) : base(owner) { }
    }

    public class RibbonPageGroupCollection : List<RibbonPageGroup>
    {
        private readonly RibbonPage _page;

        internal RibbonPageGroupCollection(RibbonPage page) { _page = page; }

        public RibbonPageGroup this[string text] => this.FirstOrDefault(g => g.Text == text || g.Name == text);

        public new void Add(RibbonPageGroup group)
        {
            group.Page = _page;
            base.Add(group);
            _page.Ribbon?.RefreshContent();
        }

        public void AddRange(RibbonPageGroup[] groups)
        {
            foreach (RibbonPageGroup group in groups)
            {
                Add(group);
            }
        }

        public new bool Remove(RibbonPageGroup group)
        {
            bool removed = base.Remove(group);
            _page.Ribbon?.RefreshContent();
            return removed;
        }

        public RibbonPageGroup GetGroupByName(string name) => this.FirstOrDefault(g => g.Name == name);
    }

    /// <summary>A tab of the ribbon.</summary>
    public class RibbonPage : Component
    {
        private string _text;
        private bool _visible = true;

        public RibbonPage()
        {
            Groups = new RibbonPageGroupCollection(this);
        }

        public RibbonPage(string text) : this() { Text = text; }

        public string Name { get; set; }

        public string Text
        {
            get { return _text ?? Name ?? string.Empty; }
            set { _text = value; Ribbon?.RefreshHeader(); }
        }

        public object Tag { get; set; }

        public RibbonPageGroupCollection Groups { get; }

        public RibbonControl Ribbon { get; internal set; }

        public RibbonPageCategory Category { get; internal set; }

        public string KeyTip { get; set; }

        public BarItemImageOptions ImageOptions { get; } = new BarItemImageOptions(null);

        public AppearanceObject Appearance { get; } = new AppearanceObject();

        public SuperToolTip SuperTip { get; set; }

        public bool Visible
        {
            get { return _visible; }
            set
            {
                _visible = value;
                Ribbon?.RefreshHeader();
            }
        }

        public override string ToString() => Text;
    }

    public class RibbonPageCollection : List<RibbonPage>
    {
        private readonly RibbonControl _ribbon;
        private readonly RibbonPageCategory _category;

        internal RibbonPageCollection(RibbonControl ribbon, RibbonPageCategory category)
        {
            _ribbon = ribbon;
            _category = category;
        }

        public RibbonPage this[string text] => this.FirstOrDefault(p => p.Text == text || p.Name == text);

        public RibbonPage GetPageByName(string name) => this.FirstOrDefault(p => p.Name == name);

        public new void Add(RibbonPage page)
        {
            base.Add(page);
            if (_category != null)
            {
                page.Category = _category;
            }

            RibbonControl ribbon = _ribbon ?? _category?.Ribbon;
            page.Ribbon = ribbon;
            ribbon?.RefreshHeader();
        }

        public void AddRange(RibbonPage[] pages)
        {
            foreach (RibbonPage page in pages)
            {
                Add(page);
            }
        }

        public new bool Remove(RibbonPage page)
        {
            bool removed = base.Remove(page);
            (_ribbon ?? _category?.Ribbon)?.RefreshHeader();
            return removed;
        }
    }

    /// <summary>A set of contextual pages.</summary>
    public class RibbonPageCategory : Component
    {
        private bool _visible = true;

        public RibbonPageCategory()
        {
            Pages = new RibbonPageCollection(null, this);
        }

        public RibbonPageCategory(string text, Color color) : this() { Text = text; Color = color; }

        public RibbonPageCategory(string text, Color color, bool visible) : this(text, color) { _visible = visible; }

        public string Name { get; set; }

        public string Text { get; set; }

        public Color Color { get; set; }

        public RibbonPageCollection Pages { get; }

        public RibbonControl Ribbon { get; internal set; }

        public AppearanceObject Appearance { get; } = new AppearanceObject();

        public bool Visible
        {
            get { return _visible; }
            set
            {
                _visible = value;
                Ribbon?.RefreshHeader();
            }
        }
    }

    public class RibbonPageCategoryCollection : List<RibbonPageCategory>
    {
        private readonly RibbonControl _ribbon;

        internal RibbonPageCategoryCollection(RibbonControl ribbon) { _ribbon = ribbon; }

        public new void Add(RibbonPageCategory category)
        {
            category.Ribbon = _ribbon;
            foreach (RibbonPage page in category.Pages)
            {
                page.Ribbon = _ribbon;
            }

            base.Add(category);
            _ribbon.RefreshHeader();
        }

        public void AddRange(RibbonPageCategory[] categories)
        {
            foreach (RibbonPageCategory category in categories)
            {
                Add(category);
            }
        }
    }

    public class RibbonQuickAccessToolbar : IBarLinksOwner
    {
        private readonly RibbonControl _ribbon;

        internal RibbonQuickAccessToolbar(RibbonControl ribbon)
        {
            _ribbon = ribbon;
            ItemLinks = new BarItemLinkCollection(this);
        }

        public BarItemLinkCollection ItemLinks { get; }

        public bool ShowCustomizeItem { get; set; } = true;

        public void OnLinksChanged() => _ribbon.RefreshHeader();
    }

    /// <summary>Manager of a ribbon's items.</summary>
    public class RibbonBarManager : BarManager
    {
        public RibbonBarManager(RibbonControl ribbon) { Ribbon = ribbon; }

        public RibbonControl Ribbon { get; }
    }

    public class RibbonBarItems : IEnumerable<BarItem>, IEnumerable
    {
        private readonly RibbonControl _ribbon;

        internal RibbonBarItems(RibbonControl ribbon) { _ribbon = ribbon; }

        private BarManagerItems Items => _ribbon.Manager.Items;

        public int Count => Items.Count;

        public BarItem this[int index] => Items[index];

        public BarItem this[string name] => Items[name];

        public void Add(BarItem item) => Items.Add(item);

        public void AddRange(BarItem[] items) => Items.AddRange(items);

        public void Remove(BarItem item) => Items.Remove(item);

        public bool Contains(BarItem item) => Items.Contains(item);

        public BarItem FindById(int id) => Items.FindById(id);

        public IEnumerator<BarItem> GetEnumerator() => Items.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class RibbonHitInfo
    {
        public RibbonPage Page { get; set; }
        public RibbonPageGroup PageGroup { get; set; }
        public BarItemLink Item { get; set; }
        public bool InPage => Page != null;
        public bool InItem => Item != null;
    }

    /// <summary>Ribbon: page tabs in one strip, the selected page's groups in a second one.</summary>
    [ToolboxItem(true)]
    public class RibbonControl : Control, ISupportInitialize, IBarLinksOwner
    {
        private readonly ToolStrip _header = new ToolStrip { GripStyle = ToolStripGripStyle.Hidden, Dock = DockStyle.Top, Stretch = true };
        private readonly ToolStrip _content = new ToolStrip { GripStyle = ToolStripGripStyle.Hidden, Dock = DockStyle.Top, Stretch = true, ImageScalingSize = new Size(32, 32) };
        private readonly RibbonBarManager _manager;
        private RibbonPage _selectedPage;
        private int _initCount;
        private bool _minimized;
        private RibbonViewInfo _viewInfo;

        public RibbonControl()
        {
            _manager = new RibbonBarManager(this);
            _manager.ItemClick += (s, e) => ItemClick?.Invoke(this, e);
            Pages = new RibbonPageCollection(this, null);
            PageCategories = new RibbonPageCategoryCollection(this);
            Items = new RibbonBarItems(this);
            Toolbar = new RibbonQuickAccessToolbar(this);
            PageHeaderItemLinks = new BarItemLinkCollection(this);
            ExpandCollapseItem = new BarButtonItem { Name = "ExpandCollapseItem" };
            ExpandCollapseItem.ItemClick += (s, e) => Minimized = !Minimized;
            ApplicationButton = new BarButtonItem { Name = "ApplicationButton", Caption = "File" };
            ApplicationButton.ItemClick += (s, e) => OnApplicationButtonClick();
            Dock = DockStyle.Top;
            Controls.Add(_content);
            Controls.Add(_header);
            _content.Resize += (s, e) => FitHeight();
            _header.Resize += (s, e) => FitHeight();
        }

        public RibbonBarManager Manager => _manager;

        public RibbonPageCollection Pages { get; }

        public RibbonPageCategoryCollection PageCategories { get; }

        public RibbonBarItems Items { get; }

        public RibbonQuickAccessToolbar Toolbar { get; }

        public BarItemLinkCollection QuickToolbarItemLinks => Toolbar.ItemLinks;

        public BarItemLinkCollection PageHeaderItemLinks { get; }

        public BarButtonItem ExpandCollapseItem { get; }

        public BarButtonItem ApplicationButton { get; }

        /// <summary>The search box item the ribbon offers in its page header row.</summary>
        public BarEditItem SearchEditItem { get; } = new BarEditItem { Name = "SearchEditItem", Caption = "Search" };

        public int MaxItemId
        {
            get { return _manager.MaxItemId; }
            set { _manager.MaxItemId = value; }
        }

        public object ApplicationButtonDropDownControl { get; set; }

        public Image ApplicationIcon { get; set; }

        public string ApplicationButtonText
        {
            get { return ApplicationButton.Caption; }
            set { ApplicationButton.Caption = value; }
        }

        public string ApplicationCaption { get; set; }

        public string ApplicationButtonKeyTip { get; set; }

        public DefaultBoolean TransparentEditorsMode { get; set; } = DefaultBoolean.Default;

        public string ApplicationDocumentCaption { get; set; }

        public DefaultBoolean ShowApplicationButton { get; set; } = DefaultBoolean.Default;

        public bool ShowToolbarCustomizeItem { get; set; } = true;

        public bool ShowExpandCollapseButton { get; set; } = true;

        public bool ShowCategoryInCaption { get; set; } = true;

        public bool ShowItemCaptionsInQAT { get; set; }

        public bool ShowItemCaptionsInPageHeader { get; set; }

        public DefaultBoolean ShowDisplayOptionsMenuButton { get; set; } = DefaultBoolean.Default;

        public DefaultBoolean ShowMoreCommandsButton { get; set; } = DefaultBoolean.Default;

        public ShowPageHeadersMode ShowPageHeadersMode { get; set; }

        public RibbonQuickAccessToolbarLocation ToolbarLocation { get; set; }

        /// <summary>
        /// RibbonStyle, ColorScheme, ToolbarLocation and ShowPageHeadersMode are only stored in
        /// this stub and change nothing on screen, unlike DevExpress, where each of them alters how
        /// the ribbon is laid out or painted.
        /// </summary>
        public RibbonControlStyle RibbonStyle { get; set; }

        public RibbonControlColorScheme ColorScheme { get; set; }

        public bool AllowMinimizeRibbon { get; set; } = true;

        public bool AllowKeyTips { get; set; } = true;

        public bool AllowCustomization { get; set; }

        public bool AutoSizeItems { get; set; }

        public bool DrawGroupCaptions { get; set; } = true;

        public DefaultBoolean DrawGroupsBorder { get; set; } = DefaultBoolean.Default;

        public RibbonStatusBar StatusBar { get; set; }

        public object Images { get { return _manager.Images; } set { _manager.Images = value; } }

        public object LargeImages { get { return _manager.LargeImages; } set { _manager.LargeImages = value; } }

        public DevExpress.XtraEditors.Repository.RepositoryItemCollection RepositoryItems => _manager.RepositoryItems;

        public BarAndDockingController Controller { get; set; }

        public DevExpress.Utils.ToolTipController ToolTipController { get; set; }

        public ApplicationMenu ApplicationMenu => ApplicationButtonDropDownControl as ApplicationMenu;

        public bool Minimized
        {
            get { return _minimized; }
            set
            {
                if (_minimized == value)
                {
                    return;
                }

                _minimized = value;
                _content.Visible = !value;
                FitHeight();
                MinimizedChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public RibbonPage SelectedPage
        {
            get { return _selectedPage ?? VisiblePages.FirstOrDefault(); }
            set
            {
                if (value == _selectedPage)
                {
                    return;
                }

                var changing = new RibbonPageChangingEventArgs(value);
                SelectedPageChanging?.Invoke(this, changing);
                if (changing.Cancel)
                {
                    return;
                }

                _selectedPage = value;
                RefreshHeader();
                SelectedPageChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public IEnumerable<RibbonPage> TotalPageCategoryPages => Pages.Concat(PageCategories.SelectMany(c => c.Pages));

        private IEnumerable<RibbonPage> VisiblePages =>
            Pages.Where(p => p.Visible).Concat(PageCategories.Where(c => c.Visible).SelectMany(c => c.Pages.Where(p => p.Visible)));

        public RibbonViewInfo ViewInfo => _viewInfo ?? (_viewInfo = CreateViewInfo());

        public event ItemClickEventHandler ItemClick;

        public event EventHandler SelectedPageChanged;

        public event RibbonPageChangingEventHandler SelectedPageChanging;

        public event EventHandler ApplicationButtonClick;

        public event EventHandler ApplicationButtonDoubleClick;

        public event RibbonCustomizationMenuEventHandler ShowCustomizationMenu;

        public event EventHandler MinimizedChanged;

        public void BeginInit() => _initCount++;

        public void EndInit()
        {
            if (_initCount > 0)
            {
                _initCount--;
            }

            RefreshHeader();
        }

        public void BeginUpdate() => BeginInit();

        public void EndUpdate() => EndInit();

        public void ForceInitialize() => RefreshHeader();

        /// <summary>
        /// PageGroup is never filled here, so it is always null, unlike DevExpress, which reports
        /// the group under the point; Page and Item come only from the Tag of the tool item under
        /// the point.
        /// </summary>
        public RibbonHitInfo CalcHitInfo(Point point)
        {
            var info = new RibbonHitInfo();
            ToolStripItem item = _header.GetItemAt(_header.PointToClient(PointToScreen(point))) ?? _content.GetItemAt(_content.PointToClient(PointToScreen(point)));
            info.Page = item?.Tag as RibbonPage;
            info.Item = item?.Tag as BarItemLink;
            return info;
        }

        public void ShowApplicationButtonContentControl() => OnApplicationButtonClick();

        public void HideApplicationButtonContentControl() => (ApplicationButtonDropDownControl as PopupMenu)?.HidePopup();

        /// <summary>
        /// Does nothing in this stub, unlike DevExpress, which merges the given ribbon's pages and
        /// items into this one.
        /// </summary>
        public void MergeRibbon(RibbonControl ribbon) { }

        /// <summary>
        /// Does nothing in this stub, unlike DevExpress, which takes back the pages and items added
        /// by an earlier merge.
        /// </summary>
        public void UnMergeRibbon() { }

        public PopupMenu CustomizationPopupMenu { get; } = new PopupMenu();

        protected virtual RibbonViewInfo CreateViewInfo() => new RibbonViewInfo(this);

        protected virtual void OnRemoveFromToolbar(BarItemLink link)
        {
            Toolbar.ItemLinks.Remove(link);
        }

        public void RemoveFromToolbar(BarItemLink link) => OnRemoveFromToolbar(link);

        void IBarLinksOwner.OnLinksChanged() => RefreshHeader();

        private void OnApplicationButtonClick()
        {
            ApplicationButtonClick?.Invoke(this, EventArgs.Empty);
            Point where = PointToScreen(new Point(0, _header.Bottom));
            if (ApplicationButtonDropDownControl is PopupMenu menu)
            {
                menu.ShowPopup(where);
            }
        }

        /// <summary>Rebuilds the tab row (application button, quick toolbar, pages, header links) and the content.</summary>
        internal void RefreshHeader()
        {
            if (_initCount > 0)
            {
                return;
            }

            _header.SuspendLayout();
            ClearStrip(_header);
            if (ShowApplicationButton != DefaultBoolean.False && ApplicationButtonDropDownControl != null)
            {
                ToolStripItem app = ApplicationButton.GetView(null, false);
                _header.Items.Add(app);
                _header.Items.Add(new ToolStripSeparator());
            }

            if (Toolbar.ItemLinks.Count > 0)
            {
                int start = _header.Items.Count;
                BarManager.FillItems(_header.Items, Toolbar.ItemLinks, false, false);
                foreach (ToolStripItem item in _header.Items.Cast<ToolStripItem>().Skip(start).ToArray())
                {
                    item.DisplayStyle = item.Image != null ? ToolStripItemDisplayStyle.Image : item.DisplayStyle;
                }

                _header.Items.Add(new ToolStripSeparator());
            }

            RibbonPage selected = SelectedPage;
            foreach (RibbonPage page in VisiblePages)
            {
                var tab = new ToolStripButton(page.Text) { Tag = page, Checked = page == selected, Name = page.Name };
                RibbonPage target = page;
                tab.Click += (s, e) => SelectedPage = target;
                if (page.Category != null)
                {
                    tab.BackColor = page.Category.Color;
                }

                _header.Items.Add(tab);
            }

            int headerStart = _header.Items.Count;
            BarManager.FillItems(_header.Items, PageHeaderItemLinks, false, false);
            foreach (ToolStripItem item in _header.Items.Cast<ToolStripItem>().Skip(headerStart).ToArray())
            {
                item.Alignment = ToolStripItemAlignment.Right;
            }

            _header.ResumeLayout();
            RefreshContent();
        }

        /// <summary>Shows the selected page's groups: their links as tool items, a separator between groups.</summary>
        internal void RefreshContent()
        {
            if (_initCount > 0)
            {
                return;
            }

            _content.SuspendLayout();
            ClearStrip(_content);
            RibbonPage page = SelectedPage;
            bool first = true;
            if (page != null)
            {
                foreach (RibbonPageGroup group in page.Groups.Where(g => g.Visible))
                {
                    if (!first)
                    {
                        _content.Items.Add(new ToolStripSeparator());
                    }

                    int start = _content.Items.Count;
                    BarManager.FillItems(_content.Items, group.ItemLinks, false, false);
                    foreach (ToolStripItem item in _content.Items.Cast<ToolStripItem>().Skip(start).ToArray())
                    {
                        if (item.Tag is BarItemLink link)
                        {
                            ApplyRibbonStyle(item, link);
                        }

                        item.ToolTipText = string.IsNullOrEmpty(item.ToolTipText) ? group.Text : item.ToolTipText;
                    }

                    first = false;
                }
            }

            _content.ResumeLayout();
            FitHeight();
        }

        private void ApplyRibbonStyle(ToolStripItem view, BarItemLink link)
        {
            RibbonItemStyles style = link.RibbonStyle != RibbonItemStyles.Default ? link.RibbonStyle : link.Item.RibbonStyle;
            GlyphInfo glyph = ViewInfo.ItemCalculator.GetGlyph(new RibbonItemViewInfo(link), link.Item.Enabled ? ObjectState.Normal : ObjectState.Disabled);
            bool large = (style & RibbonItemStyles.Large) != 0 || style == RibbonItemStyles.Default || style == RibbonItemStyles.All;
            Image image = large ? (link.Item.ImageOptions.LargeImage ?? glyph?.Glyph) : (glyph?.Glyph ?? link.Item.ImageOptions.Image);
            image = image ?? link.Item.ImageOptions.GetDisplayImage(large);
            view.Image = image;
            if (image == null)
            {
                view.DisplayStyle = ToolStripItemDisplayStyle.Text;
            }
            else if (style == RibbonItemStyles.SmallWithoutText)
            {
                view.DisplayStyle = ToolStripItemDisplayStyle.Image;
            }
            else
            {
                view.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
                view.TextImageRelation = large ? TextImageRelation.ImageAboveText : TextImageRelation.ImageBeforeText;
            }
        }

        private static void ClearStrip(ToolStrip strip)
        {
            foreach (ToolStripItem item in strip.Items.Cast<ToolStripItem>().ToArray())
            {
                strip.Items.Remove(item);
                item.Dispose();
            }
        }

        private void FitHeight()
        {
            int height = _header.PreferredSize.Height + (!_minimized ? _content.PreferredSize.Height : 0);
            if (height > 0 && Height != height)
            {
                Height = height;
            }
        }

        /// <summary>
        /// Fires on a double click anywhere on the ribbon control's own surface, unlike DevExpress,
        /// which raises ApplicationButtonDoubleClick only for a double click on the application
        /// button.
        /// </summary>
        protected override void OnMouseDoubleClick(MouseEventArgs e)
        {
            base.OnMouseDoubleClick(e);
            ApplicationButtonDoubleClick?.Invoke(this, EventArgs.Empty);
        }

        protected void RaiseShowCustomizationMenu(RibbonCustomizationMenuEventArgs e) => ShowCustomizationMenu?.Invoke(this, e);

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                _manager.Dispose();
            }

            base.Dispose(disposing);
        }
    }

    /// <summary>Status bar under a ribbon form: its links in a StatusStrip.</summary>
    [ToolboxItem(true)]
    public class RibbonStatusBar : Control, IBarLinksOwner
    {
        private readonly StatusStrip _strip = new StatusStrip { Dock = DockStyle.Fill, SizingGrip = false };

        public RibbonStatusBar()
        {
            ItemLinks = new BarItemLinkCollection(this);
            Dock = DockStyle.Bottom;
            Controls.Add(_strip);
            Height = _strip.PreferredSize.Height;
        }

        public BarItemLinkCollection ItemLinks { get; }

        public RibbonControl Ribbon { get; set; }

        public bool ShowSizeGrip
        {
            get { return _strip.SizingGrip; }
            set { _strip.SizingGrip = value; }
        }

        public void OnLinksChanged()
        {
            BarManager.FillItems(_strip.Items, ItemLinks, false);
            Height = Math.Max(_strip.PreferredSize.Height, 22);
        }
    }

    /// <summary>The application button's menu.</summary>
    public class ApplicationMenu : PopupMenu
    {
        public ApplicationMenu() { }

        public ApplicationMenu(IContainer container) : base(container) { }

        public Control RightPaneControlContainer { get; set; }

        public int RightPaneWidth { get; set; }

        public bool ShowRightPane { get; set; }

        public Control BottomPaneControlContainer { get; set; }
    }

    public class RibbonGalleryItemsGallery
    {
        public List<GalleryItemGroup> Groups { get; } = new List<GalleryItemGroup>();
        public int ColumnCount { get; set; }
        public int RowCount { get; set; }
        public bool ShowItemText { get; set; }
    }

    public class GalleryItemGroup
    {
        public string Caption { get; set; }
        public List<GalleryItem> Items { get; } = new List<GalleryItem>();
    }

    public class GalleryItem
    {
        public string Caption { get; set; }
        public string Description { get; set; }
        public Image Image { get; set; }
        public object Tag { get; set; }
        public bool Checked { get; set; }
    }

    public enum RibbonVisibility { Auto, Visible, Hidden }

    /// <summary>A form that hosts a ribbon and a status bar.</summary>
    public class RibbonForm : DevExpress.XtraEditors.XtraForm
    {
        private RibbonVisibility _ribbonVisibility;

        public bool RibbonAlwaysAtBack { get; set; }

        public RibbonVisibility RibbonVisibility
        {
            get { return _ribbonVisibility; }
            set
            {
                _ribbonVisibility = value;
                if (Ribbon != null)
                {
                    Ribbon.Visible = value != RibbonVisibility.Hidden;
                }
            }
        }

        public RibbonControl Ribbon { get; set; }
        public RibbonStatusBar StatusBar { get; set; }
    }
}

namespace DevExpress.XtraBars.Ribbon.ViewInfo
{
    /// <summary>The image, image list entry and colour filter used to draw an item's glyph.</summary>
    public class GlyphInfo
    {
        public GlyphInfo(object images, int imageIndex, Image glyph, ImageAttributes attributes)
        {
            Images = images;
            ImageIndex = imageIndex;
            Glyph = glyph;
            Attributes = attributes;
        }

        public object Images { get; }
        public int ImageIndex { get; }
        public Image Glyph { get; }
        public ImageAttributes Attributes { get; }
        public bool IsImageExits => Glyph != null || (Images != null && ImageIndex >= 0);
        public bool IsImageExists => IsImageExits;
    }

    /// <summary>What the ribbon knows about one item while it lays it out.</summary>
    public class RibbonItemViewInfo
    {
        public RibbonItemViewInfo(object item) { Item = item; }
        public object Item { get; }
        public bool IsInHeaderArea { get; set; }
        public bool ShowImageInToolbar { get; set; }
        public Image ExtraGlyph { get; set; }
        public Rectangle Bounds { get; set; }
    }

    public class BaseRibbonViewInfo
    {
        public BaseRibbonViewInfo(RibbonControl ribbon) { Ribbon = ribbon; }
        public RibbonControl Ribbon { get; }
    }

    public class RibbonViewInfo : BaseRibbonViewInfo
    {
        private RibbonItemViewInfoCalculator _calculator;

        public RibbonViewInfo(RibbonControl ribbon) : base(ribbon) { }

        public RibbonItemViewInfoCalculator ItemCalculator => _calculator ?? (_calculator = CreateItemCalculator());

        protected virtual RibbonItemViewInfoCalculator CreateItemCalculator() => new RibbonItemViewInfoCalculator(this);
    }

    /// <summary>Works out the glyph each item is drawn with; the ribbon asks it for every link it shows.</summary>
    public class RibbonItemViewInfoCalculator
    {
        public RibbonItemViewInfoCalculator(BaseRibbonViewInfo viewInfo) { ViewInfo = viewInfo; }

        public BaseRibbonViewInfo ViewInfo { get; }

        protected virtual GlyphInfo GetGlyphInfo(RibbonItemViewInfo item, ObjectState state)
        {
            var link = item.Item as BarItemLink;
            if (link == null)
            {
                return new GlyphInfo(null, -1, null, null);
            }

            return state == ObjectState.Disabled
                ? new GlyphInfo(link.Item.Images, link.Item.ImageIndexDisabled, link.Item.GlyphDisabled ?? link.Glyph, null)
                : new GlyphInfo(link.Item.Images, link.ImageIndex, link.Glyph, null);
        }

        internal GlyphInfo GetGlyph(RibbonItemViewInfo item, ObjectState state) => GetGlyphInfo(item, state);
    }
}
