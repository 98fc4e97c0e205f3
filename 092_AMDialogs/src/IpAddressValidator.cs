/*
 * Checks four-part dotted addresses that may contain wildcards, and splits addresses into host,
 * port and path. IsValidAddress first requires the whole string to match four dot-separated groups
 * made of digits, ?, * and -. It then checks that each group holding only digits is at most 255.
 * SplitAddress strips spaces, leading backslashes and any scheme before cutting at the first ':'
 * and '/'.
 */
using System;
using System.Globalization;
using System.Text.RegularExpressions;

namespace AM.Dialogs
{
    public static class IpAddressValidator
    {
        public static bool IsValidAddress(string path)
        {
            const string Seps = @".";

            var val = false;

            if (path == null)
            {
                return val;
            }

            val = path.Length > 0;

            if (val)
            {
                // Split out the port number only as the string part is checked in the host part
                // Xoom could be a valid string port but the ip is invalid, as the host is parsed
                // the false from the host will filter through 

                // Numbers + wilcards, inbetween the dot.

                const string regexPattern = @"([0-9?*-]{1,7}\.[0-9?*-]{1,7}\.[0-9?*-]{1,7}\.[0-9?*-]{1,7})";

                val = path.Contains("\"") == false;

                if (val)
                {
                    val = IsValidAddress(path, regexPattern);
                }
            }

            if (val)
            {
                char[] sep = Seps.ToCharArray();
                var splits = path.Split(sep, 4, StringSplitOptions.RemoveEmptyEntries);
                foreach (var strSplit in splits)
                {
                    var chars = new[] { '?', '*', '-' };
                    if (strSplit.IndexOfAny(chars) == -1)
                    {
                        if (Convert.ToInt32(strSplit, NumberFormatInfo.InvariantInfo) > 255)
                        {
                            val = false;
                            break;
                        }
                    }
                }
            }

            return val;
        }

        public static void SplitAddress(string strInAddress, out string strHost, out string strPort, out string strPath)
        {
            strInAddress = strInAddress.Trim();
            strInAddress = strInAddress.TrimStart('\\');

            var strTrimmedInAddress = TrimProtocolScheme(strInAddress);
            strHost = strTrimmedInAddress;
            strPort = "";
            strPath = "";

            var nIndex1 = strTrimmedInAddress.IndexOf(':');
            var nIndex2 = strTrimmedInAddress.IndexOf('/');

            try
            {
                if (nIndex1 != -1 && (nIndex2 == -1 || nIndex1 < nIndex2))
                {
                    strHost = strHost.Substring(0, nIndex1);
                    strPort = strTrimmedInAddress.Substring(nIndex1 + 1);
                    if (nIndex2 != -1)
                    {
                        var intermediatesize = nIndex2 - nIndex1 - 1;
                        if (nIndex1 + 1 <= strTrimmedInAddress.Length && (intermediatesize > 0))
                        {
                            strPort = strTrimmedInAddress.Substring(nIndex1 + 1, intermediatesize);
                            strPath = strTrimmedInAddress.Substring(nIndex2);
                        }
                    }
                }
                else
                {
                    if (nIndex2 != -1)
                    {
                        strHost = strHost.Substring(0, nIndex2);
                        strPath = strTrimmedInAddress.Substring(nIndex2);
                    }
                }
            }
            catch (ArgumentOutOfRangeException)
            {
                // The string was incorrectly formed (usually with a protocol)
            }
        }

        // Removes the protocol scheme from the address
        public static string TrimProtocolScheme(string address)
        {
            if (string.IsNullOrEmpty(address))
            {
                return string.Empty;
            }

            var nIndex1 = address.IndexOf("://", StringComparison.Ordinal);
            if (-1 == nIndex1)
            {
                return address;
            }

            var slashes = nIndex1 + 3;

            return address.Substring(slashes);
        }

        private static bool IsValidAddress(string path, string regexPattern)
        {
            var val = Regex.IsMatch(path, regexPattern);
            if (val)
            {
                // Regex.Match returns the leftmost match, and comparing its value with the whole
                // input makes the pattern act as if anchored at both ends.
                val = Regex.Match(path, regexPattern).Value.Equals(path);
            }
            return val;
        }
    }
}
