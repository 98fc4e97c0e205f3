using System;

namespace Eltator.AM
{
    /// <summary>
    /// Whether this is a host address, UNC path or IP address
    /// </summary>
    public enum NetworkConnectionType
    {
        HostAddress = 0,
        IPAddress = 1,
        UNCPath = 2
    }
    
    /// <summary>
    /// Helpers for the <see cref="NetworkConnectionType"/> enumeration in the <see cref="NetworkConnection"/> object.
    /// </summary>
	public class NetworkConnectionTypeHelpers
	{
        /// <summary>
        /// A list of values this enumeration can be
        /// </summary>
        public static string AllowedValues = "|0|1|2|";
        /// <summary>
        /// The listed values must stay in step with the enum members and with AllowedValues.
        /// </summary>
        public static string AllowedValuesDescription = "|0 (HostAddress)|1 (IPAddress)|2 (UNCPath)|";
        /// <summary>
        /// Checks whether a value is valid or not based on allowed values
        /// </summary>
        /// <param name="theValue">The enumeration value</param>
        /// <returns>true or false depending on whether this is valid or not</returns>
        public static bool IsValid(NetworkConnectionType theValue)
        {
            // The value is wrapped in delimiters so that only whole values match. For example, 10
            // gives "|10|", which is not found in "|0|1|2|", whereas a bare "1" would have matched
            // inside it. The cast to long makes the number print in digits rather than as the enum
            // name.
            string checkValue = "|" + Convert.ToString((long)theValue) + "|";
            if (AllowedValues.IndexOf(checkValue) == -1)
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// Gets a description of this enumeration value based on the schema definition
        /// </summary>
        /// <param name="theValue">The enum to check</param>
        /// <returns>A string description</returns>
        public static string GetDescriptionOf(NetworkConnectionType theValue)
        {
			// Undefined values are rejected first, because Convert.ToString on an undefined enum
			// value returns digits rather than a name.
			if(!NetworkConnectionTypeHelpers.IsValid(theValue))
			{
				throw new ArgumentOutOfRangeException("theValue", "The specified value does not exist in the enumeration and therefore has no description. ");
			}
            // Return description not value
            return Convert.ToString(theValue);
        }
		
	}
	
}
