using System;
using System.Globalization;
using System.Text.RegularExpressions;

namespace AM.Dialogs
{
    ///<summary>
    ///Singleton class used for IP Path validation.
    ///</summary>
    internal static class SingleIpAddressValidator
    {
        #region Methods
        ///<summary>
        ///Returns whether or not a Path is a valid IP Address or not.
        ///</summary>
        ///<param name="path"><see cref="string"/> path to check.</param>
        ///<returns>True if path is a valid path else False.</returns>
        public static bool IsValidAddress(string path)
        {
            // A null path throws NullReferenceException on Length; an empty string returns false.
            bool isValid = false;
            isValid = path.Length > 0;
            if (isValid)
            {
                string regexPattern = @"([0-9]{1,7}\.[0-9]{1,7}\.[0-9]{1,7}\.[0-9]{1,7})";
                isValid = !path.Contains(@"""");
                if (isValid)
                {
                    isValid = IsValidAddress(path, regexPattern);
                }
                if (isValid)
                {
                    var splits = new[] { '.' };
                    string[] addressParts = path.Split(splits, 4, StringSplitOptions.RemoveEmptyEntries);

                    foreach(string addressPart in addressParts)
                    {
                        var exclusions = new[] { '?', '*', '-' };
                        if ((addressPart.IndexOfAny(exclusions) == -1) && (Convert.ToInt32(addressPart,NumberFormatInfo.InvariantInfo) > 255))
                        {
                            isValid = false;
                            break;
                        }
                    }
                }
            }
            return isValid;
        }

        private static bool IsValidAddress(string path, string regexPattern)
        {
            bool isValid = Regex.IsMatch(path, regexPattern);
            if (isValid)
            {
                isValid = Regex.Match(path, regexPattern).Value.Equals(path);
            }
            return isValid;
        }
        #endregion
    }
}
