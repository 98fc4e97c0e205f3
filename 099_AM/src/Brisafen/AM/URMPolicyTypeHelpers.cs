using System;
using ValroTro.Aom;
using ValroTro.Aom.Events;
using ValroTro.Aom.Schema.Structures;
using ValroTro.Aom.Transactions;
using ValroTro.Aom.Generic;

namespace Brisafen.AM
{
    /// <summary> These are helper methods for the URMPolicyType enum			
    /// 
    /// <p>Example of how to use this enum:
    /// <code>
    /// if (URMPolicyTypeHelpers.IsValid(URMPolicyType.UserDefined))
    /// {
    ///   // it's OK;
    ///   // Because of the restriction of attribute values (URMPolicyType enum does not support additional prefix) the caller code will have to convert the numeric value to the 
    ///   // associated description. In this case for the value 1 the return value will be 'UserDefined'. 
    /// }
    /// </code>
    /// </p>
    /// </summary>	
    /// 
    public class URMPolicyTypeHelpers
    {

        /// <summary>This is a string with the values which can be assigned to a variable of URMPolicyType  			
        /// </summary>
        public static string AllowedValues = "|0|1|";

        /// <summary>This is a string with descriptions of the values that can be assigned to a variable of URMPolicyType			
        /// </summary>
        public static string AllowedValuesDescription = "|0 (BuiltInElevateAdmin)|1 (UserDefined)|";

        /// <summary> this function verifies if the passed value is an acceptable value for this enumeration URMPolicyType			
        /// </summary>
        public static bool IsValid(URMPolicyType theValue)
        {
            // Both delimiters are added so that 1 matches "|1|" and not the "1" inside another
            // number.
            string theValueString = "|" + Convert.ToString((int)theValue) + "|";
            if (AllowedValues.IndexOf(theValueString) == -1)
            {
                return false;
            }
            return true;
        }

        /// <summary> Retrieves the descriptive text for a URMPolicyType value.			
        /// </summary>
        public static string GetDescriptionOf(URMPolicyType theValue)
        {
            if (!IsValid(theValue))
            {
                // Only values in AllowedValues have a description; anything else throws.
                throw new ArgumentOutOfRangeException("theValue", "The specified value does not exist in the enumeration and therefore has no description. ");
            }
            // The description is the enum member name, e.g. 1 yields "UserDefined".
            return Convert.ToString(theValue);

        }
    }
}
