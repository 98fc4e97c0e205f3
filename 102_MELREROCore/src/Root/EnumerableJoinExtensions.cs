namespace MELRERO.Core {
    using System;
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// Joins the items of a sequence into one string, leaving out the items that carry no text.
    /// </summary>
    public static class EnumerableJoinExtensions {

        /// <summary>The non-null items' strings joined by the separator.</summary>
        public static String JoinNonNull<T>(this IEnumerable<T> values, String separator) {
            Argument.NotNull(values, nameof(values));

            return String.Join(separator, values.Where(value => value != null));
        }

        /// <summary>The strings joined by the separator.</summary>
        public static String Join(this IEnumerable<String> values, String separator) {
            Argument.NotNull(values, nameof(values));

            return String.Join(separator, values);
        }

        /// <summary>The strings that are not null, empty or white space, joined by the separator.</summary>
        public static String JoinNotNullOrWhiteSpace(this IEnumerable<String> values, String separator) {
            Argument.NotNull(values, nameof(values));

            return String.Join(separator, values.Where(value => !String.IsNullOrWhiteSpace(value)));
        }
    }
}
