using System;
using System.Text.RegularExpressions;

namespace AM.Dialogs
{
    /// <summary>
    /// Class to validate folder paths
    /// </summary>
    public static class FolderFormatValidator
    {
        /// <summary>
        /// Check that a path is valid.
        /// </summary>
        /// <param name="path">Path to be checked</param>
        /// <param name="allowWildcards">Allow wildcards in the path</param>
        /// <returns>True if the folder path format is valid; False if it is not</returns>
        public static bool IsValidPath(string path, bool allowWildcards)
        {
            var val = false;

            // Ensure that path is not null
            if (string.IsNullOrEmpty(path))
            {
                return false;
            }

            // A lone "\" or "\\" is rejected, although the environment-variable pattern with its
            // optional parts would otherwise match it.
            if (path.Equals(@"\\") || path.Equals(@"\"))
            {
                return false;
            }

            val = path.Length > 0;

            if (val)
            {
                //Driver Base prefix (x:\)
                var regexPattern = @"([a-zA-Z]:)((\\[^/:*?<>|]*)+)";

                if (allowWildcards)
                {
                    // With wildcards the drive letter may be '*' or '?', and segments may be
                    // empty, so "C:\" and "C:\a\\" pass.
                    regexPattern = @"([a-zA-Z\*?]:)((\\[^/:<>|]*)+)";
                }

                val = path.Contains("\"") == false;

                if (val)
                {
                    // Relative paths that begin with a dot are rejected.
                    val = !path.StartsWith(@".", StringComparison.Ordinal);
                }

                if (val)
                {
                    //A leading backslash must be followed by a second one
                    if (path.StartsWith(@"\", StringComparison.Ordinal) && path.Length > 1)
                    {
                        // "\x" fails while "\\x" continues to the UNC check.
                        if (path[1] != '\\')
                        {
                            val = false;
                        }
                    }
                }

                if (val)
                {
                    // Validate against regex pattern
                    val = IsValidPath(path, regexPattern);

                    if (!val)
                    {
                        //Network Based path (\\)
                        regexPattern = @"\\\\([^~!'#$^&()=+{}|;:',\[\]<>/]*)((\\[^/:*?<>|]+)+)";
                        if (allowWildcards)
                        {
                            regexPattern = @"\\\\([^~!'#$^&()=+{}|;:',\[\]<>/]*)((\\[^/:<>|]+)+)";
                        }
                        val = IsValidPath(path, regexPattern);
                    }

                    if (!val)
                    {
                        //Env Var filename (%)
                        regexPattern = @"((%[^%?*]+%)*)((\\[^/:*?<>|]*)*)";
                        if (allowWildcards)
                        {
                            regexPattern = @"((%[^%?*]+%)*)((\\[^/:<>|]*)*)";
                        }
                        val = IsValidPath(path, regexPattern);
                    }
                }
            }
            return val;
        }

        /// <summary>
        /// Check that a specified path is valid.
        /// </summary>
        /// <param name="path">Path to be checked</param>
        /// <param name="regexPattern">Regex pattern</param>
        /// <returns>True if the path format is valid; False if it is not</returns>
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
