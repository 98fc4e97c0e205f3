/*
 * Checks a ControlPanelURMPolicy value against the pipe-delimited list of allowed integer codes,
 * and gives the name of a valid value.
 */
using System;

namespace Brisafen.AM
{
	public class ControlPanelURMPolicyHelpers
	{
		public static string AllowedValues = "|0|1|";
		public static string AllowedValuesDescription = "|0 (BuiltinElevate)|1 (BuiltinRestrict)|";

		public static bool IsValid(ControlPanelURMPolicy theValue)
		{
			// Pipes on both sides match whole codes only: 1 becomes "|1|", found in "|0|1|", while
			// 10 becomes "|10|", found nowhere.
			string val = "|" + Convert.ToString((int)theValue) + "|";

			if(AllowedValues.IndexOf(val) == -1)
			{
				return false;
			}

			return true;
		}

		public static string GetDescriptionOf(ControlPanelURMPolicy theValue)
		{
			if(!IsValid(theValue))
			{
				throw new ArgumentOutOfRangeException("theValue" , "The specified value does not exist in the enumeration and therefore has no description. ");
			}

			return Convert.ToString(theValue);
		}
	}
}
