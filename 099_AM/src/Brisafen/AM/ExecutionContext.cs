/*
 * Defines three execution contexts, plus helpers that check an ExecutionContext value against a
 * pipe-delimited list of allowed numbers and return the member name of a valid value.
 */
namespace Brisafen.AM
{
    public enum ExecutionContext
    {
        PerSessionAsUser = 0,
        PerSessionAsSystem = 1,
        PerComputerAsSystem = 2
    }

    public class ExecutionContextHelpers
    {
        public static string AllowedValues = "|0|1|2|";
        public static string AllowedValuesDescription = "|0 (PerSessionAsUser)|1 (PerSessionAsSystem)|2 (PerComputerAsSystem)|";

        public static bool IsValid(ExecutionContext theValue)
        {
            // Wrapping in pipes stops partial matches: 1 gives "|1|", which is found, while a cast
            // value of 12 gives "|12|", which is not.
            string allowedValue = "|" + System.Convert.ToString((long)theValue) + "|";
            if (AllowedValues.IndexOf(allowedValue) == -1)
            {
                return false;
            }
            return true;
        }
        public static string GetDescriptionOf(ExecutionContext theValue)
        {
            if (!IsValid(theValue))
            {
                throw new System.ArgumentOutOfRangeException("theValue", "The specified value does not exist in the enumeration and therefore has no description. ");
            }
            return System.Convert.ToString(theValue);
        }
    }
}
