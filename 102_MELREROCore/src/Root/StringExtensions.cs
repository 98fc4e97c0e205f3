namespace MELRERO.Core {
    using System;

    /// <summary>
    /// Extension methods for strings.
    /// </summary>
    public static class StringExtensions {

        /// <summary>
        /// The string cut to at most <paramref name="maxLength"/> characters (a shorter string, or
        /// null, is returned as is), e.g. for database columns of limited size.
        /// </summary>
        public static String Chop(this String value, Int32 maxLength) {
            Argument.Nonnegative(maxLength, nameof(maxLength));

            if (value == null || value.Length <= maxLength) {
                return value;
            }

            return value.Substring(0, maxLength);
        }

        /// <summary>
        /// The text (UTF-16) protected for the local machine, in the form
        /// <see cref="Security.SecureData.ToProtectedByteArray"/> gives.
        /// </summary>
        public static Byte[] ToProtectedByteArray(this String value) {
            Argument.NotNull(value, nameof(value));

            using (var bytes = new Security.ZeroMemoryByteArray(System.Text.Encoding.Unicode.GetBytes(value))) {
                return new Security.SecureData(bytes).ToProtectedByteArray();
            }
        }
    }
}
