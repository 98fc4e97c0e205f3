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
    /// <summary>AM.URMPolicyType</summary>
    /// <AomSchemaDefinition>Bravitor.AMSchema.Definition.Static</AomSchemaDefinition>
    /// <AomStaticSchemaName>AM</AomStaticSchemaName>
    public class URMPolicyTypeHelpers
    {
        /// <summary>
        /// Allowed values are kept pipe-delimited so that IsValid can match whole numbers. Any new
        /// enum member must be added to this list, or IsValid rejects it.
        /// </summary>
        public static string AllowedValues = "|0|1|";
        public static string AllowedValuesDescription = "|0 (BuiltInElevateAdmin)|1 (UserDefined)|";

		#region Class Methods
		/// <summary>Returns a value to indicate whether or not the provided value exists in the enumeration [URMPolicyType].</summary>
		/// <param name="theValue">The value that should be checked.</param>
		public static bool IsValid(Bravitor.AM.URMPolicyType theValue)
		{
            // The value is wrapped in pipes so that, for example, 1 cannot match inside 10. A
            // value such as -1 becomes "|-1|" and is rejected.
            string stringValue = "|" + Convert.ToString((int)theValue) + "|";
			
			if (AllowedValues.IndexOf(stringValue) == -1)
				return false;
		
			return true;
		}

		/// <summary>Returns the description associated with the specified enumeration value.</summary>
		/// <param name="theValue">The value of URMPolicyType to retrieve the description for.</param>
		public static string GetDescriptionOf(Bravitor.AM.URMPolicyType theValue)
		{
			// This returns the enum member's name, not the text in AllowedValuesDescription. For
			// example, 1 gives "UserDefined".
			if (IsValid(theValue) == false)
				throw new ArgumentOutOfRangeException("theValue", "The specified value does not exist in the enumeration and therefore has no description. ");
			else
                return Convert.ToString(theValue);
		}
		#endregion Class Methods
    }   // URMPolicyTypeHelpers
}
