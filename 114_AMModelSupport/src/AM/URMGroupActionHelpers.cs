/*
 * Accepts only URMGroupAction values 0 and 1 by searching "|0|1|" for the value's number wrapped
 * in pipes. For those values it returns the enum's text form; any other value throws
 * ArgumentOutOfRangeException.
 */
using System;
using System.Xml.Serialization;
using ValroTro.Aom.Generic;
using ValroTro.Aom.Schema.Structures;
using ValroTro.Aom;
using ValroTro.Aom.Events;


namespace AM
	{
// ====================================================================================================
#region Helpers for URMGroupAction
	public class URMGroupActionHelpers
	{
		public static string AllowedValues = "|0|1|";
		public static string AllowedValuesDescription = "|0 (Add)|1 (Drop)|";
		public static bool IsValid(URMGroupAction theValue)
		{
			// A value of 2 builds "|2|", which is not in the list, so IsValid returns false.
			String s = "|" + Convert.ToString((Int64)theValue) + "|";
			if (URMGroupActionHelpers.AllowedValues.IndexOf(s) == -1)
			{
				return false;
			}
			return true;
		}
		public static String GetDescriptionOf(URMGroupAction theValue)
		{
			if (!URMGroupActionHelpers.IsValid(theValue))
			{
				throw new ArgumentOutOfRangeException("theValue", "The specified value does not exist in the enumeration and therefore has no description. ");
			}
			return Convert.ToString((object)theValue);
		}
	}
#endregion
	}
