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
	public class LocalEventLogTargetHelpers 
	{
		/// <summary>
		/// Bars on both sides keep one value from matching inside another.
		/// </summary>
		public static string AllowedValues = "|0|1|"; //Value is the integer value as a string surrounded with bars.
        public static string AllowedValuesDescription = "|0 (Application)|1 (Product)|"; //Value is the integer value, followed by a space, then the name surrounded with brackets, with each enclosed in bars


        public static bool IsValid(LocalEventLogTarget theValue)
		{
			// Checks the numeric value, so any int cast to the enum outside 0 and 1 is rejected.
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
		public static string GetDescriptionOf(LocalEventLogTarget theValue)
		{
			// Returns the member name, for example "Product" for 1; values outside the allowed
			// list throw instead.
			if (IsValid(theValue) == false)
				throw new ArgumentOutOfRangeException("theValue", "The specified value does not exist in the enumeration and therefore has no description. ");

			return Convert.ToString(theValue);
		}


		

		public LocalEventLogTargetHelpers()
		{

		}

	}
	#endregion

}
