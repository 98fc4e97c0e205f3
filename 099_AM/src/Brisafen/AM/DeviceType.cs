using System;
namespace Brisafen.AM
{
	/// <summary>
	/// This is an enumeration for the DeviceType type values.
	/// </summary>									
	public enum DeviceType:int
	{
		/// <summary>
		/// These integers are what the enum attribute persists, so renumbering changes how stored
		/// values read back.
		/// </summary>
		Computer = 0,
		ConnectingDevice = 1
	}
	
	/// <summary>
	/// This class provides a set of static methods for the DeviceType type values.
	/// </summary>									
	public class DeviceTypeHelpers
	{
		/// <summary>
		/// This string contains the enum valid range values. This is used by internally by the
		/// IsValid() method. 
		/// </summary>
		public static string AllowedValues = "|0|1|";
		
		/// <summary>
		/// This string contains the enum valid range values with the documentation description
		/// values appended in parentheses. 
		/// </summary>
		public static string AllowedValuesDescription = "|0 (Computer)|1 (ConnectingDevice)|";
		
		/// <summary>
		/// This method checks whether or not a specified value exists in the 
		/// enum. This can be used to check whether or not an integer value from an 
		/// external entity, such as a database, can be cast to the enum type. 
		/// </summary>
		/// <param name="theValue">The value to check.</param>
		public static bool IsValid(DeviceType theValue)
		{
			// Wrapping the number in bars stops partial matches; without them, 1 would also be
			// found inside an entry such as 10.
			string checkValue = "|" + Convert.ToString((int)theValue)+"|";
			
			// This check depends on AllowedValues keeping the "|n|" form for every member,
			// including leading and trailing bars.
			if(AllowedValues.IndexOf(checkValue) == -1)
			{
				return false;
			}
			else
			{
				return true;
			}
		}
		
		/// <summary>
		/// This method returns the documenatation description for the specified enum value. 
		/// </summary>
		/// <param name="theValue">The enum value.</param>
		public static string GetDescriptionOf(DeviceType theValue)
		{
			// Values outside AllowedValues throw here, so the default branch below is reached only
			// if AllowedValues lists a number that has no case.
			if(!IsValid(theValue))
			{
				throw new System.ArgumentOutOfRangeException
				(
					"theValue", "The specified value does not exist in the enumeration and therefore has no description. "
				);
			}
			
			switch(theValue)
			{
				case DeviceType.Computer:
					return Convert.ToString(DeviceType.Computer);
				case DeviceType.ConnectingDevice:
					return Convert.ToString(DeviceType.ConnectingDevice);
				default:
					// Convert.ToString of an enum value without a named member yields its number
					// as text.
					return Convert.ToString(theValue);
			}
		}
	}
}
