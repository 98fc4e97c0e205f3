/*
 * Checks and describes ExecutionContext values by looking up their numeric form in a
 * pipe-delimited list of allowed integers. GetDescriptionOf depends on IsValid.
 */
#region Compiler Directives

using System;
using ValroTro.Aom;

#endregion

namespace Bravitor.AM
{
    /// <summary>
    /// Helper methods for the ExecutionContext enumeration.
    /// </summary>
    public class ExecutionContextHelpers
    {
        public static string AllowedValues = "|0|1|2|";
        public static string AllowedValuesDescription = "|0 (PerSessionAsUser)|1 (PerSessionAsSystem)|2 (PerComputerAsSystem)|";
        
        public static bool IsValid(ExecutionContext theValue)
        {
            // Wrapping the value in pipes makes only whole entries match. For example, 1 becomes
            // "|1|" and is found, while 3 becomes "|3|" and yields false.
            string dataValue = "|" + System.Convert.ToInt64(theValue) + "|";
            if (AllowedValues.IndexOf(dataValue) == -1)
            {
                return false;
            }
            return true;
        }
        
        public static string GetDescriptionOf(ExecutionContext theValue)
        {
            if (IsValid(theValue) == false)
            {
                throw new ArgumentOutOfRangeException("theValue", "The specified value does not exist in the enumeration and therefore has no description. ");
            }

    		// This returns the enum's own string form, not the text from AllowedValuesDescription.
    		return System.Convert.ToString(theValue);
    	}
    }
}
