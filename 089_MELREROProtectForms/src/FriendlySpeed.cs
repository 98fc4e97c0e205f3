/*
 * Turns a clock speed given in megahertz into short text by dividing by 1000 while the value is at
 * least 1000 and a larger unit exists. For example, 2400 becomes "2.4 GHz".
 */
using System;
using System.Globalization;

namespace MELRERO.Protect.Forms
{
    public sealed class FriendlySpeed
    {
        private readonly double _value;
        private readonly string[] _sizes = { "Mhz", "GHz", "THz" };

        public FriendlySpeed(double valueInMegahertz)
        {
            _value = valueInMegahertz;
        }

        public static string FormatHertz(long valueInMegahertz)
        {
            return new FriendlySpeed(valueInMegahertz).ToString();
        }

        public override string ToString()
        {
            double length = this._value;
            var x = 0;
            // The unit index stops at the last entry, so very large values stay in that unit;
            // 5,000,000,000 divides twice to give "5000 THz".
            while (length >= 1000 && x + 1 < _sizes.Length)
            {
                x++;
                length = length / 1000;
            }

            return String.Format(CultureInfo.CurrentCulture, "{0:0.##} {1}", length, _sizes[x]);
        }
    }
}
