namespace AM.Dialogs
{
    using System;
    using System.Text.RegularExpressions;

    /// <summary>
    /// Swaps the local computer name in account names with the %COMPUTERNAME% placeholder, so that
    /// local accounts picked on one machine match the same account on every machine.
    /// </summary>
    public static class StringConverter
    {
        /// <summary>The placeholder written in place of the local computer name.</summary>
        public const string ComputerNamePlaceholder = "%COMPUTERNAME%";

        /// <summary>
        /// With <paramref name="toPlaceholder"/> true, a leading "COMPUTER\" (the local computer name,
        /// any case) becomes "%COMPUTERNAME%\"; with false the placeholder is expanded back to the
        /// local computer name. Other names are returned unchanged.
        /// </summary>
        public static string ReplaceComputerName(string name, bool toPlaceholder)
        {
            if (string.IsNullOrEmpty(name))
            {
                return name;
            }

            string computerName = Environment.MachineName;
            if (toPlaceholder)
            {
                string prefix = computerName + "\\";
                if (name.StartsWith(prefix, StringComparison.OrdinalIgnoreCase))
                {
                    return ComputerNamePlaceholder + "\\" + name.Substring(prefix.Length);
                }

                return string.Equals(name, computerName, StringComparison.OrdinalIgnoreCase) ? ComputerNamePlaceholder : name;
            }

            return Regex.Replace(name, Regex.Escape(ComputerNamePlaceholder), computerName.Replace("$", "$$"), RegexOptions.IgnoreCase);
        }
    }
}
