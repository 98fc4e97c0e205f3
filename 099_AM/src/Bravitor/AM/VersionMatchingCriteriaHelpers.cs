using System;

namespace Bravitor.AM
{
	/// <summary>Helper class associated with enumeration VersionMatchingCriteria</summary>
	public class VersionMatchingCriteriaHelpers
	{


		public static bool IsValid(VersionMatchingCriteria theValue)
		{
			// Pipes around the number stop partial matches; 1 becomes "|1|", which does not match
			// inside "|10|" or "|21|".
			string vstring = "|" + System.Convert.ToString((Int32)theValue) + "|";
			if (VersionMatchingCriteriaHelpers.AllowedValues.IndexOf(vstring) == -1) 
			{

				return false;
			}
			else
			{

				return true;
			}
		}

		public static string GetDescriptionOf(VersionMatchingCriteria theValue)
		{
			// An undefined value is rejected here so that the enum's member name is returned only
			// for defined values.
			if ((!(IsValid(theValue))))
			{
				throw new System.ArgumentOutOfRangeException("theValue", "The specified value does not exist in the enumeration and therefore has no description. ");
			}

			string name = System.Convert.ToString(theValue);
			return name;
		}

		/// <summary>	Allowed Values placed in this string allowing simple indexof to quickly check if a value is valid</summary>
		public static string AllowedValues = "|0|1|2|3|";

		/// <summary>	Allowed Values Description placed in this string allowing simple indexof to quickly check if a value is valid</summary>
		public static string AllowedValuesDescription = "|0 (AndAbove)|1 (AndBelow)|2 (Exactly)|3 (AllVersions)|";
	}
}
