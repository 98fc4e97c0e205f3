/*
 * String helpers for registry value data. The DWORD/QWORD functions choose a private uint or ulong
 * routine based on RegValueType. Values are kept as decimal strings and converted to and from
 * zero-padded uppercase hex for display; any other type gets false or '0'. The other helpers
 * truncate a QWORD to a DWORD, decode Base64, encode space-separated hex bytes as Base64, and trim
 * leading characters. Several of them return an empty result for bad input instead of throwing.
 */
using System;
using System.Globalization;
using System.Linq;

namespace EMConditions.Registry.Helpers
{
    public static class StringConversionFunctions
    {
        /// <summary>
        /// Checks whether the text parses as the type's unsigned integer. Example: '4294967296' is
        /// false for a DWORD but true for a QWORD, and any other type gives false.
        /// </summary>
        public static bool CanConvertDecimalToHex(this string value, RegValueType regValueType) 
        {
            switch (regValueType) 
            {
                case RegValueType.REG_DWORD:
                    return DwordCanConvertDecimalToHex(value);
                case RegValueType.REG_QWORD:
                    return QwordCanConvertDecimalToHex(value);
                default:
                    return false;
            }
        }

        public static string ConvertDecimalToHex(this string value, RegValueType regValueType)
        {
            switch (regValueType)
            {
                case RegValueType.REG_DWORD:
                    return DwordConvertDecimalToHex(value);
                case RegValueType.REG_QWORD:
                    return QwordConvertDecimalToHex(value);
                default:
                    return "0";
            }
        }

        public static string ConvertHexToDecimal(this string value, RegValueType regValueType)
        {
            switch (regValueType) 
            {
                case RegValueType.REG_DWORD:
                    return DwordConvertHexToDecimal(value);
                case RegValueType.REG_QWORD:
                    return QwordConvertHexToDecimal(value);
                default:
                    return "0";
            }
        }

        public static string ConvertQwordToDword(this string value) 
        {
            var qword = 0ul;

            if (ulong.TryParse(value, out qword)) 
            {
                // In the default unchecked context, the cast keeps the low 32 bits, so
                // '4294967297' becomes '1'. Text that does not parse returns empty.
                return ((uint)qword).ToString();
            }

            return string.Empty;
        }

        public static byte[] ConvertStringToBase64(this string value) 
        {
            try 
            {
                // Decodes Base64 text into bytes. Null or malformed input gives an empty array.
                return Convert.FromBase64String(value);
            }
            catch (ArgumentNullException)
            {
                return Array.Empty<byte>();
            }
            catch (FormatException)
            {
                return Array.Empty<byte>();
            }
        }

        public static string ConvertStringToStringBase64(this string value) 
        {
            // Splits on spaces and drops empty tokens, then parses each token as a base-16 byte.
            // Example: '0A FF' gives the bytes 0x0A and 0xFF and returns 'Cv8='.
            var hex = value.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);

            // A token outside byte range, such as '100', overflows, and a non-hex token, such as
            // 'ZZ', fails to parse; either case returns an empty string.
            try 
            {
                return Convert.ToBase64String(hex.Select((item) => Convert.ToByte(item, 16)).ToArray());
            }
            catch (ArgumentNullException)
            {
                return string.Empty;
            }
            catch (FormatException)
            {
                return string.Empty;
            }
            catch (OverflowException)
            {
                return string.Empty;
            }
        }

        public static string TrimStart(this string value, string trimString) 
        {
            // Instance methods take precedence over extensions, so this calls the built-in
            // string.TrimStart(char[]) and does not recurse. trimString acts as a set of
            // characters, so '0x00FF'.TrimStart("0x") gives 'FF'.
            return value.TrimStart(trimString.ToCharArray());
        }

        private static bool DwordCanConvertDecimalToHex(string value) 
        {
            var dword = 0u;

            return uint.TryParse(value, out dword);
        }

        private static string DwordConvertDecimalToHex(string value) 
        {
            var dword = 0u;

            if (string.IsNullOrEmpty(value)) 
            {
                return string.Empty;
            }

            if (uint.TryParse(value, out dword)) 
            {
                // X8 pads to eight uppercase digits, so '255' becomes '000000FF'.
                return dword.ToString(@"X8");
            }

            // Reached for text that is not a uint, such as '4294967296' or '-1'.
            return @"FFFFFFFF";
        }

        private static string DwordConvertHexToDecimal(string value) 
        {
            if (string.IsNullOrEmpty(value))
            {
                return string.Empty;
            }

            // Skips everything up to and including the first 'x' or 'X'. For '0x1F', xIndex is 2
            // and '1F' parses as 31. With no x, IndexOf returns -1, so xIndex is 0 and the whole
            // text is parsed.
            var xIndex = value.IndexOf(@"x", StringComparison.CurrentCultureIgnoreCase) + 1;

            if (xIndex == -1) 
            {
                xIndex = 0;
            }

            var hex = value.Substring(xIndex);
            var dword = 0u;

            // HexNumber allows surrounding whitespace but no 0x prefix, which is why the prefix is
            // removed first. More than eight significant digits overflow and give an empty result.
            if (uint.TryParse(hex, NumberStyles.HexNumber, default, out dword)) 
            {
                return dword.ToString();
            }

            return string.Empty;
        }

        private static bool QwordCanConvertDecimalToHex(string value)
        {
            var qword = 0ul;

            return ulong.TryParse(value, out qword);
        }

        private static string QwordConvertDecimalToHex(string value)
        {
            var qword = 0ul;

            if (string.IsNullOrEmpty(value))
            {
                return string.Empty;
            }

            if (ulong.TryParse(value, out qword))
            {
                // X16 pads to sixteen digits, so '255' becomes '00000000000000FF'.
                return qword.ToString(@"X16");
            }

            return qword.ToString(@"FFFFFFFFFFFFFFFF");
        }

        private static string QwordConvertHexToDecimal(string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                return string.Empty;
            }

            // Handles the prefix the same way as the DWORD version; for example, 'x10' parses '10'
            // as 16.
            var xIndex = value.IndexOf(@"x", StringComparison.CurrentCultureIgnoreCase) + 1;

            if (xIndex == -1)
            {
                xIndex = 0;
            }

            var hex = value.Substring(xIndex);
            var qword = 0ul;

            if (ulong.TryParse(hex, NumberStyles.HexNumber, default, out qword))
            {
                return qword.ToString();
            }

            return string.Empty;
        }
    }
}
