using System;

using ValroTro.Aom;
using ValroTro.Aom.Attributes;
using ValroTro.Aom.Events;
using ValroTro.Aom.Serialization;

namespace Brisafen.AM
{
	/// <summary>
	/// Provides functions to operate with enumeration values of type "ANACMessageFrequencyType".
	/// </summary>
	public class ANACMessageFrequencyTypeHelpers
	{
		// A string containing a list of the numeric values allowed in the enumeration. Each value 
		// is bounded by a '|' before and after. This makes it easier to determine whether a value
		// exists in the enumeration or not. A straight forward IndexOf() can be done for a value
		// which has likewise been bounded by '|' characters.
		public static string AllowedValues = "|0|1|2|";

		// A string containing a list of the allowed values in the form "value (description)" where
		// value is the actual numeric value and description is the corresponding value in the AomEnumAttribute
		// attribute. Just like AllowedValues, this is used as a quick lookup table to determine whether
		// a particular value is allowed or not, but also provides a description of each item in the
		// enumeration.
		public static string AllowedValuesDescription = "|0 (EveryConnectionAttempt)|1 (Once)|2 (UseDelayBetweenMessages)|";

		/// <summary>
		/// Returns a bool indicating whether the specified value is valid in the enumeration. 
		/// </summary>
		/// <param name="theValue">A value from the enumeration.</param>
		/// <remarks>
		/// This function determines whether a numeric value is valid in the enumeration. This can be useful when deserializing
		/// the value of an attribute of type ANACMessageFrequencyType or getting input from a user to check for valid values.
		/// </remarks>
		/// <returns>True if the specified value is valid in the enumeration, otherwise false.</returns>
		public static bool IsValid( ANACMessageFrequencyType theValue )
		{
			// Wrapping the number in '|' on both sides stops a partial match, so "1" cannot match
			// inside "|12|".
			string theStringValue = "|" + Convert.ToString( (int)theValue ) + "|";
			if (AllowedValues.IndexOf(theStringValue) == -1)
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// Returns a description of the enumeration value, based on the AomEnumAttribute.
		/// </summary>
		/// <param name="theValue">A value from the enumeration.</param>
		/// <remarks>
		/// This function returns the AomEnumAttribute of the corresponding enumeration item. If the value is not
		/// valid in the enumeration it will throw an System.ArgumentOutOfRangeException indicating so.
		/// </remarks>
		/// <exception cref="System.ArgumentOutOfRangeException">
		/// Thrown when trying to get the description of an value which does not exist in the enumeration.
		/// </exception>
		/// <returns>The AomEnumAttribute of the corresponding enumeration item.</returns>
		public static string GetDescriptionOf(ANACMessageFrequencyType theValue)
		{
			// Checking first means an undefined numeric value throws instead of returning its bare
			// number as a description.
			if ( !IsValid( theValue ) )
			{
				throw new ArgumentOutOfRangeException( "theValue", "The specified value does not exist in the enumeration and therefore has no description. " );
			}
			// This returns the enum member name, which for the allowed values matches the text in
			// parentheses in AllowedValuesDescription.
			return Convert.ToString(theValue);
		}

	}
}
