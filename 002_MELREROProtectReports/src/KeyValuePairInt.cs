/*
 * Pairs an integer key with a display string, building on Tuple so equality compares both items.
 * The key is formatted as unquoted invariant digits, for example 12 as "12", while the value is
 * wrapped in single quotes with inner quotes doubled, so it's becomes 'it''s'.
 */
using System;
using System.Globalization;

namespace MELRERO.Protect.Reports
{
    internal sealed class KeyValuePairInt : Tuple<int, string>, IKeyValueFormat
    {
        internal KeyValuePairInt(int key, string value)
            : base(key, value)
        {
        }

        internal int Key
        {
            get { return Item1; }
        }

        #region IKeyValueFormat Members

        public override string ToString()
        {
            return Item2;
        }

        public string FormatKeyAsListItem()
        {
            return KeyAsString;
        }

        public string FormatValueAsListItem()
        {
            // SQL named queries do not accept WHERE IN (1, 2, 3), but they will accept WHERE IN ('1', '2', '3').
            return string.Format(CultureInfo.InvariantCulture, "'{0}'", Item2.Replace("'", "''"));
        }

        public string KeyAsString
        {
            get { return Item1.ToString(NumberFormatInfo.InvariantInfo); }
        }

        #endregion
    }
}
