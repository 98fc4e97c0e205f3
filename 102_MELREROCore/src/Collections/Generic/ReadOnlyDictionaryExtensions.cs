namespace MELRERO.Core.Collections.Generic {
    using System.Collections.Generic;

    /// <summary>
    /// Lookups on read-only dictionaries.
    /// </summary>
    public static class ReadOnlyDictionaryExtensions {

        /// <summary>The value stored under the key, or the type's default when the key is absent.</summary>
        public static TValue GetValueOrDefault<TKey, TValue>(this IReadOnlyDictionary<TKey, TValue> dictionary, TKey key) {
            Argument.NotNull(dictionary, nameof(dictionary));

            return dictionary.TryGetValue(key, out var value) ? value : default(TValue);
        }
    }
}
