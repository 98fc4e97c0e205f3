using System;

namespace Teltero.AM
{
	#region AOM Generated C# Code for Enum SecurityLevel


	/// <summary>
	/// Helper functions for an enumeration.
	/// </summary>
 	public class SecurityLevelHelpers 
	{
		/// <summary>
		/// Values are pipe-delimited so that a lookup matches whole entries only. The value 1
		/// searches for "|1|" and finds it, while 12 searches for "|12|" and does not, even though
		/// "1" and "2" both appear.
		/// </summary>
		public static string AllowedValues = "|0|1|2|3|";
		public static string AllowedValuesDescription = "|0 (Restricted)|1 (SelfAuthorizing)|2 (Unrestricted)|3 (AuditOnly)|";
        /// <summary>
        /// Returns a boolean indicator as to whether the enumeration value is valid.
        /// </summary>
        /// <param name="theValue">The enumeration value being tested.</param>
        /// <returns>bool.</returns>
		public static bool IsValid(SecurityLevel theValue)
		{
            // The value is cast to Int64 so the number, not the enum name, is what gets compared
            // against AllowedValues.
            string test = "|" + Convert.ToString((Int64) theValue) + "|";
            
            if (AllowedValues.IndexOf(test) == -1)
            {
                return(false);
            }

            return(true);
		}

		/// <summary>
		/// Returns the name of the given enumeration value. An ArgumentOutOfRangeException
		/// is thrown if the value is not valid.
		/// </summary>
		/// <param name="theValue"></param>
		/// <returns></returns>
		public static string GetDescriptionOf(SecurityLevel theValue)
		{
			if (IsValid(theValue) == false)
			{
				throw new ArgumentOutOfRangeException("theValue", "The specified value does not exist in the enumeration and therefore has no description. ");
			}
			
			// Convert.ToString on an enum gives its member name, not the text from
			// AllowedValuesDescription.
			return(System.Convert.ToString(theValue));
		}

	}


	#endregion
}
