/*
 * Validates HostNameType values by wrapping the number in pipes and searching AllowedValues, and
 * GetDescriptionOf returns a value's text only after IsValid accepts it.
 */
using System;


namespace Teltero.AM
{
    // Class providing helper functions for the HostNameType enumeration
    public class HostNameTypeHelpers
    {
        public static string AllowedValues = "|0|1|";
        public static string AllowedValuesDescription = "|0 (HostName)|1 (IPAddress)|";

        #region IsValid Method
        public static bool IsValid(HostNameType theValue)
        {
            // For example, 1 becomes |1| and is found, while 10 becomes |10| and is not, so the
            // pipes prevent partial matches.
            string s = "|" + Convert.ToString((int)theValue) + "|";
            if (AllowedValues.IndexOf(s) == -1)
            {
                return false;
            }
            return true;
        }
        #endregion
        #region GetDescriptionOf Method
        public static string GetDescriptionOf(HostNameType theValue)
        {
            if (!IsValid(theValue))
            {
                throw new ArgumentOutOfRangeException("theValue" , "The specified value does not exist in the enumeration and therefore has no description. ");
            }
            return Convert.ToString(theValue);
        }
        #endregion
    }
}
