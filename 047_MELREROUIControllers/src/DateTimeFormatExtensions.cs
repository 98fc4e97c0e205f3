/*
 * Builds UTC bounds of a date's local day and formats dates with the current culture's short
 * pattern.
 */
using System;
using System.Globalization;
using PlatformArgument = MELRERO.Core.Argument;

namespace MELRERO.UI.Controllers
{
    public static class DateTimeFormatExtensions
    {
        public static DateTime ToEndOfDayUniversalTime(this DateTime value)
        {
            // Kind is Unspecified here, so ToUniversalTime treats the time as local; in a zone two
            // hours ahead of UTC, 23:59:59 becomes 21:59:59 UTC of that day.
            return new DateTime(value.Year, value.Month, value.Day, 23, 59, 59).ToUniversalTime();
        }

        public static DateTime ToStartOfDayUniversalTime(this DateTime value)
        {
            return new DateTime(value.Year, value.Month, value.Day, 0, 0, 0).ToUniversalTime();
        }

        internal static string ToShortDatePattern(this DateTime value)
        {
            return value.ToString(CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern, CultureInfo.CurrentCulture);
        }
    }
}
