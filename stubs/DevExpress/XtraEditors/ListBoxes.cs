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
        /// <summary>
        /// DefaultDraw does nothing in this stub. In DevExpress it paints the item in its default
        /// look.
        /// </summary>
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


    public class ItemAppearances
    {
        public AppearanceObject Normal { get; } = new AppearanceObject();
        public AppearanceObject Hovered { get; } = new AppearanceObject();
        public AppearanceObject Selected { get; } = new AppearanceObject();
        public AppearanceObject Disabled { get; } = new AppearanceObject();
        public AppearanceObject Pressed { get; } = new AppearanceObject();
    }

    /// <summary>Base of the list boxes: a styled control around a System.Windows.Forms list box.</summary>
    public class BaseListBoxControl : BaseStyleControl
    {
        private readonly ListBox _list;
        private bool _readOnly;
        private SortOrder _sortOrder;

        public BaseListBoxControl()
        {
            _list = CreateListBox();
            _list.Dock = DockStyle.Fill;
            _list.IntegralHeight = false;
            _list.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            Controls.Add(_list);
            Size = new Size(120, 95);
            _list.SelectedIndexChanged += (s, e) => { if (!_readOnlyReset) { OnSelectedIndexChanged(e); } };
            _list.SelectedValueChanged += (s, e) => SelectedValueChanged?.Invoke(this, e);
            _list.Format += (s, e) => { if (e.ListItem is ListBoxItem li && li.Value != null && !(e.ListItem is CheckedListBoxItem c && !string.IsNullOrEmpty(c.Description))) e.Value = Convert.ToString(li.Value); };
            _list.DrawItem += (s, e) => OnDrawListItem(e);
            _list.Click += (s, e) => OnClick(e);
            _list.DoubleClick += (s, e) => OnDoubleClick(e);
            _list.MouseDown += (s, e) => OnMouseDown(e);
            _list.MouseUp += (s, e) => OnMouseUp(e);
            _list.MouseMove += (s, e) => OnMouseMove(e);
            _list.KeyDown += (s, e) => OnKeyDown(e);
            _list.KeyUp += (s, e) => OnKeyUp(e);
            _list.KeyPress += (s, e) => OnKeyPress(e);
            _list.GotFocus += (s, e) => OnGotFocus(e);
            _list.LostFocus += (s, e) => OnLostFocus(e);
        }

        /// <summary>Makes the list box the control wraps.</summary>
        protected virtual ListBox CreateListBox() { return new ListBox(); }
        protected ListBox InnerListBox => _list;

        protected override void OnAppearanceChanged()
        {
            base.OnAppearanceChanged();
            if (_list == null) return;
            if (Appearance.Options.UseFont) _list.Font = Appearance.Font;
            if (Appearance.Options.UseForeColor && !Appearance.ForeColor.IsEmpty) _list.ForeColor = Appearance.ForeColor;
            if (Appearance.Options.UseBackColor && !Appearance.BackColor.IsEmpty) _list.BackColor = Appearance.BackColor;
        }

        public ListBox.ObjectCollection Items => _list.Items;
        public ItemAppearances ItemAppearance { get; } = new ItemAppearances();
        public int ItemCount => _list.Items.Count;
        public object DataSource { get { return _list.DataSource; } set { _list.DataSource = value; } }
        public string DisplayMember { get { return _list.DisplayMember; } set { _list.DisplayMember = value; } }
        public string ValueMember { get { return _list.ValueMember; } set { _list.ValueMember = value; } }
        // A checked list box of Windows Forms keeps to one selected row; the multi-row mode it asks for is kept and reported.
        private SelectionMode? _selectionMode;
        public SelectionMode SelectionMode
        {
            get { return _selectionMode ?? _list.SelectionMode; }
            set { _selectionMode = value; if (!(_list is CheckedListBox) || value == SelectionMode.One || value == SelectionMode.None) _list.SelectionMode = value; }
        }
        public int SelectedIndex { get { return _list.SelectedIndex; } set { _list.SelectedIndex = value; } }
        public object SelectedItem { get { return _list.SelectedItem; } set { _list.SelectedItem = value; } }
        public ListBox.SelectedObjectCollection SelectedItems => _list.SelectedItems;
        public ListBox.SelectedIndexCollection SelectedIndices => _list.SelectedIndices;
        public object SelectedValue
        {
            get { var i = SelectedIndex; return i < 0 ? null : GetItemValue(i); }
            set { SelectedIndex = FindItem(value); }
        }
        public int TopIndex { get { return _list.TopIndex; } set { _list.TopIndex = value; } }
        public int ItemHeight { get { return _list.ItemHeight; } set { _list.ItemHeight = value; } }
        public bool ItemAutoHeight { get; set; }
        public bool HorizontalScrollbar { get { return _list.HorizontalScrollbar; } set { _list.HorizontalScrollbar = value; } }
        public bool MultiColumn { get { return _list.MultiColumn; } set { _list.MultiColumn = value; } }
        public int ColumnWidth { get { return _list.ColumnWidth; } set { _list.ColumnWidth = value; } }
        public bool FormattingEnabled { get { return _list.FormattingEnabled; } set { _list.FormattingEnabled = value; } }
        /// <summary>
        /// IncrementalSearch, HotTrackItems and AllowHtmlDraw are only stored in this stub and
        /// change nothing. In DevExpress they turn on type-to-find, hover highlighting and HTML
        /// item text.
        /// </summary>
        public bool IncrementalSearch { get; set; }
        public bool HotTrackItems { get; set; }
        public bool HighlightedItemStyle { get; set; }
        public int ItemPadding { get; set; }
        public bool AllowHtmlDraw { get; set; }
        public override BorderStyles BorderStyle { get { return base.BorderStyle; } set { base.BorderStyle = value; if (_list != null) _list.BorderStyle = value == BorderStyles.NoBorder ? System.Windows.Forms.BorderStyle.None : System.Windows.Forms.BorderStyle.FixedSingle; } }
        public SortOrder SortOrder { get { return _sortOrder; } set { _sortOrder = value; _list.Sorted = value == SortOrder.Ascending; } }
        public bool Sorted { get { return _list.Sorted; } set { _list.Sorted = value; } }
        /// <summary>When set, the selection cannot be changed by the user.</summary>
        public bool ReadOnly { get { return _readOnly; } set { _readOnly = value; _lockedIndex = _list.SelectedIndex; } }
        private int _lockedIndex = -1;
        private bool _readOnlyReset;

        public event EventHandler SelectedIndexChanged;
        public event EventHandler SelectedValueChanged;
        public event ListBoxDrawItemEventHandler DrawItem;
        public event GetItemEnabledEventHandler GetItemEnabled;

        protected virtual void OnSelectedIndexChanged(EventArgs e)
        {
            if (_readOnly && _list.SelectedIndex != _lockedIndex)
            {
                _readOnlyReset = true;
                try { _list.SelectedIndex = _lockedIndex; } finally { _readOnlyReset = false; }
                return;
            }
            SelectedIndexChanged?.Invoke(this, e);
        }

        /// <summary>
        /// The inner list box calls this only while it is owner-drawn, after EnableOwnerDraw, so in
        /// the normal draw mode DrawItem never fires here. DevExpress raises DrawItem for every
        /// item it paints.
        /// </summary>
        private void OnDrawListItem(DrawItemEventArgs e)
        {
            if (e.Index < 0) return;
            var a = new ListBoxDrawItemEventArgs(e.Graphics, new AppearanceObject(Appearance), e.Bounds, _list.Items[e.Index], e.Index, e.State);
            DrawItem?.Invoke(this, a);
            if (a.Handled) return;
            e.DrawBackground();
            TextRenderer.DrawText(e.Graphics, _list.GetItemText(_list.Items[e.Index]), e.Font, e.Bounds, (e.State & DrawItemState.Selected) != 0 ? SystemColors.HighlightText : e.ForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.Left);
            e.DrawFocusRectangle();
        }
        protected void EnableOwnerDraw() { if (_list.DrawMode == DrawMode.Normal) _list.DrawMode = DrawMode.OwnerDrawFixed; }

        public object GetItem(int index) { return index >= 0 && index < _list.Items.Count ? _list.Items[index] : null; }
        public virtual string GetItemText(int index) { return _list.GetItemText(GetItem(index)); }
        public string GetItemText(object item) { return _list.GetItemText(item); }
        public object GetItemValue(int index)
        {
            var item = GetItem(index);
            if (item is ListBoxItem li) return li.Value;
            if (!string.IsNullOrEmpty(ValueMember) && item != null)
            {
                var pd = TypeDescriptor.GetProperties(item).Find(ValueMember, true);
                return pd != null ? pd.GetValue(item) : item;
            }
            return item;
        }
        public int FindString(string s) { return _list.FindString(s); }
        public int FindString(string s, int startIndex) { return _list.FindString(s, startIndex); }
        /// <summary>
        /// upDown is ignored here, so the search always runs forward as ListBox.FindString does.
        /// DevExpress uses upDown to choose the search direction.
        /// </summary>
        public int FindString(string s, int startIndex, bool upDown) { return _list.FindString(s, startIndex); }
        public int FindStringExact(string s) { return _list.FindStringExact(s); }
        public int FindItem(object value) { for (int i = 0; i < _list.Items.Count; i++) if (Equals(GetItemValue(i), value)) return i; return -1; }
        public int IndexFromPoint(Point p) { return _list.IndexFromPoint(_list.PointToClient(PointToScreen(p))); }
        public Rectangle GetItemRectangle(int index) { var r = _list.GetItemRectangle(index); r.Offset(_list.Left, _list.Top); return r; }
        public void SetSelected(int index, bool value) { _list.SetSelected(index, value); }
        public void SetSelected(int index) { _list.SetSelected(index, true); }
        public bool GetSelected(int index) { return _list.GetSelected(index); }
        public void ClearSelected() { _list.ClearSelected(); }
        public void UnSelectAll() { _list.ClearSelected(); }
        public void SelectAll() { for (int i = 0; i < _list.Items.Count; i++) _list.SetSelected(i, true); }
        public int[] GetSelectedIndices() { var l = new int[_list.SelectedIndices.Count]; _list.SelectedIndices.CopyTo(l, 0); return l; }
        public void BeginUpdate() { _list.BeginUpdate(); }
        public void EndUpdate() { _list.EndUpdate(); }
        public void MakeItemVisible(int index) { if (index >= 0 && index < _list.Items.Count) _list.TopIndex = index; }
        public void Refresh(bool all) { _list.Refresh(); }
        protected bool RaiseGetItemEnabled(int index)
        {
            if (GetItemEnabled == null) return true;
            var e = new GetItemEnabledEventArgs(index, GetItemValue(index)); GetItemEnabled(this, e); return e.Enabled;
        }
        protected override void OnGotFocus(EventArgs e) { base.OnGotFocus(e); if (!_list.Focused) _list.Focus(); }
    }

    /// <summary>A list box.</summary>
    public class ListBoxControl : BaseListBoxControl
    {
        public ListBoxControl() { }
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
        private ListBox.ObjectCollection Inner => _owner.InnerItems;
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
        public int Add(object value, CheckState state) { return Add(new CheckedListBoxItem(value, state)); }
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

    /// <summary>Base of the checked list boxes (over System.Windows.Forms.CheckedListBox).</summary>
    public class BaseCheckedListBoxControl : BaseListBoxControl
    {
        private int _lock;
        private int _itemsCheckLock;
        public BaseCheckedListBoxControl()
        {
            Items = new CheckedListBoxItemCollection(this);
            Inner.ItemCheck += OnInnerItemCheck;
        }
        protected override ListBox CreateListBox() { return new CheckedListBox(); }
        private CheckedListBox Inner => (CheckedListBox)InnerListBox;
        internal ListBox.ObjectCollection InnerItems => Inner.Items;
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public new CheckedListBoxItemCollection Items { get; }
        public bool CheckOnClick { get { return Inner.CheckOnClick; } set { Inner.CheckOnClick = value; } }
        public CheckedListBox.CheckedIndexCollection CheckedIndices => Inner.CheckedIndices;
        public CheckedListBox.CheckedItemCollection CheckedItems => Inner.CheckedItems;
        public int CheckedItemsCount => Inner.CheckedIndices.Count;
        public CheckStyles CheckStyle { get; set; }
        public bool HotTrackSelectMode { get; set; }
        public string CheckMember { get; set; }

        public event Controls.ItemCheckEventHandler ItemCheck;
        public event ItemCheckingEventHandler ItemChecking;

        private void OnInnerItemCheck(object sender, System.Windows.Forms.ItemCheckEventArgs e)
        {
            if (ReadOnly && _lock == 0) { e.NewValue = e.CurrentValue; return; }
            if (ItemChecking != null && _lock == 0)
            {
                var a = new ItemCheckingEventArgs(e.Index, e.NewValue, e.CurrentValue);
                ItemChecking(this, a);
                if (a.Cancel) { e.NewValue = e.CurrentValue; return; }
                e.NewValue = a.NewValue;
            }
            if (Inner.Items[e.Index] is CheckedListBoxItem item) item.CheckState = e.NewValue;
            var index = e.Index; var state = e.NewValue;
            if (ItemCheck != null && _itemsCheckLock == 0)
            {
                // The new state is in place only after this handler returns; raise ItemCheck then.
                if (IsHandleCreated) BeginInvoke(new Action(() => ItemCheck?.Invoke(this, new Controls.ItemCheckEventArgs(index, state))));
                else ItemCheck(this, new Controls.ItemCheckEventArgs(index, state));
            }
        }

        internal void SetItemCheckStateSilently(int index, CheckState state) { _lock++; try { Inner.SetItemCheckState(index, state); } finally { _lock--; } }
        public void SetItemCheckState(int index, CheckState state) { _lock++; try { Inner.SetItemCheckState(index, state); } finally { _lock--; } if (Inner.Items[index] is CheckedListBoxItem item) item.CheckState = state; if (_itemsCheckLock == 0) ItemCheck?.Invoke(this, new Controls.ItemCheckEventArgs(index, state)); }
        public CheckState GetItemCheckState(int index) { return Inner.GetItemCheckState(index); }
        public void SetItemChecked(int index, bool value) { SetItemCheckState(index, value ? CheckState.Checked : CheckState.Unchecked); }
        public bool GetItemChecked(int index) { return Inner.GetItemChecked(index); }
        /// <summary>
        /// The enabled state is only reported here: OnInnerItemCheck and the selection handlers
        /// never consult it, so a disabled item can still be checked or selected by the user.
        /// DevExpress stops the user from selecting or checking disabled items.
        /// </summary>
        public bool GetItemEnabledState(int index)
        {
            if (GetItem(index) is CheckedListBoxItem c && !c.Enabled) return false;
            return RaiseGetItemEnabled(index);
        }
        public void BeginItemsCheck() { _itemsCheckLock++; BeginUpdate(); }
        public void EndItemsCheck() { if (_itemsCheckLock > 0) _itemsCheckLock--; EndUpdate(); }
        public void CheckAll() { for (int i = 0; i < Inner.Items.Count; i++) SetItemChecked(i, true); }
        public void UnCheckAll() { for (int i = 0; i < Inner.Items.Count; i++) SetItemChecked(i, false); }
        public void SetItemsCheckState(CheckState state) { for (int i = 0; i < Inner.Items.Count; i++) SetItemCheckState(i, state); }
        public void UnCheckSelectedItems() { foreach (int i in SelectedIndices) SetItemChecked(i, false); }
        public void CheckSelectedItems() { foreach (int i in SelectedIndices) SetItemChecked(i, true); }

        /// <summary>The values of the checked items.</summary>
        public List<object> CheckedItemValues { get { var l = new List<object>(); foreach (int i in CheckedIndices) l.Add(GetItemValue(i)); return l; } }
    }
}
