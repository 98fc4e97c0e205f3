/*
 * Pairs a string key with a display string; unlike the integer version, the key is also quoted for
 * SQL lists.
 */
using System;
using System.Globalization;

namespace MELRERO.Protect.Reports
{
    internal sealed class KeyValuePairString : Tuple<string, string>, IKeyValueFormat
    {
        internal KeyValuePairString(string key, string value)
            : base(key, value)
        {
        }

        #region IKeyValueFormat Members

        public override string ToString()
        {
            return Item2;
        }

        public string FormatKeyAsListItem()
        {
            // Single quotes are doubled; a null key gives two quotes with nothing between them,
            // because the null-conditional yields null and string.Format writes null as empty.
            return string.Format(CultureInfo.InvariantCulture, "'{0}'", KeyAsString?.Replace("'", "''"));
        }

        public string FormatValueAsListItem()
        {
            // SQL named queries do not accept WHERE IN (1, 2, 3), but they will accept WHERE IN ('1', '2', '3').
            return string.Format(CultureInfo.InvariantCulture, "'{0}'", Item2.Replace("'", "''"));
        }

        public string KeyAsString
        {
            get { return Item1; }
        }

        #endregion
    }
}
