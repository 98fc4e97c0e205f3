// Stand-in for the DevExpress library (DevExpress.XtraNavBar): a navigation pane that shows the active
// group's caption as a header, the active group's control container in the middle and a button per group
// at the bottom. The selected view (PaintStyleName among AvailableNavBarViews) decides how tall the header
// is through its header painter. Written from the callers.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.XtraNavBar.ViewInfo;

namespace DevExpress.XtraNavBar
{
    public enum NavBarViewKind { Default, ExplorerBar, SideBar, NavigationPane }
    public enum NavBarGroupStyle { Default, LargeIconsText, SmallIconsText, LargeIconsList, SmallIconsList, ControlContainer }

    public class NavBarGroupEventArgs : EventArgs
    {
        public NavBarGroupEventArgs(NavBarGroup group) { Group = group; }
        public NavBarGroup Group { get; }
    }

    public delegate void NavBarGroupEventHandler(object sender, NavBarGroupEventArgs e);

    public class NavBarAppearances
    {
        public AppearanceObject NavigationPaneHeader { get; } = new AppearanceObject();
        public AppearanceObject GroupHeader { get; } = new AppearanceObject();
        public AppearanceObject GroupHeaderActive { get; } = new AppearanceObject();
        public AppearanceObject Item { get; } = new AppearanceObject();
        public AppearanceObject Background { get; } = new AppearanceObject();
    }

    public class OptionsNavPane
    {
        public int ExpandedWidth { get; set; }
        public bool ShowOverflowPanel { get; set; } = true;
        public bool ShowSplitter { get; set; } = true;
        public bool ShowExpandButton { get; set; } = true;
        public bool ShowGroupImageInHeader { get; set; }
        public int MaxPopupFormWidth { get; set; }
        public NavPaneState NavPaneState { get; set; }
    }

    public enum NavPaneState { Expanded, Collapsed }

    /// <summary>The panel a group of style ControlContainer shows.</summary>
    [ToolboxItem(false)]
    public class NavBarGroupControlContainer : Panel
    {
        public NavBarGroupControlContainer() { Dock = DockStyle.Fill; }

        public NavBarGroup OwnerGroup { get; internal set; }
    }

    /// <summary>A group of the navigation pane.</summary>
    public class NavBarGroup : Component
    {
        private string _caption = string.Empty;
        private bool _visible = true;
        private bool _navigationPaneVisible = true;
        private NavBarGroupControlContainer _container;

        public NavBarGroup() { }

        public NavBarGroup(string caption) { _caption = caption ?? string.Empty; }

        public string Name { get; set; }

        public object Tag { get; set; }

        public string Caption
        {
            get { return _caption; }
            set { _caption = value ?? string.Empty; NavBar?.RefreshPane(); }
        }

        public string Hint { get; set; }

        public NavBarControl NavBar { get; internal set; }

        public NavBarGroupStyle GroupStyle { get; set; }

        /// <summary>Which of the group's images its caption shows.</summary>
        public NavBarImage GroupCaptionUseImage { get; set; }

        internal Image CaptionImage => GroupCaptionUseImage == NavBarImage.Large ? LargeImage ?? SmallImage : SmallImage ?? LargeImage;

        public Image SmallImage { get; set; }

        public Image LargeImage { get; set; }

        public bool Expanded { get; set; } = true;

        public AppearanceObject Appearance { get; } = new AppearanceObject();

        public bool Visible
        {
            get { return _visible; }
            set { _visible = value; NavBar?.RefreshPane(); }
        }

        public bool NavigationPaneVisible
        {
            get { return _navigationPaneVisible; }
            set { _navigationPaneVisible = value; NavBar?.RefreshPane(); }
        }

        public NavBarGroupControlContainer ControlContainer
        {
            get
            {
                if (_container == null)
                {
                    _container = new NavBarGroupControlContainer { OwnerGroup = this, Visible = false };
                    NavBar?.AttachContainer(_container);
                }

                return _container;
            }
            set
            {
                _container = value;
                if (value != null)
                {
                    value.OwnerGroup = this;
                    NavBar?.AttachContainer(value);
                }
            }
        }

        internal NavBarGroupControlContainer ExistingContainer => _container;

        public bool IsActive => NavBar != null && NavBar.ActiveGroup == this;

        public override string ToString() => _caption;
    }

    public class NavGroupCollection : IEnumerable<NavBarGroup>, IEnumerable
    {
        private readonly List<NavBarGroup> _groups = new List<NavBarGroup>();
        private readonly NavBarControl _owner;

        internal NavGroupCollection(NavBarControl owner) { _owner = owner; }

        public int Count => _groups.Count;

        public NavBarGroup this[int index] => _groups[index];

        public NavBarGroup this[string name] => _groups.FirstOrDefault(g => g.Name == name);

        public NavBarGroup Add() => Add(new NavBarGroup());

        public NavBarGroup Add(NavBarGroup group)
        {
            group.NavBar = _owner;
            _groups.Add(group);
            if (group.ExistingContainer != null)
            {
                _owner.AttachContainer(group.ExistingContainer);
            }

            _owner.RefreshPane();
            return group;
        }

        public void AddRange(NavBarGroup[] groups)
        {
            foreach (NavBarGroup group in groups)
            {
                Add(group);
            }
        }

        public void Remove(NavBarGroup group)
        {
            _groups.Remove(group);
            if (_owner.ActiveGroup == group)
            {
                _owner.ActiveGroup = _groups.FirstOrDefault();
            }

            _owner.RefreshPane();
        }

        public void Clear()
        {
            foreach (NavBarGroup group in _groups.ToArray())
            {
                Remove(group);
            }
        }

        public bool Contains(NavBarGroup group) => _groups.Contains(group);

        public int IndexOf(NavBarGroup group) => _groups.IndexOf(group);

        public IEnumerator<NavBarGroup> GetEnumerator() => _groups.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class NavBarViewCollection : List<BaseViewInfoRegistrator>
    {
        public BaseViewInfoRegistrator this[string name] => this.FirstOrDefault(v => v.ViewName == name);
    }

    /// <summary>A navigation pane control.</summary>
    [ToolboxItem(true)]
    public class NavBarControl : Control, ISupportInitialize
    {
        private readonly Label _header = new Label { Dock = DockStyle.Top, TextAlign = ContentAlignment.MiddleLeft, Padding = new System.Windows.Forms.Padding(6, 0, 0, 0) };
        private readonly FlowLayoutPanel _buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.TopDown, WrapContents = false, AutoSize = true, AutoSizeMode = AutoSizeMode.GrowAndShrink };
        private readonly Panel _content = new Panel { Dock = DockStyle.Fill };
        private NavBarGroup _activeGroup;
        private string _paintStyleName;
        private NavBarViewInfo _viewInfo;
        private int _initCount;

        public NavBarControl()
        {
            Groups = new NavGroupCollection(this);
            AvailableNavBarViews = new NavBarViewCollection { new SkinNavigationPaneViewInfoRegistrator() };
            Controls.Add(_content);
            Controls.Add(_buttons);
            Controls.Add(_header);
        }

        public NavGroupCollection Groups { get; }

        public NavBarViewCollection AvailableNavBarViews { get; }

        public NavBarAppearances Appearance { get; } = new NavBarAppearances();

        public OptionsNavPane OptionsNavPane { get; } = new OptionsNavPane();

        public NavBarViewKind PaintStyleKind { get; set; }

        public bool StoreDefaultPaintStyleName { get; set; }

        public string PaintStyleName
        {
            get { return _paintStyleName; }
            set
            {
                _paintStyleName = value;
                _viewInfo = null;
                RefreshPane();
            }
        }

        public NavBarViewInfo ViewInfo
        {
            get
            {
                if (_viewInfo == null)
                {
                    BaseViewInfoRegistrator view = (_paintStyleName != null ? AvailableNavBarViews[_paintStyleName] : null) ?? AvailableNavBarViews.FirstOrDefault();
                    _viewInfo = view?.CreateViewInfo(this) ?? new NavBarViewInfo(this);
                }

                return _viewInfo;
            }
        }

        public event NavBarGroupEventHandler ActiveGroupChanged;

        public NavBarGroup ActiveGroup
        {
            get { return _activeGroup; }
            set
            {
                if (_activeGroup == value)
                {
                    return;
                }

                _activeGroup = value;
                RefreshPane();
                if (value != null)
                {
                    ActiveGroupChanged?.Invoke(this, new NavBarGroupEventArgs(value));
                }
            }
        }

        public void BeginInit() => _initCount++;

        public void EndInit()
        {
            if (_initCount > 0)
            {
                _initCount--;
            }

            RefreshPane();
        }

        public void BeginUpdate() => BeginInit();

        public void EndUpdate() => EndInit();

        internal void AttachContainer(NavBarGroupControlContainer container)
        {
            if (container.Parent != _content)
            {
                _content.Controls.Add(container);
            }

            container.Dock = DockStyle.Fill;
            container.Visible = container.OwnerGroup != null && container.OwnerGroup == _activeGroup;
        }

        /// <summary>Shows the active group's container, its caption in the header, and a button per group.</summary>
        internal void RefreshPane()
        {
            if (_initCount > 0)
            {
                return;
            }

            foreach (NavBarGroup group in Groups)
            {
                if (group.ExistingContainer != null)
                {
                    group.ExistingContainer.Visible = group == _activeGroup;
                }
            }

            AppearanceObject headerAppearance = Appearance.NavigationPaneHeader;
            if (headerAppearance.Options.UseFont && headerAppearance.Font != null)
            {
                _header.Font = headerAppearance.Font;
            }

            _header.Text = _activeGroup?.Caption ?? string.Empty;
            NavigationPaneHeaderPainter painter = (ViewInfo as NavigationPaneViewInfo)?.HeaderPainter;
            Rectangle min = painter != null ? painter.CalcObjectMinBounds(new ObjectInfoArgs()) : new Rectangle(0, 0, 0, _header.Font.Height + 12);
            _header.Height = min.Height;
            _header.Visible = min.Height > 0;

            _buttons.SuspendLayout();
            _buttons.Controls.Clear();
            // None of the OptionsNavPane settings are read here, so a Collapsed NavPaneState or a
            // hidden overflow panel or splitter changes nothing, unlike DevExpress, where they
            // shape the pane.
            List<NavBarGroup> shown = Groups.Where(g => g.Visible && g.NavigationPaneVisible).ToList();
            if (shown.Count > 1)
            {
                foreach (NavBarGroup group in shown)
                {
                    NavBarGroup target = group;
                    var button = new Button { Text = group.Caption, Image = group.CaptionImage, TextImageRelation = TextImageRelation.ImageBeforeText, FlatStyle = FlatStyle.Flat, Height = 28, Width = Math.Max(Width - 4, 60) };
                    button.Font = group == _activeGroup ? new Font(Font, FontStyle.Bold) : Font;
                    button.Click += (s, e) => ActiveGroup = target;
                    _buttons.Controls.Add(button);
                }
            }

            _buttons.ResumeLayout();
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            foreach (Control button in _buttons.Controls)
            {
                button.Width = Math.Max(Width - 4, 60);
            }
        }
    }
}

namespace DevExpress.XtraNavBar.ViewInfo
{
    /// <summary>What a navigation bar view knows while it lays the control out.</summary>
    public class NavBarViewInfo
    {
        public NavBarViewInfo(NavBarControl navBar) { NavBar = navBar; }
        public NavBarControl NavBar { get; }
    }

    public class NavigationPaneViewInfo : NavBarViewInfo
    {
        private NavigationPaneHeaderPainter _headerPainter;

        public NavigationPaneViewInfo(NavBarControl navBar) : base(navBar) { }

        public NavigationPaneHeaderPainter HeaderPainter => _headerPainter ?? (_headerPainter = CreateNavPaneHeaderPainter());

        protected virtual NavigationPaneHeaderPainter CreateNavPaneHeaderPainter() => new NavigationPaneHeaderPainter(this);
    }

    public class SkinNavigationPaneViewInfo : NavigationPaneViewInfo
    {
        public SkinNavigationPaneViewInfo(NavBarControl navBar) : base(navBar) { }

        protected override NavigationPaneHeaderPainter CreateNavPaneHeaderPainter() => new SkinNavigationPaneHeaderPainter(this);
    }

    public enum NavBarImage { Default, Small, Large }

    /// <summary>Measures and draws the header above the active group.</summary>
    public class NavigationPaneHeaderPainter
    {
        public NavigationPaneHeaderPainter(NavigationPaneViewInfo viewInfo) { ViewInfo = viewInfo; }

        public NavigationPaneViewInfo ViewInfo { get; }

        /// <summary>The header's smallest bounds: a line of the header font with a margin.</summary>
        public virtual Rectangle CalcObjectMinBounds(ObjectInfoArgs e)
        {
            NavBarControl navBar = ViewInfo.NavBar;
            AppearanceObject appearance = navBar.Appearance.NavigationPaneHeader;
            Font font = appearance.Options.UseFont && appearance.Font != null ? appearance.Font : navBar.Font;
            return new Rectangle(0, 0, navBar.Width, font.Height + 12);
        }

        /// <summary>
        /// Empty body in this stub, so nothing is drawn through the painter, whereas the DevExpress
        /// painter draws the header. Only CalcObjectMinBounds is used, for the header's height.
        /// </summary>
        public virtual void DrawObject(ObjectInfoArgs e) { }
    }

    /// <summary>
    /// Adds nothing to its base in this stub, so the skinned header is measured like the plain one,
    /// unlike DevExpress, where it draws and measures from the current skin.
    /// </summary>
    public class SkinNavigationPaneHeaderPainter : NavigationPaneHeaderPainter
    {
        public SkinNavigationPaneHeaderPainter(NavigationPaneViewInfo viewInfo) : base(viewInfo) { }
    }

    /// <summary>Registers a view under a name the control's PaintStyleName selects.</summary>
    public abstract class BaseViewInfoRegistrator
    {
        public abstract string ViewName { get; }

        public virtual NavBarViewInfo CreateViewInfo(NavBarControl navBar) => new NavBarViewInfo(navBar);
    }

    public class SkinNavigationPaneViewInfoRegistrator : BaseViewInfoRegistrator
    {
        public override string ViewName => "SkinNavigationPane";

        public override NavBarViewInfo CreateViewInfo(NavBarControl navBar) => new SkinNavigationPaneViewInfo(navBar);
    }
}
