/*
 * Wraps one string that serves as key, value and display text for list filters.
 */
using System.Globalization;

namespace MELRERO.Protect.Reports
{
    internal sealed class StringListItem : IKeyValueFormat
    {
        private readonly string _value;

        internal StringListItem(string value)
        {
            _value = value;
        }

        #region IKeyValueFormat Members

        public override string ToString()
        {
            return _value;
        }

        public string FormatKeyAsListItem()
        {
            // The key is returned raw, unquoted and unescaped, unlike the value, which is wrapped
            // in single quotes with inner quotes doubled, so it's becomes 'it''s'.
            return _value;
        }

        public string FormatValueAsListItem()
        {
            // SQL named queries do not accept WHERE IN (1, 2, 3), but they will accept WHERE IN ('1', '2', '3').
            return string.Format(CultureInfo.InvariantCulture, "'{0}'", _value.Replace("'", "''"));
        }

        public string KeyAsString
        {
            get { return _value; }
        }

        #endregion
    }
}
