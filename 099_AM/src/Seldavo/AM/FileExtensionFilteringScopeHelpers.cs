using System;
using ValroTro.Aom;
using ValroTro.Aom.Generic;
using ValroTro.Aom.Serialization.Attributes;
using Common.Auditing;

namespace Seldavo.AM
{
    /// <summary> This class implements helper methods to get the AllowedValues and describe specific Enum.</summary>
    public class FileExtensionFilteringScopeHelpers
    {
        /// <summary>
        /// The bar-delimited list is searched by IndexOf, so each allowed value must be enclosed by
        /// bars, including the first and last.
        /// </summary>
        public static string AllowedValues = "|0|1|";
        public static string AllowedValuesDescription = "|0 (Exclude)|1 (Include)|";
		
        /// <summary> Check the specified value is valid or not whether it is out of range.</summary>
        public static bool IsValid(FileExtensionFilteringScope theValue)
        {
            // The value is wrapped in bars so that it matches only a whole entry in the list;
            // without them a value such as 10 would not be kept apart by an exact match.
            string candidateOne = "|" + Convert.ToString((int)theValue) + "|";
            if (AllowedValues.IndexOf(candidateOne) == -1)
            {
                return false; // not a valid value.
            }

            return true;
        }
        // Get description
        /// <summary> Get the literal string of specified value.</summary>
        public static string GetDescriptionOf(FileExtensionFilteringScope theValue)
        {
            // Values outside the list throw instead of returning a bare number as a description.
            if (!IsValid(theValue))
            {
                throw new ArgumentOutOfRangeException("theValue", "The specified value does not exist in the enumeration and therefore has no description. ");
            }

            // This returns the enum member name, not the text from AllowedValuesDescription.
            String theString = Convert.ToString(theValue);
            return theString;
        }
    }
}
