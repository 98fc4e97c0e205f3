using System.Globalization;

namespace MELRERO.Protect.Reports
{
    internal static class FormattingExtensions
    {
        /// <summary>
        /// Takes the given string and returns it with a colon appended.
        /// </summary>
        internal static string GetStringWithColon(this string name)
        {
            // Uses the invariant culture so the colon is always placed the same way whatever the
            // current UI culture, e.g. "Name" becomes "Name:".
            return string.Format(CultureInfo.InvariantCulture, "{0}:", name);
        }
        /// <summary>
        /// Takes the given string and returns it with a colon appended along with the number of sapces indicated by blankSpaces
        /// </summary>
        /// <param name="blankSpaces">Number of spaces after the colon.</param>
        internal static string GetStringWithColon(this string name, int blankSpaces)
        {
            // Zero or negative counts fall back to the plain form, so new string(' ', n) never
            // sees a negative length; e.g. ("Name", 2) gives "Name:  ".
            return blankSpaces <= 0 ? GetStringWithColon(name) : string.Format(CultureInfo.InvariantCulture, "{0}:{1}", name, new string(' ', blankSpaces));
        }
    }
}
