/*
 * Checks URMPrivilegeAction values against the integers 0 to 3 in a pipe-delimited list, and gives
 * a valid value's name.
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
    
    public class URMPrivilegeActionHelpers {
        
        public static string AllowedValues = "|0|1|2|3|";

        public static string AllowedValuesDescription = "|0 (NoChange)|1 (Enable)|2 (Disable)|3 (Remove)|";

        public static bool IsValid(URMPrivilegeAction theValue) {
            // Example: 2 becomes "|2|", which is found in "|0|1|2|3|", so it is valid. The value 4
            // becomes "|4|", which is absent, so it is invalid.
            String parameterString = "|" + System.Convert.ToString((int) theValue) + "|";
            if (AllowedValues.IndexOf(parameterString) == -1) {
                return false;
            }
            return true;
        }

        public static string GetDescriptionOf(URMPrivilegeAction theValue) {
            if (!(IsValid(theValue)) ) {
                // Invalid values throw here, before any name lookup.
                throw new ArgumentOutOfRangeException( "theValue", "The specified value does not exist in the enumeration and therefore has no description. " );
            }

            // The result is the enum's ToString name, not the label text in
            // AllowedValuesDescription.
            return System.Convert.ToString(theValue);
        }
    }
}
