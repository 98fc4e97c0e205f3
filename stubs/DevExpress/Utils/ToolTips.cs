// Stand-in for the DevExpress library (DevExpress.Utils tool tips), written from the callers.
// Built over System.Windows.Forms.ToolTip.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.Utils
{
    /// <summary>A key combination shown with a command.</summary>
    public class KeyShortcut
    {
        public static readonly KeyShortcut Empty = new KeyShortcut(Keys.None);
        public KeyShortcut() : this(Keys.None) { }
        public KeyShortcut(Keys key) { Key = key; }
        public Keys Key { get; }
        public bool IsExist => Key != Keys.None;
        public override string ToString() { return Key == Keys.None ? string.Empty : new KeysConverter().ConvertToString(Key); }
    }

    /// <summary>A tool tip line.</summary>
    public class BaseToolTipItem : IDisposable
    {
        public virtual object Clone() { return MemberwiseClone(); }
        public void Dispose() { }
    }

    public class ToolTipItem : BaseToolTipItem
    {
        public string Text { get; set; }
        public Image Image { get; set; }
        public ImageOptions ImageOptions { get; } = new ImageOptions();
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public DefaultBoolean AllowHtmlText { get; set; }
        public int LeftIndent { get; set; }
        public Image Icon { get; set; }
    }

    public class ToolTipTitleItem : ToolTipItem { }
    public class ToolTipSeparatorItem : BaseToolTipItem { }

    public class ToolTipItemCollection : CollectionBase
    {
        public BaseToolTipItem this[int index] => (BaseToolTipItem)List[index];
        public int Add(BaseToolTipItem item) { return List.Add(item); }
        public ToolTipItem Add(string text) { var i = new ToolTipItem { Text = text }; List.Add(i); return i; }
        public ToolTipTitleItem AddTitle(string text) { var i = new ToolTipTitleItem { Text = text }; List.Add(i); return i; }
        public ToolTipSeparatorItem AddSeparator() { var i = new ToolTipSeparatorItem(); List.Add(i); return i; }
        public void Insert(int index, BaseToolTipItem item) { List.Insert(index, item); }
        public void Remove(BaseToolTipItem item) { List.Remove(item); }
    }

    public class SuperToolTipSetupArgs
    {
        public SuperToolTipSetupArgs() { }
        public ToolTipTitleItem Title { get; } = new ToolTipTitleItem();
        public ToolTipItem Contents { get; } = new ToolTipItem();
        public ToolTipTitleItem Footer { get; } = new ToolTipTitleItem();
        public bool ShowFooterSeparator { get; set; }
        public bool AllowHtmlText { get; set; }
    }

    /// <summary>A tool tip of several lines: title, contents, footer.</summary>
    [Serializable]
    public class SuperToolTip : IDisposable
    {
        [NonSerialized] private ToolTipItemCollection _items = new ToolTipItemCollection();
        public ToolTipItemCollection Items => _items ?? (_items = new ToolTipItemCollection());
        public DefaultBoolean AllowHtmlText { get; set; }
        public int MaxWidth { get; set; }
        public bool FixedTooltipWidth { get; set; }
        public Padding Padding { get; set; }
        public bool IsEmpty => Items.Count == 0;

        public void Setup(SuperToolTipSetupArgs args)
        {
            Items.Clear();
            if (!string.IsNullOrEmpty(args.Title.Text)) Items.Add(args.Title);
            if (!string.IsNullOrEmpty(args.Contents.Text)) Items.Add(args.Contents);
            if (!string.IsNullOrEmpty(args.Footer.Text))
            {
                if (args.ShowFooterSeparator) Items.AddSeparator();
                Items.Add(args.Footer);
            }
            if (args.AllowHtmlText) AllowHtmlText = DefaultBoolean.True;
        }

        /// <summary>The plain text of all lines, one a line.</summary>
        public override string ToString()
        {
            var lines = new List<string>();
            foreach (var o in Items) if (o is ToolTipItem t && !string.IsNullOrEmpty(t.Text)) lines.Add(t.Text);
            return string.Join(Environment.NewLine, lines);
        }
        public void Dispose() { }
    }

    /// <summary>What a tool tip shows for an object under the mouse.</summary>
    public class ToolTipControlInfo
    {
        public ToolTipControlInfo() { }
        public ToolTipControlInfo(object obj, string text) { Object = obj; Text = text; }
        public ToolTipControlInfo(object obj, string text, string title) : this(obj, text) { Title = title; }
        public ToolTipControlInfo(object obj, string text, bool immediateToolTip, ToolTipIconType iconType) : this(obj, text) { ImmediateToolTip = immediateToolTip; IconType = iconType; }
        public object Object { get; set; }
        public string Text { get; set; }
        public string Title { get; set; }
        public SuperToolTip SuperTip { get; set; }
        public ToolTipType ToolTipType { get; set; }
        public ToolTipIconType IconType { get; set; }
        public bool ImmediateToolTip { get; set; }
        public DefaultBoolean AllowHtmlText { get; set; }
        public Point ToolTipPosition { get; set; } = new Point(-10000, -10000);
        public ToolTipLocation ToolTipLocation { get; set; }
        public int Interval { get; set; } = -1;
        public Image ToolTipImage { get; set; }
    }

    public class ToolTipControllerGetActiveObjectInfoEventArgs : EventArgs
    {
        public ToolTipControllerGetActiveObjectInfoEventArgs(Control control, object selectedObject, ToolTipControlInfo info, Point controlMousePosition)
        {
            SelectedControl = control; SelectedObject = selectedObject; Info = info; ControlMousePosition = controlMousePosition;
        }
        public Control SelectedControl { get; }
        public object SelectedObject { get; set; }
        public ToolTipControlInfo Info { get; set; }
        public Point ControlMousePosition { get; }
    }
    public delegate void ToolTipControllerGetActiveObjectInfoEventHandler(object sender, ToolTipControllerGetActiveObjectInfoEventArgs e);

    public class ToolTipControllerShowEventArgs : EventArgs
    {
        public ToolTipControllerShowEventArgs() { }
        public ToolTipControllerShowEventArgs(Control control, object obj, string toolTip) { SelectedControl = control; SelectedObject = obj; ToolTip = toolTip; }
        public Control SelectedControl { get; set; }
        public object SelectedObject { get; set; }
        public string ToolTip { get; set; }
        public string Title { get; set; }
        public SuperToolTip SuperTip { get; set; }
        public ToolTipType ToolTipType { get; set; }
        public ToolTipLocation ToolTipLocation { get; set; }
        public ToolTipIconType IconType { get; set; }
        public DefaultBoolean AllowHtmlText { get; set; }
        public bool ShowBeak { get; set; }
        public bool Rounded { get; set; }
        public Image ToolTipImage { get; set; }
    }
    public delegate void ToolTipControllerBeforeShowEventHandler(object sender, ToolTipControllerShowEventArgs e);
    public delegate void ToolTipControllerCustomDrawEventHandler(object sender, ToolTipControllerCustomDrawEventArgs e);
    public class ToolTipControllerCustomDrawEventArgs : EventArgs
    {
        public bool Handled { get; set; }
    }

    /// <summary>Shows tool tips for the controls it serves; asks GetActiveObjectInfo what to show.</summary>
    public class ToolTipController : Component, ISupportInitialize
    {
        public void BeginInit() { }
        public void EndInit() { }
        private static ToolTipController _default;
        private readonly ToolTip _tip = new ToolTip();
        private readonly Dictionary<Control, string> _texts = new Dictionary<Control, string>();
        private readonly Dictionary<Control, string> _titles = new Dictionary<Control, string>();
        private readonly Dictionary<Control, SuperToolTip> _superTips = new Dictionary<Control, SuperToolTip>();
        private readonly Dictionary<Control, DefaultBoolean> _html = new Dictionary<Control, DefaultBoolean>();
        private readonly HashSet<Control> _attached = new HashSet<Control>();
        private object _shownObject;

        public ToolTipController() { }
        public ToolTipController(IContainer container) : this() { container?.Add(this); }

        public static ToolTipController DefaultController => _default ?? (_default = new ToolTipController());

        public event ToolTipControllerGetActiveObjectInfoEventHandler GetActiveObjectInfo;
        public event ToolTipControllerBeforeShowEventHandler BeforeShow;
        public event ToolTipControllerCustomDrawEventHandler CustomDraw;
        public event EventHandler HyperlinkClick;

        public int AutoPopDelay { get { return _tip.AutoPopDelay; } set { _tip.AutoPopDelay = value; } }
        public int InitialDelay { get { return _tip.InitialDelay; } set { _tip.InitialDelay = value; } }
        public int ReshowDelay { get { return _tip.ReshowDelay; } set { _tip.ReshowDelay = value; } }
        public bool Active { get { return _tip.Active; } set { _tip.Active = value; } }
        public bool ShowBeak { get; set; }
        public bool Rounded { get; set; }
        public bool ShowShadow { get; set; }
        public bool AllowHtmlText { get; set; }
        public bool KeepWhileHovered { get; set; }
        public bool CloseOnClick { get; set; }
        public ToolTipType ToolTipType { get; set; }
        public ToolTipStyle ToolTipStyle { get; set; }
        public ToolTipLocation ToolTipLocation { get; set; }
        public ToolTipIconType IconType { get; set; }
        public ToolTipIconSize IconSize { get; set; }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public AppearanceObject AppearanceTitle { get; } = new AppearanceObject();

        public void SetToolTip(Control control, string text) { if (control == null) return; _texts[control] = text; Refresh(control); }
        public string GetToolTip(Control control) { return control != null && _texts.TryGetValue(control, out var t) ? t : null; }
        public void SetTitle(Control control, string title) { if (control == null) return; _titles[control] = title; Refresh(control); }
        public string GetTitle(Control control) { return control != null && _titles.TryGetValue(control, out var t) ? t : null; }
        public void SetSuperTip(Control control, SuperToolTip tip) { if (control == null) return; _superTips[control] = tip; Refresh(control); }
        public SuperToolTip GetSuperTip(Control control) { return control != null && _superTips.TryGetValue(control, out var t) ? t : null; }
        public void SetAllowHtmlText(Control control, DefaultBoolean value) { if (control != null) _html[control] = value; }
        public DefaultBoolean GetAllowHtmlText(Control control) { return control != null && _html.TryGetValue(control, out var v) ? v : DefaultBoolean.Default; }
        public void SetToolTipIconType(Control control, ToolTipIconType type) { }
        public void SetShowHint(Control control, bool show) { }

        private void Refresh(Control control)
        {
            var text = GetToolTip(control);
            var sup = GetSuperTip(control);
            if (string.IsNullOrEmpty(text) && sup != null) text = sup.ToString();
            var title = GetTitle(control);
            _tip.SetToolTip(control, string.IsNullOrEmpty(title) ? text : title + Environment.NewLine + text);
        }

        /// <summary>Lets the controller ask GetActiveObjectInfo as the mouse moves over the control.</summary>
        public void AttachControl(Control control)
        {
            if (control == null || !_attached.Add(control) || !_hooked.Add(control)) return;
            control.MouseMove += (s, e) => { if (_attached.Contains(control)) OnMouseMove(control, e.Location); };
            control.MouseLeave += (s, e) => { if (_attached.Contains(control)) HideHint(); };
        }
        private readonly HashSet<Control> _hooked = new HashSet<Control>();
        public void DetachControl(Control control) { _attached.Remove(control); }

        private void OnMouseMove(Control control, Point pos)
        {
            var h = GetActiveObjectInfo;
            if (h == null) return;
            var args = new ToolTipControllerGetActiveObjectInfoEventArgs(control, null, null, pos);
            h(this, args);
            var info = args.Info;
            if (info == null) { if (_shownObject != null) HideHint(); return; }
            if (Equals(info.Object, _shownObject)) return;
            _shownObject = info.Object;
            ShowHint(info, control.PointToScreen(new Point(pos.X + 12, pos.Y + 18)), control);
        }

        public void ShowHint(ToolTipControlInfo info) { ShowHint(info, Cursor.Position, null); }
        public void ShowHint(ToolTipControlInfo info, Point screenPos) { ShowHint(info, screenPos, null); }
        private void ShowHint(ToolTipControlInfo info, Point screenPos, Control control)
        {
            var text = info.Text;
            if (string.IsNullOrEmpty(text) && info.SuperTip != null) text = info.SuperTip.ToString();
            var args = new ToolTipControllerShowEventArgs(control, info.Object, text) { Title = info.Title, SuperTip = info.SuperTip };
            BeforeShow?.Invoke(this, args);
            text = args.ToolTip;
            if (!string.IsNullOrEmpty(args.Title)) text = args.Title + Environment.NewLine + text;
            if (string.IsNullOrEmpty(text)) return;
            var target = control ?? Form.ActiveForm;
            if (target == null) return;
            var p = target.PointToClient(screenPos);
            _tip.Show(text, target, p, AutoPopDelay > 0 ? AutoPopDelay : 5000);
            _shownTarget = target;
        }
        private Control _shownTarget;
        public void ShowHint(string text, Point screenPos) { ShowHint(new ToolTipControlInfo(text, text), screenPos); }
        public void ShowHint(string text, string title, Control control, ToolTipLocation location)
        {
            ShowHint(new ToolTipControlInfo(text, text, title), control.PointToScreen(new Point(0, control.Height)), control);
        }
        public void ShowHint(string text, Control control, ToolTipLocation location)
        {
            ShowHint(new ToolTipControlInfo(text, text), control.PointToScreen(new Point(0, control.Height)), control);
        }
        public void HideHint()
        {
            _shownObject = null;
            if (_shownTarget != null) { _tip.Hide(_shownTarget); _shownTarget = null; }
        }

        protected override void Dispose(bool disposing) { if (disposing) _tip.Dispose(); base.Dispose(disposing); }
    }

    /// <summary>Design-time holder of a ToolTipController, with the per-control settings.</summary>
    [ProvideProperty("ToolTip", typeof(Control))]
    public class DefaultToolTipController : Component, IExtenderProvider, ISupportInitialize
    {
        public void BeginInit() { }
        public void EndInit() { }
        public DefaultToolTipController() { }
        public DefaultToolTipController(IContainer container) : this() { container?.Add(this); }
        public ToolTipController DefaultController { get; } = new ToolTipController();
        public bool CanExtend(object extendee) { return extendee is Control; }
        public void SetAllowHtmlText(Control control, DefaultBoolean value) { DefaultController.SetAllowHtmlText(control, value); }
        public DefaultBoolean GetAllowHtmlText(Control control) { return DefaultController.GetAllowHtmlText(control); }
        public void SetToolTip(Control control, string text) { DefaultController.SetToolTip(control, text); }
        public string GetToolTip(Control control) { return DefaultController.GetToolTip(control); }
        public void SetTitle(Control control, string title) { DefaultController.SetTitle(control, title); }
        public string GetTitle(Control control) { return DefaultController.GetTitle(control); }
        public void SetSuperTip(Control control, SuperToolTip tip) { DefaultController.SetSuperTip(control, tip); }
        public SuperToolTip GetSuperTip(Control control) { return DefaultController.GetSuperTip(control); }
        public void SetToolTipIconType(Control control, ToolTipIconType type) { }
    }

    /// <summary>Mouse arguments that a handler can mark handled.</summary>
    public class DXMouseEventArgs : MouseEventArgs
    {
        public DXMouseEventArgs(MouseButtons button, int clicks, int x, int y, int delta) : base(button, clicks, x, y, delta) { }
        public DXMouseEventArgs(MouseButtons button, int clicks, int x, int y, int delta, bool handled) : base(button, clicks, x, y, delta) { Handled = handled; }
        public bool Handled { get; set; }
        public bool IsHMouseWheel { get; set; }
        public static DXMouseEventArgs GetMouseArgs(MouseEventArgs e)
        {
            return e as DXMouseEventArgs ?? new DXMouseEventArgs(e.Button, e.Clicks, e.X, e.Y, e.Delta);
        }
        public static DXMouseEventArgs GetMouseArgs(Control control, EventArgs e)
        {
            if (e is DXMouseEventArgs dx) return dx;
            if (e is MouseEventArgs me) return GetMouseArgs(me);
            var p = control != null ? control.PointToClient(Control.MousePosition) : Control.MousePosition;
            return new DXMouseEventArgs(Control.MouseButtons, 1, p.X, p.Y, 0);
        }
    }

    /// <summary>A click on a hyperlink in HTML text.</summary>
    public class HyperlinkClickEventArgs : EventArgs
    {
        public HyperlinkClickEventArgs() { }
        public HyperlinkClickEventArgs(string link, string text, MouseEventArgs mouseArgs) { Link = link; Text = text; MouseArgs = mouseArgs; }
        public string Link { get; set; }
        public string Text { get; set; }
        public MouseEventArgs MouseArgs { get; set; }
    }
    public delegate void HyperlinkClickEventHandler(object sender, HyperlinkClickEventArgs e);
}

namespace DevExpress.Utils.Behaviors
{
    /// <summary>Holds behaviours attached to controls.</summary>
    public class BehaviorManager : Component, ISupportInitialize
    {
        public void BeginInit() { }
        public void EndInit() { }
        public BehaviorManager() { }
        public BehaviorManager(IContainer container) : this() { container?.Add(this); }
        public void Attach(object target, object behavior) { }
        public void Detach(object target) { }
    }
}
