/*
 * Checks LocalEventLogging values against the pipe-delimited AllowedValues list, and
 * GetDescriptionOf uses that check before returning the value's text form.
 */
using System;


namespace Teltero.AM
{
    // Class providing helper functions for the LocalEventLogging enumeration
    public class LocalEventLoggingHelpers
    {
        public static string AllowedValues = "|0|1|2|";
        public static string AllowedValuesDescription = "|0 (None)|1 (WindowsApplication)|2 (ApplicationManager)|";

        #region IsValid Method
        public static bool IsValid(LocalEventLogging theValue)
        {
            // For example, 2 becomes |2| and is found, while 12 becomes |12| and is absent.
            string s = "|" + Convert.ToString((int)theValue) + "|";
            if (AllowedValues.IndexOf(s) == -1)
            {
                return false;
            }
            return true;
        }
        #endregion
        #region GetDescriptionOf Method
        public static string GetDescriptionOf(LocalEventLogging theValue)
        {
            if (!IsValid(theValue))
            {
                throw new ArgumentOutOfRangeException("theValue" , "The specified value does not exist in the enumeration and therefore has no description. ");
            }
            // Returns the value's ToString text, not the matching AllowedValuesDescription entry;
            // values outside the list were already rejected with ArgumentOutOfRangeException.
            return Convert.ToString(theValue);
        }
        #endregion
    }
}
