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

    /// <summary>Base of the push buttons: a styled control that acts as a button.</summary>
    public class BaseButton : BaseStyleControl, IButtonControl
    {
        private bool _hot, _pressed, _isDefault;
        public BaseButton()
        {
            SetStyle(ControlStyles.Selectable | ControlStyles.StandardClick | ControlStyles.UserPaint, true);
            SetStyle(ControlStyles.StandardDoubleClick, false);
            ImageOptions.Changed += (s, e) => Invalidate();
            Size = new Size(75, 23);
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public SimpleButtonImageOptions ImageOptions { get; } = new SimpleButtonImageOptions();
        public AppearanceObject AppearanceHovered { get; } = new AppearanceObject();
        public AppearanceObject AppearancePressed { get; } = new AppearanceObject();
        public AppearanceObject AppearanceDisabled { get; } = new AppearanceObject();
        public DialogResult DialogResult { get; set; }
        public PaintStyles PaintStyle { get; set; }
        public BorderStyles ButtonStyle { get; set; }
        public bool AllowFocus { get { return GetStyle(ControlStyles.Selectable); } set { SetStyle(ControlStyles.Selectable, value); TabStop = value; } }
        public bool ShowFocusRectangle { get; set; } = true;
        public bool AutoWidthInLayoutControl { get; set; }
        public DefaultBoolean AllowHtmlDraw { get; set; }
        /// <summary>
        /// AllowGlyphSkinning is only stored in this stub, and the image is always drawn in its own
        /// colours. DevExpress, when it is True, instead paints the glyph in the foreground colour
        /// of the button's skin.
        /// </summary>
        public DefaultBoolean AllowGlyphSkinning { get; set; }
        public bool UseVisualStyleBackColor { get; set; } = true;
        public Image Image { get { return ImageOptions.Image; } set { ImageOptions.Image = value; } }
        public ImageLocation ImageLocation { get { return ImageOptions.Location; } set { ImageOptions.Location = value; } }
        public object ImageList { get { return ImageOptions.Images; } set { ImageOptions.Images = value; } }
        public int ImageIndex { get { return ImageOptions.ImageIndex; } set { ImageOptions.ImageIndex = value; } }
        public ContentAlignment TextAlign { get; set; } = ContentAlignment.MiddleCenter;
        public bool IsDefault => _isDefault;

        public void NotifyDefault(bool value) { _isDefault = value; Invalidate(); }
        public void PerformClick() { if (CanSelect || Enabled) OnClick(EventArgs.Empty); }
        protected override void OnClick(EventArgs e)
        {
            var form = FindForm();
            if (form != null && DialogResult != DialogResult.None) form.DialogResult = DialogResult;
            base.OnClick(e);
        }
        protected override void OnMouseEnter(EventArgs e) { _hot = true; Invalidate(); base.OnMouseEnter(e); }
        protected override void OnMouseLeave(EventArgs e) { _hot = false; _pressed = false; Invalidate(); base.OnMouseLeave(e); }
        protected override void OnMouseDown(MouseEventArgs e) { if (e.Button == MouseButtons.Left) { _pressed = true; if (AllowFocus) Focus(); Invalidate(); } base.OnMouseDown(e); }
        protected override void OnMouseUp(MouseEventArgs e) { _pressed = false; Invalidate(); base.OnMouseUp(e); }
        protected override void OnGotFocus(EventArgs e) { base.OnGotFocus(e); Invalidate(); }
        protected override void OnLostFocus(EventArgs e) { base.OnLostFocus(e); Invalidate(); }
        protected override void OnEnabledChanged(EventArgs e) { base.OnEnabledChanged(e); Invalidate(); }
        protected override void OnTextChanged(EventArgs e) { base.OnTextChanged(e); Invalidate(); }
        protected override void OnKeyUp(KeyEventArgs e)
        {
            base.OnKeyUp(e);
            if (!e.Handled && (e.KeyCode == Keys.Space || e.KeyCode == Keys.Enter)) { PerformClick(); e.Handled = true; }
        }
        protected override bool ProcessMnemonic(char charCode)
        {
            if (Enabled && Visible && IsMnemonic(charCode, Text)) { PerformClick(); return true; }
            return base.ProcessMnemonic(charCode);
        }
        public override Size GetPreferredSize(Size proposedSize)
        {
            var t = TextRenderer.MeasureText(Text ?? string.Empty, Font);
            var img = ImageOptions.GetImage();
            var w = t.Width + 20 + (img != null ? img.Width + 4 : 0);
            return new Size(Math.Max(w, 23), Math.Max(Math.Max(t.Height, img?.Height ?? 0) + 10, 23));
        }
        public virtual Size CalcBestSize() { return GetPreferredSize(Size.Empty); }

        /// <summary>
        /// This stub paints with WinForms system colours and ButtonRenderer states, not DevExpress
        /// skins. It shows hot, pressed, default and disabled looks, and uses an appearance's back
        /// colour only where its UseBackColor option is set.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            var state = !Enabled ? System.Windows.Forms.VisualStyles.PushButtonState.Disabled
                : _pressed ? System.Windows.Forms.VisualStyles.PushButtonState.Pressed
                : _hot ? System.Windows.Forms.VisualStyles.PushButtonState.Hot
                : _isDefault ? System.Windows.Forms.VisualStyles.PushButtonState.Default : System.Windows.Forms.VisualStyles.PushButtonState.Normal;
            var a = !Enabled && AppearanceDisabled.Options.UseBackColor ? AppearanceDisabled : _pressed && AppearancePressed.Options.UseBackColor ? AppearancePressed : _hot && AppearanceHovered.Options.UseBackColor ? AppearanceHovered : Appearance;
            if (ButtonStyle == BorderStyles.NoBorder || PaintStyle == PaintStyles.Light && !_hot && !_pressed)
            {
                using (var b = new SolidBrush(a.Options.UseBackColor && !a.BackColor.IsEmpty ? a.BackColor : Parent?.BackColor ?? SystemColors.Control)) e.Graphics.FillRectangle(b, ClientRectangle);
            }
            else if (a.Options.UseBackColor && !a.BackColor.IsEmpty)
            {
                using (var b = new SolidBrush(a.BackColor)) e.Graphics.FillRectangle(b, ClientRectangle);
                ControlPaint.DrawBorder(e.Graphics, ClientRectangle, _pressed ? SystemColors.ControlDarkDark : SystemColors.ControlDark, ButtonBorderStyle.Solid);
            }
            else ButtonRenderer.DrawButton(e.Graphics, ClientRectangle, state);

            var r = ClientRectangle; r.Inflate(-4, -2);
            var img = ImageOptions.GetImage();
            var fore = !Enabled ? SystemColors.GrayText : (_hot && AppearanceHovered.Options.UseForeColor ? AppearanceHovered.ForeColor : a.Options.UseForeColor && !a.ForeColor.IsEmpty ? a.ForeColor : ForeColor);
            var text = Text ?? string.Empty;
            // With AllowHtmlDraw True, this stub removes every tag and draws the rest as plain
            // text. DevExpress instead renders supported tags, such as bold or colour, as
            // formatting.
            if (AllowHtmlDraw == DefaultBoolean.True) text = System.Text.RegularExpressions.Regex.Replace(text, "<[^>]*>", string.Empty);
            var ts = TextRenderer.MeasureText(text, Font);
            if (img != null)
            {
                bool top = ImageOptions.Location == ImageLocation.TopCenter;
                bool right = ImageOptions.Location == ImageLocation.MiddleRight;
                bool center = ImageOptions.Location == ImageLocation.MiddleCenter || text.Length == 0;
                int total = center ? img.Width : img.Width + 4 + ts.Width;
                int x = top ? r.Left + (r.Width - img.Width) / 2 : r.Left + (r.Width - total) / 2;
                int y = top ? r.Top + 2 : r.Top + (r.Height - img.Height) / 2;
                if (right) x = r.Left + (r.Width - total) / 2 + ts.Width + 4;
                if (Enabled) e.Graphics.DrawImage(img, x, y, img.Width, img.Height); else ControlPaint.DrawImageDisabled(e.Graphics, img, x, y, BackColor);
                if (!center && text.Length > 0)
                {
                    var tr = top ? new Rectangle(r.Left, y + img.Height + 2, r.Width, r.Bottom - y - img.Height - 2)
                        : right ? new Rectangle(r.Left + (r.Width - total) / 2, r.Top, ts.Width + 2, r.Height)
                        : new Rectangle(x + img.Width + 4, r.Top, ts.Width + 2, r.Height);
                    TextRenderer.DrawText(e.Graphics, text, Font, tr, fore, TextFormatFlags.VerticalCenter | TextFormatFlags.HorizontalCenter);
                }
            }
            else
            {
                var flags = TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis;
                var h = Appearance.TextOptions.HAlignment;
                flags |= h == DevExpress.Utils.HorzAlignment.Near ? TextFormatFlags.Left : h == DevExpress.Utils.HorzAlignment.Far ? TextFormatFlags.Right : TextFormatFlags.HorizontalCenter;
                if (Appearance.TextOptions.WordWrap == WordWrap.Wrap) flags |= TextFormatFlags.WordBreak;
                TextRenderer.DrawText(e.Graphics, text, Font, r, fore, flags);
            }
            if (Focused && ShowFocusRectangle && ShowFocusCues) { var fr = ClientRectangle; fr.Inflate(-3, -3); ControlPaint.DrawFocusRectangle(e.Graphics, fr); }
        }
    }

    /// <summary>A push button.</summary>
    public class SimpleButton : BaseButton
    {
        public SimpleButton() { }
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
        /// <summary>
        /// In this stub, HideDropDown only clears IsPopupOpen and closes no menu or control.
        /// ShowDropDown never sets IsPopupOpen, so it stays false. DevExpress hides the open
        /// drop-down, and its IsPopupOpen reports whether the drop-down is shown.
        /// </summary>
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
        /// <summary>
        /// This stub never raises the event, and CheckState is worked out from the edit value
        /// alone. DevExpress raises QueryCheckStateByValue so a handler can pick the check state
        /// for a value.
        /// </summary>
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
            // As on the button, with AllowHtmlDraw True the caption loses its tags and is drawn
            // plain. DevExpress would render those tags as text formatting.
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
    public class BaseRepositoryItemCheckEdit : RepositoryItem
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
        /// <summary>
        /// Neither this event nor QueryValueByCheckState is ever raised in this stub. In DevExpress
        /// they let handlers map between edit values and check states.
        /// </summary>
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
            if (item is BaseRepositoryItemCheckEdit c)
            {
                _caption = c._caption; _checkStyle = c._checkStyle; _radioGroupIndex = c._radioGroupIndex; AllowGrayed = c.AllowGrayed;
                ValueChecked = c.ValueChecked; ValueUnchecked = c.ValueUnchecked; ValueGrayed = c.ValueGrayed; GlyphAlignment = c.GlyphAlignment;
                NullStyle = c.NullStyle; CheckedChanged += c.CheckedChanged; CheckStateChanged += c.CheckStateChanged;
            }
        }
    }
    public class RepositoryItemCheckEdit : BaseRepositoryItemCheckEdit { }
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
