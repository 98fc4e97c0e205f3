/*
 * Checks EndpointStatusType values against the two entries in AllowedValues and returns the enum
 * member name for valid values.
 */
using System;

namespace Eltator.AM
{
    public class EndpointStatusTypeHelpers
    {
        public static string AllowedValues = "|0|1|";
        public static string AllowedValuesDescription = "|0 (NotSet)|1 (Running)|";

        public static bool IsValid(Eltator.AM.EndpointStatusType theValue)
        {
			string checkValue = "|" + System.Convert.ToString((long)theValue) + "|";
			
            if (AllowedValues.IndexOf(checkValue) == -1)
            {
                return false;
            }
            
            return true;
        }

        public static string GetDescriptionOf(EndpointStatusType theValue)
        {
            if (!IsValid(theValue))
            {
                throw new ArgumentOutOfRangeException("theValue", "The specified value does not exist in the enumeration and therefore has no description. ");
            }

			// Convert.ToString on an enum gives its member name, not the text in
			// AllowedValuesDescription; invalid values have already thrown above.
			return System.Convert.ToString(theValue);
        }
    }
}
