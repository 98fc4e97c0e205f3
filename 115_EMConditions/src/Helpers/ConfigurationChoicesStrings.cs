using System;

namespace EMConditions.Helpers
{
    /// <summary>
    /// The text shown for each comparison and file time, and the way back from that text to the
    /// value. Pages compare the operator box's text with these texts (and with "Query" and
    /// "Between" themselves), so a one-word comparison reads as its member name.
    /// </summary>
    public static class ConfigurationChoicesStrings
    {
        public static string Description(this ConditionChoices choice)
        {
            switch (choice)
            {
                case ConditionChoices.Equal:
                    return "Equal";
                case ConditionChoices.NotEqual:
                    return "Not Equal";
                case ConditionChoices.Query:
                    return "Query";
                case ConditionChoices.RegExp:
                    return "RegExp";
                case ConditionChoices.Contains:
                    return "Contains";
                case ConditionChoices.NotContains:
                    return "Does Not Contain";
                case ConditionChoices.Exist:
                    return "Exists";
                case ConditionChoices.NotExist:
                    return "Does Not Exist";
                case ConditionChoices.LessThan:
                    return "Less Than";
                case ConditionChoices.LessThanOrEqual:
                    return "Less Than Or Equal";
                case ConditionChoices.GreaterThan:
                    return "Greater Than";
                case ConditionChoices.GreaterThanOrEqual:
                    return "Greater Than Or Equal";
                case ConditionChoices.Between:
                    return "Between";
                case ConditionChoices.From:
                    return "From";
                default:
                    return "None";
            }
        }

        /// <summary>
        /// Text of a stored operator (the member name). A value that is no member name is
        /// returned as it is.
        /// </summary>
        public static string Description(string choice)
        {
            ConditionChoices value;
            if (!string.IsNullOrEmpty(choice) && Enum.TryParse(choice, false, out value) && Enum.IsDefined(typeof(ConditionChoices), value))
            {
                return Description(value);
            }

            return choice ?? string.Empty;
        }

        public static string Description(FileConditionFlag flag)
        {
            switch (flag)
            {
                case FileConditionFlag.LastModified:
                    return "Last modified";
                case FileConditionFlag.LastAccessed:
                    return "Last accessed";
                default:
                    return "Created";
            }
        }

        /// <summary>
        /// The comparison whose text is given (any letter case); a member name is also accepted.
        /// Unknown text gives None.
        /// </summary>
        public static ConditionChoices ChoiceFromDescription(this string description)
        {
            foreach (ConditionChoices choice in Enum.GetValues(typeof(ConditionChoices)))
            {
                if (string.Equals(Description(choice), description, StringComparison.CurrentCultureIgnoreCase))
                {
                    return choice;
                }
            }

            return Utilities.ConvertConditionChoicesStringToId(description);
        }

        /// <summary>
        /// The file time whose text is given (any letter case); unknown text gives Created.
        /// </summary>
        public static FileConditionFlag FileConditionFromDescription(string description)
        {
            foreach (FileConditionFlag flag in Enum.GetValues(typeof(FileConditionFlag)))
            {
                if (string.Equals(Description(flag), description, StringComparison.CurrentCultureIgnoreCase)
                    || string.Equals(flag.ToString(), description, StringComparison.OrdinalIgnoreCase))
                {
                    return flag;
                }
            }

            return FileConditionFlag.Created;
        }
    }
}
