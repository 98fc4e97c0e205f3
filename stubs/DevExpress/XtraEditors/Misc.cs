// Stand-in for the DevExpress library (DevExpress.XtraEditors picture, progress, search, dialogs, message box, settings), written from the callers.
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.Utils.Svg;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    /// <summary>Shows an image (raster or SVG); the edit value is the image.</summary>
    public class PictureEdit : BaseEdit
    {
        private SvgImage _svg;
        public PictureEdit() { Size = new Size(100, 96); }
        protected override void CreateRepositoryItem() { fProperties = new RepositoryItemPictureEdit(); }
        public new RepositoryItemPictureEdit Properties => (RepositoryItemPictureEdit)base.Properties;
        public override string EditorTypeName => "PictureEdit";
        public ImageOptions InitialImageOptions => Properties.InitialImageOptions;
        public ImageOptions ErrorImageOptions => Properties.ErrorImageOptions;
        public event EventHandler ImageChanged;

        public Image Image
        {
            get
            {
                if (EditValue is Image i) return i;
                if (EditValue is byte[] b && b.Length > 0) { try { return Image.FromStream(new MemoryStream(b)); } catch (ArgumentException) { return null; } }
                return null;
            }
            set { EditValue = value; }
        }
        public SvgImage SvgImage { get { return _svg; } set { _svg = value; Invalidate(); ImageChanged?.Invoke(this, EventArgs.Empty); } }
        public PictureSizeMode SizeMode { get { return Properties.SizeMode; } set { Properties.SizeMode = value; } }
        public Size SvgImageSize { get { return Properties.SvgImageSize; } set { Properties.SvgImageSize = value; Invalidate(); } }
        protected override void OnEditValueChanged() { base.OnEditValueChanged(); ImageChanged?.Invoke(this, EventArgs.Empty); }
        public void LoadImage() { using (var d = new OpenFileDialog()) if (d.ShowDialog(this) == DialogResult.OK) Image = Image.FromFile(d.FileName); }
        public void CopyImage() { if (Image != null) Clipboard.SetImage(Image); }
        public void PasteImage() { if (Clipboard.ContainsImage()) Image = Clipboard.GetImage(); }
        public void CutImage() { CopyImage(); Image = null; }

        /// <summary>
        /// The stub never uses ZoomPercent, ErrorImage or ShowMenu. It only centres or scales the
        /// image by SizeMode and PictureAlignment. The library's PictureEdit can zoom, show the
        /// error image for bad data, and offer a context menu.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            var r = new Rectangle(Padding.Left, Padding.Top, Width - Padding.Horizontal, Height - Padding.Vertical);
            Image img = Image;
            if (img == null && _svg != null)
            {
                var sz = Properties.SvgImageSize.IsEmpty ? new Size((int)_svg.Width, (int)_svg.Height) : Properties.SvgImageSize;
                if (Properties.SizeMode == PictureSizeMode.Zoom || Properties.SizeMode == PictureSizeMode.Stretch) sz = r.Size;
                img = _svg.Render(sz, null);
            }
            if (img == null) img = Properties.InitialImageOptions.GetImage();
            if (img == null)
            {
                if (!string.IsNullOrEmpty(Properties.NullText))
                    TextRenderer.DrawText(e.Graphics, Properties.NullText, Font, r, SystemColors.GrayText, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
            }
            else e.Graphics.DrawImage(img, Place(img.Size, r));
            if (Properties.BorderStyle != BorderStyles.NoBorder) ControlPaint.DrawBorder(e.Graphics, ClientRectangle, SystemColors.ControlDark, ButtonBorderStyle.Solid);
        }
        private Rectangle Place(Size img, Rectangle r)
        {
            var s = img;
            switch (Properties.SizeMode)
            {
                case PictureSizeMode.Stretch: return r;
                case PictureSizeMode.Zoom:
                    {
                        var k = Math.Min((double)r.Width / Math.Max(1, s.Width), (double)r.Height / Math.Max(1, s.Height));
                        s = new Size((int)(s.Width * k), (int)(s.Height * k)); break;
                    }
                case PictureSizeMode.Squeeze:
                    if (s.Width > r.Width || s.Height > r.Height) goto case PictureSizeMode.Zoom;
                    break;
                case PictureSizeMode.StretchHorizontal: s = new Size(r.Width, s.Height); break;
                case PictureSizeMode.StretchVertical: s = new Size(s.Width, r.Height); break;
            }
            int x = r.X + (r.Width - s.Width) / 2, y = r.Y + (r.Height - s.Height) / 2;
            var a = Properties.PictureAlignment;
            if (a == ContentAlignment.TopLeft || a == ContentAlignment.MiddleLeft || a == ContentAlignment.BottomLeft) x = r.X;
            if (a == ContentAlignment.TopRight || a == ContentAlignment.MiddleRight || a == ContentAlignment.BottomRight) x = r.Right - s.Width;
            if (a == ContentAlignment.TopLeft || a == ContentAlignment.TopCenter || a == ContentAlignment.TopRight) y = r.Y;
            if (a == ContentAlignment.BottomLeft || a == ContentAlignment.BottomCenter || a == ContentAlignment.BottomRight) y = r.Bottom - s.Height;
            return new Rectangle(new Point(x, y), s);
        }
    }

    /// <summary>A progress bar; the edit value is the position.</summary>
    public class ProgressBarControl : BaseEdit
    {
        public ProgressBarControl() { base.EditValue = 0; Size = new Size(100, 18); SetStyle(ControlStyles.Selectable, false); TabStop = false; }
        protected override void CreateRepositoryItem() { fProperties = new RepositoryItemProgressBar(); }
        public new RepositoryItemProgressBar Properties => (RepositoryItemProgressBar)base.Properties;
        public override string EditorTypeName => "ProgressBarControl";
        public event EventHandler PositionChanged;
        public int Position
        {
            get { try { return Convert.ToInt32(EditValue ?? 0); } catch (Exception) { return 0; } }
            set { EditValue = Math.Max(Properties.Minimum, Math.Min(Properties.Maximum, value)); }
        }
        public void PerformStep() { Position = Position + Properties.Step; }
        public void Increment(int value) { Position = Position + value; }
        public void Decrement(int value) { Position = Position - value; }
        public void ResetPosition() { Position = Properties.Minimum; }
        protected override void OnEditValueChanged() { base.OnEditValueChanged(); PositionChanged?.Invoke(this, EventArgs.Empty); }
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            var r = new Rectangle(0, 0, Width - 1, Height - 1);
            e.Graphics.FillRectangle(SystemBrushes.Window, r);
            var range = Math.Max(1, Properties.Maximum - Properties.Minimum);
            var w = (int)((long)(Position - Properties.Minimum) * (Width - 2) / range);
            var start = Properties.StartColor.IsEmpty ? SystemColors.Highlight : Properties.StartColor;
            using (var b = new SolidBrush(start)) e.Graphics.FillRectangle(b, 1, 1, Math.Max(0, w), Height - 2);
            e.Graphics.DrawRectangle(SystemPens.ControlDark, r);
            if (Properties.ShowTitle)
            {
                var text = Properties.PercentView ? (Position - Properties.Minimum) * 100 / range + "%" : Position.ToString();
                TextRenderer.DrawText(e.Graphics, text, Font, ClientRectangle, ForeColor, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
            }
        }
    }

    /// <summary>A progress bar that runs continuously to show that work goes on.</summary>
    public class MarqueeProgressBarControl : BaseEdit
    {
        private readonly Timer _timer = new Timer();
        private int _offset;
        public MarqueeProgressBarControl()
        {
            Size = new Size(100, 18);
            SetStyle(ControlStyles.Selectable, false); TabStop = false;
            _timer.Interval = 30;
            _timer.Tick += (s, e) => { _offset = (_offset + 4) % Math.Max(1, Width + Width / 3); Invalidate(); };
        }
        protected override void CreateRepositoryItem() { fProperties = new RepositoryItemMarqueeProgressBar(); }
        public new RepositoryItemMarqueeProgressBar Properties => (RepositoryItemMarqueeProgressBar)base.Properties;
        public override string EditorTypeName => "MarqueeProgressBarControl";
        public void Start() { Properties.Stopped = false; UpdateTimer(); }
        public void Stop() { Properties.Stopped = true; UpdateTimer(); }
        private void UpdateTimer()
        {
            _timer.Interval = Math.Max(10, Properties.MarqueeAnimationSpeed > 0 ? Properties.MarqueeAnimationSpeed / 3 : 30);
            _timer.Enabled = Visible && !Properties.Stopped && !DesignMode;
            Invalidate();
        }
        protected override void OnPropertiesChanged() { base.OnPropertiesChanged(); UpdateTimer(); }
        protected override void OnVisibleChanged(EventArgs e) { base.OnVisibleChanged(e); UpdateTimer(); }
        protected override void OnHandleCreated(EventArgs e) { base.OnHandleCreated(e); UpdateTimer(); }
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            var r = new Rectangle(0, 0, Width - 1, Height - 1);
            e.Graphics.FillRectangle(SystemBrushes.Window, r);
            if (!Properties.Stopped)
            {
                var bw = Math.Max(10, Width / 3);
                using (var b = new SolidBrush(Properties.StartColor.IsEmpty ? SystemColors.Highlight : Properties.StartColor))
                    e.Graphics.FillRectangle(b, _offset - bw, 1, bw, Height - 2);
            }
            e.Graphics.DrawRectangle(SystemPens.ControlDark, r);
            if (Properties.ShowTitle && EditValue != null)
                TextRenderer.DrawText(e.Graphics, Convert.ToString(EditValue), Font, ClientRectangle, ForeColor, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
        }
        protected override void Dispose(bool disposing) { if (disposing) _timer.Dispose(); base.Dispose(disposing); }
    }

    /// <summary>A text box that searches (filters its client) as the user types.</summary>
    public class SearchControl : MRUEdit, ISearchControl
    {
        private readonly Timer _findTimer = new Timer();
        public SearchControl()
        {
            Properties.Buttons.Clear();
            Properties.Buttons.Add(new SearchButton());
            Properties.Buttons.Add(new ClearButton());
            _findTimer.Tick += (s, e) => { _findTimer.Stop(); ApplyFilter(); };
        }
        protected override void CreateRepositoryItem() { fProperties = new RepositoryItemSearchControl(); }
        public new RepositoryItemSearchControl Properties => (RepositoryItemSearchControl)base.Properties;
        public override string EditorTypeName => "SearchControl";
        public ISearchControlClient Client { get { return Properties.Client; } set { Properties.Client?.SetSearchControl(null); Properties.Client = value; value?.SetSearchControl(this); } }

        protected override void OnEditValueChanged()
        {
            base.OnEditValueChanged();
            _findTimer.Stop();
            if (!Properties.AllowAutoApply) return;
            _findTimer.Interval = Math.Max(1, Properties.FindDelay);
            _findTimer.Start();
        }
        protected override void OnButtonClick(EditorButton button)
        {
            if (button is ClearButton || button.Kind == ButtonPredefines.Clear) ClearFilter();
            else if (button is SearchButton || button.Kind == ButtonPredefines.Search) ApplyFilter();
            else base.OnButtonClick(button);
        }
        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (e.Handled) return;
            if (e.KeyCode == Keys.Enter) { _findTimer.Stop(); ApplyFilter(); e.Handled = true; }
            else if (e.KeyCode == Keys.Escape) { ClearFilter(); e.Handled = true; }
        }
        private void ApplyFilter() { Client?.ApplyFindFilter(new SearchCriteriaInfo(Text ?? string.Empty)); }
        public void ClearFilter() { EditValue = null; _findTimer.Stop(); ApplyFilter(); }
        public void SetFilter(string text) { EditValue = text; _findTimer.Stop(); ApplyFilter(); }
        protected override void Dispose(bool disposing) { if (disposing) _findTimer.Dispose(); base.Dispose(disposing); }
    }

    /// <summary>Message boxes (over System.Windows.Forms.MessageBox).</summary>
    public static class XtraMessageBox
    {
        public static bool AllowHtmlText { get; set; }
        public static bool AllowCustomLookAndFeel { get; set; }
        public static DefaultBoolean SmartTextWrap { get; set; }
        /// <summary>
        /// In this stub, when AllowHtmlText is true the tags are removed with a regular expression
        /// and the rest is shown as plain text. The library's own message box renders the supported
        /// HTML formatting instead.
        /// </summary>
        private static string Plain(string s) => AllowHtmlText && s != null ? System.Text.RegularExpressions.Regex.Replace(s, "<[^>]*>", string.Empty) : s;
        public static DialogResult Show(string text) { return MessageBox.Show(Plain(text)); }
        public static DialogResult Show(string text, string caption) { return MessageBox.Show(Plain(text), caption); }
        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons) { return MessageBox.Show(Plain(text), caption, buttons); }
        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon) { return MessageBox.Show(Plain(text), caption, buttons, icon); }
        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton) { return MessageBox.Show(Plain(text), caption, buttons, icon, defaultButton); }
        public static DialogResult Show(IWin32Window owner, string text) { return MessageBox.Show(owner, Plain(text)); }
        public static DialogResult Show(IWin32Window owner, string text, string caption) { return MessageBox.Show(owner, Plain(text), caption); }
        public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons) { return MessageBox.Show(owner, Plain(text), caption, buttons); }
        public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon) { return MessageBox.Show(owner, Plain(text), caption, buttons, icon); }
        public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton) { return MessageBox.Show(owner, Plain(text), caption, buttons, icon, defaultButton); }
        /// <summary>
        /// The lookAndFeel argument is ignored here, and a standard Windows message box appears.
        /// The library shows its own skinned message form that follows the given look and feel.
        /// </summary>
        public static DialogResult Show(UserLookAndFeel lookAndFeel, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon) { return MessageBox.Show(Plain(text), caption, buttons, icon); }
        public static DialogResult Show(UserLookAndFeel lookAndFeel, IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon) { return MessageBox.Show(owner, Plain(text), caption, buttons, icon); }
        public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton, DefaultBoolean allowHtmlText)
        {
            var keep = AllowHtmlText; AllowHtmlText = allowHtmlText == DefaultBoolean.True || (allowHtmlText == DefaultBoolean.Default && keep);
            try { return MessageBox.Show(owner, Plain(text), caption, buttons, icon, defaultButton); } finally { AllowHtmlText = keep; }
        }
        /// <summary>
        /// In this stub, Icon, AutoCloseOptions and the do-not-show-again settings on the args are
        /// never read, and Showing is never raised. The library applies all of these to its own
        /// message form.
        /// </summary>
        public static DialogResult Show(XtraMessageBoxArgs args)
        {
            var keep = AllowHtmlText; AllowHtmlText = args.AllowHtmlText == DefaultBoolean.True || (args.AllowHtmlText == DefaultBoolean.Default && keep);
            try
            {
                var buttons = args.Buttons != null && args.Buttons.Length > 0 ? ToButtons(args.Buttons) : MessageBoxButtons.OK;
                var def = args.DefaultButtonIndex == 1 ? MessageBoxDefaultButton.Button2 : args.DefaultButtonIndex == 2 ? MessageBoxDefaultButton.Button3 : MessageBoxDefaultButton.Button1;
                return args.Owner != null ? MessageBox.Show(args.Owner, Plain(args.Text), args.Caption, buttons, args.MessageBoxIcon, def) : MessageBox.Show(Plain(args.Text), args.Caption, buttons, args.MessageBoxIcon, def);
            }
            finally { AllowHtmlText = keep; }
        }
        /// <summary>
        /// The library can show any given set of buttons. The stub can only pick the closest
        /// standard MessageBoxButtons value, so, for example, {Yes, No, Cancel, Retry} gives
        /// YesNoCancel and an unlisted combination gives OK.
        /// </summary>
        private static MessageBoxButtons ToButtons(DialogResult[] r)
        {
            bool has(DialogResult d) => Array.IndexOf(r, d) >= 0;
            if (has(DialogResult.Abort)) return MessageBoxButtons.AbortRetryIgnore;
            if (has(DialogResult.Yes) && has(DialogResult.Cancel)) return MessageBoxButtons.YesNoCancel;
            if (has(DialogResult.Yes)) return MessageBoxButtons.YesNo;
            if (has(DialogResult.Retry)) return MessageBoxButtons.RetryCancel;
            if (has(DialogResult.Cancel)) return MessageBoxButtons.OKCancel;
            return MessageBoxButtons.OK;
        }
    }

    /// <summary>The settings of a message box.</summary>
    public class XtraMessageBoxArgs
    {
        public XtraMessageBoxArgs() { }
        public XtraMessageBoxArgs(IWin32Window owner, string text, string caption, DialogResult[] buttons, Icon icon, int defaultButtonIndex)
        { Owner = owner; Text = text; Caption = caption; Buttons = buttons; Icon = icon; DefaultButtonIndex = defaultButtonIndex; }
        public XtraMessageBoxArgs(UserLookAndFeel lookAndFeel, IWin32Window owner, string text, string caption, DialogResult[] buttons, Icon icon, int defaultButtonIndex)
            : this(owner, text, caption, buttons, icon, defaultButtonIndex) { }
        public IWin32Window Owner { get; set; }
        public string Text { get; set; }
        public string Caption { get; set; }
        public DialogResult[] Buttons { get; set; }
        public Icon Icon { get; set; }
        public MessageBoxIcon MessageBoxIcon { get; set; }
        public int DefaultButtonIndex { get; set; }
        public DefaultBoolean AllowHtmlText { get; set; }
        public int AutoCloseOptions { get; set; }
        public bool DoNotShowAgainCheckBoxVisible { get; set; }
        public string DoNotShowAgainCheckBoxText { get; set; }
        public event EventHandler Showing;
    }

    /// <summary>An open-file dialog (over System.Windows.Forms.OpenFileDialog).</summary>
    public class XtraOpenFileDialog : FileDialogBase
    {
        /// <summary>
        /// The stub only wraps the standard Windows open-file dialog. The library's
        /// XtraOpenFileDialog is its own skinned dialog, and ShowDragDropConfirmation is stored
        /// here but never used.
        /// </summary>
        private readonly OpenFileDialog _d = new OpenFileDialog();
        protected override FileDialog Dialog => _d;
        public XtraOpenFileDialog() { }
        public XtraOpenFileDialog(IContainer container) : this() { container?.Add(this); }
        public bool Multiselect { get { return _d.Multiselect; } set { _d.Multiselect = value; } }
        public bool ShowDragDropConfirmation { get; set; }
        public Stream OpenFile() { return _d.OpenFile(); }
    }

    /// <summary>A save-file dialog (over System.Windows.Forms.SaveFileDialog).</summary>
    public class XtraSaveFileDialog : FileDialogBase
    {
        private readonly SaveFileDialog _d = new SaveFileDialog();
        protected override FileDialog Dialog => _d;
        public XtraSaveFileDialog() { }
        public XtraSaveFileDialog(IContainer container) : this() { container?.Add(this); }
        public bool OverwritePrompt { get { return _d.OverwritePrompt; } set { _d.OverwritePrompt = value; } }
        public Stream OpenFile() { return _d.OpenFile(); }
    }

    /// <summary>A folder dialog (over System.Windows.Forms.FolderBrowserDialog).</summary>
    public class XtraFolderBrowserDialog : Component
    {
        private readonly FolderBrowserDialog _d = new FolderBrowserDialog();
        public XtraFolderBrowserDialog() { }
        public XtraFolderBrowserDialog(IContainer container) : this() { container?.Add(this); }
        public string SelectedPath { get { return _d.SelectedPath; } set { _d.SelectedPath = value; } }
        public string Description { get { return _d.Description; } set { _d.Description = value; } }
        public string Title { get { return _d.Description; } set { _d.Description = value; } }
        public bool ShowNewFolderButton { get { return _d.ShowNewFolderButton; } set { _d.ShowNewFolderButton = value; } }
        public Environment.SpecialFolder RootFolder { get { return _d.RootFolder; } set { _d.RootFolder = value; } }
        /// <summary>
        /// DialogStyle is stored but never read in this stub, so the standard FolderBrowserDialog
        /// always appears. The library uses this value to choose the look of its folder dialog.
        /// </summary>
        public FolderBrowserDialogStyle DialogStyle { get; set; }
        public DialogResult ShowDialog() { return _d.ShowDialog(); }
        public DialogResult ShowDialog(IWin32Window owner) { return _d.ShowDialog(owner); }
        protected override void Dispose(bool disposing) { if (disposing) _d.Dispose(); base.Dispose(disposing); }
    }
    public enum FolderBrowserDialogStyle { Default, Compact, Wide }

    public enum WindowsFormsFontBehavior { Default, UseTahoma, UseSegoeUI, UseControlFont, UseWindowsFont, ForceTahoma, ForceSegoeUI, ForceWindowsFont }
    public enum InplaceEditorUpdateMode { Immediate, Postponed }
    public enum ColumnFilterPopupMode { Default, Classic, Excel }
    public enum PopupAnimation { Default, None, Fade, Slide, System }
    public enum PopupShadowStyle { Default, None, Standard, DropRight }
    public enum SvgImageRenderingMode { Default, HighQuality, HighSpeed, Quality, Performance }
    public enum BackgroundSkinningMode { Default, AllColors, Glass, None }
    public enum SettingsCompatibilityMode { Latest, v18_2, v19_1, v20_1, v21_1, v22_1 }
    public enum FindPanelBehavior { Default, Filter, Search }
    public enum FilterCriteriaDisplayStyle { Default, Text, Visual }
    public enum FindPanelParserKind { Default, And, Or, Exact, Custom }
    public enum ScrollUIMode { Default, Classic, Touch, Fluent }

    /// <summary>Application-wide settings of the controls.</summary>
    public static class WindowsFormsSettings
    {
        public static Font DefaultFont { get; set; } = SystemFonts.DefaultFont;
        public static Font DefaultMenuFont { get; set; } = SystemFonts.MenuFont;
        public static Font DefaultPrintFont { get; set; } = SystemFonts.DefaultFont;
        public static WindowsFormsFontBehavior FontBehavior
        {
            get { return _fontBehavior; }
            set
            {
                _fontBehavior = value;
                // Only the Tahoma and Segoe UI behaviours change DefaultFont in this stub.
                // UseWindowsFont, ForceWindowsFont and UseControlFont leave the font as it was,
                // while the library switches to the matching font.
                if (value == WindowsFormsFontBehavior.ForceTahoma || value == WindowsFormsFontBehavior.UseTahoma) DefaultFont = new Font("Tahoma", 8.25f);
                else if (value == WindowsFormsFontBehavior.ForceSegoeUI || value == WindowsFormsFontBehavior.UseSegoeUI) DefaultFont = new Font("Segoe UI", 8.25f);
                AppearanceObject.DefaultFont = DefaultFont;
            }
        }
        private static WindowsFormsFontBehavior _fontBehavior;
        public static bool AllowArrowDragIndicators { get; set; }
        public static DefaultBoolean AllowAutoScale { get; set; }
        public static DefaultBoolean AllowDefaultSvgImages { get; set; }
        public static bool AllowDpiScale { get; set; }
        public static DefaultBoolean AllowHoverAnimation { get; set; }
        public static DefaultBoolean AllowPixelScrolling { get; set; }
        public static DefaultBoolean AutoCorrectForeColor { get; set; }
        public static BackgroundSkinningMode BackgroundSkinningMode { get; set; }
        public static ColumnFilterPopupMode ColumnFilterPopupMode { get; set; }
        public static SettingsCompatibilityMode DefaultSettingsCompatibilityMode { get; set; }
        public static object DockingViewStyle { get; set; }
        public static FindPanelBehavior FindPanelBehavior { get; set; }
        public static object FindPanelCondition { get; set; }
        public static FindPanelParserKind FindPanelParserKind { get; set; }
        public static FilterCriteriaDisplayStyle FilterCriteriaDisplayStyle { get; set; }
        public static InplaceEditorUpdateMode InplaceEditorUpdateMode { get; set; }
        public static PopupAnimation PopupAnimation { get; set; }
        public static PopupShadowStyle PopupShadowStyle { get; set; }
        public static bool SmartMouseWheelProcessing { get; set; }
        public static SvgImageRenderingMode SvgImageRenderingMode { get; set; }
        public static bool FormThickBorder { get; set; }
        public static bool MdiFormThickBorder { get; set; }
        public static int ThickBorderWidth { get; set; }
        public static DefaultBoolean UseAdvancedFilterEditorControl { get; set; }
        public static DefaultBoolean UseDXDialogs { get; set; }
        public static DefaultBoolean CompactUIMode { get; set; }
        public static ScrollUIMode ScrollUIMode { get; set; }
        public static DefaultBoolean ShowTouchScrollBarOnMouseMove { get; set; }
        public static bool AnimationMode { get; set; }
        /// <summary>
        /// The body is empty here, so the process is not made DPI-aware. The library's
        /// SetPerMonitorDpiAware turns on per-monitor DPI awareness.
        /// </summary>
        public static void SetPerMonitorDpiAware() { }
        /// <summary>
        /// The body is empty here, so the process is not made DPI-aware. The library's SetDPIAware
        /// turns on DPI awareness.
        /// </summary>
        public static void SetDPIAware() { }
        /// <summary>
        /// The body is empty here, so painting stays on GDI+. The library switches its controls to
        /// DirectX rendering.
        /// </summary>
        public static void ForceDirectXPaint() { }
        public static void ForceGDIPlusPaint() { }
        public static void EnableFormSkins() { Skins.SkinManager.EnableFormSkins(); }
        /// <summary>
        /// The body is empty here, so MDI child forms are not skinned. The library turns on skins
        /// for MDI child forms.
        /// </summary>
        public static void EnableMdiFormSkins() { }
        /// <summary>
        /// The body is empty here, so nothing is read from the application configuration. The
        /// library loads its settings from there.
        /// </summary>
        public static void LoadApplicationSettings() { }
    }
}

namespace DevExpress.XtraEditors.Repository
{
    public enum PictureMenuDisplayMode { Default }
    public class RepositoryItemPictureEdit : RepositoryItem
    {
        public override string EditorTypeName => "PictureEdit";
        protected override BaseEdit CreateEditorInstance() { return new PictureEdit(); }
        private PictureSizeMode _sizeMode;
        public PictureSizeMode SizeMode { get { return _sizeMode; } set { _sizeMode = value; OnPropertiesChanged(); } }
        public ContentAlignment PictureAlignment { get; set; } = ContentAlignment.MiddleCenter;
        public CameraMenuItemVisibility ShowCameraMenuItem { get; set; }
        public bool ShowMenu { get; set; } = true;
        public DefaultBoolean ShowZoomSubMenu { get; set; }
        public DefaultBoolean ShowEditMenuItem { get; set; }
        public DefaultBoolean AllowZoomOnMouseWheel { get; set; }
        public DefaultBoolean AllowScrollOnMouseWheel { get; set; }
        public bool AllowScrollViaMouseDrag { get; set; }
        public PictureStoreMode PictureStoreMode { get; set; }
        public Size SvgImageSize { get; set; }
        public double ZoomPercent { get; set; } = 100;
        public ImageOptions InitialImageOptions { get; } = new ImageOptions();
        public ImageOptions ErrorImageOptions { get; } = new ImageOptions();
        public Image InitialImage { get { return InitialImageOptions.Image; } set { InitialImageOptions.Image = value; } }
        public Image ErrorImage { get { return ErrorImageOptions.Image; } set { ErrorImageOptions.Image = value; } }
        public SvgImageColorizationMode SvgImageColorizationMode { get; set; }
    }
    public class RepositoryItemImageEdit : RepositoryItemPopupBase
    {
        public override string EditorTypeName => "ImageEdit";
        public PictureSizeMode SizeMode { get; set; }
        public ContentAlignment PictureAlignment { get; set; } = ContentAlignment.MiddleCenter;
        public bool ShowIcon { get; set; } = true;
        public bool ShowMenu { get; set; } = true;
        public PictureStoreMode PictureStoreMode { get; set; }
    }

    public class RepositoryItemBaseProgressBar : RepositoryItem
    {
        public bool ShowTitle { get; set; }
        public Color StartColor { get; set; }
        public Color EndColor { get; set; }
        public ProgressViewStyle ProgressViewStyle { get; set; }
        public System.Windows.Forms.Orientation ProgressKind { get; set; }
        public FlowDirection FlowAnimationDirection { get; set; }
        public bool LookAndFeelStyle { get; set; }
    }
    public class RepositoryItemProgressBar : RepositoryItemBaseProgressBar
    {
        public override string EditorTypeName => "ProgressBarControl";
        protected override BaseEdit CreateEditorInstance() { return new ProgressBarControl(); }
        private int _min, _max = 100, _step = 10;
        public int Minimum { get { return _min; } set { _min = value; OnPropertiesChanged(); } }
        public int Maximum { get { return _max; } set { _max = value; OnPropertiesChanged(); } }
        public int Step { get { return _step; } set { _step = value; } }
        public bool PercentView { get; set; } = true;
        public int MarqueeAnimationSpeed { get; set; } = 100;
        public override string GetDisplayText(Utils.FormatInfo format, object editValue)
        {
            try
            {
                var v = Convert.ToInt32(editValue ?? 0);
                return PercentView ? ((v - _min) * 100 / Math.Max(1, _max - _min)) + "%" : v.ToString();
            }
            catch (Exception) { return base.GetDisplayText(format, editValue); }
        }
    }
    public class RepositoryItemMarqueeProgressBar : RepositoryItemBaseProgressBar
    {
        public override string EditorTypeName => "MarqueeProgressBarControl";
        protected override BaseEdit CreateEditorInstance() { return new MarqueeProgressBarControl(); }
        private int _speed = 100;
        private bool _stopped;
        public int MarqueeAnimationSpeed { get { return _speed; } set { _speed = value; OnPropertiesChanged(); } }
        public bool Stopped { get { return _stopped; } set { _stopped = value; OnPropertiesChanged(); } }
        public int MarqueeWidth { get; set; }
    }
}

namespace DevExpress.Utils
{
    /// <summary>What a search control filters.</summary>
    public interface ISearchControlClient
    {
        void ApplyFindFilter(SearchInfoBase searchInfo);
        SearchControlProviderBase CreateSearchProvider();
        bool IsAttachedToSearchControl { get; }
        void SetSearchControl(ISearchControl searchControl);
    }
    public interface ISearchControl
    {
        void ClearFilter();
        void SetFilter(string text);
    }
    /// <summary>The text a search control searches for.</summary>
    public abstract class SearchInfoBase
    {
        public abstract string SearchText { get; }
    }
    public class SearchCriteriaInfo : SearchInfoBase
    {
        private readonly string _text;
        public SearchCriteriaInfo(string searchText) { _text = searchText ?? string.Empty; }
        public override string SearchText => _text;
    }
    public class SearchControlProviderBase { }

}
