using System;
using System.Xml;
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
	public class LogFileFormatTypeHelpers 
	{
		/// <summary>
		/// Bars on both sides give exact matches only.
		/// </summary>
		public static string AllowedValues = "|0|1|"; //Value is the integer value as a string surrounded with bars.
        public static string AllowedValuesDescription = "|0 (Csv)|1 (Xml)|"; //Value is the integer value, followed by a space, then the name surrounded with brackets, with each enclosed in bars


        public static bool IsValid(LogFileFormatType theValue)
		{
			// Casts to int, so 2 or -1 cast to the enum are rejected.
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
		public static string GetDescriptionOf(LogFileFormatType theValue)
		{
			// Returns the member name, for example "Xml" for 1; values outside the list throw.
			if (IsValid(theValue) == false)
				throw new ArgumentOutOfRangeException("theValue", "The specified value does not exist in the enumeration and therefore has no description. ");

			return Convert.ToString(theValue);
		}


		

		public LogFileFormatTypeHelpers()
		{

		}

	}
	#endregion

}
