/*
 * Validates a frequency enumeration value by looking up its integer in a pipe-delimited list, and
 * gives a listed value's member name as its description.
 */
using System;

namespace AM
{
	public class ANACMessageFrequencyTypeHelpers
	{
		public static bool IsValid(ANACMessageFrequencyType theValue)
		{
			// Value 2 becomes "|2|" and is found; 7 becomes "|7|" and is not.
			string theSearchString =  "|" + Convert.ToString((Int32)theValue) + "|";

			if (AllowedValues.IndexOf(theSearchString) == -1)
				return(false);

			return(true);
		}

		public static string GetDescriptionOf(ANACMessageFrequencyType theValue)
		{
			if ( ! IsValid(theValue) )
				throw new ArgumentOutOfRangeException("theValue", "The specified value does not exist in the enumeration and therefore has no description. " );

			return Convert.ToString(theValue);
		}
  
		public static string AllowedValues = "|0|1|2|";	
		public static string AllowedValuesDescription = "|0 (EveryConnectionAttempt)|1 (Once)|2 (UseDelayBetweenMessages)|";		
	}
}
