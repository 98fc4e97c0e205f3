/*
 * Checks whether a value of one of three enums is among an allowed set of integers, and returns a
 * name for valid values. Each helper class keeps its allowed numbers as one pipe-delimited string.
 * IsValid wraps the value's integer in pipes and searches that string. GetDescriptionOf calls
 * IsValid before it returns anything.
 */
namespace Bravitor.AM {
    using System;
    
    public class ScriptingLanguageHelpers {
        
        /// <summary>
        /// Every number is enclosed in pipes so that IsValid can match whole numbers only; IsValid
        /// reads this field on each call.
        /// </summary>
        public static string AllowedValues = "|0|1|";

        /// <summary>
        /// This text is not used by GetDescriptionOf, which returns the enum member name instead.
        /// </summary>
        public static string AllowedValuesDescription = "|0 (VBScript)|1 (PowerShell)|";
        
        public static bool IsValid(ScriptingLanguage theValue) {
            // The integer is wrapped as "|n|" so that, for example, 1 cannot match inside "|10|".
            // Casting (ScriptingLanguage)2 gives "|2|", which is absent from "|0|1|", so the
            // result is false; a negative value such as "|-1|" is likewise rejected.
            string valueString = "|" + Convert.ToString( ((int) theValue) ) + "|";
            if (AllowedValues.IndexOf(valueString) == -1) { return false; }
            return true;
        }
        
        public static string GetDescriptionOf(ScriptingLanguage theValue) {
            // An invalid value throws here instead of producing a numeric string, so any string
            // this method returns is a member name.
            if (!(IsValid(theValue))) { throw new ArgumentOutOfRangeException("theValue", "The specified value does not exist in the enumeration and therefore has no description. "); }
            return Convert.ToString(theValue);
        }
	}
    
    public class SecurityLevelHelpers {
        
        public static string AllowedValues = "|0|1|2|3|";

        public static string AllowedValuesDescription = "|0 (Restricted)|1 (SelfAuthorizing)|2 (Unrestricted)|3 (AuditOnly)|";
        
        public static bool IsValid(SecurityLevel theValue) {
            // The set here has four members: 3 gives "|3|", which is found, while 4 is not.
            string valueString = "|" + Convert.ToString( ((int) theValue) ) + "|";
            if (AllowedValues.IndexOf(valueString) == -1) { return false; }
            return true;
        }
        
        public static string GetDescriptionOf(SecurityLevel theValue) {
            if (!(IsValid(theValue))) { throw new ArgumentOutOfRangeException("theValue", "The specified value does not exist in the enumeration and therefore has no description. "); }
            // Convert.ToString on a validated enum gives its member name, for example "AuditOnly"
            // for 3, not the text in AllowedValuesDescription.
            return Convert.ToString(theValue);
        }
	}
    
    public class SelfElevationFilterModeHelpers {
        
        public static string AllowedValues = "|0|1|";

        public static string AllowedValuesDescription = "|0 (AllowAllExcept)|1 (DenyAllExcept)|";
        
        public static bool IsValid(SelfElevationFilterMode theValue) {
            // The same whole-number match is used here against "|0|1|".
            string valueString = "|" + Convert.ToString( ((int) theValue) ) + "|";
            if (AllowedValues.IndexOf(valueString) == -1) { return false; }
            return true;
        }
        
        public static string GetDescriptionOf(SelfElevationFilterMode theValue) {
            if (!(IsValid(theValue))) { throw new ArgumentOutOfRangeException("theValue", "The specified value does not exist in the enumeration and therefore has no description. "); }
            // The member name, for example "DenyAllExcept" for 1, is returned only after IsValid
            // has passed.
            return Convert.ToString(theValue);
        }
	}
    
}
