// Stand-in for the DevExpress library (DevExpress.XtraEditors labels), written from the callers.
// Paints its text with its Appearance; HTML text is drawn as plain text and its <href> links raise HyperlinkClick.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraEditors
{
    /// <summary>The images of a label.</summary>
    public class LabelControlImageOptions : ImageOptions
    {
        public ContentAlignment Alignment { get; set; } = ContentAlignment.MiddleLeft;
    }

    public class LabelControlAppearanceObject : AppearanceObject { }

    /// <summary>A text label.</summary>
    public class LabelControl : BaseStyleControl
    {
        private LabelAutoSizeMode _autoSizeMode = LabelAutoSizeMode.Default;
        private bool _allowHtml;
        private readonly List<KeyValuePair<string, string>> _links = new List<KeyValuePair<string, string>>();

        public LabelControl()
        {
            SetStyle(ControlStyles.Selectable, false);
            TabStop = false;
            ImageOptions.Changed += (s, e) => { AdjustSize(); Invalidate(); };
            AutoSize = true;
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public LabelControlImageOptions ImageOptions { get; } = new LabelControlImageOptions();
        public Image Image { get { return ImageOptions.Image; } set { ImageOptions.Image = value; } }
        public ContentAlignment ImageAlignment { get { return ImageOptions.Alignment; } set { ImageOptions.Alignment = value; } }
        public ImageAlignToText ImageAlignToText { get; set; }
        public int IndentBetweenImageAndText { get; set; } = 3;
        public bool AllowHtmlString { get { return _allowHtml; } set { _allowHtml = value; ParseText(); AdjustSize(); Invalidate(); } }
        public bool LineVisible { get; set; }
        public LineOrientation LineOrientation { get; set; }
        public LabelLineStyle LineStyle { get; set; }
        public Color LineColor { get; set; }
        public ToolTipController HtmlImages { get; set; }
        public bool ShowLineShadow { get; set; }
        public bool UseMnemonic { get; set; } = true;
        /// <summary>
        /// These three appearances are stored but never used in painting here, and a disabled label
        /// always draws in SystemColors.GrayText. DevExpress paints the disabled, hovered and
        /// pressed states with them.
        /// </summary>
        public AppearanceObject AppearanceHovered { get; } = new AppearanceObject();
        public AppearanceObject AppearanceDisabled { get; } = new AppearanceObject();
        public AppearanceObject AppearancePressed { get; } = new AppearanceObject();
        /// <summary>Cuts text that does not fit with an ellipsis.</summary>
        public bool AutoEllipsis { get { return Appearance.TextOptions.Trimming == Trimming.EllipsisCharacter; } set { Appearance.TextOptions.Trimming = value ? Trimming.EllipsisCharacter : Trimming.Default; Invalidate(); } }

        [DefaultValue(LabelAutoSizeMode.Default)]
        public LabelAutoSizeMode AutoSizeMode
        {
            get { return _autoSizeMode; }
            set { _autoSizeMode = value; base.AutoSize = value != LabelAutoSizeMode.None; AdjustSize(); }
        }
        public override bool AutoSize
        {
            get { return _autoSizeMode != LabelAutoSizeMode.None && base.AutoSize; }
            set { base.AutoSize = value; if (!value) _autoSizeMode = LabelAutoSizeMode.None; else if (_autoSizeMode == LabelAutoSizeMode.None) _autoSizeMode = LabelAutoSizeMode.Default; AdjustSize(); }
        }

        public event HyperlinkClickEventHandler HyperlinkClick;

        public override string Text { get { return base.Text; } set { base.Text = value; } }
        protected override void OnTextChanged(EventArgs e) { ParseText(); base.OnTextChanged(e); AdjustSize(); Invalidate(); }
        protected override void OnAppearanceChanged() { base.OnAppearanceChanged(); AdjustSize(); }
        protected override void OnFontChanged(EventArgs e) { base.OnFontChanged(e); AdjustSize(); }
        protected override void OnSizeChanged(EventArgs e) { base.OnSizeChanged(e); if (_autoSizeMode == LabelAutoSizeMode.Vertical) AdjustSize(); }

        private string _plain = string.Empty;
        /// <summary>The text as drawn: HTML tags removed when AllowHtmlString is on.</summary>
        protected string DisplayText => _plain;

        private void ParseText()
        {
            var t = base.Text ?? string.Empty;
            _links.Clear();
            if (!_allowHtml) { _plain = t; return; }
            foreach (Match m in Regex.Matches(t, "<href\\s*=\\s*\"?([^\">]*)\"?\\s*>(.*?)</href>", RegexOptions.IgnoreCase | RegexOptions.Singleline))
                _links.Add(new KeyValuePair<string, string>(m.Groups[1].Value, Regex.Replace(m.Groups[2].Value, "<[^>]*>", string.Empty)));
            var s = Regex.Replace(t, "<br\\s*/?>", "\n", RegexOptions.IgnoreCase);
            s = Regex.Replace(s, "<[^>]*>", string.Empty);
            _plain = System.Net.WebUtility.HtmlDecode(s);
        }

        private TextFormatFlags Flags
        {
            get
            {
                var o = Appearance.TextOptions;
                var f = TextFormatFlags.NoPadding;
                f |= o.HAlignment == HorzAlignment.Center ? TextFormatFlags.HorizontalCenter : o.HAlignment == HorzAlignment.Far ? TextFormatFlags.Right : TextFormatFlags.Left;
                f |= o.VAlignment == VertAlignment.Center ? TextFormatFlags.VerticalCenter : o.VAlignment == VertAlignment.Bottom ? TextFormatFlags.Bottom : TextFormatFlags.Top;
                if (o.WordWrap == WordWrap.Wrap || _autoSizeMode == LabelAutoSizeMode.Vertical) f |= TextFormatFlags.WordBreak;
                if (o.Trimming == Trimming.EllipsisCharacter) f |= TextFormatFlags.EndEllipsis;
                if (o.Trimming == Trimming.EllipsisWord) f |= TextFormatFlags.WordEllipsis;
                if (!UseMnemonic || o.HotkeyPrefix == HKeyPrefix.None) f |= TextFormatFlags.NoPrefix;
                return f;
            }
        }

        private Size ImageSize { get { var i = ImageOptions.GetImage(); return i?.Size ?? Size.Empty; } }

        public override Size GetPreferredSize(Size proposedSize)
        {
            var img = ImageSize;
            int imgW = img.Width > 0 ? img.Width + IndentBetweenImageAndText : 0;
            int width = _autoSizeMode == LabelAutoSizeMode.Vertical ? Math.Max(1, Width - Padding.Horizontal - imgW) : int.MaxValue;
            var text = string.IsNullOrEmpty(_plain) ? " " : _plain;
            var sz = TextRenderer.MeasureText(text, Font, new Size(width, int.MaxValue), Flags);
            var w = _autoSizeMode == LabelAutoSizeMode.Vertical ? Width : sz.Width + imgW + Padding.Horizontal;
            var h = Math.Max(sz.Height, img.Height) + Padding.Vertical;
            return new Size(w, h);
        }

        private bool _adjusting;
        private void AdjustSize()
        {
            if (_adjusting || !AutoSize) return;
            _adjusting = true;
            try
            {
                var p = GetPreferredSize(Size.Empty);
                if (_autoSizeMode == LabelAutoSizeMode.Vertical) Height = p.Height;
                else if (_autoSizeMode == LabelAutoSizeMode.Horizontal) Width = p.Width;
                else Size = p;
            }
            finally { _adjusting = false; }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            var r = new Rectangle(Padding.Left, Padding.Top, Width - Padding.Horizontal, Height - Padding.Vertical);
            var img = ImageOptions.GetImage();
            // The image is always centered vertically and put to the left or right of the text,
            // whatever ImageAlignment says. In DevExpress, ImageAlignToText None places the image
            // by ImageAlignment instead.
            if (img != null)
            {
                var y = r.Top + (r.Height - img.Height) / 2;
                bool right = ImageAlignToText == ImageAlignToText.RightCenter || ImageAlignToText == ImageAlignToText.RightTop || ImageAlignToText == ImageAlignToText.RightBottom;
                if (right) { e.Graphics.DrawImage(img, r.Right - img.Width, y, img.Width, img.Height); r.Width -= img.Width + IndentBetweenImageAndText; }
                else { e.Graphics.DrawImage(img, r.Left, y, img.Width, img.Height); r.X += img.Width + IndentBetweenImageAndText; r.Width -= img.Width + IndentBetweenImageAndText; }
            }
            var color = Enabled ? (Appearance.Options.UseForeColor && !Appearance.ForeColor.IsEmpty ? Appearance.ForeColor : ForeColor) : SystemColors.GrayText;
            if (_links.Count > 0 && Enabled && _links.Count == 1 && _plain.Trim() == _links[0].Value.Trim()) color = SystemColors.HotTrack;
            TextRenderer.DrawText(e.Graphics, _plain, Font, r, color, Flags);
            // Only a horizontal line after the text is drawn in this stub, and LineOrientation,
            // LineStyle and ShowLineShadow are stored but never read. DevExpress draws the line
            // with the orientation and style they set.
            if (LineVisible)
            {
                var ts = TextRenderer.MeasureText(_plain, Font);
                int y = r.Top + r.Height / 2;
                using (var pen = new Pen(LineColor.IsEmpty ? SystemColors.ControlDark : LineColor))
                    e.Graphics.DrawLine(pen, r.Left + ts.Width + 4, y, r.Right, y);
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (_links.Count > 0) Cursor = Cursors.Hand;
        }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            if (_links.Count > 0)
            {
                var me = e as MouseEventArgs ?? new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0);
                var link = PickLink(me.Location);
                HyperlinkClick?.Invoke(this, new HyperlinkClickEventArgs(link.Key, link.Value, me));
            }
        }

        /// <summary>The link under a point: links are laid out in order along the text.</summary>
        private KeyValuePair<string, string> PickLink(Point p)
        {
            if (_links.Count == 1) return _links[0];
            int best = 0, pos = 0, bestDist = int.MaxValue;
            for (int i = 0; i < _links.Count; i++)
            {
                var idx = _plain.IndexOf(_links[i].Value, pos, StringComparison.Ordinal);
                if (idx < 0) continue;
                pos = idx;
                var pre = TextRenderer.MeasureText(_plain.Substring(0, idx).Split('\n')[_plain.Substring(0, idx).Split('\n').Length - 1], Font).Width;
                var w = TextRenderer.MeasureText(_links[i].Value, Font).Width;
                var d = Math.Abs(p.X - (pre + w / 2));
                if (d < bestDist) { bestDist = d; best = i; }
            }
            return _links[best];
        }

        protected void RaiseHyperlinkClick(HyperlinkClickEventArgs e) { HyperlinkClick?.Invoke(this, e); }
    }

    /// <summary>A label whose text holds links.</summary>
    public class HyperlinkLabelControl : LabelControl
    {
        public HyperlinkLabelControl()
        {
            AllowHtmlString = true;
            Cursor = Cursors.Hand;
        }
        public AppearanceObject LinkAppearance { get; } = new AppearanceObject();
        public HyperlinkLabelControlAppearance Appearances { get; } = new HyperlinkLabelControlAppearance();

        protected override void OnClick(EventArgs e)
        {
            if (!DisplayText.Contains("\u0000") && !base.Text.Contains("<href"))
            {
                var me = e as MouseEventArgs ?? new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0);
                RaiseHyperlinkClick(new HyperlinkClickEventArgs(base.Text, base.Text, me));
                return;
            }
            base.OnClick(e);
        }
    }
    public class HyperlinkLabelControlAppearance
    {
        public AppearanceObject Normal { get; } = new AppearanceObject();
        public AppearanceObject Hovered { get; } = new AppearanceObject();
        public AppearanceObject Pressed { get; } = new AppearanceObject();
        public AppearanceObject Disabled { get; } = new AppearanceObject();
    }
}
