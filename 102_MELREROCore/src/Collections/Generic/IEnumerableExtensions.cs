namespace MELRERO.Core.Collections.Generic {
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Linq;

    /// <summary>
    /// Read-only views of sequences and splitting of sequences into batches.
    /// </summary>
    public static class IEnumerableExtensions {

        /// <summary>
        /// A read-only list of the items: a list is wrapped (the view follows it), any other
        /// sequence is copied first. Null gives null.
        /// </summary>
        public static IReadOnlyList<T> AsReadOnlyList<T>(this IEnumerable<T> source) {
            if (source == null) {
                return null;
            }

            var list = source as IList<T>;

            return new ReadOnlyCollection<T>(list ?? source.ToList());
        }

        /// <summary>
        /// A read-only collection of the items: a collection is wrapped (the view follows it), any
        /// other sequence is copied first. Null gives null.
        /// </summary>
        public static IReadOnlyCollection<T> AsReadOnlyCollection<T>(this IEnumerable<T> source) {
            if (source == null) {
                return null;
            }

            var list = source as IList<T>;

            if (list != null) {
                return new ReadOnlyCollection<T>(list);
            }

            var collection = source as ICollection<T>;

            if (collection != null) {
                return new ReadOnlyCollectionView<T>(collection);
            }

            return new ReadOnlyCollection<T>(source.ToList());
        }

        /// <summary>
        /// Splits the sequence, in order, into lists of <paramref name="size"/> items (the last one
        /// may be shorter). The source is read lazily, one batch at a time.
        /// </summary>
        public static IEnumerable<IReadOnlyList<T>> Batch<T>(this IEnumerable<T> source, Int32 size) {
            Argument.NotNull(source, nameof(source));
            Argument.Positive(size, nameof(size));

            return BatchIterator(source, size);
        }

        private static IEnumerable<IReadOnlyList<T>> BatchIterator<T>(IEnumerable<T> source, Int32 size) {
            var batch = new List<T>(size);

            foreach (T item in source) {
                batch.Add(item);

                if (batch.Count == size) {
                    yield return batch;
                    batch = new List<T>(size);
                }
            }

            if (batch.Count != 0) {
                yield return batch;
            }
        }

        /// <summary>
        /// A read-only view of a collection that is no list.
        /// </summary>
        private sealed class ReadOnlyCollectionView<T> : IReadOnlyCollection<T> {

            private readonly ICollection<T> _collection;

            internal ReadOnlyCollectionView(ICollection<T> collection) {
                _collection = collection;
            }

            public Int32 Count {
                get { return _collection.Count; }
            }

            public IEnumerator<T> GetEnumerator() {
                return _collection.GetEnumerator();
            }

            IEnumerator IEnumerable.GetEnumerator() {
                return GetEnumerator();
            }
        }
    }
}
