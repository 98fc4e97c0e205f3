using System;

using ValroTro.Aom;
using ValroTro.Aom.Generic;
using ValroTro.Aom.Events;
using ValroTro.Aom.Attributes;
using ValroTro.Aom.Transactions;
using ValroTro.Aom.Schema;
using ValroTro.Aom.Schema.Structures;
using ValroTro.Aom.Serialization;
using ValroTro.Aom.Serialization.Attributes;
using System.Linq;

namespace Seldavo.AM
{
	/// <summary>
	/// AomXmlType Enumeration Class. Code generated from Seldavo.AM.VersionMatchingCriteria
	/// </summary>
	[AomXmlEnumeration(FullyQualifiedName="AM.VersionMatchingCriteria")]
	
	public enum VersionMatchingCriteria : int
	{
		/// <summary>
		/// AndAbove
		/// </summary>
		AndAbove = 0,
		/// <summary>
		/// AndBelow
		/// </summary>
		AndBelow = 1,
		/// <summary>
		/// Exactly
		/// </summary>
		Exactly = 2,
		/// <summary>
		/// AllVersions
		/// </summary>
		AllVersions = 3
	}

	/// <summary>
	/// Enumeration helper class for AomXmlType Enumeration Class. Code generated from Seldavo.AM.VersionMatchingCriteria
	/// </summary>
	public class VersionMatchingCriteriaHelpers
	{
		/// <summary>
		/// Returns the allowed integer index values for this enumeration, as a delimited string show below:<br/>
		/// |0|1|2|3|
		/// </summary>
		public static string AllowedValues = "|0|1|2|3|";

		/// <summary>
		/// Returns a human readable description of the index values, similar to the string below:<br/>
		/// |0 (AndAbove)|1 (AndBelow)|2 (Exactly)|3 (AllVersions)|
		/// </summary>
		public static string AllowedValuesDescription = "|0 (AndAbove)|1 (AndBelow)|2 (Exactly)|3 (AllVersions)|";

		/// <summary>
		/// Returns true if this this the value is a valid enumeration value
		/// </summary>
		/// <param name="theValue">Index value of enumeration to check</param>
		/// <returns>True if it is a valid index value else false</returns>
		public static bool IsValid( VersionMatchingCriteria theValue )
		{
		// Wrapping the number in delimiters keeps a match exact, so 1 matches "|1|" and cannot
		// match inside a longer number such as "|12|".
		string filter = "|" + System.Convert.ToString( (int) theValue ) + "|";
			// A value cast from any integer outside 0 to 3 is rejected here, even though the enum
			// type accepts it.
			if( AllowedValues.IndexOf( filter ) == -1)
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// Returns a human readable value for a given value of the associated enumeration.
		/// </summary>
		/// <param name="theValue">Value of enumeration to retrieve a description for</param>
		/// <exception cref="T:System.ArgumentOutOfRangeException">If the value of the enumeration is bad</exception>
		/// <returns>The human readable string associated with the enumeration value</returns>
		public static string GetDescriptionOf( VersionMatchingCriteria theValue )
		{
			// Invalid values throw rather than falling through, because Convert.ToString on an
			// undefined enum value returns only its number.
			if( !VersionMatchingCriteriaHelpers.IsValid( theValue ) )
			{
				throw new ArgumentOutOfRangeException("theValue", "The specified value does not exist in the enumeration and therefore has no description. ");
			}
			// The description is the member name, for example "AndBelow" for 1, not the "1
			// (AndBelow)" form used in AllowedValuesDescription.
			return System.Convert.ToString( theValue );
		}


	}

} // End namespace Seldavo.AM
