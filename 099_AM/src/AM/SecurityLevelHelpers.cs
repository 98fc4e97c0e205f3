namespace AM
{
	/// <summary>Enum 'SecurityLevel' helpers for class 'Rule'.</summary>
	public class SecurityLevelHelpers
	{
		/// <summary>AllowedValues for this enum type</summary>
		/// <value>"|0|1|2|3|"</value>
		public static string AllowedValues = "|0|1|2|3|";
		/// <summary>AllowedValuesDescription for this enum type</summary>
		/// <value>"|0 (Restricted)|1 (SelfAuthorizing)|2 (Unrestricted)|3 (AuditOnly)|"</value>
		public static string AllowedValuesDescription = "|0 (Restricted)|1 (SelfAuthorizing)|2 (Unrestricted)|3 (AuditOnly)|";

		/// <summary>
		/// Determines if the specified value of type 'SecurityLevel' is valid or not.
		/// You should call this method before assigning a value of type 'SecurityLevel' to ensure the value is valid.
		/// </summary>
		/// 
		/// <param name="theValue">The value to check</param>
		/// <returns> 
		/// @return True if the value is valid, false otherwise.
		/// </returns> 
		public static bool IsValid( AM.SecurityLevel theValue )
		{
			// The pipes on both sides stop partial matches, so 1 does not match inside a two-digit
			// value; only 0 to 3 pass.
			string sampleValue = "|" + System.Convert.ToString( (int)theValue ) + "|";
			if( AllowedValues.IndexOf( sampleValue ) == -1 ) return false;
			return true;
		}

		/// <summary>
		/// Gets the description for the specified value of type 'SecurityLevel'. 
		/// </summary>
		/// 
		/// <param name="theValue">The value to get the description from</param>
		/// <returns> 
		/// @return The description for the value
		/// </returns> 
		///
		///	<exception cref="System.ArgumentOutOfRangeException"> 
		///	Thrown if the value is invalid. 
		///	</exception>
		public static string GetDescriptionOf( AM.SecurityLevel theValue )
		{
			if( IsValid( theValue ) == false )
			{
				throw new System.ArgumentOutOfRangeException( "theValue", "The specified value does not exist in the enumeration and therefore has no description. " );
			}

			// The result is the enum member name from Convert.ToString, not the parenthesised text
			// in AllowedValuesDescription.
			return System.Convert.ToString( theValue );
		}
	}
}
