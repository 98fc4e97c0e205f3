/*
 * Checks URMPolicyType values against the pipe-delimited AllowedValues list and gives the name of
 * a valid value.
 */
using System;

namespace Seldavo.AM
{
	/// <summary>
	/// <p>Allowable values for enumeration parameters</p>
	/// </summary>
	public class URMPolicyTypeHelpers
	{
		#region Static declarations

		public static string AllowedValues = "|0|1|";
		public static string AllowedValuesDescription = "|0 (BuiltInElevateAdmin)|1 (UserDefined)|";
		
		#endregion

		public static bool IsValid (URMPolicyType theValue)
		{
			// Wrapping in pipes matches whole entries: 1 gives "|1|", which is found, while 2
			// gives "|2|", which is not.
			string lookingFor = "|" + Convert.ToString((int) theValue) + "|";

			if ( AllowedValues.IndexOf(lookingFor) == -1)
			{
				return false;
			}

			return true;
		}
		
		public static string GetDescriptionOf (URMPolicyType theValue)
		{
			if ( IsValid(theValue) == false )
				throw new ArgumentOutOfRangeException ( "theValue", "The specified value does not exist in the enumeration and therefore has no description. " );
					
			return Convert.ToString(theValue);
		}
		
	}
}
