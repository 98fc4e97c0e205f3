// Stand-in for the DevExpress library (DevExpress.LookAndFeel), written from the callers.
// Keeps the chosen skin/style and raises StyleChanged when it changes; painting uses the system colours.
using System;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.Skins;

namespace DevExpress.LookAndFeel
{
    public enum LookAndFeelStyle { Flat, UltraFlat, Style3D, Office2003, Skin }
    public enum ActiveLookAndFeelStyle { Flat, UltraFlat, Style3D, Office2003, WindowsXP, Skin }

    /// <summary>The look of a control or of the application: style and skin.</summary>
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class UserLookAndFeel : ISkinProvider, IDisposable
    {
        private static UserLookAndFeel _default;
        private LookAndFeelStyle _style = LookAndFeelStyle.Skin;
        private string _skinName = "Basic";
        private bool _useDefaultLookAndFeel = true, _useWindowsXPTheme;
        private UserLookAndFeel _parent;

        public UserLookAndFeel(object owner) { Owner = owner; }

        public static UserLookAndFeel Default => _default ?? (_default = new UserLookAndFeel(null) { _useDefaultLookAndFeel = false });

        public object Owner { get; }
        public event EventHandler StyleChanged;

        public LookAndFeelStyle Style
        {
            get { return _style; }
            set { if (_style == value && !_useDefaultLookAndFeel) return; _style = value; _useDefaultLookAndFeel = false; OnStyleChanged(); }
        }
        public string SkinName
        {
            get { return ActiveLookAndFeel == this ? _skinName : ActiveLookAndFeel.SkinName; }
            set { _skinName = value; _useDefaultLookAndFeel = false; _style = LookAndFeelStyle.Skin; OnStyleChanged(); }
        }
        public string ActiveSkinName => ActiveLookAndFeel._skinName;
        public string ActiveSvgPaletteName { get; private set; } = string.Empty;
        public bool UseDefaultLookAndFeel
        {
            get { return _useDefaultLookAndFeel; }
            set { if (_useDefaultLookAndFeel == value) return; _useDefaultLookAndFeel = value; OnStyleChanged(); }
        }
        public bool UseWindowsXPTheme { get { return _useWindowsXPTheme; } set { _useWindowsXPTheme = value; OnStyleChanged(); } }
        public Skins.SkinMaskColors SkinMaskColor { get; set; }
        public System.Drawing.Color SkinMaskColor2 { get; set; }

        /// <summary>The look in force: this one, or the parent's (the application default) when it defers to it.</summary>
        public UserLookAndFeel ActiveLookAndFeel
        {
            get
            {
                if (!_useDefaultLookAndFeel || this == Default) return this;
                return (_parent ?? Default).ActiveLookAndFeel;
            }
        }
        public ActiveLookAndFeelStyle ActiveStyle
        {
            get
            {
                var a = ActiveLookAndFeel;
                if (a.UseWindowsXPTheme) return ActiveLookAndFeelStyle.WindowsXP;
                return (ActiveLookAndFeelStyle)Enum.Parse(typeof(ActiveLookAndFeelStyle), a._style.ToString());
            }
        }
        public bool IsLookAndFeelStyle => true;

        public void SetSkinStyle(string skinName) { SetSkinStyle(skinName, string.Empty); }
        public void SetSkinStyle(string skinName, string paletteName)
        {
            _skinName = skinName; ActiveSvgPaletteName = paletteName ?? string.Empty;
            _style = LookAndFeelStyle.Skin; _useDefaultLookAndFeel = false; OnStyleChanged();
        }
        public void SetSkinStyle(SkinStyle skin) { SetSkinStyle(skin.SkinName, skin.PaletteName); }
        public void SetFlatStyle() { Style = LookAndFeelStyle.Flat; }
        public void SetUltraFlatStyle() { Style = LookAndFeelStyle.UltraFlat; }
        public void SetStyle3D() { Style = LookAndFeelStyle.Style3D; }
        public void SetWindowsXPStyle() { UseWindowsXPTheme = true; }
        public void SetDefaultStyle() { UseDefaultLookAndFeel = true; }
        public void SetStyle(LookAndFeelStyle style, bool useWindowsXPTheme, bool useDefaultLookAndFeel)
        {
            _style = style; _useWindowsXPTheme = useWindowsXPTheme; _useDefaultLookAndFeel = useDefaultLookAndFeel; OnStyleChanged();
        }
        public void SetStyle(LookAndFeelStyle style, bool useWindowsXPTheme, bool useDefaultLookAndFeel, string skinName)
        {
            _skinName = skinName; SetStyle(style, useWindowsXPTheme, useDefaultLookAndFeel);
        }
        public void Assign(UserLookAndFeel source)
        {
            if (source == null) return;
            _style = source._style; _skinName = source._skinName; _useDefaultLookAndFeel = source._useDefaultLookAndFeel;
            _useWindowsXPTheme = source._useWindowsXPTheme; OnStyleChanged();
        }
        public void Reset() { _style = LookAndFeelStyle.Skin; _useDefaultLookAndFeel = true; _useWindowsXPTheme = false; OnStyleChanged(); }
        public UserLookAndFeel ParentLookAndFeel { get { return _parent; } set { _parent = value; OnStyleChanged(); } }
        public string GetSkinName() => SkinName;
        public Skins.Skin GetSkin() => Skins.CommonSkins.GetSkin(this);

        protected virtual void OnStyleChanged()
        {
            StyleChanged?.Invoke(this, EventArgs.Empty);
            if (this == Default) DefaultStyleChanged?.Invoke(this, EventArgs.Empty);
        }
        internal static event EventHandler DefaultStyleChanged;
        internal void RaiseStyleChanged() { OnStyleChanged(); }
        public void Dispose() { }
    }


    /// <summary>A skin name with its palette.</summary>
    public class SkinStyle
    {
        public SkinStyle(string skinName) : this(skinName, string.Empty) { }
        public SkinStyle(string skinName, string paletteName) { SkinName = skinName; PaletteName = paletteName; }
        public string SkinName { get; }
        public string PaletteName { get; }
        public override string ToString() { return SkinName; }
        public static SkinStyle Basic { get; } = new SkinStyle("Basic");
        public static SkinStyle Bezier { get; } = new SkinStyle("The Bezier");
        public static SkinStyle WXI { get; } = new SkinStyle("WXI");
        public static SkinStyle Office2019Colorful { get; } = new SkinStyle("Office 2019 Colorful");
        public static SkinStyle Office2019Black { get; } = new SkinStyle("Office 2019 Black");
        public static SkinStyle Office2019White { get; } = new SkinStyle("Office 2019 White");
        public static SkinStyle Office2019DarkGray { get; } = new SkinStyle("Office 2019 Dark Gray");
    }

    /// <summary>The look and feel of the application, set on a form at design time.</summary>
    public class DefaultLookAndFeel : Component
    {
        public DefaultLookAndFeel() { }
        public DefaultLookAndFeel(IContainer container) : this() { container?.Add(this); }
        public UserLookAndFeel LookAndFeel => UserLookAndFeel.Default;
        /// <summary>
        /// Does nothing in this stub, while DevExpress registers its bonus skins here. Any skin
        /// name still works in the stub, because a Skin object is made for a name on first request.
        /// </summary>
        public void EnableBonusSkins() { }
    }

    /// <summary>The look of a control, deferring to the application default unless set.</summary>
    public class ControlUserLookAndFeel : UserLookAndFeel
    {
        public ControlUserLookAndFeel(Control owner) : base(owner) { }
    }
}
