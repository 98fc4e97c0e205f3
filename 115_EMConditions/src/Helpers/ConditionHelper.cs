namespace EMConditions.Helpers
{
    public static class ConditionHelper
    {
        /// <summary>
        /// One line of example text as an example label shows it: without the blanks and quote
        /// marks around it. Null gives an empty string.
        /// </summary>
        public static string GetFormattedString(string line)
        {
            if (line == null)
            {
                return string.Empty;
            }

            return line.Trim().Trim('"').Trim();
        }
    }
}
