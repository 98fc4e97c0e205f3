/*
 * Validates LocalEventLogging values by looking up their numeric code in a pipe-delimited list,
 * and gives the member name of any value that passes.
 */
using System;


namespace Seldavo.AM
{



public class LocalEventLoggingHelpers
{
    public static string AllowedValues = "|0|1|2|";

    public static string AllowedValuesDescription = "|0 (None)|1 (WindowsApplication)|2 (ApplicationManager)|";

    public static bool IsValid(LocalEventLogging theValue)
    {
        // The cast to long gives the underlying number, so WindowsApplication becomes "|1|"; an
        // undefined value such as 5 forms "|5|", IndexOf returns -1 and IsValid reports false.
        string theKeyTest = "|" + Convert.ToString((long)theValue) + "|";
        if (LocalEventLoggingHelpers.AllowedValues.IndexOf(theKeyTest) == -1)
        {
            return false;
        }

        return true;
    }

    public static string GetDescriptionOf(LocalEventLogging theValue)
    {
        if (!LocalEventLoggingHelpers.IsValid(theValue))
        {
            // Values outside the list, for example 5, raise this exception instead of returning a
            // bare number as their name.
            throw new ArgumentOutOfRangeException("theValue", "The specified value does not exist in the enumeration and therefore has no description. ");
            
        }

        return Convert.ToString(theValue);
    }
}




}
