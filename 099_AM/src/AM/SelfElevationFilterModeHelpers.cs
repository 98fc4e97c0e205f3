namespace AM
{
	/// <summary>Enum 'SelfElevationFilterMode' helpers for class 'Rule'.</summary>
	public class SelfElevationFilterModeHelpers
	{
		/// <summary>AllowedValues for this enum type</summary>
		/// <value>"|0|1|"</value>
		public static string AllowedValues = "|0|1|";
		/// <summary>AllowedValuesDescription for this enum type</summary>
		/// <value>"|0 (AllowAllExcept)|1 (DenyAllExcept)|"</value>
		public static string AllowedValuesDescription = "|0 (AllowAllExcept)|1 (DenyAllExcept)|";

		/// <summary>
		/// Determines if the specified value of type 'SelfElevationFilterMode' is valid or not.
		/// You should call this method before assigning a value of type 'SelfElevationFilterMode' to ensure the value is valid.
		/// </summary>
		/// 
		/// <param name="theValue">The value to check</param>
		/// <returns> 
		/// @return True if the value is valid, false otherwise.
		/// </returns> 
		public static bool IsValid( AM.SelfElevationFilterMode theValue )
		{
			// Each number is wrapped in pipes before the search so only whole entries of "|0|1|"
			// match; any other cast integer is rejected.
			string sampleValue = "|" + System.Convert.ToString( (int)theValue ) + "|";
			if( AllowedValues.IndexOf( sampleValue ) == -1 ) return false;
			return true;
		}

		/// <summary>
		/// Gets the description for the specified value of type 'SelfElevationFilterMode'. 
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
		public static string GetDescriptionOf( AM.SelfElevationFilterMode theValue )
		{
			if( IsValid( theValue ) == false )
			{
				throw new System.ArgumentOutOfRangeException( "theValue", "The specified value does not exist in the enumeration and therefore has no description. " );
			}

			// The description returned is the enum member name from Convert.ToString, not the
			// AllowedValuesDescription text.
			return System.Convert.ToString( theValue );
		}
	}
}
