/*
 * Checks network-connection resource strings by requiring that the whole text avoid certain
 * characters. A resource of a UNCPath connection may contain ':', but other connection types may
 * not. Angle brackets, '|' and double quotes are rejected for all types, and empty text is
 * invalid.
 */
using System.Text.RegularExpressions;

namespace AM.Dialogs
{
    internal static class NetworkConnectionResourceValidator
    {
        /// <summary>
        /// Certain strings are not allowed in device paths
        /// </summary>
        public static bool IsValidPath(string path, NetworkConnectionType connectionType)
        {
            var val = false;
            val = path.Length > 0;

            if (val)
            {
                string regexPattern;

                //URL (?)
                if (connectionType == NetworkConnectionType.UNCPath)
                {
                    regexPattern = @"([^<>|""]+)";
                }
                else
                {
                    //Phone Number (?)
                    regexPattern = @"([^:<>|""]+)";
                }
                // "share:1" passes for UNCPath but fails for other types, because the match stops
                // at the colon and no longer equals the whole string.
                val = IsValidPath(path, regexPattern);
            }
            return val;
        }

        /// <summary>
        /// Certain strings are not allowed in device paths
        /// </summary>
        public static bool IsValidPath(string path)
        {
            var val = false;

            val = path.Length > 0;

            if (val)
            {
                // Applies the stricter rule used for connection types other than UNCPath.
                val = IsValidPath(path, @"([^:<>|""]+)");
            }
            return val;
        }

        private static bool IsValidPath(string path, string regexPattern)
        {
            var val = Regex.IsMatch(path, regexPattern);
            if (val)
            {
                val = Regex.Match(path, regexPattern).Value.Equals(path);
            }
            return val;
        }
    }
}
