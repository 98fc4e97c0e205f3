using System;
using ValroTro.Aom;
using ValroTro.Aom.Events;
using ValroTro.Aom.Schema.Structures;
using ValroTro.Aom.Transactions;
using ValroTro.Aom.Generic;

namespace Brisafen.AM
{
    /// <summary> These are helper methods for the URMPrivilegeAction enum			
    /// 
    /// <p>Example of how to use this enum:
    /// <code>
    /// if (URMPrivilegeActionHelpers.IsValid(URMPrivilegeAction.Enable))
    /// {
    ///   // it's OK;
    ///   // Because of the restriction of attribute values (URMPrivilegeAction enum does not support additional prefix) the caller code will have to convert the numeric value to the 
    ///   // associated description. In this case for the value 1 the return value will be 'Enable'. 
    /// }
    /// </code>
    /// </p>
    /// </summary>	
    /// 
    public class URMPrivilegeActionHelpers
    {

        /// <summary>This is a string with the values which can be assigned to a variable of URMPrivilegeAction  			
        /// </summary>
        public static string AllowedValues = "|0|1|2|3|";

        /// <summary>This is a string with descriptions of the values that can be assigned to a variable of URMPrivilegeAction			
        /// </summary>
        public static string AllowedValuesDescription = "|0 (NoChange)|1 (Enable)|2 (Disable)|3 (Remove)|";

        /// <summary> this function verifies if the passed value is an acceptable value for this enumeration URMPrivilegeAction			
        /// </summary>
        public static bool IsValid(URMPrivilegeAction theValue)
        {
            // Wrapping in delimiters stops 1 from matching a longer number.
            string theValueString = "|" + Convert.ToString((int)theValue) + "|";
            if (AllowedValues.IndexOf(theValueString) == -1)
            {
                return false;
            }
            return true;
        }

        /// <summary> Retrieves the descriptive text for a URMPrivilegeAction value.			
        /// </summary>
        public static string GetDescriptionOf(URMPrivilegeAction theValue)
        {
            if (!IsValid(theValue))
            {
                throw new ArgumentOutOfRangeException("theValue", "The specified value does not exist in the enumeration and therefore has no description. ");
            }
            // The description is the member name, e.g. 2 yields "Disable".
            return Convert.ToString(theValue);

        }
    }
}
