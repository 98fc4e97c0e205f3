/*
 * Defines three message frequency values. IsValid checks a value's number against the
 * pipe-delimited AllowedValues list, and GetDescriptionOf refuses any value that IsValid rejects.
 */
using System; 

namespace Bravitor.AM
{
	public enum ANACMessageFrequencyType
	{
    	EveryConnectionAttempt = 0, 
 
    	Once = 1, 
 
    	UseDelayBetweenMessages = 2, 
	}

	public class ANACMessageFrequencyTypeHelpers
	{
		public static string AllowedValues = "|0|1|2|"; 

		public static string AllowedValuesDescription = "|0 (EveryConnectionAttempt)|1 (Once)|2 (UseDelayBetweenMessages)|"; 


		public static bool IsValid(ANACMessageFrequencyType theValue)
		{
			// Pipes on both sides force exact matches: 2 becomes "|2|" and is found, while a cast
			// 7 becomes "|7|" and is not.
			string stringValue = "|" + Convert.ToString((long)theValue) + "|"; 
			if (AllowedValues.IndexOf(stringValue) == -1)
			{
				return false; 
			}
			return true; 
		}

		public static string GetDescriptionOf(ANACMessageFrequencyType theValue)
		{
			if (!IsValid(theValue))
			{
				throw new ArgumentOutOfRangeException("theValue", "The specified value does not exist in the enumeration and therefore has no description. "); 
			} 
			// Gives the member name, for example "Once" for 1.
			return Convert.ToString(theValue); 
		}
	}
}
