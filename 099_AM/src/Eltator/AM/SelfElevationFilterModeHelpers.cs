using System;
using ValroTro.Aom.Serialization.Attributes;

namespace Eltator.AM
{
	/// <summary>
	///		<para>Static methods which can be used to retrieve the description of enumeration values and perform other useful operations on SelfElevationFilterMode</para>
	/// </summary>
	public class SelfElevationFilterModeHelpers
	{
		/// <summary>
		///		<para>A string containing the allowed values in pipe delimited format (e.g. | value1 | value2 : The external editor is often handy for values with both a name and a description : AllowAllExcept|DenyAllExcept|
		///		)</para>
		/// </summary>
		public static string AllowedValues = "|0|1|";

		/// <summary>
		///		<para>A string containing the allowed value descriptions in pipe delimited format (e.g. | value1 | value2 : The external editor is often handy for values with both a name and a description : AllowAllExcept|DenyAllExcept|
		///		)</para>
		/// </summary>
		public static string AllowedValuesDescription = "|0 (AllowAllExcept)|1 (DenyAllExcept)|";

		/// <summary>
		///		<para>Returns a Boolean value which indicates whether it is possible to use the specified value (used when setting values on objects)</para>
		///		<para>Returns : True if it is possible to use the specified value; false otherwise</para>
		///	<param name="theValue">
		///		<para>The value being tested for validity</para>
		///	</param>
		/// </summary>
		public static bool IsValid(SelfElevationFilterMode theValue)
		{
			// Pipes on both sides keep a value from matching part of another; only 0 and 1 are in
			// the list.
			string delimitededValue = "|" + Convert.ToString((int)theValue) + "|";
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
		public static string GetDescriptionOf(SelfElevationFilterMode theValue)
		{
			// Undefined values throw; a valid one returns the member name from Convert.ToString,
			// not the AllowedValuesDescription text.
			if (! IsValid(theValue)) { throw new ArgumentOutOfRangeException("theValue", "The specified value does not exist in the enumeration and therefore has no description. "); }

			return Convert.ToString(theValue);
		}
	}
}
