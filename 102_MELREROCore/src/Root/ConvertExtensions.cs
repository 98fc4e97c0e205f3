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
        /// The bytes in base32 (RFC 4648 alphabet A-Z, 2-7, five bits a character, without '='
        /// padding), safe for file names on case-insensitive file systems; null gives null.
        /// </summary>
        public static String ToBase32String(this Byte[] value) {
            if (value == null) {
                return null;
            }

            const String Alphabet = "ABCDEFGHIJKLMNOPQRSTUVWXYZ234567";
            var text = new StringBuilder((value.Length * 8 + 4) / 5);
            Int32 buffer = 0;
            Int32 bits = 0;

            foreach (Byte b in value) {
                buffer = ((buffer << 8) | b) & 0xFFFF;
                bits += 8;

                while (bits >= 5) {
                    bits -= 5;
                    text.Append(Alphabet[(buffer >> bits) & 0x1F]);
                }
            }

            if (bits > 0) {
                text.Append(Alphabet[(buffer << (5 - bits)) & 0x1F]);
            }

            return text.ToString();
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
