// Stand-in for the DevExpress library (DevExpress.XtraSplashScreen, DevExpress.XtraWaitForm), written from the callers.
// Splash and wait forms are shown on the calling (UI) thread as ordinary top-most forms.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.Animation;
using DevExpress.XtraEditors;
using DevExpress.XtraWaitForm;

namespace DevExpress.XtraSplashScreen
{
    /// <summary>
    /// Shows splash, wait and overlay forms as plain WinForms forms. Static ShowForm creates a
    /// manager that opens the form centred on the parent form, or where the form's own start
    /// position puts it, and records that manager as Default. CloseForm, CloseWaitForm and the Set
    /// and Send methods then act on that form, using Invoke when it belongs to another thread. Only
    /// one form is tracked as Default at a time, and a parent passed as Locked stays disabled until
    /// CloseForm enables it again. ShowOverlayForm covers a control's client area with a
    /// translucent form holding a marquee bar until the returned handle is disposed.
    /// </summary>
    public enum ShowMode { Form, Image }
    public enum ParentFormState { Unlocked, Locked }
    public enum SplashFormStartPosition { Default, Manual, CenterScreen }
    public enum SplashImageOptionsColorizationMode { Default }

    /// <summary>A splash form: shown while the application starts.</summary>
    public class SplashScreen : XtraForm
    {
        public SplashScreen()
        {
            FormBorderStyle = FormBorderStyle.None;
            StartPosition = FormStartPosition.CenterScreen;
            ShowInTaskbar = false;
            TopMost = true;
        }
        public ShowMode ShowMode { get; set; }
        public bool AllowControlsInImageMode { get; set; }
        public ImageOptions SplashImageOptions { get; } = new ImageOptions();
        public Image SplashImage { get { return SplashImageOptions.Image; } set { SplashImageOptions.Image = value; } }
        public virtual void ProcessCommand(Enum cmd, object arg) { }
        protected override void OnPaintBackground(PaintEventArgs e)
        {
            base.OnPaintBackground(e);
            var svg = SplashImageOptions.SvgImage;
            var img = SplashImageOptions.Image ?? (svg != null ? svg.Render(ClientSize, null) : null);
            if (img != null) e.Graphics.DrawImage(img, ShowMode == ShowMode.Image ? ClientRectangle : new Rectangle(Point.Empty, img.Size));
        }
    }

    /// <summary>Options of overlay forms.</summary>
    public class OverlayWindowOptions
    {
        public static OverlayWindowOptions Default { get; } = new OverlayWindowOptions();
        public bool FadeIn { get; set; } = true;
        public bool FadeOut { get; set; } = true;
        public float Opacity { get; set; } = 0.5f;
        public Color BackColor { get; set; } = Color.White;
        public Color ForeColor { get; set; } = Color.Black;
        public Image Image { get; set; }
    }

    /// <summary>Handle of a shown overlay form; disposing it closes the overlay.</summary>
    public interface IOverlaySplashScreenHandle : IDisposable
    {
        void Close();
        bool IsDisposed { get; }
    }

    /// <summary>Shows and closes splash forms, wait forms and overlays.</summary>
    public class SplashScreenManager : Component
    {
        private static SplashScreenManager _default;
        private readonly Form _parent;
        private readonly Type _formType;
        private Form _form;

        public SplashScreenManager() { }
        /// <summary>
        /// useFadeIn and useFadeOut are ignored in this stub, so forms appear and vanish at once,
        /// unlike DevExpress, which fades them in and out when these are true.
        /// </summary>
        public SplashScreenManager(Form parentForm, Type splashFormType, bool useFadeIn, bool useFadeOut) { _parent = parentForm; _formType = splashFormType; }
        /// <summary>
        /// closingDelay is ignored here, and the ClosingDelay property is never read, so the form
        /// closes as soon as it is asked to; DevExpress waits that many milliseconds first.
        /// </summary>
        public SplashScreenManager(Form parentForm, Type splashFormType, bool useFadeIn, bool useFadeOut, int closingDelay) : this(parentForm, splashFormType, useFadeIn, useFadeOut) { }
        public SplashScreenManager(IContainer container) { container?.Add(this); }

        /// <summary>The manager of the splash or wait form shown last, or null.</summary>
        public static SplashScreenManager Default => _default;

        public bool IsSplashFormVisible => _form != null && !_form.IsDisposed && _form.Visible;
        public Type ActiveSplashFormTypeInfo => _form?.GetType();
        public SplashFormStartPosition SplashFormStartPosition { get; set; }
        public Point SplashFormLocation { get; set; }
        public int ClosingDelay { get; set; }
        public Form SplashForm => _form;

        private void Open(Form parent, Type type)
        {
            if (IsSplashFormVisible) return;
            _form = (Form)Activator.CreateInstance(type);
            if (parent != null && !parent.IsDisposed)
            {
                _form.StartPosition = FormStartPosition.Manual;
                var r = parent.Bounds;
                _form.Location = new Point(r.Left + (r.Width - _form.Width) / 2, r.Top + (r.Height - _form.Height) / 2);
                _form.Show(parent);
            }
            else _form.Show();
            _form.Refresh();
            _default = this;
        }
        private void CloseInternal()
        {
            var f = _form; _form = null;
            if (f != null && !f.IsDisposed)
            {
                if (f.InvokeRequired) f.Invoke(new Action(f.Close)); else f.Close();
            }
            if (_default == this) _default = null;
        }
        private void OnForm(Action<Form> action)
        {
            var f = _form;
            if (f == null || f.IsDisposed) return;
            if (f.InvokeRequired) f.Invoke(action, f); else action(f);
        }

        public static void ShowForm(Type type) { ShowForm(null, type, true, true, false); }
        public static void ShowForm(Form parentForm, Type type) { ShowForm(parentForm, type, true, true, false); }
        public static void ShowForm(Form parentForm, Type type, bool useFadeIn, bool useFadeOut) { ShowForm(parentForm, type, useFadeIn, useFadeOut, false); }
        public static void ShowForm(Form parentForm, Type type, bool useFadeIn, bool useFadeOut, bool throwExceptionIfAlreadyOpened)
        {
            if (_default != null && _default.IsSplashFormVisible)
            {
                if (throwExceptionIfAlreadyOpened) throw new InvalidOperationException("Splash Form has already been opened.");
                return;
            }
            new SplashScreenManager(parentForm, type, useFadeIn, useFadeOut).Open(parentForm, type);
        }
        public static void ShowForm(Form parentForm, Type type, bool useFadeIn, bool useFadeOut, bool throwExceptionIfAlreadyOpened, ParentFormState parentFormState)
        {
            ShowForm(parentForm, type, useFadeIn, useFadeOut, throwExceptionIfAlreadyOpened);
            if (parentFormState == ParentFormState.Locked && parentForm != null) parentForm.Enabled = false;
            if (_default != null) _default._lockedParent = parentFormState == ParentFormState.Locked ? parentForm : null;
        }
        private Form _lockedParent;
        public static void ShowForm(Form parentForm, Type type, bool useFadeIn, bool useFadeOut, ParentFormState parentFormState)
        {
            ShowForm(parentForm, type, useFadeIn, useFadeOut, false, parentFormState);
        }
        public static void ShowDefaultWaitForm() { ShowForm(typeof(DefaultWaitForm)); }
        public static void ShowDefaultWaitForm(string caption, string description)
        {
            ShowForm(typeof(DefaultWaitForm));
            _default?.SetWaitFormCaption(caption);
            _default?.SetWaitFormDescription(description);
        }
        public static void CloseDefaultWaitForm() { CloseForm(false); }
        public static void CloseForm() { CloseForm(true); }
        public static void CloseForm(bool throwExceptionIfAlreadyClosed)
        {
            var d = _default;
            if (d == null || !d.IsSplashFormVisible)
            {
                if (throwExceptionIfAlreadyClosed) throw new InvalidOperationException("Splash Form has already been closed.");
                return;
            }
            if (d._lockedParent != null && !d._lockedParent.IsDisposed) d._lockedParent.Enabled = true;
            d.CloseInternal();
        }
        /// <summary>
        /// The form closes at once because closingDelay is ignored in this stub, unlike DevExpress,
        /// which waits out the delay before closing.
        /// </summary>
        public static void CloseForm(bool throwExceptionIfAlreadyClosed, int closingDelay, Form parentForm) { CloseForm(throwExceptionIfAlreadyClosed); parentForm?.Activate(); }

        public void ShowWaitForm() { Open(_parent, _formType ?? typeof(DefaultWaitForm)); }
        public void CloseWaitForm() { CloseInternal(); }
        public void SetWaitFormCaption(string caption) { OnForm(f => (f as WaitForm)?.SetCaption(caption)); }
        public void SetWaitFormDescription(string description) { OnForm(f => (f as WaitForm)?.SetDescription(description)); }
        public void SendCommand(Enum cmd, object arg)
        {
            OnForm(f =>
            {
                if (f is WaitForm w) w.ProcessCommand(cmd, arg);
                else if (f is SplashScreen s) s.ProcessCommand(cmd, arg);
            });
        }

        /// <summary>Covers a control with a translucent form until the handle is disposed.</summary>
        public static IOverlaySplashScreenHandle ShowOverlayForm(Control owner) { return ShowOverlayForm(owner, OverlayWindowOptions.Default); }
        /// <summary>
        /// The overlay in this stub never fades and never follows the owner once shown, because its
        /// bounds are taken once at creation; DevExpress fades it when FadeIn and FadeOut are set
        /// and keeps it over the owner.
        /// </summary>
        public static IOverlaySplashScreenHandle ShowOverlayForm(Control owner, OverlayWindowOptions options) { return new OverlayHandle(owner, options ?? OverlayWindowOptions.Default); }
        public static void CloseOverlayForm(IOverlaySplashScreenHandle handle) { handle?.Close(); }

        private sealed class OverlayHandle : IOverlaySplashScreenHandle
        {
            private Form _overlay;
            private readonly Control _owner;
            public OverlayHandle(Control owner, OverlayWindowOptions options)
            {
                _owner = owner;
                if (owner == null || owner.IsDisposed || !owner.IsHandleCreated) return;
                _overlay = new Form
                {
                    FormBorderStyle = FormBorderStyle.None,
                    ShowInTaskbar = false,
                    StartPosition = FormStartPosition.Manual,
                    BackColor = options.BackColor,
                    Opacity = Math.Max(0.05, Math.Min(1.0, options.Opacity)),
                    Bounds = owner.RectangleToScreen(owner.ClientRectangle),
                };
                var bar = new MarqueeProgressBarControl { Width = 120, Height = 12 };
                bar.Location = new Point((_overlay.Width - bar.Width) / 2, (_overlay.Height - bar.Height) / 2);
                _overlay.Controls.Add(bar);
                _overlay.Show(owner.FindForm());
                bar.Start();
            }
            public bool IsDisposed { get; private set; }
            public void Close() { Dispose(); }
            public void Dispose()
            {
                if (IsDisposed) return;
                IsDisposed = true;
                var f = _overlay; _overlay = null;
                if (f == null || f.IsDisposed) return;
                if (f.InvokeRequired) f.Invoke(new Action(f.Dispose)); else f.Dispose();
            }
        }
    }

    /// <summary>The wait form shown when the caller names none.</summary>
    public class DefaultWaitForm : WaitForm
    {
        private readonly XtraWaitForm.ProgressPanel _panel = new XtraWaitForm.ProgressPanel { Dock = DockStyle.Fill };
        public DefaultWaitForm() { Size = new Size(246, 73); Controls.Add(_panel); }
        public override void SetCaption(string caption) { _panel.Caption = caption; }
        public override void SetDescription(string description) { _panel.Description = description; }
    }
}

namespace DevExpress.Utils.Animation
{
    public enum WaitingAnimatorType { Default, Ring, Line, Bar, Bezier, Helix }
}

namespace DevExpress.XtraWaitForm
{
    /// <summary>A wait form: shows a caption and a description while work goes on.</summary>
    public class WaitForm : XtraForm
    {
        public WaitForm()
        {
            FormBorderStyle = FormBorderStyle.None;
            StartPosition = FormStartPosition.CenterParent;
            ShowInTaskbar = false;
        }
        public virtual void SetCaption(string caption) { }
        public virtual void SetDescription(string description) { }
        public virtual void ProcessCommand(Enum cmd, object arg) { }
    }

    /// <summary>A wait indicator with a caption and a description.</summary>
    public class ProgressPanel : BaseControl
    {
        private readonly Timer _timer = new Timer { Interval = 80 };
        private int _step;
        private string _caption = "Please Wait", _description = "Loading ...";

        public ProgressPanel()
        {
            Size = new Size(246, 66);
            SetStyle(ControlStyles.Selectable, false); TabStop = false;
            _timer.Tick += (s, e) => { _step = (_step + 1) % 12; Invalidate(new Rectangle(0, 0, ImageHorzOffset + 40, Height)); };
        }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public AppearanceObject AppearanceCaption { get; } = new AppearanceObject();
        public AppearanceObject AppearanceDescription { get; } = new AppearanceObject();
        public string Caption { get { return _caption; } set { _caption = value; Invalidate(); } }
        public string Description { get { return _description; } set { _description = value; Invalidate(); } }
        public bool ShowCaption { get; set; } = true;
        public bool ShowDescription { get; set; } = true;
        public bool ShowToolTips { get; set; }
        public bool AutoHeight { get; set; }
        public bool AutoWidth { get; set; }
        /// <summary>
        /// The value is stored but never drawn: this stub always paints a ring of twelve dots,
        /// unlike DevExpress, which draws the chosen animation type.
        /// </summary>
        public WaitingAnimatorType WaitAnimationType { get; set; }
        public int BarAnimationElementThickness { get; set; } = 2;
        public int BarAnimationElementLength { get; set; }
        public int ImageHorzOffset { get; set; } = 20;
        public int AnimationToTextDistance { get; set; } = 10;
        public int RingAnimationDiameter { get; set; } = 24;
        public int LineAnimationElementHeight { get; set; }
        public int CaptionToDescriptionDistance { get; set; }
        public Color AnimationElementColor { get; set; }
        protected override void OnVisibleChanged(EventArgs e) { base.OnVisibleChanged(e); _timer.Enabled = Visible && !DesignMode; }
        protected override void OnHandleCreated(EventArgs e) { base.OnHandleCreated(e); _timer.Enabled = Visible && !DesignMode; }
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            var g = e.Graphics;
            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
            int d = Math.Max(12, RingAnimationDiameter), cx = ImageHorzOffset + d / 2, cy = Height / 2;
            var color = AnimationElementColor.IsEmpty ? SystemColors.Highlight : AnimationElementColor;
            for (int i = 0; i < 12; i++)
            {
                var a = i * Math.PI / 6;
                int alpha = 40 + 215 * ((i - _step + 12) % 12) / 11;
                using (var b = new SolidBrush(Color.FromArgb(alpha, color)))
                    g.FillEllipse(b, (float)(cx + Math.Cos(a) * d / 2 - 2), (float)(cy + Math.Sin(a) * d / 2 - 2), 4, 4);
            }
            int x = ImageHorzOffset + d + AnimationToTextDistance;
            var capFont = AppearanceCaption.Options.UseFont ? AppearanceCaption.Font : new Font(Font.FontFamily, Font.Size + 3);
            var capH = ShowCaption ? TextRenderer.MeasureText(_caption ?? string.Empty, capFont).Height : 0;
            var descH = ShowDescription ? TextRenderer.MeasureText(_description ?? string.Empty, Font).Height : 0;
            int y = (Height - capH - descH) / 2;
            if (ShowCaption) TextRenderer.DrawText(g, _caption, capFont, new Point(x, y), ForeColor);
            if (ShowDescription) TextRenderer.DrawText(g, _description, Font, new Point(x, y + capH), ForeColor);
        }
        protected override void Dispose(bool disposing) { if (disposing) _timer.Dispose(); base.Dispose(disposing); }
    }
}
