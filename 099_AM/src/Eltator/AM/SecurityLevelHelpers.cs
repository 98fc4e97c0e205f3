using System;
using ValroTro.Aom.Serialization.Attributes;

namespace Eltator.AM
{
	/// <summary>
	///		<para>Static methods which can be used to retrieve the description of enumeration values and perform other useful operations on SecurityLevel</para>
	/// </summary>
	public class SecurityLevelHelpers
	{
		/// <summary>
		///		<para>A string containing the allowed values in pipe delimited format (e.g. | value1 | value2 : The external editor is often handy for values with both a name and a description : Restricted|SelfAuthorizing|Unrestricted|AuditOnly|
		///		)</para>
		/// </summary>
		public static string AllowedValues = "|0|1|2|3|";

		/// <summary>
		///		<para>A string containing the allowed value descriptions in pipe delimited format (e.g. | value1 | value2 : The external editor is often handy for values with both a name and a description : Restricted|SelfAuthorizing|Unrestricted|AuditOnly|
		///		)</para>
		/// </summary>
		public static string AllowedValuesDescription = "|0 (Restricted)|1 (SelfAuthorizing)|2 (Unrestricted)|3 (AuditOnly)|";

		/// <summary>
		///		<para>Returns a Boolean value which indicates whether it is possible to use the specified value (used when setting values on objects)</para>
		///		<para>Returns : True if it is possible to use the specified value; false otherwise</para>
		///	<param name="theValue">
		///		<para>The value being tested for validity</para>
		///	</param>
		/// </summary>
		public static bool IsValid(SecurityLevel theValue)
		{
			// Each value is wrapped in pipes before searching, so 1 matches only "|1|" and cannot
			// match inside a longer number such as 11.
			string delimitededValue = "|" + Convert.ToString((int)theValue) + "|";
			// Only 0 to 3 are accepted; any other integer cast to SecurityLevel returns false.
			if (AllowedValues.IndexOf(delimitededValue) == -1) { return false; }
			return true;
		}

		/// <summary>
		///		<para>Returns the description of the specifed value</para>
		///		<para>Returns : The description of the specifed value</para>
		///	<param name="theValue">
		///		<para>The value for which the description is being returned</para>
		///	</param>
		/// </summary>
		public static string GetDescriptionOf(SecurityLevel theValue)
		{
			// Invalid values throw rather than returning a numeric string; the description
			// returned is the enum member's name, not the text in AllowedValuesDescription.
			if (! IsValid(theValue)) { throw new ArgumentOutOfRangeException("theValue", "The specified value does not exist in the enumeration and therefore has no description. "); }

			return Convert.ToString(theValue);
		}
	}
}
