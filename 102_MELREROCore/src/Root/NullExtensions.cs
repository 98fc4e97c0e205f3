namespace MELRERO.Core {

    /// <summary>Null tests usable on any reference (e.g. a collection a caller was handed).</summary>
    public static class NullExtensions {

        /// <summary>True when the value is null.</summary>
        public static bool IsNull<T>(this T value) where T : class {
            return value == null;
        }
    }
}
