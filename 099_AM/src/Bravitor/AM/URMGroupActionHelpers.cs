/*
 * Validates URMGroupAction values against the pipe-delimited AllowedValues list, which holds only
 * 0 and 1, and returns a valid value's string form. GetDescriptionOf throws
 * ArgumentOutOfRangeException for anything else, such as 2, whose text "|2|" is not in the list.
 */
using System;

namespace Bravitor.AM
{
	public class URMGroupActionHelpers
	{
		
		public static bool IsValid(URMGroupAction theValue)
		{
			String tempchk;
			tempchk = "|" + Convert.ToString((int)theValue) + "|";
			if(URMGroupActionHelpers.AllowedValues.IndexOf(tempchk) == -1)
			{
				return false;
			}
			return true;
		}
    
		
		public static String GetDescriptionOf(URMGroupAction theValue)
		{
			if(!(URMGroupActionHelpers.IsValid(theValue)))
			{
				throw new System.ArgumentOutOfRangeException("theValue", "The specified value does not exist in the enumeration and therefore has no description. ");
			}

			return Convert.ToString(theValue);
		}

		public static String AllowedValues= "|0|1|";
		public static String AllowedValuesDescription= "|0 (Add)|1 (Drop)|";
	}
}
