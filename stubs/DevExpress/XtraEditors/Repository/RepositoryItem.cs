// Stand-in for the DevExpress library (DevExpress.XtraEditors.Repository.RepositoryItem), written from the callers.
// A repository item holds an editor's settings and events; the editor (or a grid cell) uses it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors.Repository
{
    public enum ExportMode { Default, Value, DisplayText }

    /// <summary>The settings and events of an editor.</summary>
    public class RepositoryItem : Component, ISupportInitialize, ICloneable
    {
        private int _lock;
        private bool _readOnly;
        private BaseEdit _owner;

        public RepositoryItem()
        {
            Appearance.Changed += (s, e) => OnPropertiesChanged();
            LookAndFeel = new UserLookAndFeel(this);
        }

        public virtual string EditorTypeName => GetType().Name.Replace("RepositoryItem", string.Empty);
        public BaseEdit OwnerEdit => _owner;
        internal void SetOwner(BaseEdit owner) { _owner = owner; }
        public void SetOwnerEditInternal(BaseEdit owner) { _owner = owner; }
        protected void SetOwnerEdit(BaseEdit owner) { _owner = owner; }

        public string Name { get; set; } = string.Empty;
        public object Tag { get; set; }
        public UserLookAndFeel LookAndFeel { get; }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public AppearanceObject AppearanceDisabled { get; } = new AppearanceObject();
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public AppearanceObject AppearanceFocused { get; } = new AppearanceObject();
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public AppearanceObject AppearanceReadOnly { get; } = new AppearanceObject();
        public bool UseReadOnlyAppearance { get; set; } = true;

        public bool ReadOnly { get { return _readOnly; } set { if (_readOnly == value) return; _readOnly = value; OnPropertiesChanged(); } }
        public bool AutoHeight { get; set; } = true;
        public BorderStyles BorderStyle { get; set; }
        public AccessibleRole AccessibleRole { get; set; } = AccessibleRole.Default;
        public string AccessibleName { get; set; }
        public string AccessibleDescription { get; set; }
        public bool AllowFocused { get; set; } = true;
        public DefaultBoolean AllowHtmlDraw { get; set; }
        public bool AllowMouseWheel { get; set; } = true;
        public bool ValidateOnEnterKey { get; set; }
        public string NullText { get; set; } = string.Empty;
        public ExportMode ExportMode { get; set; }
        public EditValueChangedFiringMode EditValueChangedFiringMode { get; set; }
        public int EditValueChangedDelay { get; set; } = 500;
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public FormatInfo DisplayFormat { get; } = new FormatInfo();
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public FormatInfo EditFormat { get; } = new FormatInfo();
        public ContextMenuStrip ContextMenuStrip { get; set; }
        public object HtmlImages { get; set; }
        public Padding Padding { get; set; }
        /// <summary>Whether editors made from this item take input.</summary>
        public bool Enabled { get { return _enabled; } set { _enabled = value; if (_owner != null) _owner.Enabled = value; OnPropertiesChanged(); } }
        private bool _enabled = true;
        public bool IsLoading => _lock > 0;
        public bool IsLockUpdate => _lock > 0;
        public virtual bool IsFilterLookUp => false;

        public event EventHandler PropertiesChanged;
        public event EventHandler EditValueChanged;
        public event ChangingEventHandler EditValueChanging;
        public event EventHandler Modified;
        public event EventHandler Click;
        public event EventHandler DoubleClick;
        public event KeyEventHandler KeyDown;
        public event KeyEventHandler KeyUp;
        public event KeyPressEventHandler KeyPress;
        public event MouseEventHandler MouseDown;
        public event MouseEventHandler MouseUp;
        public event MouseEventHandler MouseMove;
        public event MouseEventHandler MouseWheel;
        public event EventHandler MouseEnter;
        public event EventHandler MouseLeave;
        public event EventHandler Enter;
        public event EventHandler Leave;
        public event EventHandler GotFocus;
        public event EventHandler LostFocus;
        public event CancelEventHandler Validating;
        public event CustomDisplayTextEventHandler CustomDisplayText;
        public event ConvertEditValueEventHandler FormatEditValue;
        public event ConvertEditValueEventHandler ParseEditValue;
        public event InvalidValueExceptionEventHandler InvalidValue;

        internal void RaiseEditValueChanged(object sender) { EditValueChanged?.Invoke(sender, EventArgs.Empty); }
        internal void RaiseEditValueChanging(object sender, ChangingEventArgs e) { EditValueChanging?.Invoke(sender, e); }
        internal void RaiseModified(object sender) { Modified?.Invoke(sender, EventArgs.Empty); }
        internal void RaiseClick(object sender, EventArgs e) { Click?.Invoke(sender, e); }
        internal void RaiseDoubleClick(object sender, EventArgs e) { DoubleClick?.Invoke(sender, e); }
        internal void RaiseKeyDown(object sender, KeyEventArgs e) { KeyDown?.Invoke(sender, e); }
        internal void RaiseKeyUp(object sender, KeyEventArgs e) { KeyUp?.Invoke(sender, e); }
        internal void RaiseKeyPress(object sender, KeyPressEventArgs e) { KeyPress?.Invoke(sender, e); }
        internal void RaiseMouseDown(object sender, MouseEventArgs e) { MouseDown?.Invoke(sender, e); }
        internal void RaiseMouseUp(object sender, MouseEventArgs e) { MouseUp?.Invoke(sender, e); }
        internal void RaiseMouseMove(object sender, MouseEventArgs e) { MouseMove?.Invoke(sender, e); }
        internal void RaiseMouseWheel(object sender, MouseEventArgs e) { MouseWheel?.Invoke(sender, e); }
        internal void RaiseMouseEnter(object sender, EventArgs e) { MouseEnter?.Invoke(sender, e); }
        internal void RaiseMouseLeave(object sender, EventArgs e) { MouseLeave?.Invoke(sender, e); }
        internal void RaiseEnter(object sender, EventArgs e) { Enter?.Invoke(sender, e); }
        internal void RaiseLeave(object sender, EventArgs e) { Leave?.Invoke(sender, e); }
        internal void RaiseGotFocus(object sender, EventArgs e) { GotFocus?.Invoke(sender, e); }
        internal void RaiseLostFocus(object sender, EventArgs e) { LostFocus?.Invoke(sender, e); }
        internal void RaiseValidating(object sender, CancelEventArgs e) { Validating?.Invoke(sender, e); }
        internal void RaiseInvalidValue(object sender, InvalidValueExceptionEventArgs e) { InvalidValue?.Invoke(sender, e); }
        internal object RaiseFormatEditValue(object sender, object value)
        {
            if (FormatEditValue == null) return value;
            var e = new ConvertEditValueEventArgs(value); FormatEditValue(sender, e); return e.Value;
        }
        internal object RaiseParseEditValue(object sender, object value)
        {
            if (ParseEditValue == null) return value;
            var e = new ConvertEditValueEventArgs(value); ParseEditValue(sender, e); return e.Value;
        }

        public virtual void BeginInit() { _lock++; }
        public virtual void EndInit() { if (--_lock <= 0) { _lock = 0; OnPropertiesChanged(); } }
        public void BeginUpdate() { _lock++; }
        public void EndUpdate() { EndInit(); }
        public void CancelUpdate() { if (_lock > 0) _lock--; }
        protected internal virtual void OnPropertiesChanged()
        {
            if (_lock > 0) return;
            PropertiesChanged?.Invoke(this, EventArgs.Empty);
            _owner?.OnPropertiesChangedInternal();
        }

        /// <summary>The text shown for a value: custom handler, else the display format.</summary>
        public virtual string GetDisplayText(object editValue) { return GetDisplayText(DisplayFormat, editValue); }
        public virtual string GetDisplayText(FormatInfo format, object editValue)
        {
            var v = RaiseFormatEditValue(_owner, editValue);
            var text = (format ?? DisplayFormat).GetDisplayText(v);
            if (string.IsNullOrEmpty(text) && (v == null || v is DBNull)) text = NullText ?? string.Empty;
            if (CustomDisplayText != null)
            {
                var e = new CustomDisplayTextEventArgs(editValue, text);
                CustomDisplayText(_owner ?? (object)this, e);
                text = e.DisplayText;
            }
            return text;
        }

        /// <summary>Copies the settings (not the owner) of another item.</summary>
        public virtual void Assign(RepositoryItem item)
        {
            if (item == null) return;
            BeginUpdate();
            try
            {
                Name = item.Name; Tag = item.Tag; _readOnly = item._readOnly; AutoHeight = item.AutoHeight; BorderStyle = item.BorderStyle;
                AccessibleRole = item.AccessibleRole; AccessibleName = item.AccessibleName; AllowFocused = item.AllowFocused;
                AllowHtmlDraw = item.AllowHtmlDraw; NullText = item.NullText; EditValueChangedFiringMode = item.EditValueChangedFiringMode;
                EditValueChangedDelay = item.EditValueChangedDelay; UseReadOnlyAppearance = item.UseReadOnlyAppearance;
                Appearance.Assign(item.Appearance); AppearanceDisabled.Assign(item.AppearanceDisabled);
                AppearanceFocused.Assign(item.AppearanceFocused); AppearanceReadOnly.Assign(item.AppearanceReadOnly);
                DisplayFormat.Assign(item.DisplayFormat); EditFormat.Assign(item.EditFormat);
                EditValueChanged += item.EditValueChanged; EditValueChanging += item.EditValueChanging; Modified += item.Modified;
                Click += item.Click; DoubleClick += item.DoubleClick; KeyDown += item.KeyDown; KeyUp += item.KeyUp; KeyPress += item.KeyPress;
                MouseDown += item.MouseDown; MouseUp += item.MouseUp; MouseMove += item.MouseMove; Enter += item.Enter; Leave += item.Leave;
                Validating += item.Validating; CustomDisplayText += item.CustomDisplayText; FormatEditValue += item.FormatEditValue;
                ParseEditValue += item.ParseEditValue; InvalidValue += item.InvalidValue;
            }
            finally { EndUpdate(); }
        }

        /// <summary>Makes a stand-alone editor that uses a copy of these settings.</summary>
        public virtual BaseEdit CreateEditor()
        {
            var edit = CreateEditorInstance();
            edit.Properties.Assign(this);
            return edit;
        }
        protected virtual BaseEdit CreateEditorInstance() { return new BaseEdit(); }

        public virtual object Clone()
        {
            var item = (RepositoryItem)Activator.CreateInstance(GetType());
            item.Assign(this);
            return item;
        }
        public void Reset() { Appearance.Reset(); _readOnly = false; OnPropertiesChanged(); }
        public virtual bool IsNullValue(object value) { return value == null || value is DBNull; }
    }

    /// <summary>Repository items kept by a container (grid, tree list) for its columns.</summary>
    public class RepositoryItemCollection : CollectionBase, IEnumerable<RepositoryItem>
    {
        public RepositoryItem this[int index] => (RepositoryItem)List[index];
        public RepositoryItem this[string name] { get { foreach (RepositoryItem i in List) if (i.Name == name) return i; return null; } }
        public int Add(RepositoryItem item) { return List.Contains(item) ? List.IndexOf(item) : List.Add(item); }
        public RepositoryItem Add(string editorName)
        {
            var t = Type.GetType("DevExpress.XtraEditors.Repository.RepositoryItem" + editorName);
            var item = t == null ? new RepositoryItem() : (RepositoryItem)Activator.CreateInstance(t);
            Add(item); return item;
        }
        public void AddRange(RepositoryItem[] items) { foreach (var i in items) Add(i); }
        public void Remove(RepositoryItem item) { List.Remove(item); }
        public bool Contains(RepositoryItem item) { return List.Contains(item); }
        public int IndexOf(RepositoryItem item) { return List.IndexOf(item); }
        public new IEnumerator<RepositoryItem> GetEnumerator() { foreach (RepositoryItem i in List) yield return i; }
    }

    /// <summary>A shared store of repository items.</summary>
    public class PersistentRepository : Component, ISupportInitialize
    {
        public void BeginInit() { }
        public void EndInit() { }
        public PersistentRepository() { }
        public PersistentRepository(IContainer container) : this() { container?.Add(this); }
        public RepositoryItemCollection Items { get; } = new RepositoryItemCollection();
    }

    /// <summary>
    /// In this stub EditorsRepositoryBase derives from PersistentRepository, which is the reverse
    /// of DevExpress, where PersistentRepository derives from EditorsRepositoryBase.
    /// </summary>
    public class EditorsRepositoryBase : PersistentRepository { }
}
