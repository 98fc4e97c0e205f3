/*
 * Validates ExecutionContext values against a pipe-delimited list of allowed integers and returns
 * the name of a valid value.
 */
using System;
namespace Seldavo.AM
{
    public class ExecutionContextHelpers
    {

        public static bool IsValid(ExecutionContext theValue)
        {            
                // Example: value 1 becomes "|1|", which is found in AllowedValues; value 3 becomes
                // "|3|", which is not.
                string checkstring = "|" + Convert.ToString((int) theValue) + "|";
                if(AllowedValues.IndexOf(checkstring) == -1)
                    return false;
                    
            return true;
        }
 
        public static string GetDescriptionOf(ExecutionContext theValue)
        {            
                if (!IsValid(theValue))
                    throw new ArgumentOutOfRangeException("theValue", "The specified value does not exist in the enumeration and therefore has no description. ");
                    
            // Returns the enum member's name, not the text from AllowedValuesDescription.
            return Convert.ToString(theValue);
        }


/// <summary>
/// The allowed values for this enumeration
/// </summary>
        public static string AllowedValues = "|0|1|2|";
/// <summary>
/// The descriptions of the allowed values for this enumeration
/// </summary>
        public static string AllowedValuesDescription = "|0 (PerSessionAsUser)|1 (PerSessionAsSystem)|2 (PerComputerAsSystem)|";
    }
}
