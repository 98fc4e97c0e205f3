// Stand-in for the DevExpress library (DevExpress.Utils appearance types), written from the callers.
using System;
using System.ComponentModel;
using System.Drawing;

namespace DevExpress.Utils
{
    /// <summary>Which appearance settings are in force.</summary>
    public class AppearanceOptions
    {
        public bool UseFont { get; set; }
        public bool UseBackColor { get; set; }
        public bool UseForeColor { get; set; }
        public bool UseBorderColor { get; set; }
        public bool UseTextOptions { get; set; }
        public bool UseImage { get; set; }
        public bool UseDrawFocusRect { get; set; }
        /// <summary>
        /// Reset and Assign leave UseDrawFocusRect out, so it keeps its value through both. This
        /// differs from the other flags, and from DevExpress, which resets and copies it along with
        /// the rest.
        /// </summary>
        public void Reset() { UseFont = UseBackColor = UseForeColor = UseBorderColor = UseTextOptions = UseImage = false; }
        public void Assign(AppearanceOptions o)
        {
            if (o == null) return;
            UseFont = o.UseFont; UseBackColor = o.UseBackColor; UseForeColor = o.UseForeColor;
            UseBorderColor = o.UseBorderColor; UseTextOptions = o.UseTextOptions; UseImage = o.UseImage;
        }
    }

    /// <summary>Text layout of an appearance.</summary>
    public class TextOptions
    {
        public HorzAlignment HAlignment { get; set; }
        public VertAlignment VAlignment { get; set; }
        public WordWrap WordWrap { get; set; }
        public Trimming Trimming { get; set; }
        public HKeyPrefix HotkeyPrefix { get; set; }
        public void Assign(TextOptions o)
        {
            if (o == null) return;
            HAlignment = o.HAlignment; VAlignment = o.VAlignment; WordWrap = o.WordWrap; Trimming = o.Trimming; HotkeyPrefix = o.HotkeyPrefix;
        }
        public void Reset() { HAlignment = HorzAlignment.Default; VAlignment = VertAlignment.Default; WordWrap = WordWrap.Default; Trimming = Trimming.Default; HotkeyPrefix = HKeyPrefix.Default; }

        public StringFormat GetStringFormat()
        {
            var f = new StringFormat();
            f.Alignment = HAlignment == HorzAlignment.Center ? StringAlignment.Center : HAlignment == HorzAlignment.Far ? StringAlignment.Far : StringAlignment.Near;
            f.LineAlignment = VAlignment == VertAlignment.Top ? StringAlignment.Near : VAlignment == VertAlignment.Bottom ? StringAlignment.Far : StringAlignment.Center;
            if (WordWrap == WordWrap.NoWrap) f.FormatFlags |= StringFormatFlags.NoWrap;
            switch (Trimming)
            {
                case Trimming.None: f.Trimming = StringTrimming.None; break;
                case Trimming.Word: f.Trimming = StringTrimming.Word; break;
                case Trimming.EllipsisCharacter: f.Trimming = StringTrimming.EllipsisCharacter; break;
                case Trimming.EllipsisWord: f.Trimming = StringTrimming.EllipsisWord; break;
                case Trimming.EllipsisPath: f.Trimming = StringTrimming.EllipsisPath; break;
                default: f.Trimming = StringTrimming.Character; break;
            }
            // Only Show gives a visible prefix here. Hide and Default both become
            // HotkeyPrefix.None, which draws an ampersand as a plain character, whereas DevExpress
            // maps Hide to HotkeyPrefix.Hide, which drops the ampersand without underlining.
            f.HotkeyPrefix = HotkeyPrefix == HKeyPrefix.Show ? System.Drawing.Text.HotkeyPrefix.Show : System.Drawing.Text.HotkeyPrefix.None;
            return f;
        }
    }

    /// <summary>Colours, font and text layout of a visual element.</summary>
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class AppearanceObject : ICloneable, IDisposable
    {
        private Font _font;
        private Color _backColor = Color.Empty, _backColor2 = Color.Empty, _foreColor = Color.Empty, _borderColor = Color.Empty;
        private readonly AppearanceOptions _options = new AppearanceOptions();
        private readonly TextOptions _textOptions = new TextOptions();

        public AppearanceObject() { }
        public AppearanceObject(AppearanceObject source) { Assign(source); }
        public AppearanceObject(string name) { Name = name; }

        public static Font DefaultFont { get; set; } = SystemFonts.DefaultFont;

        public string Name { get; set; }
        public event EventHandler Changed;

        public AppearanceOptions Options => _options;
        public TextOptions TextOptions => _textOptions;

        public Font Font
        {
            get { return _font ?? DefaultFont; }
            set { _font = value; _options.UseFont = value != null; OnChanged(); }
        }
        public Color BackColor
        {
            get { return _backColor; }
            set { _backColor = value; _options.UseBackColor = !value.IsEmpty; OnChanged(); }
        }
        public Color BackColor2 { get { return _backColor2; } set { _backColor2 = value; OnChanged(); } }
        public Color ForeColor
        {
            get { return _foreColor; }
            set { _foreColor = value; _options.UseForeColor = !value.IsEmpty; OnChanged(); }
        }
        public Color BorderColor
        {
            get { return _borderColor; }
            set { _borderColor = value; _options.UseBorderColor = !value.IsEmpty; OnChanged(); }
        }
        public System.Drawing.Drawing2D.LinearGradientMode GradientMode { get; set; }
        /// <summary>
        /// Setting Image here neither turns on Options.UseImage nor raises Changed, unlike
        /// DevExpress, where assigning an image sets UseImage.
        /// </summary>
        public Image Image { get; set; }
        public FontStyle FontStyleDelta
        {
            get { return _fontStyleDelta; }
            set { _fontStyleDelta = value; if (value != FontStyle.Regular) { _font = new Font(Font, Font.Style | value); _options.UseFont = true; } OnChanged(); }
        }
        private FontStyle _fontStyleDelta;
        public int FontSizeDelta
        {
            get { return _fontSizeDelta; }
            set { _fontSizeDelta = value; if (value != 0) { var f = Font; _font = new Font(f.FontFamily, Math.Max(1f, f.Size + value - _appliedSizeDelta), f.Style); _appliedSizeDelta = value; _options.UseFont = true; } OnChanged(); }
        }
        private int _fontSizeDelta, _appliedSizeDelta;

        protected virtual void OnChanged() { Changed?.Invoke(this, EventArgs.Empty); }

        public virtual void Assign(AppearanceObject source)
        {
            if (source == null) return;
            _font = source._font; _backColor = source._backColor; _backColor2 = source._backColor2; _foreColor = source._foreColor;
            _borderColor = source._borderColor; Image = source.Image; GradientMode = source.GradientMode;
            _options.Assign(source._options); _textOptions.Assign(source._textOptions);
            OnChanged();
        }
        public void AssignInternal(AppearanceObject source) { Assign(source); }
        public void Combine(AppearanceObject source)
        {
            if (source == null) return;
            if (!_options.UseFont && source._options.UseFont) _font = source._font;
            if (!_options.UseBackColor && source._options.UseBackColor) _backColor = source._backColor;
            if (!_options.UseForeColor && source._options.UseForeColor) _foreColor = source._foreColor;
            if (!_options.UseBorderColor && source._options.UseBorderColor) _borderColor = source._borderColor;
            if (!_options.UseTextOptions && source._options.UseTextOptions) _textOptions.Assign(source._textOptions);
        }
        public virtual void Reset()
        {
            _font = null; _backColor = _backColor2 = _foreColor = _borderColor = Color.Empty; Image = null;
            _options.Reset(); _textOptions.Reset(); OnChanged();
        }
        public object Clone() { return new AppearanceObject(this); }
        public void Dispose() { }

        public Font GetFont() { return Font; }
        public Color GetBackColor() { return _backColor; }
        public Color GetForeColor() { return _foreColor; }
        public Color GetBorderColor() { return _borderColor; }
        public StringFormat GetStringFormat() { return _textOptions.GetStringFormat(); }
        public StringFormat GetStringFormat(TextOptions options) { return (options ?? _textOptions).GetStringFormat(); }
        public TextOptions GetTextOptions() { return _textOptions; }
        /// <summary>
        /// The cache argument is ignored and a new SolidBrush is made on every call, so the caller
        /// owns it (DrawBackground wraps it in using). DevExpress instead hands out brushes held by
        /// the cache.
        /// </summary>
        public Brush GetBackBrush(object cache) { return new SolidBrush(_backColor.IsEmpty ? SystemColors.Control : _backColor); }
        /// <summary>
        /// The bounds are ignored, so BackColor2 and GradientMode never give a gradient in this
        /// stub. DevExpress returns a linear gradient brush over the bounds when BackColor2 is set.
        /// </summary>
        public Brush GetBackBrush(object cache, Rectangle bounds) { return GetBackBrush(cache); }
        public Brush GetForeBrush(object cache) { return new SolidBrush(_foreColor.IsEmpty ? SystemColors.ControlText : _foreColor); }
        public SizeF CalcTextSize(Graphics g, string text, int width)
        {
            return g.MeasureString(text ?? string.Empty, Font, width <= 0 ? int.MaxValue : width, GetStringFormat());
        }
        public Size CalcTextSizeInt(Graphics g, string text, int width) { return Size.Ceiling(CalcTextSize(g, text, width)); }
        public void DrawString(object cache, string text, Rectangle bounds)
        {
            var g = cache as Graphics ?? (cache as Drawing.GraphicsCache)?.Graphics;
            if (g == null) return;
            using (var b = GetForeBrush(cache)) g.DrawString(text ?? string.Empty, Font, b, bounds, GetStringFormat());
        }
        public void DrawString(object cache, string text, Rectangle bounds, StringFormat format)
        {
            var g = cache as Graphics ?? (cache as Drawing.GraphicsCache)?.Graphics;
            if (g == null) return;
            using (var b = GetForeBrush(cache)) g.DrawString(text ?? string.Empty, Font, b, bounds, format ?? GetStringFormat());
        }
        public void DrawString(object cache, string text, Rectangle bounds, Brush brush)
        {
            var g = cache as Graphics ?? (cache as Drawing.GraphicsCache)?.Graphics;
            g?.DrawString(text ?? string.Empty, Font, brush, bounds, GetStringFormat());
        }
        public void DrawString(object cache, string text, Rectangle bounds, Font font, Brush brush, StringFormat format)
        {
            var g = cache as Graphics ?? (cache as Drawing.GraphicsCache)?.Graphics;
            g?.DrawString(text ?? string.Empty, font ?? Font, brush, bounds, format ?? GetStringFormat());
        }
        public void DrawBackground(object cache, Rectangle bounds)
        {
            var g = cache as Graphics ?? (cache as Drawing.GraphicsCache)?.Graphics;
            if (g == null || _backColor.IsEmpty) return;
            using (var b = GetBackBrush(cache)) g.FillRectangle(b, bounds);
        }
        public void DrawBackground(Graphics g, object cache, Rectangle bounds) { DrawBackground((object)g, bounds); }
    }

    /// <summary>An appearance that serializes with its owner.</summary>
    public class SerializableAppearanceObject : AppearanceObject
    {
        public SerializableAppearanceObject() { }
        public SerializableAppearanceObject(AppearanceObject source) : base(source) { }
    }

    /// <summary>Default values for an appearance.</summary>
    public class AppearanceDefault
    {
        public AppearanceDefault() { }
        public AppearanceDefault(Color foreColor, Color backColor) { ForeColor = foreColor; BackColor = backColor; }
        public AppearanceDefault(Color foreColor, Color backColor, Font font) : this(foreColor, backColor) { Font = font; }
        public AppearanceDefault(Color foreColor, Color backColor, HorzAlignment hAlignment) : this(foreColor, backColor) { HAlignment = hAlignment; }
        public Color ForeColor { get; set; }
        public Color BackColor { get; set; }
        public Color BorderColor { get; set; }
        public Font Font { get; set; }
        public HorzAlignment HAlignment { get; set; }
        public VertAlignment VAlignment { get; set; }
    }

    /// <summary>Display format of a value: kind and format string.</summary>
    public class FormatInfo
    {
        public FormatInfo() { }
        public FormatType FormatType { get; set; }
        public string FormatString { get; set; } = string.Empty;
        public IFormatProvider Format { get; set; }
        public bool IsEmpty => FormatType == FormatType.None && string.IsNullOrEmpty(FormatString);
        public void Assign(FormatInfo info) { if (info == null) return; FormatType = info.FormatType; FormatString = info.FormatString; Format = info.Format; }
        public void Reset() { FormatType = FormatType.None; FormatString = string.Empty; Format = null; }
        public virtual string GetDisplayText(object val)
        {
            if (val == null || val is DBNull) return string.Empty;
            if (!string.IsNullOrEmpty(FormatString))
            {
                try
                {
                    if (FormatString.Contains("{")) return string.Format(Format, FormatString, val);
                    if (val is IFormattable f) return f.ToString(FormatString, Format);
                }
                catch (FormatException) { }
            }
            return Convert.ToString(val);
        }
    }
}
