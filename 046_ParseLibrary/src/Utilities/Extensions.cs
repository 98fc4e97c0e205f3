/*
 * Extension helpers used across the library: case conversion forwarding to Translation and an
 * eager ForEach. There are two enumeration wrappers for sequences that change while being walked,
 * and a duplicate finder. It ends with a binary search driven by a comparison function and enum
 * parsing that ignores case.
 */
namespace ParseLibrary.Utilities
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    public static class 
    Extensions
    {
        public static string Pascal(this string input) => Translation.ToPascal(input);
        public static string Camel(this string input) => Translation.ToCamel(input);

        public static void 
        ForEach<T>(this IEnumerable<T> ie, Action<T> action)
        {
            foreach (var i in ie) 
            {
                action(i);
            }
        }


        /// <summary>
        /// Walks the sequence once. If MoveNext throws InvalidOperationException because the source
        /// changed, it restarts from the first element, so items yielded before the change are
        /// yielded again.
        /// </summary>
        public static IEnumerable<T> 
        Restartable<T>(this IEnumerable<T> enumerable)
        {
            var enumerator = enumerable.GetEnumerator();
            while (true)
            {
                bool finished;
                try
                {
                    finished = !enumerator.MoveNext();
                }
                catch (InvalidOperationException)
                { 
                    // sometimes the collection does change (like the list 
                    // of namespaces) while we're iterating over it.  In 
                    // that case, restart the enumeration.
                    enumerator = enumerable.GetEnumerator();
                    finished = !enumerator.MoveNext();
                }

                if (finished)
                {
                    yield break;
                }
                yield return enumerator.Current;
            }
        }

        /// <summary>
        /// Gets a fresh enumerator on every step and yields only its first element, ending when the
        /// sequence is empty. The caller must remove or change the first item each time, or the
        /// same item is yielded forever.
        /// </summary>
        public static IEnumerable<T> 
        Restarting<T>(this IEnumerable<T> enumerable)
        {
            while (true)
            {
                var enumerator = enumerable.GetEnumerator();
                if (!enumerator.MoveNext())
                {
                    yield break;
                }
                yield return enumerator.Current;
            }
        }

        /// <summary>
        /// Returns every member of each group whose key occurs more than once, the first occurrence
        /// included: keys a, b, a yield both a items and no b.
        /// </summary>
        public static IEnumerable<TSource> 
        DuplicatesBy<TSource, TDeterminant>(this IEnumerable<TSource> source, Func<TSource, TDeterminant> determinant)
        {
            return source
                .GroupBy(determinant)
                .Where(g => g.Skip(1).Any())
                .SelectMany(g => g);
        }

        /// <summary>
        /// Compare returns negative when the wanted item lies after the given one, positive when
        /// before, and zero on a match; the list must be sorted consistently with it. For [1,3,5,7]
        /// and x =&gt; x.CompareTo(5): middle 1 (value 3) gives -1, so lower becomes 2; middle 2
        /// (value 5) gives 0, returning 2. An empty list or no match returns -1.
        /// </summary>
        public static int
        BinarySearch<T>(this IList<T> list, Func<T, int> compare)
        {
            int lower = 0;
            int upper = list.Count - 1;

            while (lower <= upper)
            {
                int middle = (upper + lower) / 2;
                T comparand = list[middle];
                int comparisonResult = compare(comparand);
                if (comparisonResult < 0)
                {
                    lower = middle + 1;
                }
                else if (comparisonResult > 0)
                {
                    upper = middle - 1;
                }
                else
                {
                    return middle;
                }
            }
            return -1;
        }

        public static T
        ParseEnum<T>(this string value)
        {
            // Ignores case; throws ArgumentException when value names no member of T.
            return (T)Enum.Parse(typeof(T), value ,true);
        }
    }
}
