// Stand-in for the DevExpress library (DevExpress.XtraEditors base controls), written from the callers.
// Built over System.Windows.Forms.Control.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors
{
    /// <summary>Something that gives appearance and look to the controls that name it.</summary>
    public interface IStyleController
    {
        UserLookAndFeel LookAndFeel { get; }
        AppearanceObject Appearance { get; }
        AppearanceObject AppearanceFocused { get; }
        AppearanceObject AppearanceDisabled { get; }
        AppearanceObject AppearanceReadOnly { get; }
        AppearanceObject AppearanceDropDown { get; }
        AppearanceObject AppearanceDropDownHeader { get; }
        BorderStyles BorderStyle { get; }
        event EventHandler PropertiesChanged;
        event EventHandler Disposed;
    }

    /// <summary>Common appearance for several editors.</summary>
    public class StyleController : Component, IStyleController, ISupportInitialize
    {
        public StyleController() { }
        public StyleController(IContainer container) : this() { container?.Add(this); }
        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel(null);
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public AppearanceObject AppearanceFocused { get; } = new AppearanceObject();
        public AppearanceObject AppearanceDisabled { get; } = new AppearanceObject();
        public AppearanceObject AppearanceReadOnly { get; } = new AppearanceObject();
        public AppearanceObject AppearanceDropDown { get; } = new AppearanceObject();
        public AppearanceObject AppearanceDropDownHeader { get; } = new AppearanceObject();
        public BorderStyles BorderStyle { get; set; }
        public BorderStyles ButtonsStyle { get; set; }
        public event EventHandler PropertiesChanged;
        public void BeginInit() { }
        public void EndInit() { PropertiesChanged?.Invoke(this, EventArgs.Empty); }
    }

    /// <summary>Base of the DevExpress-style controls: look and feel, tool tips, style controller.</summary>
    [ToolboxItem(false)]
    public class BaseControl : Control, ISupportInitialize
    {
        private IStyleController _styleController;
        private string _toolTip, _toolTipTitle;
        private SuperToolTip _superTip;
        private ToolTipController _toolTipController;
        private static readonly ToolTip _sharedTip = new ToolTip();

        public BaseControl()
        {
            SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.SupportsTransparentBackColor | ControlStyles.AllPaintingInWmPaint, true);
            LookAndFeel = new UserLookAndFeel(this);
            LookAndFeel.StyleChanged += (s, e) => OnLookAndFeelChanged();
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public UserLookAndFeel LookAndFeel { get; }

        public virtual IStyleController StyleController
        {
            get { return _styleController; }
            set { _styleController = value; OnStyleControllerChanged(); }
        }
        public string ToolTip { get { return _toolTip; } set { _toolTip = value; UpdateToolTip(); } }
        public string ToolTipTitle { get { return _toolTipTitle; } set { _toolTipTitle = value; UpdateToolTip(); } }
        /// <summary>
        /// ToolTipIconType, ToolTipAnchor and AllowHtmlTextInToolTip are only stored in this stub
        /// and change nothing that is shown, while in DevExpress they set the icon, the placement
        /// and the HTML formatting of the tool tip.
        /// </summary>
        public ToolTipIconType ToolTipIconType { get; set; }
        public ToolTipAnchor ToolTipAnchor { get; set; }
        public DefaultBoolean AllowHtmlTextInToolTip { get; set; }
        public SuperToolTip SuperTip { get { return _superTip; } set { _superTip = value; UpdateToolTip(); } }
        public ToolTipController ToolTipController
        {
            get { return _toolTipController; }
            set { _toolTipController = value; value?.AttachControl(this); UpdateToolTip(); }
        }
        public virtual BorderStyles BorderStyle { get; set; }
        public bool IsLoading { get; private set; }
        public bool AutoSizeInLayoutControl { get; set; }
        public UserLookAndFeel GetActiveLookAndFeel() { return LookAndFeel.ActiveLookAndFeel; }
        public Utils.Menu.IDXMenuManager MenuManager { get; set; }
        protected virtual void OnLoaded() { }
        protected override void OnHandleCreated(EventArgs e) { base.OnHandleCreated(e); if (!_loaded) { _loaded = true; OnLoaded(); } }
        private bool _loaded;

        /// <summary>
        /// Tool tips here go as plain text to a WinForms ToolTip shared by all controls, or to the
        /// controller's SetToolTip, with a super tip reduced to its ToString and the title put on a
        /// line above; DevExpress shows them through its own tool tip controller, which draws super
        /// tips, titles and icons itself.
        /// </summary>
        protected virtual void UpdateToolTip()
        {
            var text = _toolTip;
            if (string.IsNullOrEmpty(text) && _superTip != null) text = _superTip.ToString();
            if (!string.IsNullOrEmpty(_toolTipTitle)) text = _toolTipTitle + Environment.NewLine + text;
            if (_toolTipController != null) _toolTipController.SetToolTip(this, text);
            else _sharedTip.SetToolTip(this, text);
            foreach (Control c in Controls) _sharedTip.SetToolTip(c, text);
        }
        protected virtual void OnStyleControllerChanged()
        {
            if (_styleController != null) LookAndFeel.Assign(_styleController.LookAndFeel);
            Invalidate();
        }
        protected virtual void OnLookAndFeelChanged() { Invalidate(); }

        public virtual void BeginInit() { IsLoading = true; }
        public virtual void EndInit() { IsLoading = false; OnEndInit(); }
        protected virtual void OnEndInit() { }

        /// <summary>Size the control needs for its contents.</summary>
        public virtual Size CalcBestSize() { return PreferredSize; }
        public virtual void LayoutChanged() { PerformLayout(); Invalidate(); }
        public void Refresh(bool all) { Refresh(); }
    }

    /// <summary>A control with its own Appearance.</summary>
    public class BaseStyleControl : BaseControl
    {
        public BaseStyleControl()
        {
            Appearance.Changed += (s, e) => OnAppearanceChanged();
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public virtual AppearanceObject Appearance { get; } = new AppearanceObject();

        protected virtual void OnAppearanceChanged()
        {
            if (Appearance.Options.UseFont) base.Font = Appearance.Font;
            if (Appearance.Options.UseForeColor && !Appearance.ForeColor.IsEmpty) base.ForeColor = Appearance.ForeColor;
            if (Appearance.Options.UseBackColor && !Appearance.BackColor.IsEmpty) base.BackColor = Appearance.BackColor;
            Invalidate();
        }
        public override Color BackColor { get { return base.BackColor; } set { base.BackColor = value; Appearance.BackColor = value; } }
        public override Color ForeColor { get { return base.ForeColor; } set { base.ForeColor = value; Appearance.ForeColor = value; } }
        public override Font Font { get { return base.Font; } set { base.Font = value; Appearance.Font = value; } }
        protected override void OnStyleControllerChanged()
        {
            if (StyleController != null) Appearance.Combine(StyleController.Appearance);
            OnAppearanceChanged();
            base.OnStyleControllerChanged();
        }
    }
}
