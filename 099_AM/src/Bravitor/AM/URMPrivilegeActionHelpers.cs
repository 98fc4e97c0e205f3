using ValroTro.Aom;
using ValroTro.Aom.Attributes;
using ValroTro.Aom.Events;
using ValroTro.Aom.Generic;
using ValroTro.Aom.Schema;
using ValroTro.Aom.Schema.Structures;
using ValroTro.Aom.Serialization;
using ValroTro.Aom.Serialization.Attributes;
using ValroTro.Aom.Transactions;
using System;


namespace Bravitor.AM
{
    /// <summary>AM.URMPrivilegeAction</summary>
    /// <AomSchemaDefinition>Bravitor.AMSchema.Definition.Static</AomSchemaDefinition>
    /// <AomStaticSchemaName>AM</AomStaticSchemaName>
    public class URMPrivilegeActionHelpers
    {
        /// <summary>
        /// Allowed values are kept pipe-delimited so that IsValid can match whole numbers. Adding
        /// an enum member without adding it here makes the Action setter reject it.
        /// </summary>
        public static string AllowedValues = "|0|1|2|3|";
        public static string AllowedValuesDescription = "|0 (NoChange)|1 (Enable)|2 (Disable)|3 (Remove)|";

		#region Class Methods
		/// <summary>Returns a value to indicate whether or not the provided value exists in the enumeration [URMPrivilegeAction].</summary>
		/// <param name="theValue">The value that should be checked.</param>
		public static bool IsValid(Bravitor.AM.URMPrivilegeAction theValue)
		{
            // The value is wrapped in pipes so that a number cannot match part of a longer one.
            // For example, 3 becomes "|3|".
            string stringValue = "|" + Convert.ToString((int)theValue) + "|";
			
			if (AllowedValues.IndexOf(stringValue) == -1)
				return false;
		
			return true;
		}

		/// <summary>Returns the description associated with the specified enumeration value.</summary>
		/// <param name="theValue">The value of URMPrivilegeAction to retrieve the description for.</param>
		public static string GetDescriptionOf(Bravitor.AM.URMPrivilegeAction theValue)
		{
			// This returns the enum member's name, not the text in AllowedValuesDescription. For
			// example, 2 gives "Disable".
			if (IsValid(theValue) == false)
				throw new ArgumentOutOfRangeException("theValue", "The specified value does not exist in the enumeration and therefore has no description. ");
			else
                return Convert.ToString(theValue);
		}
		#endregion Class Methods
    }   // URMPrivilegeActionHelpers
}
