using System;
using ValroTro.Aom;
using ValroTro.Aom.Schema;
using ValroTro.Aom.Schema.Structures;



namespace Eltator.AM
{
    /// <summary>
    /// The numeric values are part of the stored form and must stay in step with AllowedValues
    /// below.
    /// </summary>
    public enum ControlPanelURMPolicy
    {
        BuiltinElevate = 0,
        BuiltinRestrict = 1
    }
    
    /// <summary>
    /// This class contains public static members and methods that operate on the ControlPanelURMPolicy.
    /// </summary>
    public class ControlPanelURMPolicyHelpers
    {
        /// <summary>
        /// This static data member contains the values allowed in the enumeration.
        /// </summary>
        public static string AllowedValues = "|0|1|";

        /// <summary>
        /// This static data member contains a description of the values allowed in the enumeration
        /// for use in error messages, etc.
        /// </summary>
        public static string AllowedValuesDescription = "|0 (BuiltinElevate)|1 (BuiltinRestrict)|";

        /// <summary>
        /// This static method returns true if the specified value is legal for the
		/// ControlPanelURMPolicy enumeration.  Otherwise this method returns false.
        /// </summary>
        public static bool IsValid(ControlPanelURMPolicy theValue)
        {
            // The value is wrapped in pipes so that only a whole token matches. For example, 1
            // becomes "|1|" and is found, while 11 becomes "|11|" and is not matched by "|1|".
            string searchKey = "|" + Convert.ToString((Int64)theValue) + "|";
            int indexOfValue = AllowedValues.IndexOf(searchKey);
            if (indexOfValue == -1)
            {
                return false;
            }
            return true;
        }
        
        /// <summary>
        /// Given a numeric value, this static method returns a string describing that value.
        /// </summary>
        public static string GetDescriptionOf(ControlPanelURMPolicy theValue)
        {
            if (IsValid(theValue) == false)
            {
                ArgumentOutOfRangeException e = new ArgumentOutOfRangeException("theValue", "The specified value does not exist in the enumeration and therefore has no description. ");
                throw e;
            }

            // Returns the enum member name, such as "BuiltinRestrict", not the text in
            // AllowedValuesDescription.
            return Convert.ToString(theValue);
        }
    }
}
