// Stand-in for the DevExpress library (DevExpress.XtraEditors.Controls buttons, items and events), written from the callers.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraEditors.Controls
{
    /// <summary>The images of an editor button.</summary>
    public class EditorButtonImageOptions : ImageOptions
    {
        public ImageLocation Location { get; set; } = ImageLocation.MiddleCenter;
        public int ImageToTextIndent { get; set; } = -1;
        public ImageAlignToText ImageToTextAlignment { get; set; }
        public bool EnableTransparency { get; set; } = true;
    }

    /// <summary>A button shown inside a ButtonEdit.</summary>
    public class EditorButton
    {
        private bool _enabled = true, _visible = true;
        private string _caption = string.Empty;
        public EditorButton() : this(ButtonPredefines.Ellipsis) { }
        public EditorButton(ButtonPredefines kind) { Kind = kind; }
        public EditorButton(ButtonPredefines kind, string caption) : this(kind) { Caption = caption; }
        public EditorButton(ButtonPredefines kind, KeyShortcut shortcut) : this(kind) { Shortcut = shortcut; }
        public EditorButton(ButtonPredefines kind, string caption, int width, bool enabled, bool visible, bool isLeft,
            EditorButtonImageOptions imageOptions, KeyShortcut shortcut, SerializableAppearanceObject appearance,
            SerializableAppearanceObject appearanceHovered, SerializableAppearanceObject appearancePressed,
            SerializableAppearanceObject appearanceDisabled, string toolTip, object tag, SuperToolTip superTip, ToolTipAnchor toolTipAnchor)
            : this(kind, caption)
        {
            Width = width; _enabled = enabled; _visible = visible; IsLeft = isLeft;
            if (imageOptions != null) ImageOptions.Assign(imageOptions);
            Shortcut = shortcut; ToolTip = toolTip; Tag = tag; SuperTip = superTip; ToolTipAnchor = toolTipAnchor;
            Appearance.Assign(appearance); AppearanceHovered.Assign(appearanceHovered);
            AppearancePressed.Assign(appearancePressed); AppearanceDisabled.Assign(appearanceDisabled);
        }
        public EditorButton(ButtonPredefines kind, string caption, int width, bool enabled, bool visible, bool isLeft,
            ImageLocation imageLocation, Image image, KeyShortcut shortcut, SerializableAppearanceObject appearance, string toolTip, object tag, SuperToolTip superTip, bool enableImageTransparency)
            : this(kind, caption)
        {
            Width = width; _enabled = enabled; _visible = visible; IsLeft = isLeft; ImageOptions.Image = image;
            ImageOptions.Location = imageLocation; Shortcut = shortcut; ToolTip = toolTip; Tag = tag; SuperTip = superTip;
            Appearance.Assign(appearance);
        }
        public EditorButton(object tag, ButtonPredefines kind) : this(kind) { Tag = tag; }

        public ButtonPredefines Kind { get; set; }
        public string Caption { get { return _caption; } set { _caption = value ?? string.Empty; OnChanged(); } }
        public int Width { get; set; } = -1;
        public bool Enabled { get { return _enabled; } set { _enabled = value; OnChanged(); } }
        public bool Visible { get { return _visible; } set { _visible = value; OnChanged(); } }
        public bool IsLeft { get; set; }
        public bool IsDefaultButton { get; set; }
        public object Tag { get; set; }
        public string ToolTip { get; set; }
        public SuperToolTip SuperTip { get; set; }
        public ToolTipAnchor ToolTipAnchor { get; set; }
        public KeyShortcut Shortcut { get; set; } = KeyShortcut.Empty;
        public EditorButtonImageOptions ImageOptions { get; } = new EditorButtonImageOptions();
        public Image Image { get { return ImageOptions.Image; } set { ImageOptions.Image = value; } }
        public ImageLocation ImageLocation { get { return ImageOptions.Location; } set { ImageOptions.Location = value; } }
        public AppearanceObject Appearance { get; } = new SerializableAppearanceObject();
        public AppearanceObject AppearanceHovered { get; } = new SerializableAppearanceObject();
        public AppearanceObject AppearancePressed { get; } = new SerializableAppearanceObject();
        public AppearanceObject AppearanceDisabled { get; } = new SerializableAppearanceObject();
        public EditorButtonCollection Collection { get; internal set; }
        public int Index => Collection?.IndexOf(this) ?? -1;
        public event EventHandler Changed;
        protected virtual void OnChanged() { Changed?.Invoke(this, EventArgs.Empty); Collection?.RaiseChanged(); }

        /// <summary>The text drawn on the button: its caption, else a glyph of its kind.</summary>
        internal string DisplayText
        {
            get
            {
                if (!string.IsNullOrEmpty(Caption)) return Caption;
                switch (Kind)
                {
                    case ButtonPredefines.Combo: case ButtonPredefines.DropDown: case ButtonPredefines.Down: case ButtonPredefines.SpinDown: return "\u25BE";
                    case ButtonPredefines.Up: case ButtonPredefines.SpinUp: return "\u25B4";
                    case ButtonPredefines.Left: case ButtonPredefines.SpinLeft: return "\u25C2";
                    case ButtonPredefines.Right: case ButtonPredefines.SpinRight: return "\u25B8";
                    case ButtonPredefines.Close: case ButtonPredefines.Delete: case ButtonPredefines.Clear: return "\u00D7";
                    case ButtonPredefines.Plus: return "+";
                    case ButtonPredefines.Minus: return "\u2212";
                    case ButtonPredefines.OK: return "\u2713";
                    case ButtonPredefines.Search: return "\u2315";
                    case ButtonPredefines.Undo: return "\u21B6";
                    case ButtonPredefines.Redo: return "\u21B7";
                    case ButtonPredefines.Glyph: return string.Empty;
                    default: return "\u2026";
                }
            }
        }
    }

    /// <summary>The buttons of a ButtonEdit.</summary>
    public class EditorButtonCollection : CollectionBase, IEnumerable<EditorButton>
    {
        public event CollectionChangeEventHandler CollectionChanged;
        public EditorButton this[int index] => (EditorButton)List[index];
        public int Add(EditorButton button) { button.Collection = this; return List.Add(button); }
        public void AddRange(EditorButton[] buttons) { foreach (var b in buttons) Add(b); }
        public void Insert(int index, EditorButton button) { button.Collection = this; List.Insert(index, button); }
        public void Remove(EditorButton button) { List.Remove(button); }
        public int IndexOf(EditorButton button) { return List.IndexOf(button); }
        public bool Contains(EditorButton button) { return List.Contains(button); }
        public int VisibleCount { get { int n = 0; foreach (EditorButton b in List) if (b.Visible) n++; return n; } }
        public void Assign(EditorButtonCollection source)
        {
            Clear();
            if (source == null) return;
            // Only kind, caption, width, enabled, visibility, side, tag, tooltip and image are
            // copied to the new buttons. Shortcut, the four appearances, super tip, tooltip anchor
            // and the other image options are not carried over in this stub, unlike DevExpress,
            // which copies every button setting.
            foreach (EditorButton b in source) Add(new EditorButton(b.Kind, b.Caption) { Width = b.Width, Enabled = b.Enabled, Visible = b.Visible, IsLeft = b.IsLeft, Tag = b.Tag, ToolTip = b.ToolTip, Image = b.Image });
        }
        internal void RaiseChanged() { CollectionChanged?.Invoke(this, new CollectionChangeEventArgs(CollectionChangeAction.Refresh, null)); }
        protected override void OnInsertComplete(int index, object value) { RaiseChanged(); }
        protected override void OnRemoveComplete(int index, object value) { RaiseChanged(); }
        protected override void OnClearComplete() { RaiseChanged(); }
        public new IEnumerator<EditorButton> GetEnumerator() { foreach (EditorButton b in List) yield return b; }
    }

    public class ButtonPressedEventArgs : EventArgs
    {
        public ButtonPressedEventArgs(EditorButton button) { Button = button; }
        public EditorButton Button { get; }
    }
    public delegate void ButtonPressedEventHandler(object sender, ButtonPressedEventArgs e);

    public class ChangingEventArgs : CancelEventArgs
    {
        public ChangingEventArgs(object oldValue, object newValue) { OldValue = oldValue; NewValue = newValue; }
        public ChangingEventArgs(object oldValue, object newValue, bool cancel) : base(cancel) { OldValue = oldValue; NewValue = newValue; }
        public object OldValue { get; }
        public object NewValue { get; set; }
    }
    public delegate void ChangingEventHandler(object sender, ChangingEventArgs e);

    public enum PopupCloseMode { Normal, Cancel, Immediate, CloseUpKey, ButtonClick }
    public class ClosedEventArgs : EventArgs
    {
        public ClosedEventArgs(PopupCloseMode closeMode) { CloseMode = closeMode; }
        public PopupCloseMode CloseMode { get; }
    }
    public delegate void ClosedEventHandler(object sender, ClosedEventArgs e);

    public class CloseUpEventArgs : EventArgs
    {
        public CloseUpEventArgs(object value) : this(value, true) { }
        public CloseUpEventArgs(object value, bool accept) { Value = value; AcceptValue = accept; }
        public CloseUpEventArgs(object value, bool accept, PopupCloseMode closeMode) : this(value, accept) { CloseMode = closeMode; }
        public object Value { get; set; }
        public bool AcceptValue { get; set; }
        public PopupCloseMode CloseMode { get; }
    }
    public delegate void CloseUpEventHandler(object sender, CloseUpEventArgs e);

    public class OpenLinkEventArgs : EventArgs
    {
        public OpenLinkEventArgs(object editValue) { EditValue = editValue; }
        public object EditValue { get; set; }
        public bool Handled { get; set; }
    }
    public delegate void OpenLinkEventHandler(object sender, OpenLinkEventArgs e);

    public class ItemCheckEventArgs : EventArgs
    {
        public ItemCheckEventArgs(int index, CheckState state) { Index = index; State = state; }
        public int Index { get; }
        public CheckState State { get; }
    }
    public delegate void ItemCheckEventHandler(object sender, ItemCheckEventArgs e);

    public class ItemCheckingEventArgs : CancelEventArgs
    {
        public ItemCheckingEventArgs(int index, CheckState newValue, CheckState oldValue) { Index = index; NewValue = newValue; OldValue = oldValue; }
        public int Index { get; }
        public CheckState NewValue { get; set; }
        public CheckState OldValue { get; }
    }
    public delegate void ItemCheckingEventHandler(object sender, ItemCheckingEventArgs e);

    public class BaseContainerValidateEditorEventArgs : EventArgs
    {
        public BaseContainerValidateEditorEventArgs(object value) { Value = value; }
        public object Value { get; set; }
        public bool Valid { get; set; } = true;
        public string ErrorText { get; set; }
    }
    public delegate void BaseContainerValidateEditorEventHandler(object sender, BaseContainerValidateEditorEventArgs e);

    public class CustomDisplayTextEventArgs : EventArgs
    {
        public CustomDisplayTextEventArgs(object value, string displayText) { Value = value; DisplayText = displayText; }
        public object Value { get; }
        public string DisplayText { get; set; }
    }
    public delegate void CustomDisplayTextEventHandler(object sender, CustomDisplayTextEventArgs e);

    public class ConvertEditValueEventArgs : EventArgs
    {
        public ConvertEditValueEventArgs(object value) { Value = value; }
        public object Value { get; set; }
        public bool Handled { get; set; }
    }
    public delegate void ConvertEditValueEventHandler(object sender, ConvertEditValueEventArgs e);

    public class ExceptionEventArgs : EventArgs
    {
        public ExceptionEventArgs(string errorText, Exception exception) { ErrorText = errorText; Exception = exception; }
        public string ErrorText { get; set; }
        public Exception Exception { get; }
        public ExceptionMode ExceptionMode { get; set; } = ExceptionMode.DisplayError;
        public string WindowCaption { get; set; }
    }
    public class InvalidValueExceptionEventArgs : ExceptionEventArgs
    {
        public InvalidValueExceptionEventArgs(string errorText, Exception exception, object value) : base(errorText, exception) { Value = value; }
        public object Value { get; }
    }
    public delegate void InvalidValueExceptionEventHandler(object sender, InvalidValueExceptionEventArgs e);
    public enum ExceptionMode { DisplayError, ThrowException, NoAction, Ignore }

    /// <summary>An item of a list box: value and its description.</summary>
    public class ListBoxItem
    {
        public ListBoxItem() { }
        public ListBoxItem(object value) { Value = value; }
        public ListBoxItem(object value, object tag) { Value = value; Tag = tag; }
        public object Value { get; set; }
        public object Tag { get; set; }
        public override string ToString() { return Convert.ToString(Value); }
    }

    /// <summary>An item of a checked list box.</summary>
    public class CheckedListBoxItem : ListBoxItem
    {
        public CheckedListBoxItem() { }
        public CheckedListBoxItem(object value) : base(value) { }
        public CheckedListBoxItem(object value, bool isChecked) : base(value) { CheckState = isChecked ? CheckState.Checked : CheckState.Unchecked; }
        public CheckedListBoxItem(object value, CheckState state) : base(value) { CheckState = state; }
        public CheckedListBoxItem(object value, string description) : base(value) { Description = description; }
        public CheckedListBoxItem(object value, string description, CheckState state) : this(value, description) { CheckState = state; }
        public CheckedListBoxItem(object value, string description, CheckState state, bool enabled) : this(value, description, state) { Enabled = enabled; }
        public CheckedListBoxItem(object value, bool isChecked, bool enabled) : this(value, isChecked) { Enabled = enabled; }
        public virtual string Description { get; set; }
        public CheckState CheckState { get; set; }
        public bool Enabled { get; set; } = true;
        public bool Checked { get { return CheckState == CheckState.Checked; } set { CheckState = value ? CheckState.Checked : CheckState.Unchecked; } }
        public override string ToString() { return string.IsNullOrEmpty(Description) ? base.ToString() : Description; }
    }

    /// <summary>An item of an image list box.</summary>
    public class ImageListBoxItem : ListBoxItem
    {
        public ImageListBoxItem() { }
        public ImageListBoxItem(object value) : base(value) { }
        public ImageListBoxItem(object value, int imageIndex) : base(value) { ImageIndex = imageIndex; }
        public ImageListBoxItem(object value, string description, int imageIndex) : base(value) { Description = description; ImageIndex = imageIndex; }
        public virtual string Description { get; set; }
        public int ImageIndex { get; set; } = -1;
        public ImageOptions ImageOptions { get; } = new ImageOptions();
        public override string ToString() { return string.IsNullOrEmpty(Description) ? base.ToString() : Description; }
    }

    /// <summary>An item of a radio group: value and caption.</summary>
    public class RadioGroupItem
    {
        public RadioGroupItem() { }
        public RadioGroupItem(object value, string description) { Value = value; Description = description; }
        public RadioGroupItem(object value, string description, bool enabled) : this(value, description) { Enabled = enabled; }
        public RadioGroupItem(object value, string description, bool enabled, object tag) : this(value, description, enabled) { Tag = tag; }
        public object Value { get; set; }
        public virtual string Description { get; set; }
        public bool Enabled { get; set; } = true;
        public bool Visible { get; set; } = true;
        public object Tag { get; set; }
        public override string ToString() { return Description; }
    }

    public class RadioGroupItemCollection : CollectionBase, IEnumerable<RadioGroupItem>
    {
        public event CollectionChangeEventHandler CollectionChanged;
        public RadioGroupItem this[int index] => (RadioGroupItem)List[index];
        public int Add(RadioGroupItem item) { return List.Add(item); }
        public void AddRange(RadioGroupItem[] items) { foreach (var i in items) List.Add(i); }
        public void Insert(int index, RadioGroupItem item) { List.Insert(index, item); }
        public void Remove(RadioGroupItem item) { List.Remove(item); }
        public int IndexOf(RadioGroupItem item) { return List.IndexOf(item); }
        public int GetItemIndexByValue(object value) { for (int i = 0; i < Count; i++) if (Equals(this[i].Value, value)) return i; return -1; }
        public RadioGroupItem GetItemByValue(object value) { var i = GetItemIndexByValue(value); return i < 0 ? null : this[i]; }
        /// <summary>
        /// BeginUpdate does nothing in this stub, so each Add, Insert, Remove or Clear between
        /// BeginUpdate and EndUpdate still raises CollectionChanged at once, and EndUpdate raises
        /// one more. DevExpress holds change notifications back until the matching EndUpdate.
        /// </summary>
        public void BeginUpdate() { }
        public void EndUpdate() { Changed(); }
        public void Assign(RadioGroupItemCollection source) { Clear(); foreach (RadioGroupItem i in source) List.Add(i); }
        private void Changed() { CollectionChanged?.Invoke(this, new CollectionChangeEventArgs(CollectionChangeAction.Refresh, null)); }
        protected override void OnInsertComplete(int index, object value) { Changed(); }
        protected override void OnRemoveComplete(int index, object value) { Changed(); }
        protected override void OnClearComplete() { Changed(); }
        public new IEnumerator<RadioGroupItem> GetEnumerator() { foreach (RadioGroupItem i in List) yield return i; }
    }

    /// <summary>An item of an image combo box: value, caption and image index.</summary>
    /// <summary>An item of a combo box: the value it stands for.</summary>
    public class ComboBoxItem
    {
        public ComboBoxItem() { }
        public ComboBoxItem(object value) { Value = value; }
        public object Value { get; set; }
        public override string ToString() { return Convert.ToString(Value); }
    }

    public class ImageComboBoxItem : ComboBoxItem
    {
        public ImageComboBoxItem() { }
        public ImageComboBoxItem(object value) { Value = value; Description = Convert.ToString(value); }
        public ImageComboBoxItem(object value, int imageIndex) : this(value) { ImageIndex = imageIndex; }
        public ImageComboBoxItem(string description, object value) { Description = description; Value = value; }
        public ImageComboBoxItem(string description, int imageIndex) { Description = description; Value = description; ImageIndex = imageIndex; }
        public ImageComboBoxItem(string description, object value, int imageIndex) : this(description, value) { ImageIndex = imageIndex; }
        public virtual string Description { get; set; }
        public int ImageIndex { get; set; } = -1;
        public object Tag { get; set; }
        public override string ToString() { return Description; }
    }

    public class ImageComboBoxItemCollection : ComboBoxItemCollection, IEnumerable<ImageComboBoxItem>
    {
        public new ImageComboBoxItem this[int index] { get { return base[index] as ImageComboBoxItem; } set { base[index] = value; } }
        public int Add(ImageComboBoxItem item) { return base.Add(item); }
        public void AddRange(ImageComboBoxItem[] items) { foreach (var i in items) base.Add(i); }
        public void Add(string description, object value, int imageIndex) { base.Add(new ImageComboBoxItem(description, value, imageIndex)); }
        public void AddEnum(Type enumType) { foreach (var v in Enum.GetValues(enumType)) base.Add(new ImageComboBoxItem(v.ToString(), v)); }
        public void AddEnum<T>() { AddEnum(typeof(T)); }
        public ImageComboBoxItem GetItem(object value)
        {
            foreach (var o in this) if (o is ImageComboBoxItem i && Equals(i.Value, value)) return i;
            return null;
        }
        public int IndexOfValue(object value)
        {
            for (int i = 0; i < Count; i++) if (this[i] != null && Equals(this[i].Value, value)) return i;
            return -1;
        }
        IEnumerator<ImageComboBoxItem> IEnumerable<ImageComboBoxItem>.GetEnumerator() { foreach (var o in (IEnumerable)this) yield return o as ImageComboBoxItem; }
    }

    /// <summary>The items of a combo box.</summary>
    public class ComboBoxItemCollection : CollectionBase
    {
        private int _lock;
        public event CollectionChangeEventHandler CollectionChanged;
        public ComboBoxItemCollection() { }
        public ComboBoxItemCollection(object owner) { }
        public object this[int index] { get { return List[index]; } set { List[index] = value; } }
        public int Add(object item) { return List.Add(item); }
        public void AddRange(object[] items) { BeginUpdate(); foreach (var i in items) List.Add(i); EndUpdate(); }
        public void AddRange(ICollection items) { BeginUpdate(); foreach (var i in items) List.Add(i); EndUpdate(); }
        public void Insert(int index, object item) { List.Insert(index, item); }
        public void Remove(object item) { List.Remove(item); }
        public int IndexOf(object item) { return List.IndexOf(item); }
        public bool Contains(object item) { return List.Contains(item); }
        public void BeginUpdate() { _lock++; }
        public void EndUpdate() { if (--_lock <= 0) { _lock = 0; RaiseChanged(); } }
        public void Assign(ComboBoxItemCollection source) { BeginUpdate(); Clear(); foreach (var i in source) List.Add(i); EndUpdate(); }
        private void RaiseChanged() { if (_lock == 0) CollectionChanged?.Invoke(this, new CollectionChangeEventArgs(CollectionChangeAction.Refresh, null)); }
        protected override void OnInsertComplete(int index, object value) { RaiseChanged(); }
        protected override void OnRemoveComplete(int index, object value) { RaiseChanged(); }
        protected override void OnClearComplete() { RaiseChanged(); }
        protected override void OnSetComplete(int index, object oldValue, object newValue) { RaiseChanged(); }
    }
}

namespace DevExpress.XtraEditors
{
    public enum ImageLocation { Default, TopLeft, TopCenter, TopRight, MiddleLeft, MiddleCenter, MiddleRight, BottomLeft, BottomCenter, BottomRight }
    public enum LabelAutoSizeMode { Default, None, Horizontal, Vertical }
    public enum RadioGroupItemsLayout { Default, Column, Flow }
    public enum RadioItemHorzAlignment { Default, Near, Center, Far }
    public enum SplitFixedPanel { None, Panel1, Panel2 }
    public enum SplitCollapsePanel { None, Panel1, Panel2 }
    public enum SplitPanelVisibility { Both, Panel1, Panel2 }
    public enum DropDownArrowStyle { Default, Show, Hide, SplitButton }
    public enum FormatCondition { None, Equal, NotEqual, Between, NotBetween, Less, Greater, GreaterOrEqual, LessOrEqual, Expression }
    public enum ImageAlignToText { None, LeftTop, LeftCenter, LeftBottom, RightTop, RightCenter, RightBottom, TopLeft, TopCenter, TopRight, BottomLeft, BottomCenter, BottomRight }
    public enum LineOrientation { Default, Horizontal, Vertical }
    public enum LabelLineStyle { Default, Solid, Dash, Dot }
}
