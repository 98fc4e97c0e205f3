/*
 * Holds one value row for the registry browser: its key name, value name, type name and a display
 * string made once in the constructor. The type names are the ones
 * BrowseRegistryController.ConvertToLegacy produces, and ConvertValue chooses the formatting by
 * them.
 */
using System.Text;

namespace RegistryBrowser
{
    public class RegistryKeyValue
    {
        public RegistryKeyValue(string key, RegistryValue registryValue, string valueName, string valueType, object value)
        {
            Key = key;

            _RegistryValue = registryValue;

            ValueName = valueName;
            ValueType = valueType;

            // ValueType must already be set here, because ConvertValue switches on it.
            ConvertValue(ValueType, value);
        }

        /// <summary>
        /// True only for a key's unnamed default value, including the placeholder row added when
        /// the key has none.
        /// </summary>
        public bool IsDefaultValue
        {
            get
            {
                if (!_RegistryValue.Equals(RegistryValue.DefaultValue))
                    return false;

                return true;
            }
        }


        public string Key { get; private set; }


        /// <summary>
        /// The raw data is not kept; only the display form made at construction is.
        /// </summary>
        public string Value
        {
            get
            {
                return _Value;
            }
        }

        public string ValueName { get; private set; }

        public string ValueType { get; private set; }

        private readonly RegistryValue _RegistryValue = RegistryValue.NormalValue;
        private string _Value;
        private string ConvertBinaryToString(byte[] valueToConvert)
        {
            StringBuilder sb = new StringBuilder();

            foreach (byte a in valueToConvert)
            {
                sb.Append(a.ToString("X02"));
                sb.Append(" ");
            }

            return sb.ToString();
        }

        /// <summary>
        /// Unlike the grid column, this gives only the eight hex digits, with no 0x and no decimal,
        /// so -1 gives "FFFFFFFF".
        /// </summary>
        private string ConvertDwordToString(object valueToConvert)
        {
            return ((uint)(int)valueToConvert).ToString("X08");
        }

        /// <summary>
        /// Puts a newline after each string, so {"a","b"} gives "a", a newline, "b" and a newline.
        /// </summary>
        private string ConvertMultiStringForDisplay(string[] valueToConvert)
        {
            StringBuilder sb = new StringBuilder();

            foreach (string a in valueToConvert)
            {
                sb.Append(a);
                sb.Append(System.Environment.NewLine);
            }

            return sb.ToString();
        }

        private string ConvertQwordToString(object valueToConvert)
        {
            return ((ulong)(long)valueToConvert).ToString("X016");
        }

        /// <summary>
        /// A REG_MULTI_SZ value that is not a string[] makes the cast throw; a null value under a
        /// type handled by the default branch becomes an empty string.
        /// </summary>
        private void ConvertValue(string valueType, object value)
        {

            switch (valueType)
            {
                case "REG_BINARY":
                    _Value = ConvertBinaryToString(value as byte[]);
                    break;
                case "REG_MULTI_SZ":
                    _Value = ConvertMultiStringForDisplay((string[])value);
                    break;
                case "REG_DWORD":
                    _Value = ConvertDwordToString(value);
                    break;
                case "REG_QWORD":
                    _Value = ConvertQwordToString(value);
                    break;
                default:
                    _Value = (value == null) ? string.Empty : value.ToString();
                    break;
            }
        }
    }
}
