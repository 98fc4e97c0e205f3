namespace MELRERO.Core {
    using System;

    /// <summary>
    /// Event data carrying one item.
    /// </summary>
    public class GenericEventArgs<T> : EventArgs {

        public GenericEventArgs(T item) {
            Item = item;
        }

        /// <summary>The item the event is about.</summary>
        public T Item { get; }
    }

    /// <summary>
    /// Event data carrying two items.
    /// </summary>
    public class GenericEventArgs<T1, T2> : EventArgs {

        public GenericEventArgs(T1 item1, T2 item2) {
            Item1 = item1;
            Item2 = item2;
        }

        public T1 Item1 { get; }

        public T2 Item2 { get; }
    }

    /// <summary>
    /// Factory of <see cref="GenericEventArgs{T}"/> inferring the item type.
    /// </summary>
    public static class GenericEventArgs {

        public static GenericEventArgs<T> Create<T>(T item) {
            return new GenericEventArgs<T>(item);
        }

        public static GenericEventArgs<T1, T2> Create<T1, T2>(T1 item1, T2 item2) {
            return new GenericEventArgs<T1, T2>(item1, item2);
        }
    }
}
