namespace MELRERO.Core {
    using System;
    using System.Globalization;
    using System.Security.Principal;
    using System.Text;

    /// <summary>
    /// Conversions between bytes and their hexadecimal text, and of security identifiers to bytes.
    /// </summary>
    public static class ConvertExtensions {

        /// <summary>
        /// The bytes as upper-case hexadecimal digits, two per byte, without separators
        /// ({ 0x0A, 0xFF } gives "0AFF"); null gives null.
        /// </summary>
        public static String ToHexString(this Byte[] value) {
            if (value == null) {
                return null;
            }

            var text = new StringBuilder(value.Length * 2);

            foreach (Byte b in value) {
                text.Append(b.ToString("X2", CultureInfo.InvariantCulture));
            }

            return text.ToString();
        }

        /// <summary>
        /// The bytes written by hexadecimal text, two digits a byte, either case ("0aff" gives
        /// { 0x0A, 0xFF }); null gives null. Throws <see cref="FormatException"/> for an odd
        /// number of digits or a character that is no hexadecimal digit.
        /// </summary>
        public static Byte[] FromHexString(this String value) {
            if (value == null) {
                return null;
            }

            if (value.Length % 2 != 0) {
                throw new FormatException("The hexadecimal string must have an even number of digits.");
            }

            var bytes = new Byte[value.Length / 2];

            for (Int32 index = 0; index < bytes.Length; index++) {
                bytes[index] = (Byte)((HexDigit(value[index * 2]) << 4) | HexDigit(value[index * 2 + 1]));
            }

            return bytes;
        }

        /// <summary>
        /// The binary form of the security identifier.
        /// </summary>
        public static Byte[] ToBinaryForm(this SecurityIdentifier sid) {
            Argument.NotNull(sid, nameof(sid));

            var bytes = new Byte[sid.BinaryLength];
            sid.GetBinaryForm(bytes, 0);

            return bytes;
        }

        private static Int32 HexDigit(Char c) {
            if (c >= '0' && c <= '9') {
                return c - '0';
            }

            if (c >= 'a' && c <= 'f') {
                return c - 'a' + 10;
            }

            if (c >= 'A' && c <= 'F') {
                return c - 'A' + 10;
            }

            throw new FormatException(String.Format(CultureInfo.InvariantCulture, "'{0}' is not a hexadecimal digit.", c));
        }
    }
}
