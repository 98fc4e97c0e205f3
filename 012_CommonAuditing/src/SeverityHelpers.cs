using System;
using System.Xml.XPath;
using ValroTro.Aom;
using ValroTro.Aom.Schema;
using ValroTro.Aom.Schema.Structures;
using ValroTro.Aom.Serialization;


namespace Common.Auditing
{
	#region Aom Definition
	/// 
	/// <summary>
	/// Provides static properties to return strings regarding the enum's valid value(s).
	/// </summary>
	public class SeverityHelpers 
	{
		/// <summary>
		/// Values are 1, 2 and 4, so 0, 3 and combinations such as 6 are invalid.
		/// </summary>
		public static string AllowedValues = "|1|2|4|"; //Value is the integer value as a string surrounded with bars.
        public static string AllowedValuesDescription = "|1 (Error)|2 (Warning)|4 (Information)|"; //Value is the integer value, followed by a space, then the name surrounded with brackets, with each enclosed in bars


        public static bool IsValid(Severity theValue)
		{
			// Searching "|6|" finds nothing, so combined flags fail even though both bits are
			// allowed.
			string searchString = "|" + Convert.ToString( ((int) theValue) ) + "|";

			if (AllowedValues.IndexOf(searchString) == -1)
				return false;

			return true;
		}




        /// 
        /// <summary>
        /// This method is an helper function to obtain the description of a particular enum value.
        /// It returns a string representation of the value, e.g. for enum with members A=10, B=20, if this method is called with 20 then it returns "B"
        /// </summary>
		public static string GetDescriptionOf(Severity theValue)
		{
			// Returns the member name, for example "Warning" for 2; anything not in the list
			// throws.
			if (IsValid(theValue) == false)
				throw new ArgumentOutOfRangeException("theValue", "The specified value does not exist in the enumeration and therefore has no description. ");

			return Convert.ToString(theValue);
		}


		

		public SeverityHelpers()
		{

		}

	}
	#endregion

}
