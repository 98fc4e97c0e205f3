// Stand-in for the DevExpress library (DevExpress.XtraTab), written from the callers.
// Built over System.Windows.Forms.TabControl / TabPage; hidden pages are taken out of the tab strip and put back in order.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraTab.Buttons;
using DevExpress.XtraTab.ViewInfo;

namespace DevExpress.XtraTab
{
    public enum TabHeaderLocation { Top, Left, Bottom, Right }
    public enum TabOrientation { Default, Horizontal, Vertical }
    public enum ClosePageButtonShowMode { Default, InActiveTabPageHeader, InAllTabPageHeaders, InTabControlHeader, InActiveTabPageAndTabControlHeader, InActiveTabPageHeaderAndOnMouseHover, InAllTabPagesAndTabControlHeader }
    public enum PageImagePosition { Near, Far, Center }
    public enum TabButtonShowMode { Default, Always, Never, WhenNeeded }
    [Flags] public enum TabButtons { None = 0, Prev = 1, Next = 2, Close = 4, Default = 8 }

    public class TabPageChangedEventArgs : EventArgs
    {
        public TabPageChangedEventArgs(XtraTabPage prevPage, XtraTabPage page) { PrevPage = prevPage; Page = page; }
        public XtraTabPage Page { get; }
        public XtraTabPage PrevPage { get; }
    }
    public delegate void TabPageChangedEventHandler(object sender, TabPageChangedEventArgs e);
    public class TabPageChangingEventArgs : TabPageChangedEventArgs
    {
        public TabPageChangingEventArgs(XtraTabPage prevPage, XtraTabPage page) : base(prevPage, page) { }
        public bool Cancel { get; set; }
    }
    public delegate void TabPageChangingEventHandler(object sender, TabPageChangingEventArgs e);
    public class TabPageCancelEventArgs : CancelEventArgs
    {
        public TabPageCancelEventArgs(XtraTabPage page) { Page = page; }
        public XtraTabPage Page { get; }
    }
    public delegate void TabPageCancelEventHandler(object sender, TabPageCancelEventArgs e);

    /// <summary>Appearances of the tab headers and page client.</summary>
    public class PageAppearance
    {
        public AppearanceObject Header { get; } = new AppearanceObject();
        public AppearanceObject HeaderActive { get; } = new AppearanceObject();
        public AppearanceObject HeaderHotTracked { get; } = new AppearanceObject();
        public AppearanceObject HeaderDisabled { get; } = new AppearanceObject();
        public AppearanceObject PageClient { get; } = new AppearanceObject();
    }

    /// <summary>A tab page.</summary>
    public class XtraTabPage : TabPage
    {
        private bool _pageVisible = true, _pageEnabled = true;
        public XtraTabPage() { UseVisualStyleBackColor = true; }
        public XtraTabPage(string text) : this() { Text = text; }
        public new XtraTabControl Parent => TabControl;
        public XtraTabControl TabControl { get; internal set; }
        public PageAppearance Appearance { get; } = new PageAppearance();
        public ImageOptions ImageOptions { get; } = new ImageOptions();
        public Image Image { get { return ImageOptions.Image; } set { ImageOptions.Image = value; } }
        public PageImagePosition ImagePadding { get; set; }
        public string Tooltip { get { return ToolTipText; } set { ToolTipText = value; } }
        /// <summary>
        /// TooltipTitle, TooltipIconType and SuperTip are only stored here; just Tooltip reaches
        /// the WinForms page through ToolTipText. DevExpress shows the title, icon and super tip in
        /// the header hint.
        /// </summary>
        public string TooltipTitle { get; set; }
        public ToolTipIconType TooltipIconType { get; set; }
        public SuperToolTip SuperTip { get; set; }
        public DefaultBoolean ShowCloseButton { get; set; }
        public DefaultBoolean AllowTouchScroll { get; set; }
        public int TabPageWidth { get; set; }
        public bool AlwaysScrollActiveControlIntoView { get; set; } = true;
        public bool PageVisible
        {
            get { return _pageVisible; }
            set { if (_pageVisible == value) return; _pageVisible = value; TabControl?.OnPageVisibilityChanged(this); }
        }
        public bool PageEnabled
        {
            get { return _pageEnabled; }
            set { _pageEnabled = value; foreach (Control c in Controls) c.Enabled = value; }
        }
    }

    /// <summary>The pages of a tab control, visible or not, in order.</summary>
    public class XtraTabPageCollection : IEnumerable<XtraTabPage>, IList
    {
        private readonly XtraTabControl _owner;
        private readonly List<XtraTabPage> _pages = new List<XtraTabPage>();
        internal XtraTabPageCollection(XtraTabControl owner) { _owner = owner; }
        internal List<XtraTabPage> Inner => _pages;
        public int Count => _pages.Count;
        public XtraTabPage this[int index] => _pages[index];
        object IList.this[int index] { get { return _pages[index]; } set { throw new NotSupportedException(); } }
        public int Add(XtraTabPage page) { Insert(_pages.Count, page); return _pages.Count - 1; }
        public XtraTabPage Add(string text) { var p = new XtraTabPage(text); Add(p); return p; }
        public XtraTabPage Add() { return Add(string.Empty); }
        public void AddRange(XtraTabPage[] pages) { foreach (var p in pages) Add(p); }
        public void Insert(int index, XtraTabPage page)
        {
            if (_pages.Contains(page)) return;
            _pages.Insert(index, page);
            page.TabControl = _owner;
            _owner.SyncPages();
        }
        public void Remove(XtraTabPage page) { if (_pages.Remove(page)) { page.TabControl = null; _owner.SyncPages(); } }
        public void RemoveAt(int index) { Remove(_pages[index]); }
        public void Clear() { foreach (var p in _pages) p.TabControl = null; _pages.Clear(); _owner.SyncPages(); }
        public bool Contains(XtraTabPage page) { return _pages.Contains(page); }
        public int IndexOf(XtraTabPage page) { return _pages.IndexOf(page); }
        public void Move(int newIndex, XtraTabPage page) { _pages.Remove(page); _pages.Insert(Math.Min(newIndex, _pages.Count), page); _owner.SyncPages(); }
        public IEnumerator<XtraTabPage> GetEnumerator() { return _pages.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
        int IList.Add(object value) { return Add((XtraTabPage)value); }
        bool IList.Contains(object value) { return value is XtraTabPage p && Contains(p); }
        int IList.IndexOf(object value) { return value is XtraTabPage p ? IndexOf(p) : -1; }
        void IList.Insert(int index, object value) { Insert(index, (XtraTabPage)value); }
        void IList.Remove(object value) { if (value is XtraTabPage p) Remove(p); }
        public bool IsReadOnly => false;
        public bool IsFixedSize => false;
        public object SyncRoot => this;
        public bool IsSynchronized => false;
        public void CopyTo(Array array, int index) { ((ICollection)_pages).CopyTo(array, index); }
    }

    /// <summary>A tab control.</summary>
    public class XtraTabControl : TabControl, ISupportInitialize
    {
        private XtraTabPage _lastSelected;
        private bool _syncing;
        private DefaultBoolean _showTabHeader = DefaultBoolean.Default;
        private TabHeaderLocation _headerLocation;

        public XtraTabControl()
        {
            TabPages = new XtraTabPageCollection(this);
            LookAndFeel = new UserLookAndFeel(this);
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public new XtraTabPageCollection TabPages { get; }
        public UserLookAndFeel LookAndFeel { get; }
        public PageAppearance AppearancePage { get; } = new PageAppearance();
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        /// <summary>
        /// This stub never draws buttons added here, so CustomHeaderButtonClick fires only when
        /// RaiseCustomHeaderButtonClick is called. DevExpress shows these buttons in the tab header
        /// and raises the event when one is clicked.
        /// </summary>
        public CustomHeaderButtonCollection CustomHeaderButtons { get; } = new CustomHeaderButtonCollection();
        /// <summary>
        /// Everything from here down to ToolTipController, except MultiLine, is only stored.
        /// ClosePageButtonShowMode is also read by the middle-click check in OnMouseUp. In
        /// DevExpress these settings change how headers, header buttons and borders are laid out
        /// and drawn. Here they have no effect on the tab strip.
        /// </summary>
        public ClosePageButtonShowMode ClosePageButtonShowMode { get; set; }
        public TabOrientation HeaderOrientation { get; set; }
        public DefaultBoolean HeaderAutoFill { get; set; }
        public TabButtonShowMode HeaderButtonsShowMode { get; set; }
        public TabButtons HeaderButtons { get; set; }
        public DefaultBoolean ShowHeaderFocus { get; set; }
        public DefaultBoolean ShowToolTips { get; set; }
        public DefaultBoolean MultiLine { get { return Multiline ? DefaultBoolean.True : DefaultBoolean.False; } set { Multiline = value == DefaultBoolean.True; } }
        public int TabPageWidth { get; set; }
        public string PaintStyleName { get; set; }
        public BorderStyles BorderStyle { get; set; }
        public BorderStyles BorderStylePage { get; set; }
        public object Images { get; set; }
        public ToolTipController ToolTipController { get; set; }
        public TabHeaderLocation HeaderLocation
        {
            get { return _headerLocation; }
            set { _headerLocation = value; Alignment = value == TabHeaderLocation.Bottom ? TabAlignment.Bottom : value == TabHeaderLocation.Left ? TabAlignment.Left : value == TabHeaderLocation.Right ? TabAlignment.Right : TabAlignment.Top; }
        }
        public DefaultBoolean ShowTabHeader
        {
            get { return _showTabHeader; }
            set
            {
                _showTabHeader = value;
                if (value == DefaultBoolean.False) { Appearance2 = SizeMode; SizeMode = TabSizeMode.Fixed; ItemSize = new Size(0, 1); }
                else { SizeMode = Appearance2; ItemSize = Size.Empty; }
            }
        }
        private TabSizeMode Appearance2 = TabSizeMode.Normal;

        public event TabPageChangedEventHandler SelectedPageChanged;
        public event TabPageChangingEventHandler SelectedPageChanging;
        /// <summary>
        /// This stub draws no close buttons, so the event comes only from a middle click in
        /// OnMouseUp or from RaiseCloseButtonClick. DevExpress raises it when a page's close button
        /// is clicked.
        /// </summary>
        public event EventHandler CloseButtonClick;
        public event CustomHeaderButtonEventHandler CustomHeaderButtonClick;
        public event TabPageCancelEventHandler TabPageClosing;

        public XtraTabPage SelectedTabPage
        {
            get { return SelectedTab as XtraTabPage; }
            set
            {
                if (value == null || !value.PageVisible || !base.TabPages.Contains(value) || value == SelectedTab) return;
                var args = new TabPageChangingEventArgs(_lastSelected, value);
                SelectedPageChanging?.Invoke(this, args);
                if (args.Cancel) return;
                _syncing = true;
                try { SelectedTab = value; } finally { _syncing = false; }
                RaiseChangedIfNeeded();
            }
        }
        public int SelectedTabPageIndex
        {
            get { var p = SelectedTabPage; return p == null ? -1 : TabPages.IndexOf(p); }
            set { if (value >= 0 && value < TabPages.Count) SelectedTabPage = TabPages[value]; }
        }

        /// <summary>Puts the visible pages, in collection order, into the tab strip.</summary>
        internal void SyncPages()
        {
            _syncing = true;
            try
            {
                var sel = SelectedTabPage;
                var want = new List<TabPage>();
                foreach (var p in TabPages.Inner) if (p.PageVisible) want.Add(p);
                bool same = want.Count == base.TabPages.Count;
                for (int i = 0; same && i < want.Count; i++) same = base.TabPages[i] == want[i];
                if (!same)
                {
                    SuspendLayout();
                    base.TabPages.Clear();
                    base.TabPages.AddRange(want.ToArray());
                    ResumeLayout();
                }
                if (sel != null && want.Contains(sel)) SelectedTab = sel;
            }
            finally { _syncing = false; }
            RaiseChangedIfNeeded();
        }
        internal void OnPageVisibilityChanged(XtraTabPage page) { SyncPages(); }

        protected override void OnSelecting(TabControlCancelEventArgs e)
        {
            base.OnSelecting(e);
            if (_syncing) return;
            var next = e.TabPage as XtraTabPage;
            if (next != null && !next.PageEnabled) { e.Cancel = true; return; }
            var args = new TabPageChangingEventArgs(_lastSelected, next);
            SelectedPageChanging?.Invoke(this, args);
            if (args.Cancel) e.Cancel = true;
        }
        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
            RaiseChangedIfNeeded();
        }
        private void RaiseChangedIfNeeded()
        {
            var cur = SelectedTabPage;
            if (cur == _lastSelected) return;
            var prev = _lastSelected;
            _lastSelected = cur;
            SelectedPageChanged?.Invoke(this, new TabPageChangedEventArgs(prev, cur));
        }

        public XtraTabHitInfo CalcHitInfo(Point point)
        {
            var hi = new XtraTabHitInfo { HitPoint = point };
            for (int i = 0; i < base.TabPages.Count; i++)
                if (GetTabRect(i).Contains(point)) { hi.Page = base.TabPages[i] as XtraTabPage; hi.HitTest = XtraTabHitTest.PageHeader; return hi; }
            if (DisplayRectangle.Contains(point)) { hi.Page = SelectedTabPage; hi.HitTest = XtraTabHitTest.PageClient; }
            return hi;
        }

        public event ControlEventHandler TabPageRemoved;
        /// <summary>Tells that a page was taken out of the control.</summary>
        protected virtual void OnTabPageRemoved(XtraTabPage page) { TabPageRemoved?.Invoke(this, new ControlEventArgs(page)); }
        /// <summary>
        /// Here this only sets PageVisible to true, which puts a hidden page back into the strip.
        /// DevExpress instead scrolls the header area so the page's header comes into view, without
        /// changing PageVisible.
        /// </summary>
        public void MakePageVisible(XtraTabPage page) { if (page != null) page.PageVisible = true; }
        public void BeginInit() { }
        public void EndInit() { SyncPages(); }
        public void BeginUpdate() { SuspendLayout(); }
        public void EndUpdate() { ResumeLayout(); SyncPages(); }
        protected void RaiseCloseButtonClick(EventArgs e) { CloseButtonClick?.Invoke(this, e); }
        protected void RaiseCustomHeaderButtonClick(CustomHeaderButtonEventArgs e) { CustomHeaderButtonClick?.Invoke(this, e); }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (e.Button == MouseButtons.Middle && ClosePageButtonShowMode != ClosePageButtonShowMode.Default)
            {
                var hi = CalcHitInfo(e.Location);
                if (hi.Page != null) CloseButtonClick?.Invoke(this, new ClosePageButtonEventArgs(hi.Page, hi.Page));
            }
        }
    }

    public class ClosePageButtonEventArgs : EventArgs
    {
        public ClosePageButtonEventArgs(object prevPage, object page) { PrevPage = prevPage; Page = page; }
        public object Page { get; }
        public object PrevPage { get; }
    }
}

namespace DevExpress.XtraTab.Buttons
{
    /// <summary>A button in the tab header area.</summary>
    public class CustomHeaderButton : EditorButton
    {
        public CustomHeaderButton() { }
        public CustomHeaderButton(ButtonPredefines kind) : base(kind) { }
        public CustomHeaderButton(ButtonPredefines kind, string caption) : base(kind, caption) { }
        public CustomHeaderButton(ButtonPredefines kind, string caption, int width, bool enabled, bool visible, DevExpress.XtraEditors.ImageLocation imageLocation, Image image, SerializableAppearanceObject appearance, string toolTip, object tag, SuperToolTip superTip, bool enableImageTransparency)
            : base(kind, caption, width, enabled, visible, false, imageLocation, image, KeyShortcut.Empty, appearance, toolTip, tag, superTip, enableImageTransparency) { }
    }
    public class CustomHeaderButtonCollection : EditorButtonCollection
    {
        public void AddRange(CustomHeaderButton[] buttons) { foreach (var b in buttons) Add(b); }
    }
}

namespace DevExpress.XtraTab.ViewInfo
{
    public enum XtraTabHitTest { None, PageHeader, PageClient, PageHeaderButtons, PageHeaderCloseButton }

    public class XtraTabHitInfo
    {
        public Point HitPoint { get; set; }
        public XtraTabPage Page { get; set; }
        public XtraTabHitTest HitTest { get; set; }
        public bool IsValid => HitTest != XtraTabHitTest.None;
    }

    public class CustomHeaderButtonEventArgs : EventArgs
    {
        public CustomHeaderButtonEventArgs(CustomHeaderButton button, XtraTabPage activePage) { Button = button; ActivePage = activePage; }
        public CustomHeaderButton Button { get; }
        public XtraTabPage ActivePage { get; }
    }
    public delegate void CustomHeaderButtonEventHandler(object sender, CustomHeaderButtonEventArgs e);
}
