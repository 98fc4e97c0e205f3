// Stand-in for the DevExpress library (DevExpress.XtraEditors text editors), written from the callers.
// A TextEdit hosts a TextBox (TextBoxMaskBox); ButtonEdit adds buttons; popup editors open a drop-down.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Mask;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    /// <summary>The text box inside a TextEdit.</summary>
    [ToolboxItem(false)]
    public class TextBoxMaskBox : TextBox
    {
        public TextBoxMaskBox() { BorderStyle = System.Windows.Forms.BorderStyle.None; }
        public TextBoxMaskBox(BaseEdit owner) : this() { OwnerEdit = owner; }
        public BaseEdit OwnerEdit { get; internal set; }
        public string MaskBoxText { get { return Text; } set { Text = value; } }
        public int MaskBoxSelectionStart { get { return SelectionStart; } set { SelectionStart = value; } }
        public int MaskBoxSelectionLength { get { return SelectionLength; } set { SelectionLength = value; } }
        public object EditValue { get { return OwnerEdit?.EditValue; } set { if (OwnerEdit != null) OwnerEdit.EditValue = value; } }
    }

    /// <summary>A single-line text editor.</summary>
    public class TextEdit : BaseEdit
    {
        private readonly TextBoxMaskBox _box;
        private readonly Label _prompt;
        private bool _syncing;

        /// <summary>Shows NullValuePrompt in place of the text box while the editor is empty and not focused.</summary>
        private void UpdatePrompt()
        {
            if (_prompt == null) return;
            var p = Properties.NullValuePrompt;
            var empty = EditValue == null || EditValue is DBNull || (Properties.NullValuePromptShowForEmptyValue && _box.TextLength == 0);
            var show = !string.IsNullOrEmpty(p) && empty && _box.TextLength == 0 && (!_box.Focused || Properties.ShowNullValuePromptWhenFocused) && !(this is MemoEdit && _box.Focused);
            _prompt.Text = p;
            _prompt.Font = _box.Font;
            _prompt.BackColor = _box.BackColor;
            if (show) { _prompt.Visible = true; _prompt.BringToFront(); }
            else _prompt.Visible = false;
        }

        public TextEdit()
        {
            _box = CreateMaskBoxInstance() ?? new TextBoxMaskBox();
            _box.OwnerEdit = this;
            _box.Dock = DockStyle.Fill;
            _prompt = new Label { Dock = DockStyle.Fill, ForeColor = SystemColors.GrayText, Visible = false, AutoSize = false, TextAlign = ContentAlignment.MiddleLeft, Padding = Padding.Empty, Margin = Padding.Empty };
            _prompt.Click += (s, e) => { _box.Focus(); };
            Controls.Add(_prompt);
            Controls.Add(_box);
            _box.GotFocus += (s, e) => UpdatePrompt();
            _box.LostFocus += (s, e) => UpdatePrompt();
            _box.TextChanged += (s, e) => OnBoxTextChanged();
            _box.KeyPress += (s, e) => OnBoxKeyPress(e);
            ForwardInput(_box);
            Padding = new Padding(3);

            Size = new Size(100, 20);
            Properties.Mask.Changed += (s, e) => UpdateDisplay();
        }

        protected override void CreateRepositoryItem() { fProperties = new RepositoryItemTextEdit(); }
        public new RepositoryItemTextEdit Properties => (RepositoryItemTextEdit)base.Properties;
        public override string EditorTypeName => "TextEdit";

        /// <summary>Makes the text box that takes the typing.</summary>
        protected virtual TextBoxMaskBox CreateMaskBoxInstance() { return new TextBoxMaskBox(this); }

        /// <summary>The text box that takes the typing.</summary>
        public TextBoxMaskBox MaskBox => _box;

        public override string Text
        {
            get { return _box.Text; }
            set { EditValue = value; }
        }

        private void OnBoxKeyPress(KeyPressEventArgs e)
        {
            // Only a RegEx mask limits typing here: a key that breaks the partial match is
            // rejected. Numeric, DateTime and Simple masks accept any character while typing,
            // unlike DevExpress, which enforces every mask type as text is typed.
            if (char.IsControl(e.KeyChar) || Properties.Mask.MaskType != MaskType.RegEx) return;
            var text = _box.Text.Remove(_box.SelectionStart, _box.SelectionLength).Insert(_box.SelectionStart, e.KeyChar.ToString());
            if (!Properties.Mask.IsPartialMatch(text)) e.Handled = true;
        }

        private void OnBoxTextChanged()
        {
            if (_syncing) return;
            var text = _box.Text;
            object value = ParseText(text);
            value = Properties.RaiseParseEditValue(this, value);
            if (!SetEditValue(value, true))
            {
                _syncing = true;
                try { _box.Text = Properties.GetDisplayText(EditValue); } finally { _syncing = false; }
            }
        }

        /// <summary>Turns typed text into the edit value.</summary>
        protected virtual object ParseText(string text)
        {
            if (Properties.Mask.MaskType == MaskType.Numeric && decimal.TryParse(text, NumberStyles.Any, CultureInfo.CurrentCulture, out var d)) return d;
            if ((Properties.Mask.MaskType == MaskType.DateTime || Properties.Mask.MaskType == MaskType.DateTimeAdvancingCaret) && DateTime.TryParse(text, out var dt)) return dt;
            return text;
        }

        /// <summary>The text shown for the value while editing or not.</summary>
        protected virtual string GetEditText(object value)
        {
            if (Focused || _box.Focused)
            {
                if (!Properties.EditFormat.IsEmpty) return Properties.EditFormat.GetDisplayText(value);
                return value == null || value is DBNull ? string.Empty : value is string s ? s : Properties.GetDisplayText(value);
            }
            if (Properties.Mask.UseMaskAsDisplayFormat && !string.IsNullOrEmpty(Properties.Mask.EditMask) && value is IFormattable f
                && Properties.Mask.MaskType != MaskType.RegEx && Properties.Mask.MaskType != MaskType.Regular)
            {
                try { return f.ToString(Properties.Mask.EditMask, CultureInfo.CurrentCulture); } catch (FormatException) { }
            }
            return Properties.GetDisplayText(value);
        }

        protected override void UpdateDisplay()
        {
            if (_box == null) return;
            var p = Properties;
            _box.ReadOnly = p.ReadOnly || p.TextEditStyle != TextEditStyles.Standard;
            // A MaxLength of 0 caps the text at 32767 characters in this stub. In DevExpress, 0
            // sets no limit.
            _box.MaxLength = p.MaxLength > 0 ? p.MaxLength : 32767;
            _box.UseSystemPasswordChar = p.UseSystemPasswordChar;
            _box.PasswordChar = p.PasswordChar;
            _box.CharacterCasing = p.CharacterCasing;
            _box.Visible = p.TextEditStyle != TextEditStyles.HideTextEditor || ShowTextWhenHidden;
            _box.TextAlign = p.Appearance.TextOptions.HAlignment == HorzAlignment.Far ? HorizontalAlignment.Right
                : p.Appearance.TextOptions.HAlignment == HorzAlignment.Center ? HorizontalAlignment.Center : HorizontalAlignment.Left;
            if (p.Appearance.Options.UseFont) _box.Font = p.Appearance.Font;
            var back = !Enabled ? SystemColors.Control
                : p.ReadOnly && p.UseReadOnlyAppearance && p.AppearanceReadOnly.Options.UseBackColor ? p.AppearanceReadOnly.BackColor
                : p.Appearance.Options.UseBackColor ? p.Appearance.BackColor : SystemColors.Window;
            // A WinForms text box cannot be see-through: a transparent edit shows its container's colour.
            _box.BackColor = back.A < 255 ? (Parent?.BackColor ?? SystemColors.Control) : back;
            SetBackColorCore(back);
            _box.ForeColor = p.Appearance.Options.UseForeColor ? p.Appearance.ForeColor : SystemColors.WindowText;
            var text = GetEditText(EditValue);
            if (_box.Text != text)
            {
                _syncing = true;
                try { _box.Text = text; } finally { _syncing = false; }
            }
            UpdatePrompt();
            Invalidate();
        }
        protected virtual bool ShowTextWhenHidden => true;

        protected override void OnGotFocus(EventArgs e) { base.OnGotFocus(e); if (!_box.Focused) _box.Focus(); }
        protected override void OnEnter(EventArgs e) { base.OnEnter(e); UpdateDisplay(); }
        protected override void OnLeave(EventArgs e)
        {
            base.OnLeave(e);
            FlushPendingEditActions();
            if (Properties.Mask.MaskType == MaskType.RegEx && !Properties.Mask.IsMatch(_box.Text))
            {
                var args = new InvalidValueExceptionEventArgs("Invalid value", null, _box.Text);
                Properties.RaiseInvalidValue(this, args);
            }
            UpdateDisplay();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // Every style except NoBorder is drawn as one flat solid line, not the skinned border
            // that DevExpress draws.
            var border = Properties.BorderStyle;
            if (border != BorderStyles.NoBorder)
                ControlPaint.DrawBorder(e.Graphics, ClientRectangle, SystemColors.ControlDark, ButtonBorderStyle.Solid);
        }
        protected override void OnPaintBackground(PaintEventArgs e)
        {
            base.OnPaintBackground(e);
            if (!_box.Visible || (_box.TextLength == 0 && !string.IsNullOrEmpty(Properties.NullValuePrompt) && !_box.Focused)) { }
        }

        public int SelectionStart { get { return _box.SelectionStart; } set { _box.SelectionStart = value; } }
        protected int MaskBoxSelectionStart { get { return _box.SelectionStart; } set { _box.SelectionStart = value; } }
        protected int MaskBoxSelectionLength { get { return _box.SelectionLength; } set { _box.SelectionLength = value; } }
        public int SelectionLength { get { return _box.SelectionLength; } set { _box.SelectionLength = value; } }
        public string SelectedText { get { return _box.SelectedText; } set { _box.SelectedText = value; } }
        public int MaxLength { get { return Properties.MaxLength; } set { Properties.MaxLength = value; } }
        public bool CanUndo => _box.CanUndo;
        public override void SelectAll() { _box.SelectAll(); }
        public override void DeselectAll() { _box.DeselectAll(); }
        public void Select(int start, int length) { _box.Select(start, length); }
        public void ScrollToCaret() { _box.ScrollToCaret(); }
        public void Cut() { _box.Cut(); }
        public void Copy() { _box.Copy(); }
        public void Paste() { _box.Paste(); }
        public void Undo() { _box.Undo(); }
        public void ClearUndo() { _box.ClearUndo(); }
        public void AppendText(string text) { _box.AppendText(text); }
        public int GetLineFromCharIndex(int index) { return _box.GetLineFromCharIndex(index); }
        public int GetFirstCharIndexFromLine(int line) { return _box.GetFirstCharIndexFromLine(line); }
        public override Size GetPreferredSize(Size proposedSize)
        {
            return new Size(Math.Max(Width, 100), _box.PreferredHeight + Padding.Vertical);
        }
    }

    /// <summary>A text editor with buttons.</summary>
    public class ButtonEdit : TextEdit
    {
        private readonly List<Button> _buttons = new List<Button>();

        public ButtonEdit()
        {
            Properties.Buttons.CollectionChanged += (s, e) => RebuildButtons();
            RebuildButtons();
        }
        protected override void CreateRepositoryItem() { fProperties = new RepositoryItemButtonEdit(); }
        public new RepositoryItemButtonEdit Properties => (RepositoryItemButtonEdit)base.Properties;
        public override string EditorTypeName => "ButtonEdit";

        public event ButtonPressedEventHandler ButtonClick { add { Properties.ButtonClick += value; } remove { Properties.ButtonClick -= value; } }
        public event ButtonPressedEventHandler ButtonPressed { add { Properties.ButtonPressed += value; } remove { Properties.ButtonPressed -= value; } }

        /// <summary>Acts as if the button was clicked.</summary>
        public void PerformClick(EditorButton button)
        {
            if (button == null || !button.Enabled) return;
            Properties.RaiseButtonPressed(this, new ButtonPressedEventArgs(button));
            OnButtonClick(button);
            Properties.RaiseButtonClick(this, new ButtonPressedEventArgs(button));
        }
        protected virtual void OnButtonClick(EditorButton button) { }

        private void RebuildButtons()
        {
            foreach (var b in _buttons) { Controls.Remove(b); b.Dispose(); }
            _buttons.Clear();
            // ButtonsStyle is never read when these buttons are built, so it changes nothing in
            // this stub, unlike DevExpress.
            for (int i = Properties.Buttons.Count - 1; i >= 0; i--)
            {
                var eb = Properties.Buttons[i];
                var img = eb.ImageOptions.GetImage();
                var b = new Button
                {
                    Text = img == null ? eb.DisplayText : eb.Caption,
                    Image = img,
                    Visible = eb.Visible,
                    Enabled = eb.Enabled && Enabled,
                    Dock = eb.IsLeft ? DockStyle.Left : DockStyle.Right,
                    Width = eb.Width > 0 ? eb.Width : Math.Max(18, string.IsNullOrEmpty(eb.Caption) ? 18 : TextRenderer.MeasureText(eb.Caption, Font).Width + 10),
                    FlatStyle = FlatStyle.Flat,
                    TabStop = false,
                    Tag = eb,
                    Margin = Padding.Empty,
                };
                b.FlatAppearance.BorderSize = 0;
                b.Click += (s, e) => PerformClick((EditorButton)((Button)s).Tag);
                if (!string.IsNullOrEmpty(eb.ToolTip)) new ToolTip().SetToolTip(b, eb.ToolTip);
                _buttons.Add(b);
                Controls.Add(b);
            }
            MaskBox.BringToFront();
            PerformLayout();
        }

        protected override void UpdateDisplay()
        {
            base.UpdateDisplay();
            if (_buttons == null) return;
            foreach (var b in _buttons)
            {
                var eb = (EditorButton)b.Tag;
                b.Visible = eb.Visible; b.Enabled = eb.Enabled && Enabled && !(Properties.ReadOnly && eb.Kind != ButtonPredefines.Glyph);
            }
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (e.Handled) return;
            foreach (EditorButton b in Properties.Buttons)
                if (b.Shortcut != null && b.Shortcut.IsExist && b.Shortcut.Key == e.KeyData) { PerformClick(b); e.Handled = true; return; }
        }
    }

    /// <summary>An editor that opens a drop-down.</summary>
    public class PopupBaseEdit : ButtonEdit
    {
        private ToolStripDropDown _dropDown;

        protected override void CreateRepositoryItem() { fProperties = new RepositoryItemPopupBase(); }
        public new RepositoryItemPopupBase Properties => (RepositoryItemPopupBase)base.Properties;
        public override string EditorTypeName => "PopupBaseEdit";

        public event CancelEventHandler QueryPopUp { add { Properties.QueryPopUp += value; } remove { Properties.QueryPopUp -= value; } }
        public event EventHandler Popup { add { Properties.Popup += value; } remove { Properties.Popup -= value; } }
        public event CancelEventHandler QueryCloseUp { add { Properties.QueryCloseUp += value; } remove { Properties.QueryCloseUp -= value; } }
        public event CloseUpEventHandler CloseUp { add { Properties.CloseUp += value; } remove { Properties.CloseUp -= value; } }
        public event ClosedEventHandler Closed { add { Properties.Closed += value; } remove { Properties.Closed -= value; } }

        public bool IsPopupOpen => _dropDown != null && _dropDown.Visible;
        public Control PopupForm => _dropDown;

        /// <summary>The control shown in the drop-down; null shows nothing.</summary>
        protected virtual Control CreatePopupContent() { return null; }
        /// <summary>The value the drop-down chose, when it closes with acceptance.</summary>
        protected virtual object GetPopupValue() { return EditValue; }

        public override void ShowPopup()
        {
            if (IsPopupOpen || Properties.ReadOnly || !Enabled) return;
            var q = new CancelEventArgs();
            Properties.RaiseQueryPopUp(this, q);
            if (q.Cancel) return;
            var content = CreatePopupContent();
            if (content == null) return;
            // PopupSizeable, ShowPopupCloseButton and PopupResizeMode are not read, so this
            // drop-down has no size grip or close button. The DevExpress popup can show both.
            _dropDown = new ToolStripDropDown { AutoSize = false, Padding = Padding.Empty, Margin = Padding.Empty };
            var host = new ToolStripControlHost(content) { AutoSize = false, Margin = Padding.Empty, Padding = Padding.Empty, Size = content.Size };
            _dropDown.Items.Add(host);
            _dropDown.Size = new Size(content.Width + 2, content.Height + 2);
            _dropDown.Closed += (s, e) =>
            {
                var mode = e.CloseReason == ToolStripDropDownCloseReason.Keyboard ? PopupCloseMode.Cancel : PopupCloseMode.Normal;
                OnPopupClosed(mode);
            };
            Properties.RaisePopup(this);
            _dropDown.Show(this, new Point(0, Height));
            content.Focus();
        }

        private bool _accept;
        /// <summary>Closes the drop-down, taking the chosen value.</summary>
        protected void AcceptPopup() { _accept = true; if (_dropDown != null) CloseDropDown(ToolStripDropDownCloseReason.ItemClicked); }

        // Mono keeps a drop-down closed by Close() as the keyboard capture (keys go to it, and to a disposed one throw);
        // its internal Dismiss closes it the same way and releases the capture.
        private static readonly System.Reflection.MethodInfo MonoDismiss = Type.GetType("Mono.Runtime") == null ? null
            : typeof(ToolStrip).GetMethod("Dismiss", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic, null, new[] { typeof(ToolStripDropDownCloseReason) }, null);
        private void CloseDropDown(ToolStripDropDownCloseReason reason)
        {
            if (MonoDismiss != null) MonoDismiss.Invoke(_dropDown, new object[] { reason }); else _dropDown.Close(reason);
        }

        private void OnPopupClosed(PopupCloseMode mode)
        {
            var accept = _accept; _accept = false;
            var value = accept ? GetPopupValue() : EditValue;
            var args = new CloseUpEventArgs(value, accept, mode);
            Properties.RaiseCloseUp(this, args);
            if (args.AcceptValue && accept) SetEditValue(args.Value, true);
            Properties.RaiseClosed(this, new ClosedEventArgs(mode));
            var dd = _dropDown; _dropDown = null;
            BeginInvokeDispose(dd);
        }
        private void BeginInvokeDispose(ToolStripDropDown dd)
        {
            if (dd == null) return;
            if (IsHandleCreated) BeginInvoke(new Action(dd.Dispose)); else dd.Dispose();
        }

        public override void ClosePopup() { if (IsPopupOpen) AcceptPopup(); }
        public override void CancelPopup() { if (IsPopupOpen) CloseDropDown(ToolStripDropDownCloseReason.Keyboard); }

        protected override void OnButtonClick(EditorButton button)
        {
            if (button.Kind == ButtonPredefines.Combo || button.Kind == ButtonPredefines.DropDown || (button.Index == 0 && button.Kind == ButtonPredefines.Down))
            {
                if (IsPopupOpen) CancelPopup(); else ShowPopup();
            }
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (e.Handled) return;
            if ((e.KeyCode == Keys.Down && e.Alt) || e.KeyCode == Keys.F4) { ShowPopup(); e.Handled = true; }
        }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            // ShowDropDown is never read. A click opens the popup whenever the text editor is
            // hidden or disabled, while DevExpress can require a double click or no opening click
            // at all.
            if (Properties.TextEditStyle == TextEditStyles.HideTextEditor || Properties.TextEditStyle == TextEditStyles.DisableTextEditor) ShowPopup();
        }
    }

    /// <summary>A text editor with a list of items to choose from.</summary>
    public class ComboBoxEdit : PopupBaseEdit
    {
        private ListBox _list;
        private int _lastIndex = -1;

        public ComboBoxEdit()
        {
            if (Properties.Buttons.Count == 0) Properties.Buttons.Add(new EditorButton(ButtonPredefines.Combo));
            Properties.Items.CollectionChanged += (s, e) => UpdateDisplay();
        }
        protected override void CreateRepositoryItem() { fProperties = new RepositoryItemComboBox(); }
        public new RepositoryItemComboBox Properties => (RepositoryItemComboBox)base.Properties;
        public override string EditorTypeName => "ComboBoxEdit";

        public event EventHandler SelectedIndexChanged { add { Properties.SelectedIndexChanged += value; } remove { Properties.SelectedIndexChanged -= value; } }
        public event ListBoxDrawItemEventHandler DrawItem { add { Properties.DrawItem += value; } remove { Properties.DrawItem -= value; } }
        public void BeginUpdate() { Properties.BeginUpdate(); Properties.Items.BeginUpdate(); }
        public void EndUpdate() { Properties.Items.EndUpdate(); Properties.EndUpdate(); }
        public event EventHandler SelectedValueChanged { add { Properties.SelectedValueChanged += value; } remove { Properties.SelectedValueChanged -= value; } }

        /// <summary>The index of the item that is the edit value, or -1.</summary>
        public virtual int SelectedIndex
        {
            get { return FindItemIndex(EditValue); }
            set
            {
                if (value < -1 || value >= Properties.Items.Count) throw new ArgumentOutOfRangeException(nameof(value));
                EditValue = value < 0 ? null : ItemValue(Properties.Items[value]);
            }
        }
        public virtual object SelectedItem
        {
            get { var i = SelectedIndex; return i < 0 ? null : Properties.Items[i]; }
            set { var i = Properties.Items.IndexOf(value); if (i >= 0) SelectedIndex = i; else EditValue = value; }
        }
        protected virtual object ItemValue(object item) { return item; }
        protected virtual int FindItemIndex(object value)
        {
            if (value == null) return -1;
            for (int i = 0; i < Properties.Items.Count; i++)
            {
                var v = ItemValue(Properties.Items[i]);
                if (Equals(v, value) || (value is string s && Convert.ToString(v) == s)) return i;
            }
            return -1;
        }
        protected virtual string ItemText(object item) { return Properties.GetDisplayText(item); }

        protected override void OnEditValueChanged()
        {
            base.OnEditValueChanged();
            var idx = SelectedIndex;
            if (idx != _lastIndex)
            {
                _lastIndex = idx;
                Properties.RaiseSelectedIndexChanged(this);
            }
            Properties.RaiseSelectedValueChanged(this);
        }

        protected override Control CreatePopupContent()
        {
            _list = new ListBox { IntegralHeight = false, BorderStyle = System.Windows.Forms.BorderStyle.None, Font = Font };
            // Items are listed in collection order even when Sorted is set. AutoComplete,
            // DropDownItemHeight and CycleOnDblClick are never read in this stub, whereas
            // DevExpress sorts the list, completes typed text and cycles items on double click.
            foreach (var o in Properties.Items) _list.Items.Add(ItemText(o));
            _list.SelectedIndex = SelectedIndex;
            var rows = Math.Max(1, Math.Min(Properties.Items.Count, Properties.DropDownRows > 0 ? Properties.DropDownRows : 7));
            _list.Size = new Size(Math.Max(Width, Properties.PopupFormMinSize.Width), Math.Max(rows * _list.ItemHeight + 4, Properties.PopupFormMinSize.Height));
            _list.Click += (s, e) => { if (_list.SelectedIndex >= 0) AcceptPopup(); };
            _list.KeyDown += (s, e) => { if (e.KeyCode == Keys.Enter) { AcceptPopup(); e.Handled = true; } };
            return _list;
        }
        protected override object GetPopupValue()
        {
            var i = _list?.SelectedIndex ?? -1;
            return i < 0 ? EditValue : ItemValue(Properties.Items[i]);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (e.Handled || IsPopupOpen || e.Alt || Properties.Items.Count == 0) return;
            if (e.KeyCode == Keys.Down && SelectedIndex < Properties.Items.Count - 1) { SetEditValue(ItemValue(Properties.Items[SelectedIndex + 1]), true); e.Handled = true; }
            else if (e.KeyCode == Keys.Up && SelectedIndex > 0) { SetEditValue(ItemValue(Properties.Items[SelectedIndex - 1]), true); e.Handled = true; }
        }
    }

    /// <summary>A combo box whose items carry an image and a value.</summary>
    public class ImageComboBoxEdit : ComboBoxEdit
    {
        protected override void CreateRepositoryItem() { fProperties = new RepositoryItemImageComboBox(); }
        public new RepositoryItemImageComboBox Properties => (RepositoryItemImageComboBox)base.Properties;
        public override string EditorTypeName => "ImageComboBoxEdit";
        protected override object ItemValue(object item) { return item is ImageComboBoxItem i ? i.Value : item; }
        /// <summary>
        /// Only the description appears in the drop-down list. SmallImages, LargeImages and
        /// GlyphAlignment are never drawn here, unlike DevExpress's image combo box.
        /// </summary>
        protected override string ItemText(object item) { return item is ImageComboBoxItem i ? i.Description : Convert.ToString(item); }
        public override object SelectedItem
        {
            get { var i = SelectedIndex; return i < 0 ? null : Properties.Items[i]; }
            set { if (value is ImageComboBoxItem it) EditValue = it.Value; else base.SelectedItem = value; }
        }
        protected override bool ShowTextWhenHidden => true;
    }

    /// <summary>A multi-line text editor.</summary>
    public class MemoEdit : TextEdit
    {
        public MemoEdit()
        {
            MaskBox.Multiline = true;
            MaskBox.AcceptsReturn = true;
            MaskBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            Size = new Size(100, 96);
        }
        protected override void CreateRepositoryItem() { fProperties = new RepositoryItemMemoEdit(); }
        public new RepositoryItemMemoEdit Properties => (RepositoryItemMemoEdit)base.Properties;
        public override string EditorTypeName => "MemoEdit";
        public string[] Lines { get { return MaskBox.Lines; } set { EditValue = string.Join(Environment.NewLine, value ?? new string[0]); } }
        public override ViewInfo.BaseEditViewInfo GetViewInfo() { return new ViewInfo.MemoEditViewInfo(this); }
        protected override void UpdateDisplay()
        {
            base.UpdateDisplay();
            if (MaskBox == null) return;
            var p = Properties;
            MaskBox.ScrollBars = p.ScrollBars;
            MaskBox.WordWrap = p.WordWrap;
            MaskBox.AcceptsReturn = p.AcceptsReturn;
            MaskBox.AcceptsTab = p.AcceptsTab;
        }
        public override Size GetPreferredSize(Size proposedSize) { return Size; }
    }

    /// <summary>A numeric editor with up/down buttons.</summary>
    public class SpinEdit : ButtonEdit
    {
        public SpinEdit()
        {
            Properties.Buttons.Clear();
            Properties.Buttons.Add(new EditorButton(ButtonPredefines.SpinDown));
            Properties.Buttons.Add(new EditorButton(ButtonPredefines.SpinUp));
            base.EditValue = 0m;
        }
        protected override void CreateRepositoryItem() { fProperties = new RepositoryItemSpinEdit(); }
        public new RepositoryItemSpinEdit Properties => (RepositoryItemSpinEdit)base.Properties;
        public override string EditorTypeName => "SpinEdit";

        public event EventHandler ValueChanged;

        public decimal Value
        {
            get { try { return EditValue == null || EditValue is DBNull ? 0m : Convert.ToDecimal(EditValue, CultureInfo.CurrentCulture); } catch (FormatException) { return 0m; } }
            set { EditValue = Clamp(value); }
        }
        private decimal Clamp(decimal v)
        {
            var p = Properties;
            if (p.MaxValue != 0 || p.MinValue != 0)
            {
                if (v < p.MinValue) v = p.MinValue;
                if (v > p.MaxValue) v = p.MaxValue;
            }
            if (!p.IsFloatValue) v = Math.Round(v);
            return v;
        }
        public override object EditValue
        {
            get { return base.EditValue; }
            set
            {
                if (value != null && !(value is DBNull) && !(value is decimal))
                {
                    try { value = Convert.ToDecimal(value, CultureInfo.CurrentCulture); } catch (FormatException) { }
                    catch (InvalidCastException) { }
                }
                base.EditValue = value;
            }
        }
        protected override object ParseText(string text)
        {
            if (decimal.TryParse(text, NumberStyles.Any, CultureInfo.CurrentCulture, out var d)) return Clamp(d);
            return EditValue;
        }
        protected override void OnEditValueChanged() { base.OnEditValueChanged(); ValueChanged?.Invoke(this, EventArgs.Empty); }
        protected override void OnButtonClick(EditorButton button)
        {
            if (button.Kind == ButtonPredefines.SpinUp) SetEditValue(Clamp(Value + Properties.Increment), true);
            else if (button.Kind == ButtonPredefines.SpinDown) SetEditValue(Clamp(Value - Properties.Increment), true);
        }
        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (e.Handled || Properties.ReadOnly) return;
            if (e.KeyCode == Keys.Up) { SetEditValue(Clamp(Value + Properties.Increment), true); e.Handled = true; }
            else if (e.KeyCode == Keys.Down) { SetEditValue(Clamp(Value - Properties.Increment), true); e.Handled = true; }
        }
        protected override void OnLeave(EventArgs e) { base.OnLeave(e); if (EditValue is decimal d && Clamp(d) != d) Value = d; }
        public void PerformStep(bool up) { Value = Value + (up ? Properties.Increment : -Properties.Increment); }
    }

    /// <summary>A date editor with a calendar drop-down.</summary>
    public class DateEdit : PopupBaseEdit
    {
        private MonthCalendar _calendar;
        public DateEdit()
        {
            if (Properties.Buttons.Count == 0) Properties.Buttons.Add(new EditorButton(ButtonPredefines.Combo));
        }
        protected override void CreateRepositoryItem() { fProperties = new RepositoryItemDateEdit(); }
        public new RepositoryItemDateEdit Properties => (RepositoryItemDateEdit)base.Properties;
        public override string EditorTypeName => "DateEdit";
        public event EventHandler DateTimeChanged;

        public DateTime DateTime
        {
            get { return EditValue is DateTime d ? d : DateTime.MinValue; }
            set { EditValue = value; }
        }
        public DateTime? DateTimeOffset => EditValue as DateTime?;
        protected override object ParseText(string text)
        {
            if (string.IsNullOrWhiteSpace(text)) return Properties.AllowNullInput == DefaultBoolean.False ? EditValue : null;
            if (!Properties.EditFormat.IsEmpty && DateTime.TryParseExact(text, Properties.EditFormat.FormatString, CultureInfo.CurrentCulture, DateTimeStyles.None, out var e)) return e;
            if (!string.IsNullOrEmpty(Properties.Mask.EditMask) && DateTime.TryParseExact(text, Properties.Mask.EditMask, CultureInfo.CurrentCulture, DateTimeStyles.None, out var m)) return m;
            return DateTime.TryParse(text, CultureInfo.CurrentCulture, DateTimeStyles.None, out var d) ? (object)d : EditValue;
        }
        protected override string GetEditText(object value)
        {
            if (value is DateTime d)
            {
                if (d == Properties.NullDate as DateTime? || d == DateTime.MinValue) return Properties.NullText ?? string.Empty;
                var f = (Focused || MaskBox.Focused) && !Properties.EditFormat.IsEmpty ? Properties.EditFormat : Properties.DisplayFormat;
                if (!string.IsNullOrEmpty(f.FormatString)) return Properties.GetDisplayText(f, value);
                if (!string.IsNullOrEmpty(Properties.Mask.EditMask) && Properties.Mask.MaskType == MaskType.DateTime) return d.ToString(Properties.Mask.EditMask, CultureInfo.CurrentCulture);
                return Properties.GetDisplayText(d.ToString("d", CultureInfo.CurrentCulture));
            }
            return base.GetEditText(value);
        }
        protected override void OnEditValueChanged() { base.OnEditValueChanged(); DateTimeChanged?.Invoke(this, EventArgs.Empty); }
        protected override Control CreatePopupContent()
        {
            // ShowClear, ShowToday, ShowWeekNumbers, FirstDayOfWeek, CalendarView and the
            // time-editing options are not passed to this MonthCalendar. The drop-down therefore
            // lacks the DevExpress calendar's Clear and Today buttons, week numbers and
            // alternative views.
            _calendar = new MonthCalendar { MaxSelectionCount = 1 };
            if (Properties.MinValue > DateTime.MinValue) _calendar.MinDate = Properties.MinValue;
            if (Properties.MaxValue > DateTime.MinValue && Properties.MaxValue < DateTime.MaxValue) _calendar.MaxDate = Properties.MaxValue;
            if (EditValue is DateTime d && d >= _calendar.MinDate && d <= _calendar.MaxDate) _calendar.SetDate(d);
            _calendar.DateSelected += (s, e) => AcceptPopup();
            return _calendar;
        }
        protected override object GetPopupValue()
        {
            var d = _calendar.SelectionStart.Date;
            if (EditValue is DateTime old) d = d.Add(old.TimeOfDay);
            return d;
        }
    }

    /// <summary>A time editor with spin buttons.</summary>
    public class TimeEdit : BaseSpinEdit
    {
        public TimeEdit()
        {
            base.EditValue = DateTime.Today;
        }
        protected override void CreateRepositoryItem() { fProperties = new RepositoryItemTimeEdit(); }
        public new RepositoryItemTimeEdit Properties => (RepositoryItemTimeEdit)base.Properties;
        public override string EditorTypeName => "TimeEdit";
        public DateTime Time { get { return EditValue is DateTime d ? d : DateTime.MinValue; } set { EditValue = value; } }
        public TimeSpan TimeSpan { get { return Time.TimeOfDay; } set { Time = Time.Date + value; } }
        private string Format => !string.IsNullOrEmpty(Properties.Mask.EditMask) ? Properties.Mask.EditMask
            : !string.IsNullOrEmpty(Properties.DisplayFormat.FormatString) ? Properties.DisplayFormat.FormatString
            : !string.IsNullOrEmpty(Properties.EditFormat.FormatString) ? Properties.EditFormat.FormatString : "T";
        protected override string GetEditText(object value)
        {
            if (value is DateTime d) { try { return d.ToString(Format, CultureInfo.CurrentCulture); } catch (FormatException) { return d.ToString("T", CultureInfo.CurrentCulture); } }
            return base.GetEditText(value);
        }
        protected override object ParseText(string text)
        {
            if (DateTime.TryParseExact(text, Format, CultureInfo.CurrentCulture, DateTimeStyles.None, out var d)) return Time.Date + d.TimeOfDay;
            if (DateTime.TryParse(text, CultureInfo.CurrentCulture, DateTimeStyles.None, out d)) return Time.Date + d.TimeOfDay;
            return EditValue;
        }
        protected override void Spin(bool up)
        {
            // A spin moves by one second, minute or hour, chosen from the format string, not by
            // the part of the time under the caret as in DevExpress. With the default "T" format,
            // which has no "s" but contains "T", each step is one minute.
            var step = Format.Contains("s") ? TimeSpan.FromSeconds(1) : TimeSpan.FromMinutes(1);
            if (!Format.Contains("m") && !Format.Contains("T") && !Format.Contains("t")) step = TimeSpan.FromHours(1);
            SetEditValue(Time.Add(up ? step : -step), true);
        }
    }

    /// <summary>Base of the spin editors.</summary>
    public class BaseSpinEdit : ButtonEdit
    {
        public BaseSpinEdit()
        {
            Properties.Buttons.Clear();
            Properties.Buttons.Add(new EditorButton(ButtonPredefines.SpinDown));
            Properties.Buttons.Add(new EditorButton(ButtonPredefines.SpinUp));
        }
        protected override void CreateRepositoryItem() { fProperties = new RepositoryItemBaseSpinEdit(); }
        public new RepositoryItemBaseSpinEdit Properties => (RepositoryItemBaseSpinEdit)base.Properties;
        protected virtual void Spin(bool up) { }
        protected override void OnButtonClick(EditorButton button)
        {
            if (button.Kind == ButtonPredefines.SpinUp) Spin(true);
            else if (button.Kind == ButtonPredefines.SpinDown) Spin(false);
        }
        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (e.Handled || Properties.ReadOnly) return;
            if (e.KeyCode == Keys.Up) { Spin(true); e.Handled = true; }
            else if (e.KeyCode == Keys.Down) { Spin(false); e.Handled = true; }
        }
    }

    /// <summary>A text editor that shows its value as a link and opens it.</summary>
    public class HyperLinkEdit : ButtonEdit
    {
        public HyperLinkEdit()
        {
            MaskBox.Cursor = Cursors.Hand;
            MaskBox.ForeColor = SystemColors.HotTrack;
            MaskBox.Font = new Font(Font, FontStyle.Underline);
        }
        protected override void CreateRepositoryItem() { fProperties = new RepositoryItemHyperLinkEdit(); }
        public new RepositoryItemHyperLinkEdit Properties => (RepositoryItemHyperLinkEdit)base.Properties;
        public override string EditorTypeName => "HyperLinkEdit";
        public event OpenLinkEventHandler OpenLink { add { Properties.OpenLink += value; } remove { Properties.OpenLink -= value; } }

        /// <summary>Raises OpenLink and, unless handled, starts the link.</summary>
        public void ShowBrowser() { ShowBrowser(EditValue); }
        public void ShowBrowser(object link)
        {
            var e = new OpenLinkEventArgs(link);
            Properties.RaiseOpenLink(this, e);
            if (e.Handled) return;
            var target = Convert.ToString(e.EditValue);
            if (string.IsNullOrEmpty(target)) return;
            // BrowserWindowStyle and StartKey are ignored here, so the target starts with default
            // process settings. DevExpress applies that window style and also opens the link when
            // StartKey is pressed.
            try { System.Diagnostics.Process.Start(target); } catch (Exception) { }
        }
        protected override string GetEditText(object value)
        {
            if (!string.IsNullOrEmpty(Properties.Caption)) return Properties.Caption;
            return base.GetEditText(value);
        }
        protected override void UpdateDisplay()
        {
            base.UpdateDisplay();
            if (MaskBox == null) return;
            MaskBox.ReadOnly = true;
            MaskBox.ForeColor = Properties.LinkColor.IsEmpty ? SystemColors.HotTrack : Properties.LinkColor;
        }
        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            if (Properties.SingleClick || !Properties.ReadOnly) ShowBrowser();
        }
        protected override void OnDoubleClick(EventArgs e) { base.OnDoubleClick(e); if (!Properties.SingleClick) ShowBrowser(); }
    }

    /// <summary>A combo box that remembers the values entered.</summary>
    public class MRUEdit : ComboBoxEdit
    {
        protected override void CreateRepositoryItem() { fProperties = new RepositoryItemMRUEdit(); }
        public new RepositoryItemMRUEdit Properties => (RepositoryItemMRUEdit)base.Properties;
        public override string EditorTypeName => "MRUEdit";
        protected override void OnLeave(EventArgs e)
        {
            base.OnLeave(e);
            // AllowRemoveMRUItems is never read, so this stub offers no way to remove entries from
            // the list, as DevExpress lets users do.
            var t = Text;
            if (string.IsNullOrEmpty(t)) return;
            Properties.Items.Remove(t);
            Properties.Items.Insert(0, t);
            while (Properties.MaxItemCount > 0 && Properties.Items.Count > Properties.MaxItemCount) Properties.Items.RemoveAt(Properties.Items.Count - 1);
        }
    }
}
