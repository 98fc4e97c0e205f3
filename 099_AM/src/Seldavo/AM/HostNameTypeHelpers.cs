/*
 * Checks HostNameType values against a pipe-delimited list of allowed numeric codes, and returns
 * the enum member name for a valid value.
 */
using System;


namespace Seldavo.AM
{



public class HostNameTypeHelpers
{
    public static string AllowedValues = "|0|1|2|3|";

    public static string AllowedValuesDescription = "|0 (HostName)|1 (IPAddress)|2 (ComputerGroup)|3 (OU)|";

    public static bool IsValid(HostNameType theValue)
    {
        // The pipes on both sides mean only whole entries match, so 2 gives "|2|" and is found,
        // while 1 cannot match inside a longer code such as 12.
        string theKeyTest = "|" + Convert.ToString((long)theValue) + "|";
        if (HostNameTypeHelpers.AllowedValues.IndexOf(theKeyTest) == -1)
        {
            return false;
        }

        return true;
    }

    public static string GetDescriptionOf(HostNameType theValue)
    {
        if (!HostNameTypeHelpers.IsValid(theValue))
        {
            throw new ArgumentOutOfRangeException("theValue", "The specified value does not exist in the enumeration and therefore has no description. ");
            
        }

        // Returns the enum member name, such as "OU" for 3, not the text held in
        // AllowedValuesDescription.
        return Convert.ToString(theValue);
    }
}




}
