/*
 * Checks FileExtensionFilteringScope values against a pipe-delimited list of allowed integers.
 * IsValid wraps the value in pipes, so a value matches only whole entries. GetDescriptionOf throws
 * for invalid values. For valid ones it returns the enum's own name, not the text in
 * AllowedValuesDescription.
 */
using System;

namespace Bravitor.AM
{
    public class FileExtensionFilteringScopeHelpers
    {
        public static string AllowedValues = "|0|1|";

        public static string AllowedValuesDescription = "|0 (Exclude)|1 (Include)|";

        public static bool IsValid(FileExtensionFilteringScope theValue)
        {
            string tmp;
            // For example, value 1 becomes "|1|", which matches. A value of 10 gives "|10|", which
            // does not.
            tmp = "|" + Convert.ToString((Int32)theValue) + "|";
            if (AllowedValues.IndexOf(tmp) == -1)
            {
                return false;
            }
            return true;
        }

        public static string GetDescriptionOf(FileExtensionFilteringScope theValue)
        {
            if (!IsValid(theValue))
            {
                throw new ArgumentOutOfRangeException("theValue", "The specified value does not exist in the enumeration and therefore has no description. ");
            }
            return Convert.ToString(theValue);
        }



    }

}
