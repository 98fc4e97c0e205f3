/*
 * Two-value scope for file-extension filtering, plus helpers that check a value against the
 * pipe-delimited AllowedValues and return its member name.
 */
namespace Brisafen.AM
{
    public enum FileExtensionFilteringScope
    {
        Exclude = 0,
        Include = 1
    }

    public class FileExtensionFilteringScopeHelpers
    {
        public static string AllowedValues = "|0|1|";
        public static string AllowedValuesDescription = "|0 (Exclude)|1 (Include)|";

        public static bool IsValid(FileExtensionFilteringScope theValue)
        {
            string allowedValue = "|" + System.Convert.ToString((long)theValue) + "|";
            if (AllowedValues.IndexOf(allowedValue) == -1)
            {
                return false;
            }
            return true;
        }
        public static string GetDescriptionOf(FileExtensionFilteringScope theValue)
        {
            if (!IsValid(theValue))
            {
                throw new System.ArgumentOutOfRangeException("theValue", "The specified value does not exist in the enumeration and therefore has no description. ");
            }
            // Returns the enum member name, such as "Include" for 1, not the text from
            // AllowedValuesDescription.
            return System.Convert.ToString(theValue);
        }
    }
}
