using System;


using Seldavo.AM;

namespace Seldavo.AM
{
	/// <summary>
	/// 
	/// </summary>
	public class DeviceTypeHelpers
	{
		#region Public Static Constant Fields
		/// <summary>
        /// 
        /// </summary>
		public static string AllowedValues = "|0|1|2|";
		
		/// <summary>
        /// 
        /// </summary>
		public static string AllowedValuesDescription = "|0 (Computer)|1 (ConnectingDevice)|2 (Either)|";
		#endregion
		
		#region Public Static Methods
		/// <summary>
		/// Validate the specified value and check if it exists in the enumeration. 
		/// </summary>
		/// <param name="theValue">
		/// The value to validate. 
		/// </param>
		/// <returns>
		/// Return <b>False</b> if the value does not exist, otherwise <b>True</b>. 
		/// </returns>
		public static bool IsValid(DeviceType theValue)
		{
			// The value is wrapped in pipes so it matches only a whole entry. Example: 1 becomes
			// "|1|" and is found, while 12 becomes "|12|" and is not matched by "|1|" or "|2|". A
			// negative value such as -1 gives "|-1|" and is rejected.
			string strValue = "|" + Convert.ToString((Int32)theValue) + "|";
			
			// IndexOf is case sensitive but we dont have strings with
			// scenarios that could conflict here. 
			if (AllowedValues.IndexOf(strValue) == -1)
			{
				// Values cast from integers outside 0 to 2 end up here, even though DeviceType
				// accepts any Int32.
				return false;
			}
			
			return true;
		}
		
		/// <summary>
		/// Get the description of the specified value of the enumeration. 
		/// </summary>
		/// <param name="theValue">
		/// The value to get the description for. 
		/// </param>
		/// <returns>
		/// Return the description as a String. 
		/// </returns>
		/// <exception cref="System.ArgumentOutOfRangeException">
		/// Thrown if there does not exist a value match the valid values described in the schema or the enumeration. 
		/// </exception>
		public static string GetDescriptionOf(DeviceType theValue)
		{
			// Validation comes first, so an undefined number never gets a description.
			if (!IsValid(theValue))
			{
				throw new System.ArgumentOutOfRangeException("theValue", "The specified value does not exist in the enumeration and therefore has no description. ");
			}
			
			// The result is the enum's own text form, not the text in AllowedValuesDescription.
			return Convert.ToString(theValue);
		}
		#endregion
	}
}
