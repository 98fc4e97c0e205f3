/*
 * Event data pairing a bulletin or other item with its kind of change; handlers may reassign both
 * values.
 */
using System;

namespace MELRERO.CustomPatch.Data
{
    public sealed class CollectionChangeEventArgs<T> : EventArgs
    {
        private ChangeType _change;
        private T _item;

        public CollectionChangeEventArgs(T item, ChangeType type)
        {
            _item = item;
            _change = type;
        }

        public ChangeType Change
        {
            get { return _change; }
            set { _change = value; }
        }

        public T Item
        {
            get { return _item; }
            set { _item = value; }
        }
    }
}
