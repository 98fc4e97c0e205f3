namespace UEM
{
    
    using System;
    
    /// <summary>
    /// Help methods to work with the IsCachedMode enumeration
    /// </summary>
    public class IsCachedModeHelpers
    {
        /// <summary>
        /// The AllowedValues string contains all the id's of the enumeration with | inbetween each id (e.g. |1|3|5|7|). Note that even though 
        /// the underlying values are Int32 (int) it is possible for the values to be negative (e.g. -4392020). It is also possible for the values
        /// to zero based meaing uninitialized fields are valid.
        /// </summary>
        public static string AllowedValues = "|0|1|2|";


        /// <summary>
        /// The AllowedValuesDescription string contains all the human readable descriptions of the enumeration.
        /// See the AllowedValues for information about the format and indexing order.
        /// </summary>
        public static string AllowedValuesDescription = "|0 (Off)|1 (On)|2 (Default)|";
 

        
        /// <summary>
        /// Returns true if the specified enumeration value is valid.
        /// </summary>
        /// <param name="theValue">The enumeration value to be checked.</param>
        public static bool IsValid(IsCachedMode theValue)
        {
            // The pipes stop 1 from matching inside a longer number. For example, 2 becomes "|2|".
            String formattedVal = "|" + Convert.ToString((Int32)theValue) + "|";
            // Only 0, 1 and 2 pass. A cast value such as 3 or -1 is rejected.
            if (AllowedValues.IndexOf(formattedVal) == -1)
            {
                return false;
            }
            return true;
        }
        
        
        /// <summary>
        /// Gets the description of the specifed IsCachedMode value.
        /// </summary>
        /// <param name="theValue">The enumeration value.</param>
		/// <returns>The description of the enumeration value.</returns>
        /// <exception cref="System.ArgumentOutOfRangeException"></exception>
        public static string GetDescriptionOf(IsCachedMode theValue)
        {
            // Unlisted values throw rather than producing text for an undefined member.
            if (!IsValid(theValue))
            {
                throw new ArgumentOutOfRangeException("theValue", "The specified value does not exist in the enumeration and therefore has no description. ");
            }                        

			// Returns the enum's own string form, not the AllowedValuesDescription entry.
			return Convert.ToString(theValue);
        }
        
    }
} // UEM
