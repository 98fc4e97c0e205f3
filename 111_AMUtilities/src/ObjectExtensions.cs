namespace AM.Utilities
{
    /// <summary>
    /// Pattern-style casting for code that tests and casts in one step.
    /// </summary>
    public static class ObjectExtensions
    {
        /// <summary>
        /// True, with the object cast to T in result, when the object is a T; otherwise false and
        /// result is default(T). A null object is never a T.
        /// </summary>
        public static bool TryCast<T>(this object obj, out T result)
        {
            if (obj is T cast)
            {
                result = cast;
                return true;
            }

            result = default(T);
            return false;
        }
    }
}
