// Stand-in for the DevExpress library (DevExpress.XtraLayout.Utils): padding, visibility and the item
// collection the layout groups hold. Written from the callers.
using System;
using System.Collections;
using System.Collections.Generic;

namespace DevExpress.XtraLayout.Utils
{
    public enum LayoutVisibility { Always, Never, OnlyInCustomization, OnlyInRuntime }

    public enum LayoutMode { Regular, Flow, Table }

    public enum LayoutType { Horizontal, Vertical }

    /// <summary>Space around the content of a layout item: left, right, top, bottom (that order in the constructor).</summary>
    [Serializable]
    public struct Padding
    {
        public Padding(int all) : this(all, all, all, all) { }

        public Padding(int left, int right, int top, int bottom)
        {
            Left = left;
            Right = right;
            Top = top;
            Bottom = bottom;
        }

        public static readonly Padding Empty = new Padding(0);

        public int Left { get; set; }
        public int Right { get; set; }
        public int Top { get; set; }
        public int Bottom { get; set; }

        public int All
        {
            get { return Left == Right && Left == Top && Left == Bottom ? Left : -1; }
            set { Left = Right = Top = Bottom = value; }
        }

        public int Width => Left + Right;
        public int Height => Top + Bottom;

        public static bool operator ==(Padding a, Padding b) => a.Left == b.Left && a.Right == b.Right && a.Top == b.Top && a.Bottom == b.Bottom;
        public static bool operator !=(Padding a, Padding b) => !(a == b);
        public override bool Equals(object obj) => obj is Padding p && p == this;
        public override int GetHashCode() => Left ^ (Right << 8) ^ (Top << 16) ^ (Bottom << 24);
        public override string ToString() => $"{{Left={Left},Right={Right},Top={Top},Bottom={Bottom}}}";
    }

    /// <summary>The items of a group, in order; adding an item makes the group its parent.</summary>
    public class BaseItemCollection : IEnumerable<BaseLayoutItem>, IEnumerable
    {
        private readonly List<BaseLayoutItem> _items = new List<BaseLayoutItem>();
        private readonly LayoutGroup _owner;

        public BaseItemCollection() { }

        internal BaseItemCollection(LayoutGroup owner) { _owner = owner; }

        public int Count => _items.Count;

        public BaseLayoutItem this[int index] => _items[index];

        public int Add(BaseLayoutItem item)
        {
            if (item == null || _items.Contains(item))
            {
                return _items.IndexOf(item);
            }

            _items.Add(item);
            if (_owner != null)
            {
                item.SetParent(_owner);
                _owner.OnItemsChanged();
                item.Owner?.RaiseItemAdded(item);
            }

            return _items.Count - 1;
        }

        public void AddRange(BaseLayoutItem[] items)
        {
            if (items == null)
            {
                return;
            }

            foreach (BaseLayoutItem item in items)
            {
                Add(item);
            }
        }

        public bool Remove(BaseLayoutItem item)
        {
            LayoutControl owner = item?.Owner;
            bool removed = _items.Remove(item);
            if (removed && _owner != null)
            {
                owner?.RaiseItemRemoved(item);
                if (item.Parent == _owner)
                {
                    item.SetParent(null);
                }

                _owner.OnItemsChanged();
            }

            return removed;
        }

        public void RemoveAt(int index) => Remove(_items[index]);

        public void Clear()
        {
            foreach (BaseLayoutItem item in _items.ToArray())
            {
                Remove(item);
            }
        }

        public bool Contains(BaseLayoutItem item) => _items.Contains(item);

        public int IndexOf(BaseLayoutItem item) => _items.IndexOf(item);

        public BaseLayoutItem FindByName(string name) => _items.Find(i => i.Name == name);

        public BaseLayoutItem[] ToArray() => _items.ToArray();

        public IEnumerator<BaseLayoutItem> GetEnumerator() => _items.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => _items.GetEnumerator();
    }
}
