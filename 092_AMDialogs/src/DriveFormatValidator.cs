/*
 * Checks whether a string as a whole is a bare drive letter, an environment-variable reference or
 * a drive root. Both public methods call the private overload, which requires the regex's first
 * match to equal the entire input.
 */
using System;
using System.Text.RegularExpressions;

namespace AM.Dialogs
{
    public static class DriveFormatValidator
    {
        /// <summary>
        /// Accepts a single letter such as "C" or one token such as "%TEMP%"; "C:" and "%TEMP%\x"
        /// fail. path must not be null, because Length is read before any check.
        /// </summary>
        public static bool IsValidDriveWithEnvironmentVariables(string path)
        {
            bool isValidPath = false;

            isValidPath = path.Length > 0;
            if (isValidPath)
            {
                string driveRegEx = "([a-zA-Z])";
                isValidPath = IsValidPath(path, driveRegEx);
            }

            if (!isValidPath)
            {
                string envVariableRegEx = "(%[^%?*]+%)";
                isValidPath = IsValidPath(path, envVariableRegEx);
            }

            return isValidPath;
        }

        /// <summary>
        /// Accepts only an exact drive root such as "C:\"; "C:\Windows" and "C:" return false.
        /// </summary>
        public static bool IsValidPath(string path)
        {
            if (string.IsNullOrEmpty(path))
                return false;

            bool isValidPath = path.Length > 0;
            if (isValidPath)
            {
                string pathRegEx = @"([a-zA-Z]:\\)"; //Drive like C:\
                isValidPath = IsValidPath(path, pathRegEx);
            }
            return isValidPath;
        }

        private static bool IsValidPath(string path, string regexPattern)
        {
            Regex pathPattern = new Regex(regexPattern);

            bool isValidPath = pathPattern.IsMatch(path);
            if (isValidPath)
            {
                // Comparing the first match with the whole path rejects extra text: for "xC:\" the
                // match is "C:\", which differs, so the result is false.
                isValidPath = pathPattern.Match(path).Value.Equals(path);
            }
            return isValidPath;
        }
    }
}
