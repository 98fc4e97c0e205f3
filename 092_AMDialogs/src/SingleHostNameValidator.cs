using System;
using System.Text.RegularExpressions;

namespace AM.Dialogs
{
    ///<summary>
    ///Singleton class used for Host Name validation.
    ///</summary>
    internal static class SingleHostNameValidator
    {
        #region Methods
        ///<summary>
        ///Returns whether or not a Path is a valid Host Name or not i.e.no ":" or "//" or "?" or "&lt;" or ">" or "|" etc.
        ///</summary>
        ///<param name="path"><see cref="string"/> path to check.</param>
        ///<returns>True if path is a valid path else False.</returns>
        public static bool IsValidName(string path)
        {
            // A null path throws NullReferenceException on Length; an empty string returns false.
            bool isValid = false;
            isValid = path.Length > 0;
            if (isValid)
            {
                // The first character must be a letter, digit, hyphen or underscore; up to 254
                // more may also include dots.
                string regexPattern = @"([-0-9a-zA-Z_]{1})([-0-9a-zA-Z._]{0,254})";
                isValid = !path.Contains(@"""");
                if (isValid)
                {
                    isValid = IsValidName(path, regexPattern);
                }
                if (isValid)
                {
                    // Rejects names that begin with the punycode prefix; the prefix elsewhere in
                    // the name is allowed.
                    isValid = path.IndexOf(@"xn--", StringComparison.Ordinal) != (0);
                }
            }
            return isValid;
        }

        private static bool IsValidName(string path, string regexPattern)
        {
            bool isValid = Regex.IsMatch(path, regexPattern);
            if (isValid)
            {
                // The whole string must equal the first match, so "host!" fails even though "host"
                // matches.
                isValid = Regex.Match(path, regexPattern).Value.Equals(path);
            }
            return isValid;
        }
        #endregion
    }
}
