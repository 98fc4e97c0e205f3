using System;
using ValroTro.Aom;

namespace Eltator.AM
{
    /// <summary>
    /// Manages the ANACMessageFrequency enumeration. 
    /// </summary>
    public class ANACMessageFrequencyTypeHelpers
    {
        /// <summary>
        /// A list of the values that the enumeration may have
        /// </summary>
        public static String AllowedValues = "|0|1|2|";
        /// <summary>
        /// A list of the descriptions that the enumeration may have
        /// </summary>
        public static String AllowedValuesDescription = "|0 (EveryConnectionAttempt)|1 (Once)|2 (UseDelayBetweenMessages)|";

        /// <summary>
        /// Confirms if the given value is a valid value of the enumeration.
        /// </summary>
        /// <param name="theValue">The value to confirm.</param>
        /// <returns>true value is valid</returns>
        public static Boolean IsValid(ANACMessageFrequencyType theValue)
        {
            // The value is wrapped in bars so that, for example, 1 matches only "|1|" and not part
            // of a longer number.
            String valueCheck = "|" + Convert.ToString((Int32)theValue) + "|";
            if (AllowedValues.IndexOf(valueCheck) == -1) { return false; }
            return true;
        }
        /// <summary>
        /// Gets the description of the given value
        /// </summary>
        /// <param name="theValue">The value to lookup.</param>
        /// <returns>The description of this value</returns>
        public static String GetDescriptionOf(ANACMessageFrequencyType theValue)
        {
            // Checked first because Convert.ToString would otherwise return a bare number for an
            // undefined value instead of failing.
            if (!IsValid(theValue))
            {
                throw new ArgumentOutOfRangeException("theValue", "The specified value does not exist in the enumeration and therefore has no description. ");
            }
            // Returns the enum member name, not the longer text in AllowedValuesDescription.
            return Convert.ToString(theValue);
        }
    }
}
