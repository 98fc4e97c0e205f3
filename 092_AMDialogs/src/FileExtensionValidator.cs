using System;
using System.Text.RegularExpressions;

namespace AM.Dialogs
{
    /// <summary>
    /// Class to validate file extensions
    /// </summary>
    internal static class FileExtensionValidator
    {
        /// <summary>
        /// Check that a specified extension is valid.
        /// </summary>
        /// <param name="path">File extension to be checked</param>
        /// <returns>True if the extension format is valid; False if it is not</returns>
        public static bool IsValidExtension(string path)
        {
            // A null path throws here because Length is read without a null check; an empty string
            // returns false.
            var val = false;

            val = path.Length > 0;

            if (val)
            {
                //Extension with no wildcards
                var regexPattern = @"([^.\\/:*?<>|]+)";

                val = path.Contains("\"") == false;
                if (val)
                {
                    val = IsValidExtension(path, regexPattern);
                }
            }
            return val;
        }

        // Validates that the whole extension matches the pattern.
        private static bool IsValidExtension(string path, string regexPattern)
        {
            // IsMatch alone would accept any string holding one valid run, so the first match must
            // also equal the whole input.
            var val = Regex.IsMatch(path, regexPattern);
            if (val)
            {
                val = Regex.Match(path, regexPattern).Value.Equals(path);
            }
            return val;
        }
    }
}
