namespace AM
{
	/// <summary>Enum 'ScriptingLanguage' helpers for class 'ScriptedRule'.</summary>
	public class ScriptingLanguageHelpers
	{
		/// <summary>AllowedValues for this enum type</summary>
		/// <value>"|0|1|"</value>
		public static string AllowedValues = "|0|1|";
		/// <summary>AllowedValuesDescription for this enum type</summary>
		/// <value>"|0 (VBScript)|1 (PowerShell)|"</value>
		public static string AllowedValuesDescription = "|0 (VBScript)|1 (PowerShell)|";

		/// <summary>
		/// Determines if the specified value of type 'ScriptingLanguage' is valid or not.
		/// You should call this method before assigning a value of type 'ScriptingLanguage' to ensure the value is valid.
		/// </summary>
		/// 
		/// <param name="theValue">The value to check</param>
		/// <returns> 
		/// @return True if the value is valid, false otherwise.
		/// </returns> 
		public static bool IsValid( AM.ScriptingLanguage theValue )
		{
			// Values are matched with pipe delimiters so 1 matches "|1|" and cannot match inside
			// another number; a cast such as 5 is rejected.
			string sampleValue = "|" + System.Convert.ToString( (int)theValue ) + "|";
			if( AllowedValues.IndexOf( sampleValue ) == -1 ) return false;
			return true;
		}

		/// <summary>
		/// Gets the description for the specified value of type 'ScriptingLanguage'. 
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
		public static string GetDescriptionOf( AM.ScriptingLanguage theValue )
		{
			if( IsValid( theValue ) == false )
			{
				throw new System.ArgumentOutOfRangeException( "theValue", "The specified value does not exist in the enumeration and therefore has no description. " );
			}

			// Returns the enum member name, not the text in AllowedValuesDescription.
			return System.Convert.ToString( theValue );
		}
	}
}
