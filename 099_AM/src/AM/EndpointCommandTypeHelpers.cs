using System;

namespace AM
{



	/// <summary>
	/// <para>Presents helper methods for working with the enum AM.EndpointCommandType.</para>.
	/// <para>This class may be added to AOM attribute controls.</para>
	/// </summary>
	public class EndpointCommandTypeHelpers
	{
		/// <summary>
		/// Specifies a list of the valid values. This list can be used for validation. The string starts (and ends) with a separator.
		/// Example: "|Apple|Pear|" specifies that Apple and Pear are the only valid values.
		/// </summary>
		public static string AllowedValues				= "|0|1|2|3|4|5|";	// Leading and trailing separator
		
		/// <summary>
		/// Specifies a description of the valid values. This can be used as documentation. The string starts (and ends) with a separator.
		/// Example: "|Apple (is the fruit thingy)|Pear (a sweet fruit, usually served in halves)|" describes Apple and Pear.
		/// </summary>
		public static string AllowedValuesDescription	= "|0 (NotSet)|1 (EpaStartInstalledAppsScan)|2 (EpaStartAppUsageScan)|3 (EpaStopAppUsageScan)|4 (RulesAnalyzerStartLogging)|5 (RulesAnalyzerStopLogging)|";	// Leading and trailing separator

		/// <summary>
		/// Returns true if the specified value is valid, false otherwise.
		/// </summary>
		/// <param name="theValue">The value to check (EndpointCommandType)</param>
		/// <returns>True if the specified value is valid, false otherwise.</returns>
		public static bool IsValid(EndpointCommandType theValue)
		{	
			// Put the separators back before checking
			string item = "|" + Convert.ToString((int) theValue) + "|";
			// The search includes the separators on both sides, so only whole entries match. For
			// example, 1 matches "|1|", and 11 finds no "|11|", so it is rejected rather than
			// being matched inside another number.
			if (AllowedValues.IndexOf(item) == -1) return false;	// Not a valid enum
			// Reached only when the value appears as a whole entry in AllowedValues, so adding an
			// enum member also needs an entry there or the setter will reject it.
			return true;
		}

		/// <summary>
		/// Returns the description of the supplied enumeration value of type AM.EndpointCommandType
		/// </summary>
		/// <param name="theValue">The enumeration value to return a description of</param>
		/// <returns>A description of the value</returns>
		/// <exception cref="ArgumentOutOfRangeException">The enumeration specified does not exist in the defintion.</exception>
		public static string GetDescriptionOf(EndpointCommandType theValue)
		{
			// Values outside the allowed list throw instead of returning a description.
			if (!IsValid(theValue)) throw new ArgumentOutOfRangeException("theValue", "The specified value does not exist in the enumeration and therefore has no description. ");
			// Returns the member name from Enum's ToString, not the text in
			// AllowedValuesDescription. For example, 2 gives "EpaStartAppUsageScan".
			return Convert.ToString(theValue);
		}
	}
}
