/*
 * Checks URMPolicyType values against a pipe-delimited list of allowed integers, and gives a valid
 * value's name.
 */
namespace Eltator.AM {

    using System;
    using System.Resources;
    
    using ValroTro.Aom;
    using ValroTro.Aom.Events;
    using ValroTro.Aom.Schema;
    using ValroTro.Aom.Schema.Structures;
    using ValroTro.Aom.Serialization.Attributes;
    using ValroTro.Aom.Attributes;
    using ValroTro.Aom.Transactions;
    using ValroTro.Aom.Generic;
    
    public class URMPolicyTypeHelpers {
        
        public static string AllowedValues = "|0|1|";

        public static string AllowedValuesDescription = "|0 (BuiltInElevateAdmin)|1 (UserDefined)|";

        public static bool IsValid(URMPolicyType theValue) {
            // The pipes make the search match whole entries. For example, 1 becomes "|1|", which
            // is found in "|0|1|", while 2 becomes "|2|", which is not, so 2 is rejected.
            String parameterString = "|" + System.Convert.ToString((int) theValue) + "|";
            if (AllowedValues.IndexOf(parameterString) == -1) {
                return false;
            }
            return true;
        }

        public static string GetDescriptionOf(URMPolicyType theValue) {
            if (!(IsValid(theValue)) ) {
                // Values outside the list throw rather than returning a name.
                throw new ArgumentOutOfRangeException( "theValue", "The specified value does not exist in the enumeration and therefore has no description. " );
            }

            // Returns the name from the enum's own ToString, not the label in
            // AllowedValuesDescription.
            return System.Convert.ToString(theValue);
        }
    }
}
