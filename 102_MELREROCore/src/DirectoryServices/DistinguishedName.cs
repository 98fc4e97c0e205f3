namespace MELRERO.Core.DirectoryServices {
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Text;

    /// <summary>
    /// Escaping of attribute values in LDAP distinguished names (RFC 4514): the special
    /// characters , + " \ &lt; &gt; ; = are prefixed with a backslash, as are a leading # or space
    /// and a trailing space.
    /// </summary>
    public static class DistinguishedName {
        private const String Special = ",+\"\\<>;=";

        /// <summary>Returns the value escaped for use in a distinguished name.</summary>
        public static String Escape(String value) {
            Argument.NotNull(value, "value");

            var builder = new StringBuilder(value.Length + 8);
            for (Int32 i = 0; i < value.Length; i++) {
                Char c = value[i];
                Boolean escape = Special.IndexOf(c) >= 0
                    || (i == 0 && (c == '#' || c == ' '))
                    || (i == value.Length - 1 && c == ' ');
                if (escape) {
                    builder.Append('\\');
                }

                builder.Append(c);
            }

            return builder.ToString();
        }

        /// <summary>
        /// Returns the value with its escapes removed: a backslash before a character keeps the
        /// character, a backslash before two hex digits is a UTF-8 byte. A dangling backslash or a
        /// bad byte sequence throws <see cref="ArgumentException"/>.
        /// </summary>
        public static String Unescape(String value) {
            Argument.NotNull(value, "value");

            var builder = new StringBuilder(value.Length);
            var bytes = new List<Byte>();
            for (Int32 i = 0; i < value.Length; i++) {
                Char c = value[i];
                if (c != '\\') {
                    Flush(bytes, builder);
                    builder.Append(c);
                    continue;
                }

                if (i + 1 >= value.Length) {
                    throw new ArgumentException(String.Format(CultureInfo.CurrentCulture, "'{0}' ends with an escape character.", value), "value");
                }

                Byte b;
                if (i + 2 < value.Length && IsHex(value[i + 1]) && IsHex(value[i + 2])
                    && Byte.TryParse(value.Substring(i + 1, 2), NumberStyles.AllowHexSpecifier, CultureInfo.InvariantCulture, out b)) {
                    bytes.Add(b);
                    i += 2;
                }
                else {
                    Flush(bytes, builder);
                    builder.Append(value[i + 1]);
                    i += 1;
                }
            }

            Flush(bytes, builder);
            return builder.ToString();
        }

        private static Boolean IsHex(Char c) {
            return (c >= '0' && c <= '9') || (c >= 'a' && c <= 'f') || (c >= 'A' && c <= 'F');
        }

        private static void Flush(List<Byte> bytes, StringBuilder builder) {
            if (bytes.Count == 0) {
                return;
            }

            try {
                builder.Append(new UTF8Encoding(false, true).GetString(bytes.ToArray()));
            }
            catch (DecoderFallbackException ex) {
                throw new ArgumentException("The escaped bytes are not valid UTF-8.", "value", ex);
            }

            bytes.Clear();
        }
    }
}
