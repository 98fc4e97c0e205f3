using System;
using System.Text.RegularExpressions;

namespace AM.Dialogs
{
    ///<summary>
    ///Singleton class used for UNC Path validation.
    ///</summary>
    internal static class UncPathValidator
    {
        #region Methods
        ///<summary>
        ///Returns whether or not a path is a valid UNC path.
        ///</summary>
        ///<param name="path"><see cref="string"/> path to check.</param>
        ///<returns>True if path is a valid path else False.</returns>
        public static bool IsValidPath(string path)
        {
            // A null path throws NullReferenceException on Length; an empty string returns false.
            bool isValid = false;
            isValid = path.Length > 0;
            if (isValid)
            {
                //double backslash followed by stuff that isnt any other stuff.
                string regexPattern = @"\\\\([^~!'#$^&()=+{}|;',\[\]<>/]*)";
                isValid = !path.Contains(@"""");
                if (isValid)
                {
                    isValid = IsValidPath(path, regexPattern);
                }
            }
            //if path is just \\ then it is not valid unc path
            if(isValid && path.Length == 2)
            {
                isValid = false;
            }
            return isValid;
        }


        public static void PadServerName(string strInServer, out string strOutServer)
        {
            // Any number of leading backslashes collapse to exactly two, for example "\\\\srv" and
            // "srv" both become "\\srv".
            strOutServer = strInServer.TrimStart('\\');
            strOutServer = strOutServer.Insert(0, "\\\\");
        }

        public static void SplitAddress(String strInAddress, out String strHost, out String strPath)
        {
            strInAddress = strInAddress.Trim();
            PadServerName(strInAddress, out strInAddress);

            strHost = strInAddress;

            strPath = "";

            // The search starts at index 2 to skip the two leading backslashes added by
            // PadServerName.
            int firstSlashIndex = strInAddress.IndexOf('\\', 2); //get the index of the first \ after the leading \\

            if (firstSlashIndex != -1)
            {
                // For "\\srv\share\dir" the host is "\\srv" and the path "\share\dir"; with no
                // further backslash the path stays empty.
                strHost = strHost.Substring(0, firstSlashIndex);
                strPath = strInAddress.Substring(firstSlashIndex);
            }
        }

        #endregion

        private static bool IsValidPath(string path, string regexPattern)
        {
            bool isValid = Regex.IsMatch(path, regexPattern);
            if (isValid)
            {
                isValid = Regex.Match(path, regexPattern).Value.Equals(path);
            }
            return isValid;
        }
    }
}
