namespace Bravitor.AM
{
	using System;

	public class DeviceTypeHelpers
	{
		/// <returns>true if the specified value exists in this enumeration. Otherwise, false</returns>
		public static bool IsValid(DeviceType theValue)
		{
			// Bars on both sides stop a partial match, so 1 matches "|1|" but 10 would not match
			// within "|0|1|2|".
			string valueString = "|" + Convert.ToString((int)theValue) + "|";
			if(DeviceTypeHelpers.AllowedValues.IndexOf(valueString) == -1)
				return false;
			return true;
		}
	
		/// <returns>a description of the specified enumeration literal</returns>
		public static string GetDescriptionOf(DeviceType theValue)
		{
			if(!IsValid(theValue))
				throw new System.ArgumentOutOfRangeException("theValue", "The specified value does not exist in the enumeration and therefore has no description. ");

			// Returns the enum member name, not the text in AllowedValuesDescription.
			return Convert.ToString(theValue);
		}
	
		//List of all the allowed values in this enumeration
		public static string AllowedValues = "|0|1|2|";
	
		//List of all the allowed value descriptions which correspond
		//to each allowed value in the list above
		public static string AllowedValuesDescription = "|0 (Computer)|1 (ConnectingDevice)|2 (Either)|";
	}
}
