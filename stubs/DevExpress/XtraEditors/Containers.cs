// Stand-in for the DevExpress library (DevExpress.XtraEditors panels, forms and user controls), written from the callers.
// Built over System.Windows.Forms Panel, Form, UserControl and SplitContainer.
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.Utils.Svg;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors
{
    /// <summary>A panel with a border and an appearance.</summary>
    public class PanelControl : Panel, ISupportInitialize
    {
        private BorderStyles _borderStyle = BorderStyles.Default;
        public PanelControl()
        {
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer, true);
            Appearance.Changed += (s, e) => ApplyAppearance();
            LookAndFeel = new UserLookAndFeel(this);
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public UserLookAndFeel LookAndFeel { get; }
        public new BorderStyles BorderStyle { get { return _borderStyle; } set { _borderStyle = value; Invalidate(); } }
        public IStyleController StyleController { get; set; }
        public ToolTipController ToolTipController { get; set; }
        public bool AllowTouchScroll { get; set; }
        public bool ShowCaption { get; set; }
        public bool AutoSizeInLayoutControl { get; set; }
        public GroupStyle GroupStyle { get; set; }
        public bool ContentImageAlignment { get; set; }
        public Image ContentImage { get; set; }

        private void ApplyAppearance()
        {
            if (Appearance.Options.UseBackColor && !Appearance.BackColor.IsEmpty) base.BackColor = Appearance.BackColor;
            if (Appearance.Options.UseForeColor && !Appearance.ForeColor.IsEmpty) base.ForeColor = Appearance.ForeColor;
            if (Appearance.Options.UseFont) base.Font = Appearance.Font;
            Invalidate();
        }
        public override Color BackColor { get { return base.BackColor; } set { base.BackColor = value; Appearance.BackColor = value; } }
        protected virtual Rectangle BorderRectangle => ClientRectangle;
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (_borderStyle == BorderStyles.NoBorder) return;
            var r = BorderRectangle; r.Width -= 1; r.Height -= 1;
            var color = Appearance.Options.UseBorderColor && !Appearance.BorderColor.IsEmpty ? Appearance.BorderColor : SystemColors.ControlDark;
            using (var p = new Pen(color)) e.Graphics.DrawRectangle(p, r);
        }
        public override Rectangle DisplayRectangle
        {
            get
            {
                var r = base.DisplayRectangle;
                if (_borderStyle == BorderStyles.NoBorder) return r;
                r.Inflate(-1, -1);
                return r;
            }
        }
        public void BeginInit() { }
        public void EndInit() { }
    }

    /// <summary>A panel with a caption bar.</summary>
    public class GroupControl : PanelControl
    {
        private const int CaptionHeight = 22;
        public GroupControl() { Text = "Group"; }
        public AppearanceObject AppearanceCaption { get; } = new AppearanceObject();
        public new bool ShowCaption { get { return _showCaption; } set { _showCaption = value; PerformLayout(); Invalidate(); } }
        private bool _showCaption = true;
        public Locations CaptionLocation { get; set; }
        public ImageOptions CaptionImageOptions { get; } = new ImageOptions();
        public Image CaptionImage { get { return CaptionImageOptions.Image; } set { CaptionImageOptions.Image = value; } }
        public bool AllowHtmlText { get; set; }
        public ButtonPanel.BaseButtonCollection CustomHeaderButtons { get; } = new ButtonPanel.BaseButtonCollection();
        public event ButtonPanel.BaseButtonEventHandler CustomButtonClick;
        public event ButtonPanel.BaseButtonEventHandler CustomButtonChecked;
        public event ButtonPanel.BaseButtonEventHandler CustomButtonUnchecked;
        [Browsable(true), EditorBrowsable(EditorBrowsableState.Always)]
        public override string Text { get { return base.Text; } set { base.Text = value; Invalidate(); } }
        public override Rectangle DisplayRectangle
        {
            get
            {
                var r = base.DisplayRectangle;
                if (!_showCaption) return r;
                r.Y += CaptionHeight; r.Height -= CaptionHeight;
                return r;
            }
        }
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (!_showCaption) return;
            var cap = new Rectangle(1, 1, Width - 2, CaptionHeight - 1);
            using (var b = new SolidBrush(AppearanceCaption.Options.UseBackColor && !AppearanceCaption.BackColor.IsEmpty ? AppearanceCaption.BackColor : SystemColors.ControlLight))
                e.Graphics.FillRectangle(b, cap);
            var font = AppearanceCaption.Options.UseFont ? AppearanceCaption.Font : Font;
            var x = 6;
            var img = CaptionImageOptions.GetImage();
            if (img != null) { e.Graphics.DrawImage(img, x, cap.Top + (cap.Height - img.Height) / 2, img.Width, img.Height); x += img.Width + 4; }
            var text = AllowHtmlText ? System.Text.RegularExpressions.Regex.Replace(Text ?? string.Empty, "<[^>]*>", string.Empty) : Text;
            TextRenderer.DrawText(e.Graphics, text, font, new Rectangle(x, cap.Top, cap.Width - x, cap.Height), AppearanceCaption.Options.UseForeColor ? AppearanceCaption.ForeColor : ForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.Left | TextFormatFlags.EndEllipsis);
        }
        protected void RaiseCustomButtonClick(ButtonPanel.BaseButtonEventArgs e) { CustomButtonClick?.Invoke(this, e); }
    }

    /// <summary>The icon of a form: raster, SVG or Windows icon.</summary>
    public class FormIconOptions
    {
        private readonly Form _owner;
        internal FormIconOptions(Form owner) { _owner = owner; }
        public bool ShowIcon { get { return _owner.ShowIcon; } set { _owner.ShowIcon = value; } }
        public Icon Icon { get { return _owner.Icon; } set { _owner.Icon = value; } }
        public Image Image { get { return _image; } set { _image = value; ApplyImage(value); } }
        private Image _image;
        public SvgImage SvgImage { get { return _svg; } set { _svg = value; if (value != null) ApplyImage(value.Render(new Size(16, 16), null)); } }
        private SvgImage _svg;
        public Size SvgImageSize { get; set; }
        public SvgImageColorizationMode SvgImageColorizationMode { get; set; }
        public Image LargeImage { get; set; }
        public bool ColorizeInactiveIcon { get; set; }
        private void ApplyImage(Image img)
        {
            if (img is Bitmap bmp) { try { _owner.Icon = Icon.FromHandle(bmp.GetHicon()); } catch (Exception) { } }
        }
    }

    public enum FormBorderEffect { Default, None, Shadow, Glow }
    public enum FormShowMode { Default, AfterInitialization }

    /// <summary>A form with look and feel, appearance and icon options.</summary>
    public class XtraForm : Form, ISupportInitialize
    {
        public void BeginInit() { }
        public void EndInit() { }
        public XtraForm()
        {
            LookAndFeel = new UserLookAndFeel(this);
            IconOptions = new FormIconOptions(this);
            Appearance.Changed += (s, e) => ApplyAppearance();
        }
        public UserLookAndFeel LookAndFeel { get; }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public FormIconOptions IconOptions { get; }
        public FormBorderEffect FormBorderEffect { get; set; }
        public FormShowMode FormShowMode { get; set; }
        public bool ShowMdiChildCaptionInParentTitle { get; set; }
        public bool AllowFormSkin { get; set; } = true;
        public DefaultBoolean AllowFormGlass { get; set; }
        /// <summary>Whether this form is the active form of the application.</summary>
        public bool IsActive => ActiveForm == this;
        public UserLookAndFeel GetActiveLookAndFeel() { return LookAndFeel.ActiveLookAndFeel; }
        /// <summary>The painter of the form border and caption.</summary>
        protected virtual Skins.XtraForm.FormPainter CreateFormBorderPainter() { return new Skins.XtraForm.FormPainter(this, LookAndFeel); }
        public bool AllowMdiBar { get; set; }
        public DefaultBoolean AllowHtmlText { get; set; }
        public string HtmlText { get { return Text; } set { Text = value; } }
        public Color ActiveGlowColor { get; set; }
        public Color InactiveGlowColor { get; set; }
        public bool CloseBox { get; set; } = true;
        public DefaultBoolean ShowToolTips { get; set; }
        public static bool ColorizeInactiveFormIcon { get; set; }
        public static bool ProgressMode { get; set; }
        public static bool SuppressDeactivation { get; set; }
        public object MdiChildCaptionFormatString { get; set; }

        private void ApplyAppearance()
        {
            if (Appearance.Options.UseBackColor && !Appearance.BackColor.IsEmpty) base.BackColor = Appearance.BackColor;
            if (Appearance.Options.UseForeColor && !Appearance.ForeColor.IsEmpty) base.ForeColor = Appearance.ForeColor;
            if (Appearance.Options.UseFont) base.Font = Appearance.Font;
        }
    }

    /// <summary>A user control with look and feel and appearance.</summary>
    public class XtraUserControl : UserControl, ISupportInitialize
    {
        public virtual void BeginInit() { }
        public virtual void EndInit() { }
        public XtraUserControl()
        {
            LookAndFeel = new UserLookAndFeel(this);
            Appearance.Changed += (s, e) =>
            {
                if (Appearance.Options.UseBackColor && !Appearance.BackColor.IsEmpty) base.BackColor = Appearance.BackColor;
                if (Appearance.Options.UseForeColor && !Appearance.ForeColor.IsEmpty) base.ForeColor = Appearance.ForeColor;
                if (Appearance.Options.UseFont) base.Font = Appearance.Font;
            };
        }
        public UserLookAndFeel LookAndFeel { get; }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public UserLookAndFeel GetActiveLookAndFeel() { return LookAndFeel.ActiveLookAndFeel; }
        public ToolTipController ToolTipController { get; set; }
        public string ToolTip { get; set; }
        public SuperToolTip SuperTip { get; set; }
    }

    /// <summary>A scrollable container.</summary>
    public class XtraScrollableControl : XtraUserControl
    {
        public XtraScrollableControl() { AutoScroll = true; }
        public bool AlwaysScrollActiveControlIntoView { get; set; } = true;
        public bool FireScrollEventOnMouseWheel { get; set; }
        public ScrollBarBase HorizontalScroll2 => null;
        public int ScrollTop { get { return -AutoScrollPosition.Y; } set { AutoScrollPosition = new Point(-AutoScrollPosition.X, value); } }
    }
    public class ScrollBarBase { }

    /// <summary>A panel of a split container.</summary>
    public class SplitGroupPanel : GroupControl
    {
        public SplitGroupPanel() { ShowCaption = false; BorderStyle = BorderStyles.NoBorder; Dock = DockStyle.Fill; }
        /// <summary>The smallest size of the panel along the split.</summary>
        public int MinSize
        {
            get { return _minSize; }
            set { _minSize = value; if (Parent is SplitterPanel sp && sp.Parent is SplitContainer sc) { if (sp == sc.Panel1) sc.Panel1MinSize = Math.Max(0, value); else sc.Panel2MinSize = Math.Max(0, value); } }
        }
        private int _minSize;
    }

    /// <summary>Two panels divided by a movable splitter.</summary>
    public class SplitContainerControl : XtraUserControl, ISupportInitialize, ISupportXtraSerializer
    {
        private readonly SplitContainer _split = new SplitContainer { Dock = DockStyle.Fill };
        private SplitFixedPanel _fixed = SplitFixedPanel.Panel1;
        private bool _horizontal = true;
        private SplitCollapsePanel _collapsePanel;
        private bool _collapsed;
        private SplitPanelVisibility _panelVisibility;

        public SplitContainerControl()
        {
            Panel1 = new SplitGroupPanel();
            Panel2 = new SplitGroupPanel();
            _split.Panel1.Controls.Add(Panel1);
            _split.Panel2.Controls.Add(Panel2);
            Controls.Add(_split);
            _split.SplitterMoved += (s, e) => SplitterPositionChanged?.Invoke(this, EventArgs.Empty);
            _split.SplitterMoving += (s, e) => SplitterMoving?.Invoke(this, e);
        }

        public SplitGroupPanel Panel1 { get; }
        public SplitGroupPanel Panel2 { get; }
        public event EventHandler SplitterPositionChanged;
        /// <summary>
        /// The remove accessor does nothing in this stub, so a handler added to SplitterMoved stays
        /// attached for the life of the control. A normal .NET event detaches the handler when it
        /// is removed.
        /// </summary>
        public event EventHandler SplitterMoved { add { _split.SplitterMoved += (s, e) => value(this, e); } remove { } }
        public event SplitterCancelEventHandler SplitterMoving;
        public event EventHandler SplitGroupPanelCollapsed;

        /// <summary>True: panels side by side (vertical splitter).</summary>
        public bool Horizontal
        {
            get { return _horizontal; }
            set { _horizontal = value; _split.Orientation = value ? Orientation.Vertical : Orientation.Horizontal; }
        }
        public int SplitterPosition
        {
            get { return _fixed == SplitFixedPanel.Panel2 ? (_horizontal ? _split.Width : _split.Height) - _split.SplitterDistance - _split.SplitterWidth : _split.SplitterDistance; }
            set
            {
                var total = _horizontal ? _split.Width : _split.Height;
                var d = _fixed == SplitFixedPanel.Panel2 ? total - value - _split.SplitterWidth : value;
                try { if (d > 0 && d < total) _split.SplitterDistance = d; else _pending = value; } catch (InvalidOperationException) { _pending = value; }
            }
        }
        private int? _pending;
        protected override void OnLayout(LayoutEventArgs e)
        {
            base.OnLayout(e);
            if (_pending.HasValue) { var p = _pending.Value; _pending = null; SplitterPosition = p; }
        }
        public int SplitterDistance { get { return _split.SplitterDistance; } set { _split.SplitterDistance = value; } }
        public SplitFixedPanel FixedPanel
        {
            get { return _fixed; }
            set { _fixed = value; _split.FixedPanel = value == SplitFixedPanel.Panel1 ? System.Windows.Forms.FixedPanel.Panel1 : value == SplitFixedPanel.Panel2 ? System.Windows.Forms.FixedPanel.Panel2 : System.Windows.Forms.FixedPanel.None; }
        }
        public SplitCollapsePanel CollapsePanel { get { return _collapsePanel; } set { _collapsePanel = value; } }
        public bool Collapsed
        {
            get { return _collapsed; }
            set
            {
                _collapsed = value;
                _split.Panel1Collapsed = value && _collapsePanel == SplitCollapsePanel.Panel1;
                _split.Panel2Collapsed = value && _collapsePanel == SplitCollapsePanel.Panel2;
                SplitGroupPanelCollapsed?.Invoke(this, EventArgs.Empty);
            }
        }
        public SplitPanelVisibility PanelVisibility
        {
            get { return _panelVisibility; }
            set
            {
                _panelVisibility = value;
                _split.Panel1Collapsed = value == SplitPanelVisibility.Panel2;
                _split.Panel2Collapsed = value == SplitPanelVisibility.Panel1;
            }
        }
        public bool IsSplitterFixed { get { return _split.IsSplitterFixed; } set { _split.IsSplitterFixed = value; } }
        public DefaultBoolean ShowSplitGlyph { get; set; }
        public int SplitterWidth { get { return _split.SplitterWidth; } set { _split.SplitterWidth = value; } }
        public Orientation Orientation { get { return _split.Orientation; } set { Horizontal = value == Orientation.Vertical; } }
        public Rectangle SplitterBounds => _split.SplitterRectangle;
        public bool AlwaysScrollActiveControlIntoView { get; set; }
        /// <summary>
        /// SwapPanels does nothing in this stub and leaves both panels where they are. DevExpress
        /// exchanges the contents of Panel1 and Panel2.
        /// </summary>
        public void SwapPanels() { }
        public void SetPanelCollapsed(bool collapsed) { Collapsed = collapsed; }

        /// <summary>Saves the splitter position (and orientation) as XML.</summary>
        public void SaveLayoutToStream(Stream stream)
        {
            var w = new StreamWriter(stream);
            w.Write($"<SplitContainerControl SplitterPosition=\"{SplitterPosition}\" Horizontal=\"{Horizontal}\" Collapsed=\"{Collapsed}\" />");
            w.Flush();
        }
        public void RestoreLayoutFromStream(Stream stream)
        {
            var x = System.Xml.Linq.XElement.Load(stream);
            if (int.TryParse((string)x.Attribute("SplitterPosition"), out var p)) SplitterPosition = p;
            if (bool.TryParse((string)x.Attribute("Collapsed"), out var c)) Collapsed = c;
        }
        public void SaveLayoutToXml(string path) { using (var f = File.Create(path)) SaveLayoutToStream(f); }
        public void RestoreLayoutFromXml(string path) { if (File.Exists(path)) using (var f = File.OpenRead(path)) RestoreLayoutFromStream(f); }
        public void SaveLayoutToRegistry(string path) { XtraSerializerRegistry.Save(path, SaveLayoutToStream); }
        public void RestoreLayoutFromRegistry(string path) { XtraSerializerRegistry.Restore(path, RestoreLayoutFromStream); }
        public void BeginInit() { }
        public void EndInit() { }
    }

    /// <summary>A splitter bar.</summary>
    public class SplitterControl : Splitter
    {
        public UserLookAndFeel LookAndFeel { get; }
        public SplitterControl() { LookAndFeel = new UserLookAndFeel(this); }
        public DefaultBoolean ShowSplitGlyph { get; set; }
    }

    /// <summary>A horizontal or vertical separator line.</summary>
    public class SeparatorControl : BaseControl
    {
        public SeparatorControl() { Size = new Size(100, 20); Padding = new Padding(9); SetStyle(ControlStyles.Selectable, false); TabStop = false; }
        public Orientation LineOrientation { get; set; } = Orientation.Horizontal;
        public Color LineColor { get; set; }
        public int LineThickness { get; set; } = 1;
        public LabelLineStyle LineStyle { get; set; }
        public bool AutoSizeMode { get; set; }
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            using (var p = new Pen(LineColor.IsEmpty ? SystemColors.ControlDark : LineColor, LineThickness))
            {
                if (LineOrientation == Orientation.Horizontal) e.Graphics.DrawLine(p, Padding.Left, Height / 2, Width - Padding.Right, Height / 2);
                else e.Graphics.DrawLine(p, Width / 2, Padding.Top, Width / 2, Height - Padding.Bottom);
            }
        }
    }
}
