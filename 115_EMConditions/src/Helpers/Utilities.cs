using System;

namespace EMConditions.Helpers
{
    public static class Utilities
    {
        /// <summary>
        /// The comparison a stored "Operator" value names (member name, any letter case). An
        /// empty or unknown value gives None.
        /// </summary>
        public static ConditionChoices ConvertConditionChoicesStringToId(this string value)
        {
            ConditionChoices choice;
            if (!string.IsNullOrEmpty(value) && Enum.TryParse(value.Trim(), true, out choice) && Enum.IsDefined(typeof(ConditionChoices), choice))
            {
                return choice;
            }

            return ConditionChoices.None;
        }
    }
}
