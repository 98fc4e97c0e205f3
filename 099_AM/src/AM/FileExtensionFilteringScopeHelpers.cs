/*
 * Checks FileExtensionFilteringScope values against the allowed integer codes and returns their
 * names.
 */
using System;

namespace AM
{
    public class FileExtensionFilteringScopeHelpers
    {
		public static string AllowedValues = "|0|1|";
		public static string AllowedValuesDescription = "|0 (Exclude)|1 (Include)|";
		
		public static bool IsValid(FileExtensionFilteringScope theValue)
		{
			// The pipe delimiters force a whole-code match: 1 becomes "|1|", which is found, but
			// 10 becomes "|10|", which is not.
			string val = "|" + Convert.ToString((int)theValue) + "|";
			if(AllowedValues.IndexOf(val) == -1)
			{
				return(false);
			}

			return(true);
		}

		public static string GetDescriptionOf(FileExtensionFilteringScope theValue)
		{
			if(!IsValid(theValue))
			{
				throw new System.ArgumentOutOfRangeException("theValue", "The specified value does not exist in the enumeration and therefore has no description. ");
			}

			// Returns the enum member name, such as "Exclude" for 0.
			return(Convert.ToString(theValue));
		}
    }
}
