using System;
using System.ComponentModel;

namespace Seldavo.AM
{

	#region NetworkConnectionTypeHelpers

	public class NetworkConnectionTypeHelpers 
	{
		#region Constants

		// If you are going to change these values then you need to remember to modify the Text/Description attribute settings
		// in the NetworkConnectionType enumeration.

		public static string AllowedValues = "|0|1|2|";

		public static string AllowedValuesDescription = "|0 (HostAddress)|1 (IPAddress)|2 (UNCPath)|";

		#endregion Constants

		#region Methods

		/// <summary>
		/// Checks to determine if an arbitrary value can be legitimately converted to the enumeration.
		/// </summary>
		/// <param name="theValue">The value to be checked.</param>
		/// <returns></returns>
		/// <remarks>
		/// This helper method can be used to obtain an enumeration value safely from an int without the resulting
		/// value residing outside the bounds of the enumeration. This method can err when run against specialized
		/// enumerations with non-sequential enumeration values, i.e. enumerations that use OR'ed state values etc.
		/// </remarks>
		public static bool IsValid(NetworkConnectionType theValue)
		{
			// Wrapping the number in bars makes the search match whole entries only, so 1 matches
			// "|1|" but not a part of "|12|".
			string valueString = "|" + Convert.ToString((int) theValue) + "|";

			// Validity depends only on the AllowedValues string; it must be kept in step with the
			// enum members.
			if (AllowedValues.IndexOf(valueString) == -1)
			{
				return false;
			}

			return true;
		}
		/// <summary>
		/// Gets the text description for the specified enumeration value.
		/// </summary>
		/// <param name="theValue">The enumerated value to get the description text for.</param>
		/// <returns></returns>
		/// <remarks>This method throws an ArgumentOutOfRangeException exception if the specified enumeration value
		/// is out of range.</remarks>
		public static string GetDescriptionOf(NetworkConnectionType theValue)
		{

			if (!NetworkConnectionTypeHelpers.IsValid(theValue))
			{
				throw new ArgumentOutOfRangeException("theValue", "The specified value does not exist in the enumeration and therefore has no description. ");
			}

			// Returns the member name, not AllowedValuesDescription text; for 2 that is "UNCPath".
			return Convert.ToString(theValue);
		}

		#endregion
	}
	#endregion NetworkConnectionTypeHelpers
}
