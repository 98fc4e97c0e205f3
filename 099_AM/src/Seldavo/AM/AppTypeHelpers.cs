/*
 * Checks whether an AppType value is one of the numbers listed in AllowedValues, and returns the
 * string form of valid values only.
 */
using System;

using ValroTro.Aom;
using ValroTro.Aom.Generic;
using ValroTro.Aom.Transactions;

namespace Seldavo.AM
{
	public class AppTypeHelpers
	{
		public static string AllowedValues = "|0|1|2|";
		public static string AllowedValuesDescription = "|0 (None)|1 (WinStore)|2 (DesktopAppInImmersiveMode)|";

		public static bool IsValid( AppType theValue )
		{
			// The number is wrapped in pipes so only whole entries match: 1 becomes "|1|" and is
			// found, while 12 becomes "|12|" and is not found in "|0|1|2|".
			string sValueToInspect = @"|" + Convert.ToString((long)theValue) + @"|";
			
			if( AllowedValues.IndexOf( sValueToInspect ) == -1 )
			{
				return false;
			}
			
			return true;
		}

		public static string GetDescriptionOf( AppType theValue )
		{
			if( !IsValid( theValue ) )
			{
				throw new ArgumentOutOfRangeException( "theValue", "The specified value does not exist in the enumeration and therefore has no description. " );
			}

			return Convert.ToString( theValue );
		}
	}
}
