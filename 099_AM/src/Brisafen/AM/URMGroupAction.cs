/*
 * Defines a two-member add-or-drop enum and a helper that checks a value against the
 * pipe-delimited list "|0|1|" and returns the member's name.
 */
namespace Brisafen.AM
{
    using System;

    public enum URMGroupAction
    {
        
        Add = 0,
        
        Drop = 1,
    }

    public class URMGroupActionHelpers
    {

        public static string AllowedValues = "|0|1|";

        public static string AllowedValuesDescription = "|0 (Add)|1 (Drop)|";

        /// <summary>
        /// A cast value such as 2 builds the token "|2|", which is absent, so this returns false
        /// and GetDescriptionOf throws instead of naming it.
        /// </summary>
        public static bool IsValid(URMGroupAction theValue)
        {
            string token = "|" + Convert.ToString(((long)(theValue))) + "|";
            if ((URMGroupActionHelpers.AllowedValues.IndexOf(token) == -1))
            {
                return false;
            }
            return true;
        }

        public static string GetDescriptionOf(URMGroupAction theValue)
        {
            if ((URMGroupActionHelpers.IsValid(theValue) == false))
            {
                throw new System.ArgumentOutOfRangeException("theValue", "The specified value does not exist in the enumeration and therefore has no" +
                        " description. ");
            }
            return Convert.ToString(theValue);
        }
    }
}
