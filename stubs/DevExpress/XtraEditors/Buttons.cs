// Stand-in for the DevExpress library (DevExpress.XtraEditors buttons and check editors), written from the callers.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.Utils.Menu;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    /// <summary>The images of a button.</summary>
    public class SimpleButtonImageOptions : ImageOptions
    {
        public ImageLocation Location { get; set; } = ImageLocation.Default;
        public int ImageToTextIndent { get; set; } = -1;
        public ImageAlignToText ImageToTextAlignment { get; set; }
        public DevExpress.Utils.HorzAlignment Alignment { get; set; }
    }

    /// <summary>A push button (built over System.Windows.Forms.Button).</summary>
    public class SimpleButton : Button
    {
        private IStyleController _styleController;
        private static readonly ToolTip _tip = new ToolTip();
        private string _toolTip;
        private SuperToolTip _superTip;

        public SimpleButton()
        {
            UseVisualStyleBackColor = true;
            Appearance.Changed += (s, e) => ApplyAppearance();
            ImageOptions.Changed += (s, e) => ApplyImage();
            LookAndFeel = new UserLookAndFeel(this);
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public new AppearanceObject Appearance { get; } = new AppearanceObject();
        public AppearanceObject AppearanceHovered { get; } = new AppearanceObject();
        public AppearanceObject AppearancePressed { get; } = new AppearanceObject();
        public AppearanceObject AppearanceDisabled { get; } = new AppearanceObject();
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public SimpleButtonImageOptions ImageOptions { get; } = new SimpleButtonImageOptions();
        public UserLookAndFeel LookAndFeel { get; }
        public PaintStyles PaintStyle { get; set; }
        public BorderStyles ButtonStyle { get { return _buttonStyle; } set { _buttonStyle = value; FlatStyle = value == BorderStyles.NoBorder || value == BorderStyles.Flat || value == BorderStyles.UltraFlat || value == BorderStyles.HotFlat ? FlatStyle.Flat : FlatStyle.Standard; if (value == BorderStyles.NoBorder) FlatAppearance.BorderSize = 0; } }
        private BorderStyles _buttonStyle;
        public bool AllowFocus { get { return GetStyle(ControlStyles.Selectable); } set { SetStyle(ControlStyles.Selectable, value); TabStop = value; } }
        public bool ShowFocusRectangle { get; set; } = true;
        public bool AutoWidthInLayoutControl { get; set; }
        public DefaultBoolean AllowHtmlDraw { get; set; }
        public DefaultBoolean AllowGlyphSkinning { get; set; }
        public bool AllowHtmlTextInToolTip { get; set; }
        public IStyleController StyleController { get { return _styleController; } set { _styleController = value; if (value != null) { Appearance.Combine(value.Appearance); ApplyAppearance(); } } }
        public ToolTipController ToolTipController { get; set; }
        public string ToolTip { get { return _toolTip; } set { _toolTip = value; _tip.SetToolTip(this, value); } }
        public string ToolTipTitle { get; set; }
        public ToolTipIconType ToolTipIconType { get; set; }
        public SuperToolTip SuperTip { get { return _superTip; } set { _superTip = value; if (string.IsNullOrEmpty(_toolTip)) _tip.SetToolTip(this, value?.ToString()); } }
        public new Image Image { get { return ImageOptions.Image; } set { ImageOptions.Image = value; } }
        public new ContentAlignment ImageAlignment { get { return base.ImageAlign; } set { base.ImageAlign = value; } }
        public ImageLocation ImageLocation { get { return ImageOptions.Location; } set { ImageOptions.Location = value; } }
        public object ImageList { get { return ImageOptions.Images; } set { ImageOptions.Images = value; } }
        public new int ImageIndex { get { return ImageOptions.ImageIndex; } set { ImageOptions.ImageIndex = value; } }
        public DefaultBoolean AllowGlyphSkinningDefault => DefaultBoolean.Default;
        public virtual Size CalcBestSize() { return GetPreferredSize(Size.Empty); }

        private void ApplyAppearance()
        {
            if (Appearance.Options.UseFont) base.Font = Appearance.Font;
            if (Appearance.Options.UseForeColor && !Appearance.ForeColor.IsEmpty) base.ForeColor = Appearance.ForeColor;
            if (Appearance.Options.UseBackColor && !Appearance.BackColor.IsEmpty) { base.BackColor = Appearance.BackColor; UseVisualStyleBackColor = false; }
            var h = Appearance.TextOptions.HAlignment;
            if (h != DevExpress.Utils.HorzAlignment.Default)
                TextAlign = h == DevExpress.Utils.HorzAlignment.Near ? ContentAlignment.MiddleLeft : h == DevExpress.Utils.HorzAlignment.Far ? ContentAlignment.MiddleRight : ContentAlignment.MiddleCenter;
        }
        private void ApplyImage()
        {
            base.Image = ImageOptions.GetImage();
            if (base.Image == null) return;
            switch (ImageOptions.Location)
            {
                case ImageLocation.MiddleRight: base.ImageAlign = ContentAlignment.MiddleRight; TextImageRelation = TextImageRelation.TextBeforeImage; break;
                case ImageLocation.TopCenter: base.ImageAlign = ContentAlignment.TopCenter; TextImageRelation = TextImageRelation.ImageAboveText; break;
                case ImageLocation.MiddleCenter: base.ImageAlign = ContentAlignment.MiddleCenter; TextImageRelation = string.IsNullOrEmpty(Text) ? TextImageRelation.Overlay : TextImageRelation.ImageBeforeText; break;
                default: base.ImageAlign = ContentAlignment.MiddleLeft; TextImageRelation = TextImageRelation.ImageBeforeText; break;
            }
        }
        public override Color BackColor { get { return base.BackColor; } set { base.BackColor = value; Appearance.BackColor = value; } }
        public override Color ForeColor { get { return base.ForeColor; } set { base.ForeColor = value; Appearance.ForeColor = value; } }
        public override Font Font { get { return base.Font; } set { base.Font = value; Appearance.Font = value; } }
    }

    /// <summary>A button that opens a drop-down menu or control.</summary>
    public class DropDownButton : SimpleButton
    {
        public DropDownArrowStyle DropDownArrowStyle { get; set; }
        public object DropDownControl { get; set; }
        public object MenuManager { get; set; }
        public bool ActAsDropDown { get; set; }
        public bool ShowArrowButton { get; set; } = true;
        public bool IsPopupOpen { get; private set; }
        public event EventHandler ArrowButtonClick;
        public event CancelEventHandler ShowDropDownControl;

        /// <summary>Shows the drop-down: a DXPopupMenu, a ContextMenuStrip, or anything with ShowPopup(Point).</summary>
        public void ShowDropDown()
        {
            var c = new CancelEventArgs();
            ShowDropDownControl?.Invoke(this, c);
            if (c.Cancel) return;
            var pt = new Point(0, Height);
            switch (DropDownControl)
            {
                case DXPopupMenu m: m.ShowPopup(this, pt); break;
                case ContextMenuStrip s: s.Show(this, pt); break;
                case null: break;
                default:
                    var mi = DropDownControl.GetType().GetMethod("ShowPopup", new[] { typeof(Point) });
                    mi?.Invoke(DropDownControl, new object[] { PointToScreen(pt) });
                    break;
            }
        }
        public void HideDropDown() { IsPopupOpen = false; }
        protected override void OnClick(EventArgs e)
        {
            if (ActAsDropDown || DropDownArrowStyle == DropDownArrowStyle.Show)
            {
                if (ActAsDropDown) ShowDropDown();
                ArrowButtonClick?.Invoke(this, EventArgs.Empty);
                if (ActAsDropDown) return;
            }
            base.OnClick(e);
        }
        protected override void OnPaint(PaintEventArgs pevent)
        {
            base.OnPaint(pevent);
            if (DropDownArrowStyle == DropDownArrowStyle.Hide || !ShowArrowButton) return;
            int x = Width - 12, y = Height / 2 - 1;
            using (var b = new SolidBrush(Enabled ? ForeColor : SystemColors.GrayText))
                pevent.Graphics.FillPolygon(b, new[] { new Point(x, y), new Point(x + 7, y), new Point(x + 3, y + 4) });
        }
    }

    /// <summary>A check box (or radio button when CheckStyle is a radio style) editor.</summary>
    public class CheckEdit : BaseEdit
    {
        private bool _hot;

        public CheckEdit()
        {
            base.EditValue = false;
            Size = new Size(75, 19);
            SetStyle(ControlStyles.Selectable | ControlStyles.StandardClick, true);
        }
        protected override void CreateRepositoryItem() { fProperties = new RepositoryItemCheckEdit(); }
        public new RepositoryItemCheckEdit Properties => (RepositoryItemCheckEdit)base.Properties;
        public override string EditorTypeName => "CheckEdit";

        public event EventHandler CheckedChanged { add { Properties.CheckedChanged += value; } remove { Properties.CheckedChanged -= value; } }
        public event EventHandler CheckStateChanged { add { Properties.CheckStateChanged += value; } remove { Properties.CheckStateChanged -= value; } }
        public event ItemCheckingEventHandler QueryCheckStateByValue;

        private bool IsRadio => Properties.CheckStyle == CheckStyles.Radio || Properties.CheckStyle == CheckStyles.Radio31 || Properties.RadioGroupIndex >= 0 && Properties.CheckStyle != CheckStyles.Standard;

        [Bindable(true)]
        public bool Checked
        {
            get { return CheckState == CheckState.Checked; }
            set { CheckState = value ? CheckState.Checked : CheckState.Unchecked; }
        }
        public CheckState CheckState
        {
            get
            {
                var v = EditValue;
                if (v == null || v is DBNull) return Properties.NullStyle == StyleIndeterminate.Unchecked ? CheckState.Unchecked : CheckState.Indeterminate;
                if (Properties.ValueChecked != null && Equals(v, Properties.ValueChecked)) return CheckState.Checked;
                if (Properties.ValueUnchecked != null && Equals(v, Properties.ValueUnchecked)) return CheckState.Unchecked;
                if (Properties.ValueGrayed != null && Equals(v, Properties.ValueGrayed)) return CheckState.Indeterminate;
                if (v is bool b) return b ? CheckState.Checked : CheckState.Unchecked;
                if (v is CheckState cs) return cs;
                try { return Convert.ToBoolean(v) ? CheckState.Checked : CheckState.Unchecked; } catch (Exception) { return CheckState.Unchecked; }
            }
            set
            {
                object v = value == CheckState.Checked ? (Properties.ValueChecked ?? true)
                    : value == CheckState.Unchecked ? (Properties.ValueUnchecked ?? false)
                    : Properties.ValueGrayed;
                EditValue = v;
            }
        }

        public override string Text { get { return Properties.Caption; } set { Properties.Caption = value; } }

        protected override void OnEditValueChanged()
        {
            base.OnEditValueChanged();
            if (Checked && Properties.RadioGroupIndex >= 0 && Parent != null)
            {
                foreach (Control c in Parent.Controls)
                    if (c != this && c is CheckEdit other && other.Properties.RadioGroupIndex == Properties.RadioGroupIndex && other.Checked)
                        other.Checked = false;
            }
            Properties.RaiseCheckedChanged(this);
            Properties.RaiseCheckStateChanged(this);
        }

        /// <summary>Moves to the next check state as a click does.</summary>
        public void Toggle()
        {
            if (Properties.ReadOnly) return;
            if (Properties.RadioGroupIndex >= 0 && Checked) return;
            CheckState next;
            if (Properties.AllowGrayed)
                next = CheckState == CheckState.Unchecked ? CheckState.Checked : CheckState == CheckState.Checked ? CheckState.Indeterminate : CheckState.Unchecked;
            else next = Checked ? CheckState.Unchecked : CheckState.Checked;
            object v = next == CheckState.Checked ? (Properties.ValueChecked ?? true) : next == CheckState.Unchecked ? (Properties.ValueUnchecked ?? false) : Properties.ValueGrayed;
            SetEditValue(v, true);
        }

        protected override void OnClick(EventArgs e) { base.OnClick(e); if (Enabled) Toggle(); }
        protected override void OnKeyDown(KeyEventArgs e) { base.OnKeyDown(e); if (!e.Handled && e.KeyCode == Keys.Space) { Toggle(); e.Handled = true; } }
        protected override void OnMouseEnter(EventArgs e) { base.OnMouseEnter(e); _hot = true; Invalidate(); }
        protected override void OnMouseLeave(EventArgs e) { base.OnMouseLeave(e); _hot = false; Invalidate(); }
        protected override void OnGotFocus(EventArgs e) { base.OnGotFocus(e); Invalidate(); }
        protected override void OnLostFocus(EventArgs e) { base.OnLostFocus(e); Invalidate(); }
        protected override void OnPropertiesChanged() { base.OnPropertiesChanged(); if (Properties.AutoWidth) Width = GetPreferredSize(Size.Empty).Width; }

        public override Size GetPreferredSize(Size proposedSize)
        {
            var t = TextRenderer.MeasureText(Properties.Caption ?? string.Empty, Font);
            return new Size(t.Width + 22, Math.Max(t.Height, 16) + 3);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            var glyph = new Rectangle(2, (Height - 13) / 2, 13, 13);
            bool rightGlyph = Properties.GlyphAlignment == HorzAlignment.Far;
            if (rightGlyph) glyph.X = Width - 15;
            if (Properties.CheckStyle == CheckStyles.Radio || Properties.CheckStyle == CheckStyles.Radio31 || (Properties.RadioGroupIndex >= 0 && Properties.CheckStyle == CheckStyles.Default))
                ControlPaint.DrawRadioButton(e.Graphics, glyph, (Checked ? ButtonState.Checked : ButtonState.Normal) | (Enabled && !Properties.ReadOnly ? 0 : ButtonState.Inactive) | ButtonState.Flat);
            else
            {
                var st = CheckState == CheckState.Checked ? ButtonState.Checked : ButtonState.Normal;
                if (!Enabled || Properties.ReadOnly) st |= ButtonState.Inactive;
                if (CheckState == CheckState.Indeterminate) ControlPaint.DrawMixedCheckBox(e.Graphics, glyph, ButtonState.Checked | ButtonState.Flat);
                else ControlPaint.DrawCheckBox(e.Graphics, glyph, st | ButtonState.Flat);
            }
            var textRect = rightGlyph ? new Rectangle(0, 0, Width - 18, Height) : new Rectangle(18, 0, Width - 18, Height);
            var color = Enabled ? (Properties.Appearance.Options.UseForeColor ? Properties.Appearance.ForeColor : ForeColor) : SystemColors.GrayText;
            if (_hot && Enabled && color.IsEmpty) color = ForeColor;
            var caption = Properties.Caption ?? string.Empty;
            if (Properties.AllowHtmlDraw == DefaultBoolean.True) caption = System.Text.RegularExpressions.Regex.Replace(caption, "<[^>]*>", string.Empty);
            var flags = TextFormatFlags.VerticalCenter | TextFormatFlags.Left | (Properties.Appearance.TextOptions.WordWrap == WordWrap.Wrap ? TextFormatFlags.WordBreak : TextFormatFlags.EndEllipsis);
            TextRenderer.DrawText(e.Graphics, caption, Font, textRect, color, flags);
            if (Focused && ShowFocusCues) ControlPaint.DrawFocusRectangle(e.Graphics, textRect);
        }
    }

    /// <summary>A group of radio buttons; the edit value is the chosen item's value.</summary>
    public class RadioGroup : BaseEdit
    {
        private int _lastIndex = -1;
        public RadioGroup()
        {
            Properties.Items.CollectionChanged += (s, e) => { Invalidate(); };
            Size = new Size(100, 96);
        }
        protected override void CreateRepositoryItem() { fProperties = new RepositoryItemRadioGroup(); }
        public new RepositoryItemRadioGroup Properties => (RepositoryItemRadioGroup)base.Properties;
        public override string EditorTypeName => "RadioGroup";
        public event EventHandler SelectedIndexChanged { add { Properties.SelectedIndexChanged += value; } remove { Properties.SelectedIndexChanged -= value; } }

        public int SelectedIndex
        {
            get { return Properties.Items.GetItemIndexByValue(EditValue); }
            set { EditValue = value >= 0 && value < Properties.Items.Count ? Properties.Items[value].Value : null; }
        }

        protected override void OnEditValueChanged()
        {
            base.OnEditValueChanged();
            var i = SelectedIndex;
            if (i != _lastIndex) { _lastIndex = i; Properties.RaiseSelectedIndexChanged(this); }
        }

        private Rectangle ItemBounds(int index)
        {
            int visible = Properties.Items.Count;
            if (visible == 0) return Rectangle.Empty;
            int cols = Properties.Columns > 0 ? Properties.Columns : (Properties.ItemsLayout == RadioGroupItemsLayout.Flow ? visible : 1);
            if (Properties.ItemsLayout == RadioGroupItemsLayout.Column && Properties.Columns <= 0) cols = 1;
            int rows = (visible + cols - 1) / cols;
            int w = Math.Max(1, (Width - 4) / cols), h = Math.Max(1, (Height - 4) / Math.Max(1, rows));
            h = Math.Min(h, Math.Max(20, Font.Height + 6));
            int col = index % cols, row = index / cols;
            return new Rectangle(2 + col * w, 2 + row * h, w, h);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            for (int i = 0; i < Properties.Items.Count; i++)
            {
                var it = Properties.Items[i];
                if (!it.Visible) continue;
                var r = ItemBounds(i);
                var glyph = new Rectangle(r.X + 2, r.Y + (r.Height - 13) / 2, 13, 13);
                var enabled = Enabled && it.Enabled && !Properties.ReadOnly;
                ControlPaint.DrawRadioButton(e.Graphics, glyph, (i == SelectedIndex ? ButtonState.Checked : ButtonState.Normal) | (enabled ? 0 : ButtonState.Inactive) | ButtonState.Flat);
                var tr = new Rectangle(r.X + 18, r.Y, r.Width - 18, r.Height);
                TextRenderer.DrawText(e.Graphics, it.Description ?? string.Empty, Font, tr, enabled ? ForeColor : SystemColors.GrayText, TextFormatFlags.VerticalCenter | TextFormatFlags.Left | TextFormatFlags.EndEllipsis);
                if (Focused && i == SelectedIndex && ShowFocusCues) ControlPaint.DrawFocusRectangle(e.Graphics, tr);
            }
            if (Properties.BorderStyle != BorderStyles.NoBorder) ControlPaint.DrawBorder(e.Graphics, ClientRectangle, SystemColors.ControlDark, ButtonBorderStyle.Solid);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (Properties.ReadOnly) return;
            for (int i = 0; i < Properties.Items.Count; i++)
                if (Properties.Items[i].Enabled && Properties.Items[i].Visible && ItemBounds(i).Contains(e.Location)) { SetEditValue(Properties.Items[i].Value, true); break; }
        }
        protected override bool IsInputKey(Keys keyData) { return keyData == Keys.Up || keyData == Keys.Down || keyData == Keys.Left || keyData == Keys.Right || base.IsInputKey(keyData); }
        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (e.Handled || Properties.ReadOnly || Properties.Items.Count == 0) return;
            int i = SelectedIndex;
            if (e.KeyCode == Keys.Down || e.KeyCode == Keys.Right) i = Math.Min(Properties.Items.Count - 1, i + 1);
            else if (e.KeyCode == Keys.Up || e.KeyCode == Keys.Left) i = Math.Max(0, i - 1);
            else return;
            SetEditValue(Properties.Items[i].Value, true);
            e.Handled = true;
        }
        protected override void OnGotFocus(EventArgs e) { base.OnGotFocus(e); Invalidate(); }
        protected override void OnLostFocus(EventArgs e) { base.OnLostFocus(e); Invalidate(); }
    }

    /// <summary>An on/off switch.</summary>
    public class ToggleSwitch : BaseEdit
    {
        public ToggleSwitch() { base.EditValue = false; Size = new Size(95, 24); }
        protected override void CreateRepositoryItem() { fProperties = new RepositoryItemToggleSwitch(); }
        public new RepositoryItemToggleSwitch Properties => (RepositoryItemToggleSwitch)base.Properties;
        public override string EditorTypeName => "ToggleSwitch";
        public event EventHandler Toggled { add { Properties.Toggled += value; } remove { Properties.Toggled -= value; } }
        public bool IsOn
        {
            get { return EditValue is bool b ? b : Properties.ValueOn != null && Equals(EditValue, Properties.ValueOn); }
            set { EditValue = value ? (Properties.ValueOn ?? true) : (Properties.ValueOff ?? false); }
        }
        public void Toggle() { if (!Properties.ReadOnly) SetEditValue(IsOn ? (Properties.ValueOff ?? false) : (Properties.ValueOn ?? true), true); }
        protected override void OnEditValueChanged() { base.OnEditValueChanged(); Properties.RaiseToggled(this); }
        protected override void OnClick(EventArgs e) { base.OnClick(e); if (Enabled) Toggle(); }
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            var track = new Rectangle(2, (Height - 16) / 2, 34, 16);
            using (var b = new SolidBrush(IsOn ? SystemColors.Highlight : SystemColors.ControlDark)) e.Graphics.FillRectangle(b, track);
            var knob = new Rectangle(IsOn ? track.Right - 14 : track.Left + 2, track.Top + 2, 12, 12);
            e.Graphics.FillRectangle(SystemBrushes.Window, knob);
            if (Properties.ShowText)
                TextRenderer.DrawText(e.Graphics, IsOn ? Properties.OnText : Properties.OffText, Font, new Rectangle(40, 0, Width - 40, Height), Enabled ? ForeColor : SystemColors.GrayText, TextFormatFlags.VerticalCenter);
        }
    }
}

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItemCheckEdit : RepositoryItem
    {
        private string _caption = "Check";
        private CheckStyles _checkStyle;
        private int _radioGroupIndex = -1;
        public override string EditorTypeName => "CheckEdit";
        protected override BaseEdit CreateEditorInstance() { return new CheckEdit(); }
        public string Caption { get { return _caption; } set { _caption = value ?? string.Empty; OnPropertiesChanged(); } }
        public CheckStyles CheckStyle { get { return _checkStyle; } set { _checkStyle = value; OnPropertiesChanged(); } }
        public int RadioGroupIndex { get { return _radioGroupIndex; } set { _radioGroupIndex = value; OnPropertiesChanged(); } }
        public bool AllowGrayed { get; set; }
        public object ValueChecked { get; set; }
        public object ValueUnchecked { get; set; }
        public object ValueGrayed { get; set; }
        public HorzAlignment GlyphAlignment { get; set; }
        public HorzAlignment GlyphVAlignment { get; set; }
        public bool AutoWidth { get; set; }
        public StyleIndeterminate NullStyle { get; set; }
        public bool FullFocusRect { get; set; }
        public Image PictureChecked { get; set; }
        public Image PictureUnchecked { get; set; }
        public Image PictureGrayed { get; set; }
        public ImageOptions ImageOptions { get; } = new ImageOptions();
        public CheckBoxOptions CheckBoxOptions { get; } = new CheckBoxOptions();
        public event EventHandler CheckedChanged;
        public event EventHandler CheckStateChanged;
        public event EventHandler QueryCheckStateByValue;
        public event EventHandler QueryValueByCheckState;
        internal void RaiseCheckedChanged(object sender) { CheckedChanged?.Invoke(sender, EventArgs.Empty); }
        internal void RaiseCheckStateChanged(object sender) { CheckStateChanged?.Invoke(sender, EventArgs.Empty); }
        public override string GetDisplayText(Utils.FormatInfo format, object editValue)
        {
            if (editValue is bool b) return b ? "Checked" : "Unchecked";
            return base.GetDisplayText(format, editValue);
        }
        public override void Assign(RepositoryItem item)
        {
            base.Assign(item);
            if (item is RepositoryItemCheckEdit c)
            {
                _caption = c._caption; _checkStyle = c._checkStyle; _radioGroupIndex = c._radioGroupIndex; AllowGrayed = c.AllowGrayed;
                ValueChecked = c.ValueChecked; ValueUnchecked = c.ValueUnchecked; ValueGrayed = c.ValueGrayed; GlyphAlignment = c.GlyphAlignment;
                NullStyle = c.NullStyle; CheckedChanged += c.CheckedChanged; CheckStateChanged += c.CheckStateChanged;
            }
        }
    }
    public class BaseRepositoryItemCheckEdit : RepositoryItemCheckEdit { }
    public class CheckBoxOptions
    {
        public CheckBoxStyle Style { get; set; }
        public Color SvgColorChecked { get; set; }
        public Color SvgColorUnchecked { get; set; }
        public Color SvgColorGrayed { get; set; }
        public Size SvgImageSize { get; set; }
    }

    public class RepositoryItemRadioGroup : RepositoryItem
    {
        public RepositoryItemRadioGroup() { Items.CollectionChanged += (s, e) => OnPropertiesChanged(); }
        public override string EditorTypeName => "RadioGroup";
        protected override BaseEdit CreateEditorInstance() { return new RadioGroup(); }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public RadioGroupItemCollection Items { get; } = new RadioGroupItemCollection();
        public int Columns { get; set; }
        public RadioGroupItemsLayout ItemsLayout { get; set; }
        public RadioItemHorzAlignment ItemHorzAlignment { get; set; }
        public int ColumnIndent { get; set; }
        public bool EnableFocusRect { get; set; }
        public CheckStyles GlyphStyle { get; set; }
        public event EventHandler SelectedIndexChanged;
        internal void RaiseSelectedIndexChanged(object sender) { SelectedIndexChanged?.Invoke(sender, EventArgs.Empty); }
        public override string GetDisplayText(Utils.FormatInfo format, object editValue)
        {
            var i = Items.GetItemByValue(editValue);
            return i != null ? i.Description : base.GetDisplayText(format, editValue);
        }
        public override void Assign(RepositoryItem item)
        {
            base.Assign(item);
            if (item is RepositoryItemRadioGroup r) { Items.Assign(r.Items); Columns = r.Columns; ItemsLayout = r.ItemsLayout; SelectedIndexChanged += r.SelectedIndexChanged; }
        }
    }

    public class RepositoryItemToggleSwitch : RepositoryItemCheckEdit
    {
        public override string EditorTypeName => "ToggleSwitch";
        protected override BaseEdit CreateEditorInstance() { return new ToggleSwitch(); }
        public string OnText { get; set; } = "On";
        public string OffText { get; set; } = "Off";
        public bool ShowText { get; set; } = true;
        public object ValueOn { get; set; }
        public object ValueOff { get; set; }
        public event EventHandler Toggled;
        internal void RaiseToggled(object sender) { Toggled?.Invoke(sender, EventArgs.Empty); }
    }
}
