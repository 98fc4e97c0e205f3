// Stand-in for the DevExpress library (DevExpress.Skins), written from the callers.
// A skin here answers colours from the system colours, so painting code gets sensible values.
using System;
using System.Collections.Generic;
using System.Drawing;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.Utils.Svg;

namespace DevExpress.Skins
{
    public enum SkinMaskColors { Default }

    /// <summary>Names of the common skin colours.</summary>
    public static class CommonColors
    {
        public const string Window = "Window", WindowText = "WindowText", Control = "Control", ControlText = "ControlText",
            DisabledText = "DisabledText", DisabledControl = "DisabledControl", Highlight = "Highlight", HighlightText = "HighlightText",
            HideSelection = "HideSelection", InfoText = "InfoText", Info = "Info", Critical = "Critical", Question = "Question",
            Warning = "Warning", Success = "Success", Information = "Information", Primary = "Primary", HotTrackedColor = "HotTrackedColor",
            ReadOnly = "ReadOnly", HighlightAlternate = "HighlightAlternate";
    }

    /// <summary>The named colours of a skin.</summary>
    public class SkinColors
    {
        private readonly Dictionary<string, Color> _colors = new Dictionary<string, Color>(StringComparer.OrdinalIgnoreCase)
        {
            [CommonColors.Window] = SystemColors.Window,
            [CommonColors.WindowText] = SystemColors.WindowText,
            [CommonColors.Control] = SystemColors.Control,
            [CommonColors.ControlText] = SystemColors.ControlText,
            [CommonColors.DisabledText] = SystemColors.GrayText,
            [CommonColors.DisabledControl] = SystemColors.Control,
            [CommonColors.Highlight] = SystemColors.Highlight,
            [CommonColors.HighlightText] = SystemColors.HighlightText,
            [CommonColors.HideSelection] = SystemColors.InactiveCaption,
            [CommonColors.Info] = SystemColors.Info,
            [CommonColors.InfoText] = SystemColors.InfoText,
            [CommonColors.Critical] = Color.FromArgb(0xE2, 0x36, 0x36),
            [CommonColors.Warning] = Color.FromArgb(0xFF, 0xB1, 0x15),
            [CommonColors.Success] = Color.FromArgb(0x39, 0xA6, 0x49),
            [CommonColors.Question] = Color.FromArgb(0x11, 0x77, 0xD7),
            [CommonColors.Information] = Color.FromArgb(0x11, 0x77, 0xD7),
            [CommonColors.Primary] = Color.FromArgb(0x11, 0x77, 0xD7),
            [CommonColors.HotTrackedColor] = SystemColors.HotTrack,
            [CommonColors.ReadOnly] = SystemColors.Control,
            ["QatEnabled"] = SystemColors.ControlText,
            ["QatDisabled"] = SystemColors.GrayText,
        };
        public Color this[string name] { get { return GetColor(name); } set { _colors[name] = value; } }
        public Color GetColor(string name) { return GetColor(name, Color.Empty); }
        public Color GetColor(string name, Color defaultColor) { return name != null && _colors.TryGetValue(name, out var c) ? c : defaultColor; }
        public bool Contains(string name) { return _colors.ContainsKey(name); }
    }

    /// <summary>Named properties of a skin or element.</summary>
    public class SkinProperties : Dictionary<string, object>
    {
        public SkinProperties() : base(StringComparer.OrdinalIgnoreCase) { }
        public object GetProperty(string name) { return TryGetValue(name, out var v) ? v : null; }
        public int GetInteger(string name) { return GetProperty(name) is int i ? i : 0; }
        public bool GetBoolean(string name) { return GetProperty(name) is bool b && b; }
        public Color GetColor(string name) { return GetProperty(name) is Color c ? c : Color.Empty; }
    }

    /// <summary>A part of a skin: its colours, image and properties.</summary>
    public class SkinElement
    {
        public SkinElement(Skin owner, string name) { Owner = owner; ElementName = name; }
        public Skin Owner { get; }
        public string ElementName { get; }
        public SkinColors Colors => Owner.Colors;
        public SkinProperties Properties { get; } = new SkinProperties();
        public SkinColor Color { get; } = new SkinColor();
        public SkinImage Image { get; set; }
        public bool HasImage => Image != null && Image.Image != null;
        public SkinImage Glyph { get; set; }
        public Size Size { get; set; } = new Size(9, 9);
        public AppearanceDefault GetAppearanceDefault()
        {
            return new AppearanceDefault(Color.ForeColor, Color.BackColor) { BorderColor = Color.BorderColor };
        }
        public AppearanceDefault GetAppearanceDefault(ISkinProvider provider) { return GetAppearanceDefault(); }
        /// <summary>
        /// The state is ignored here and the element's single fore colour is always returned;
        /// DevExpress picks the colour for the given state.
        /// </summary>
        public Color GetForeColor(ObjectStateHelper state) { return Color.ForeColor; }
    }
    public class ObjectStateHelper { }

    public class SkinColor
    {
        public Color ForeColor { get; set; } = SystemColors.ControlText;
        public Color BackColor { get; set; } = SystemColors.Control;
        public Color BackColor2 { get; set; } = SystemColors.Control;
        public Color BorderColor { get; set; } = SystemColors.ControlDark;
        public Color SolidImageCenterColor { get; set; } = SystemColors.Control;
    }

    public class SkinImage
    {
        public Image Image { get; set; }
        public int ImageCount { get; set; } = 1;
        /// <summary>The frames of the image, cut into ImageCount pieces side by side.</summary>
        public ImageCollection GetImages()
        {
            var c = new ImageCollection();
            if (Image == null) return c;
            int n = Math.Max(1, ImageCount), w = Math.Max(1, Image.Width / n);
            for (int i = 0; i < n; i++)
            {
                var b = new Bitmap(w, Image.Height);
                using (var g = Graphics.FromImage(b)) g.DrawImage(Image, new Rectangle(0, 0, w, Image.Height), new Rectangle(i * w, 0, w, Image.Height), GraphicsUnit.Pixel);
                c.AddImage(b);
            }
            return c;
        }
    }

    /// <summary>A skin: its name, colours and elements.</summary>
    public class Skin
    {
        public const string DefaultSkinPaletteName = "DefaultSkinPalette";
        private readonly Dictionary<string, SkinElement> _elements = new Dictionary<string, SkinElement>(StringComparer.OrdinalIgnoreCase);
        public Skin(string name) { Name = name; }
        public string Name { get; }
        public SkinColors Colors { get; } = new SkinColors();
        public SkinProperties Properties { get; } = new SkinProperties();
        public SkinElement this[string elementName]
        {
            get
            {
                if (elementName == null) return null;
                // In this stub, asking for an element name that is not there creates and keeps a
                // new default element; DevExpress gives null for an element the skin does not
                // define.
                if (!_elements.TryGetValue(elementName, out var e)) _elements[elementName] = e = new SkinElement(this, elementName);
                return e;
            }
        }
        /// <summary>
        /// A new palette object on every call in this stub, so changes made to it are not kept;
        /// DevExpress returns the palettes the skin holds.
        /// </summary>
        public SvgPalette SvgPalettes => new SvgPalette();
        public SvgPalette CustomSvgPalettes => new SvgPalette();
        /// <summary>Maps a system colour to the skin's colour of the same role.</summary>
        public Color TranslateColor(Color color)
        {
            if (!color.IsSystemColor) return color;
            var c = Colors.GetColor(color.Name);
            return c.IsEmpty ? color : c;
        }
        public Color GetSystemColor(Color color) { return TranslateColor(color); }
    }

    /// <summary>Something that has a skin.</summary>
    public interface ISkinProvider
    {
        string SkinName { get; }
    }

    /// <summary>Base of the skin families: one Skin object per skin name and family.</summary>
    public abstract class SkinFamily
    {
        private static readonly Dictionary<string, Skin> _skins = new Dictionary<string, Skin>(StringComparer.OrdinalIgnoreCase);
        protected static Skin Get(string family, object provider)
        {
            string name;
            if (provider is UserLookAndFeel laf) name = laf.ActiveLookAndFeel.SkinName;
            else if (provider is ISkinProvider sp) name = sp.SkinName;
            else if (provider is System.Windows.Forms.Control) name = UserLookAndFeel.Default.SkinName;
            else name = UserLookAndFeel.Default.SkinName;
            var key = family + "|" + name;
            lock (_skins)
            {
                if (!_skins.TryGetValue(key, out var s)) _skins[key] = s = new Skin(name);
                return s;
            }
        }
    }

    public class CommonSkins : SkinFamily
    {
        public const string SkinGroupPanel = "GroupPanel", SkinButton = "Button", SkinTextBorder = "TextBorder", SkinLabel = "Label",
            SkinForm = "Form", SkinSeparator = "Separator", SkinToolTipWindow = "ToolTipWindow";
        public static Skin GetSkin(object provider) { return Get("Common", provider); }
        public static Skin GetSkin(UserLookAndFeel provider) { return Get("Common", provider); }
        public static Skin GetSkin(ISkinProvider provider) { return Get("Common", provider); }
    }
    public class GridSkins : SkinFamily
    {
        public const string SkinPlusMinus = "PlusMinus", SkinGridRow = "GridRow", SkinHeader = "Header", SkinGroupPanel = "GroupPanel";
        public static Skin GetSkin(object provider) { return Get("Grid", provider); }
        public static Skin GetSkin(UserLookAndFeel provider) { return Get("Grid", provider); }
        public static Skin GetSkin(ISkinProvider provider) { return Get("Grid", provider); }
    }
    public class EditorsSkins : SkinFamily
    {
        public const string SkinHyperlinkTextColor = "HyperLinkTextColor", SkinProgressBar = "ProgressBorder", SkinCheckBox = "CheckBox";
        public static Skin GetSkin(object provider)
        {
            var s = Get("Editors", provider);
            if (!s.Colors.Contains(SkinHyperlinkTextColor)) s.Colors[SkinHyperlinkTextColor] = SystemColors.HotTrack;
            return s;
        }
        public static Skin GetSkin(UserLookAndFeel provider) { return GetSkin((object)provider); }
        public static Skin GetSkin(ISkinProvider provider) { return GetSkin((object)provider); }
    }
    public class BarSkins : SkinFamily
    {
        public const string SkinPopupMenuSeparator = "PopupMenuSeparator", SkinBar = "Bar";
        public static Skin GetSkin(object provider) { return Get("Bars", provider); }
        public static Skin GetSkin(UserLookAndFeel provider) { return Get("Bars", provider); }
        public static Skin GetSkin(ISkinProvider provider) { return Get("Bars", provider); }
    }
    public class RibbonSkins : SkinFamily
    {
        public static Skin GetSkin(object provider) { return Get("Ribbon", provider); }
    }
    public class TabSkins : SkinFamily
    {
        public static Skin GetSkin(object provider) { return Get("Tab", provider); }
    }

    /// <summary>Skin registration and settings.</summary>
    public static class SkinManager
    {
        public static bool AllowWindowGhosting { get; set; } = true;
        public static bool AllowFormSkins { get; private set; }
        public static void EnableFormSkins() { AllowFormSkins = true; }
        /// <summary>
        /// Empty here; DevExpress turns on skinning of MDI child forms.
        /// </summary>
        public static void EnableMdiFormSkins() { }
        public static void DisableFormSkins() { AllowFormSkins = false; }
        public static SkinManagerContainer Default { get; } = new SkinManagerContainer();
    }
    public class SkinManagerContainer
    {
        /// <summary>
        /// Registers nothing in this stub, while DevExpress loads the skins held in the assembly.
        /// </summary>
        public void RegisterAssembly(System.Reflection.Assembly asm) { }
        /// <summary>
        /// Makes a fresh Skin on every call in this stub, separate from the cached ones the skin
        /// families return, so colours set on one are not seen through the other; DevExpress
        /// returns the registered skin.
        /// </summary>
        public Skin GetSkin(SkinProductId product, string skinName) { return new Skin(skinName); }
    }
    public enum SkinProductId { Common, Editors, Grid, Bars, Ribbon, Tab }

    /// <summary>Icons of the built-in skins.</summary>
    public static class SkinCollectionHelper
    {
        /// <summary>
        /// Always null here; DevExpress returns the skin's SVG icon.
        /// </summary>
        public static SvgImage GetSvgSkinIcon(string skinName) { return null; }
    }

    /// <summary>Draws a skin element.</summary>
    public class SkinElementInfo : Utils.Drawing.ObjectInfoArgs
    {
        public SkinElementInfo(SkinElement element) { Element = element; }
        public SkinElementInfo(SkinElement element, Rectangle bounds) { Element = element; Bounds = bounds; }
        public SkinElement Element { get; set; }
        public int ImageIndex { get; set; }
    }
    public class SkinElementPainter : Utils.Drawing.ObjectPainter
    {
        public static SkinElementPainter Default { get; } = new SkinElementPainter();
        /// <summary>
        /// Draws only a horizontal line in the element's border colour through the middle of the
        /// bounds; DevExpress paints the element's skin image.
        /// </summary>
        public override void DrawObject(Utils.Drawing.ObjectInfoArgs e)
        {
            if (e.Cache == null || !(e is SkinElementInfo info)) return;
            var c = info.Element?.Color.BorderColor ?? SystemColors.ControlDark;
            var b = info.Bounds;
            e.Cache.Graphics.DrawLine(e.Cache.GetPen(c), b.Left, b.Top + b.Height / 2, b.Right, b.Top + b.Height / 2);
        }
    }
}

namespace DevExpress.LookAndFeel
{
    /// <summary>The fixed palette colours of skins (fills and texts of states).</summary>
    public static class DXSkinColors
    {
        public static class FillColors
        {
            public static Color Danger => Color.FromArgb(0xE2, 0x36, 0x36);
            public static Color Success => Color.FromArgb(0x39, 0xA6, 0x49);
            public static Color Warning => Color.FromArgb(0xFF, 0xB1, 0x15);
            public static Color Primary => Color.FromArgb(0x11, 0x77, 0xD7);
            public static Color Question => Color.FromArgb(0x11, 0x77, 0xD7);
        }
        public static class ForeColors
        {
            public static Color Critical => Color.FromArgb(0xE2, 0x36, 0x36);
            public static Color Warning => Color.FromArgb(0xD8, 0x8C, 0x00);
            public static Color Information => Color.FromArgb(0x11, 0x77, 0xD7);
            public static Color Question => Color.FromArgb(0x11, 0x77, 0xD7);
            public static Color WindowText => SystemColors.WindowText;
            public static Color DisabledText => SystemColors.GrayText;
            public static Color ControlText => SystemColors.ControlText;
        }
        public static class IconColors
        {
            public static Color Red => Color.FromArgb(0xE2, 0x36, 0x36);
            public static Color Green => Color.FromArgb(0x39, 0xA6, 0x49);
            public static Color Yellow => Color.FromArgb(0xFF, 0xB1, 0x15);
            public static Color Blue => Color.FromArgb(0x11, 0x77, 0xD7);
            public static Color Black => Color.FromArgb(0x72, 0x72, 0x72);
        }
    }

}
