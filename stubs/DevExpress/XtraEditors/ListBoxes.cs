// Stand-in for the DevExpress library (DevExpress.XtraEditors list boxes), written from the callers.
// Built over System.Windows.Forms.ListBox / CheckedListBox.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors
{
    public class ListBoxDrawItemEventArgs : EventArgs
    {
        public ListBoxDrawItemEventArgs(Graphics g, AppearanceObject appearance, Rectangle bounds, object item, int index, DrawItemState state)
        {
            Graphics = g; Appearance = appearance; Bounds = bounds; Item = item; Index = index; State = state;
            Cache = new Utils.Drawing.GraphicsCache(g);
        }
        public Graphics Graphics { get; }
        public Utils.Drawing.GraphicsCache Cache { get; }
        public AppearanceObject Appearance { get; }
        public Rectangle Bounds { get; }
        public object Item { get; }
        public int Index { get; }
        public DrawItemState State { get; }
        public bool Handled { get; set; }
        public void DefaultDraw() { }
    }
    public delegate void ListBoxDrawItemEventHandler(object sender, ListBoxDrawItemEventArgs e);

    public class CustomizeItemEventArgs : EventArgs
    {
        public CustomizeItemEventArgs(object value, string text) { Value = value; TemplatedItem = text; }
        public object Value { get; }
        public string TemplatedItem { get; set; }
    }

    public class GetItemEnabledEventArgs : EventArgs
    {
        public GetItemEnabledEventArgs(int index, object value) { Index = index; Value = value; }
        public int Index { get; }
        public object Value { get; }
        public bool Enabled { get; set; } = true;
    }
    public delegate void GetItemEnabledEventHandler(object sender, GetItemEnabledEventArgs e);

    /// <summary>Base of the list boxes.</summary>
    public class BaseListBoxControl : ListBox, ISupportInitialize
    {
        private IStyleController _styleController;
        public BaseListBoxControl()
        {
            IntegralHeight = false;
            Appearance.Changed += (s, e) => { if (Appearance.Options.UseFont) base.Font = Appearance.Font; if (Appearance.Options.UseForeColor) base.ForeColor = Appearance.ForeColor; if (Appearance.Options.UseBackColor) base.BackColor = Appearance.BackColor; };
            LookAndFeel = new UserLookAndFeel(this);
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public ItemAppearances ItemAppearance { get; } = new ItemAppearances();
        public UserLookAndFeel LookAndFeel { get; }
        public IStyleController StyleController { get { return _styleController; } set { _styleController = value; if (value != null) Appearance.Combine(value.Appearance); } }
        public ToolTipController ToolTipController { get; set; }
        public bool HotTrackItems { get; set; }
        public bool HighlightedItemStyle { get; set; }
        public int ItemPadding { get; set; }
        public bool AllowHtmlDraw { get; set; }
        public int ItemCount => Items.Count;
        public bool SortOrder { get; set; }
        public new BorderStyles BorderStyle { get; set; }
        public event ListBoxDrawItemEventHandler DrawItemEx;
        public event GetItemEnabledEventHandler GetItemEnabled;
        public object GetItem(int index) { return index >= 0 && index < Items.Count ? Items[index] : null; }
        public virtual string GetItemText(int index) { return GetItemText(GetItem(index)); }
        public object GetItemValue(int index)
        {
            var item = GetItem(index);
            if (item is ListBoxItem li) return li.Value;
            if (!string.IsNullOrEmpty(ValueMember) && item != null) return FilterItemOnProperty(item, ValueMember);
            return item;
        }
        public int FindString(string s, int startIndex, bool upDown) { return FindString(s, startIndex); }
        public int FindItem(object value) { for (int i = 0; i < Items.Count; i++) if (Equals(GetItemValue(i), value)) return i; return -1; }
        public void SetSelected(int index) { SetSelected(index, true); }
        public void UnSelectAll() { ClearSelected(); }
        public void SelectAll() { for (int i = 0; i < Items.Count; i++) SetSelected(i, true); }
        public int[] GetSelectedIndices() { var l = new int[SelectedIndices.Count]; SelectedIndices.CopyTo(l, 0); return l; }
        public void BeginInit() { }
        public void EndInit() { }
        public void Refresh(bool all) { Refresh(); }
        public void MakeItemVisible(int index) { if (index >= 0 && index < Items.Count) TopIndex = index; }
        protected bool RaiseGetItemEnabled(int index)
        {
            if (GetItemEnabled == null) return true;
            var e = new GetItemEnabledEventArgs(index, GetItemValue(index)); GetItemEnabled(this, e); return e.Enabled;
        }
        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            if (DrawItemEx != null && e.Index >= 0)
            {
                var a = new ListBoxDrawItemEventArgs(e.Graphics, new AppearanceObject(Appearance), e.Bounds, Items[e.Index], e.Index, e.State);
                DrawItemEx(this, a);
                if (a.Handled) return;
            }
            base.OnDrawItem(e);
        }
    }
    public class ItemAppearances
    {
        public AppearanceObject Normal { get; } = new AppearanceObject();
        public AppearanceObject Hovered { get; } = new AppearanceObject();
        public AppearanceObject Selected { get; } = new AppearanceObject();
        public AppearanceObject Disabled { get; } = new AppearanceObject();
        public AppearanceObject Pressed { get; } = new AppearanceObject();
    }

    /// <summary>A list box.</summary>
    public class ListBoxControl : BaseListBoxControl
    {
        public ListBoxControl() { }
        public new object SelectedValue
        {
            get { var i = SelectedIndex; return i < 0 ? null : GetItemValue(i); }
            set { var i = FindItem(value); SelectedIndex = i; }
        }
    }

    /// <summary>A list box whose items show images.</summary>
    public class ImageListBoxControl : ListBoxControl
    {
        public object ImageList { get; set; }
    }

    /// <summary>The items of a checked list box.</summary>
    public class CheckedListBoxItemCollection : IList, IEnumerable<CheckedListBoxItem>
    {
        private readonly BaseCheckedListBoxControl _owner;
        internal CheckedListBoxItemCollection(BaseCheckedListBoxControl owner) { _owner = owner; }
        private CheckedListBox.ObjectCollection Inner => _owner.InnerItems;
        public int Count => Inner.Count;
        public CheckedListBoxItem this[int index]
        {
            get { return Wrap(index); }
            set { Inner[index] = value; _owner.SetItemCheckStateSilently(index, value.CheckState); }
        }
        object IList.this[int index] { get { return this[index]; } set { this[index] = value as CheckedListBoxItem ?? new CheckedListBoxItem(value); } }
        public CheckedListBoxItem this[object value] { get { foreach (var i in this) if (Equals(i.Value, value)) return i; return null; } }
        private CheckedListBoxItem Wrap(int index)
        {
            var o = Inner[index];
            if (!(o is CheckedListBoxItem item)) { item = new CheckedListBoxItem(o); }
            item.CheckState = _owner.GetItemCheckState(index);
            return item;
        }
        public int Add(CheckedListBoxItem item)
        {
            var i = Inner.Add(item);
            _owner.SetItemCheckStateSilently(i, item.CheckState);
            return i;
        }
        public int Add(object value) { return Add(value as CheckedListBoxItem ?? new CheckedListBoxItem(value)); }
        public int Add(object value, bool isChecked) { return Add(new CheckedListBoxItem(value, isChecked)); }
        public int Add(object value, CheckState state, bool enabled) { return Add(new CheckedListBoxItem(value, state) { Enabled = enabled }); }
        public int Add(object value, string description) { return Add(new CheckedListBoxItem(value, description)); }
        public int Add(object value, string description, CheckState state, bool enabled) { return Add(new CheckedListBoxItem(value, description, state, enabled)); }
        public void AddRange(CheckedListBoxItem[] items) { _owner.BeginUpdate(); foreach (var i in items) Add(i); _owner.EndUpdate(); }
        public void AddRange(object[] items) { _owner.BeginUpdate(); foreach (var i in items) Add(i); _owner.EndUpdate(); }
        public void Insert(int index, object value)
        {
            var item = value as CheckedListBoxItem ?? new CheckedListBoxItem(value);
            Inner.Insert(index, item); _owner.SetItemCheckStateSilently(index, item.CheckState);
        }
        public void Remove(object value)
        {
            for (int i = 0; i < Inner.Count; i++)
                if (ReferenceEquals(Inner[i], value) || (Inner[i] is CheckedListBoxItem c && Equals(c.Value, value))) { Inner.RemoveAt(i); return; }
        }
        public void RemoveAt(int index) { Inner.RemoveAt(index); }
        public void Clear() { Inner.Clear(); }
        public bool Contains(object value) { return IndexOf(value) >= 0; }
        public int IndexOf(object value)
        {
            for (int i = 0; i < Inner.Count; i++)
                if (ReferenceEquals(Inner[i], value) || Equals(Inner[i], value) || (Inner[i] is CheckedListBoxItem c && Equals(c.Value, value))) return i;
            return -1;
        }
        public void BeginUpdate() { _owner.BeginUpdate(); }
        public void EndUpdate() { _owner.EndUpdate(); }
        public bool IsReadOnly => false;
        public bool IsFixedSize => false;
        public bool IsSynchronized => false;
        public object SyncRoot => this;
        public void CopyTo(Array array, int index) { for (int i = 0; i < Count; i++) array.SetValue(this[i], index + i); }
        public IEnumerator<CheckedListBoxItem> GetEnumerator() { for (int i = 0; i < Count; i++) yield return Wrap(i); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    /// <summary>A list box whose items have check boxes.</summary>
    public class CheckedListBoxControl : BaseCheckedListBoxControl
    {
        public CheckedListBoxControl() { }
    }

    /// <summary>Base of the checked list boxes (built over System.Windows.Forms.CheckedListBox).</summary>
    public class BaseCheckedListBoxControl : CheckedListBox, ISupportInitialize
    {
        private IStyleController _styleController;
        private int _lock;
        public BaseCheckedListBoxControl()
        {
            IntegralHeight = false;
            Items = new CheckedListBoxItemCollection(this);
            Appearance.Changed += (s, e) => { if (Appearance.Options.UseFont) base.Font = Appearance.Font; if (Appearance.Options.UseForeColor) base.ForeColor = Appearance.ForeColor; if (Appearance.Options.UseBackColor) base.BackColor = Appearance.BackColor; };
            LookAndFeel = new UserLookAndFeel(this);
            base.ItemCheck += OnInnerItemCheck;
        }
        internal ObjectCollection InnerItems => base.Items;
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public new CheckedListBoxItemCollection Items { get; }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public ItemAppearances ItemAppearance { get; } = new ItemAppearances();
        public UserLookAndFeel LookAndFeel { get; }
        public IStyleController StyleController { get { return _styleController; } set { _styleController = value; if (value != null) Appearance.Combine(value.Appearance); } }
        public ToolTipController ToolTipController { get; set; }
        public bool HotTrackItems { get; set; }
        public bool HotTrackSelectMode { get; set; }
        public bool AllowHtmlDraw { get; set; }
        public CheckStyles CheckStyle { get; set; }
        public new BorderStyles BorderStyle { get; set; }
        public int ItemCount => base.Items.Count;
        public string CheckMember { get; set; }

        public new event Controls.ItemCheckEventHandler ItemCheck;
        public event ItemCheckingEventHandler ItemChecking;
        public event ListBoxDrawItemEventHandler DrawItemEx;
        public event GetItemEnabledEventHandler GetItemEnabled;

        private void OnInnerItemCheck(object sender, System.Windows.Forms.ItemCheckEventArgs e)
        {
            if (ItemChecking != null && _lock == 0)
            {
                var a = new ItemCheckingEventArgs(e.Index, e.NewValue, e.CurrentValue);
                ItemChecking(this, a);
                if (a.Cancel) { e.NewValue = e.CurrentValue; return; }
                e.NewValue = a.NewValue;
            }
            if (base.Items[e.Index] is CheckedListBoxItem item) item.CheckState = e.NewValue;
            var index = e.Index; var state = e.NewValue;
            if (ItemCheck != null)
            {
                // The new state is in place only after this handler returns; raise ItemCheck then.
                if (IsHandleCreated) BeginInvoke(new Action(() => ItemCheck?.Invoke(this, new Controls.ItemCheckEventArgs(index, state))));
                else ItemCheck(this, new Controls.ItemCheckEventArgs(index, state));
            }
        }

        internal void SetItemCheckStateSilently(int index, CheckState state) { _lock++; try { base.SetItemCheckState(index, state); } finally { _lock--; } }
        public new void SetItemCheckState(int index, CheckState state) { base.SetItemCheckState(index, state); if (base.Items[index] is CheckedListBoxItem item) item.CheckState = state; }
        public new void SetItemChecked(int index, bool value) { SetItemCheckState(index, value ? CheckState.Checked : CheckState.Unchecked); }
        public bool GetItemChecked(int index, bool unused) { return GetItemChecked(index); }
        public object GetItem(int index) { return index >= 0 && index < base.Items.Count ? base.Items[index] : null; }
        public object GetItemValue(int index) { var o = GetItem(index); return o is ListBoxItem li ? li.Value : o; }
        public new string GetItemText(object item) { return base.GetItemText(item); }
        public string GetItemText(int index) { return base.GetItemText(GetItem(index)); }
        public bool GetItemEnabledState(int index)
        {
            if (GetItem(index) is CheckedListBoxItem c && !c.Enabled) return false;
            if (GetItemEnabled == null) return true;
            var e = new GetItemEnabledEventArgs(index, GetItemValue(index)); GetItemEnabled(this, e); return e.Enabled;
        }
        private int _itemsCheckLock;
        public void BeginItemsCheck() { _itemsCheckLock++; BeginUpdate(); }
        public void EndItemsCheck() { if (_itemsCheckLock > 0) _itemsCheckLock--; EndUpdate(); }
        public void CheckAll() { for (int i = 0; i < base.Items.Count; i++) SetItemChecked(i, true); }
        public void UnCheckAll() { for (int i = 0; i < base.Items.Count; i++) SetItemChecked(i, false); }
        public void UnCheckSelectedItems() { foreach (int i in SelectedIndices) SetItemChecked(i, false); }
        public void CheckSelectedItems() { foreach (int i in SelectedIndices) SetItemChecked(i, true); }
        public void SetSelected(int index) { SetSelected(index, true); }
        public void UnSelectAll() { ClearSelected(); }
        public int FindItem(object value) { for (int i = 0; i < base.Items.Count; i++) if (Equals(GetItemValue(i), value)) return i; return -1; }
        public void BeginInit() { }
        public void EndInit() { }

        /// <summary>The values of the checked items.</summary>
        public List<object> CheckedItemValues { get { var l = new List<object>(); foreach (int i in CheckedIndices) l.Add(GetItemValue(i)); return l; } }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            if (DrawItemEx != null && e.Index >= 0)
            {
                var a = new ListBoxDrawItemEventArgs(e.Graphics, new AppearanceObject(Appearance), e.Bounds, base.Items[e.Index], e.Index, e.State);
                DrawItemEx(this, a);
                if (a.Handled) return;
            }
            base.OnDrawItem(e);
        }
    }
}
