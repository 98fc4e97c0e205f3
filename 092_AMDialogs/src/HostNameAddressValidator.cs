using System;

namespace AM.Dialogs
{
    internal static class HostNameAddressValidator
    {
        /// <summary>
        /// Anything without a double quote is accepted when it is not empty; the TryCreate result
        /// never turns val false. A null path throws.
        /// </summary>
        public static bool IsValidAddress(string path)
        {
            var val = false;
            // NOTE This should not be used against a string where the protocol is, else any protocol
            // matches the protocol item.
            // if validating protocol thats valid

            val = path.Length > 0;
            if (val)
            {
                // makes sure that once the string is parsed when the host header part is parsed back in
                // its still considered valid.
                val = path.Contains("\"") == false;
                Uri t;
                if (val && Uri.TryCreate(path, UriKind.RelativeOrAbsolute, out t))
                {
                    val = true;
                }
            }
            return val;
        }

        /// <summary>
        /// Splits out an address in to 3 part host, port & path exluding protocol from the address.
        /// Port will be an empty string if it does not exist.
        /// </summary>
        /// <param name="strInAddress">The address, with or without a protocol scheme.</param>
        /// <param name="strHost">The host name portion of the address (no protocol scheme and no port number).</param>
        /// <param name="strPort">The port number portion of the address.</param>
        /// <param name="strPath">The path portion of the address.</param>
        public static void SplitAddress(string strInAddress, out string strHost, out string strPort, out string strPath)
        {
            // Outer whitespace and leading backslashes are removed, so "\\host:80/x" splits as
            // "host", "80", "/x".
            strInAddress = strInAddress.Trim();
            strInAddress = strInAddress.TrimStart('\\');

            string strTrimmedInAddress;
            TrimProtocolScheme(strInAddress, out strTrimmedInAddress);

            strHost = strTrimmedInAddress;
            strPort = "";
            strPath = "";

            // Only the first ':' and the first '/' are used, and the ':' only when it comes before the '/'.
            // "h:80/p" gives host "h", port "80", path "/p"; "h/p:1" gives host "h", no port and path "/p:1".
            var nIndex1 = strTrimmedInAddress.IndexOf(':');
            var nIndex2 = strTrimmedInAddress.IndexOf('/');
            if (nIndex1 != -1 && (nIndex2 == -1 || nIndex1 < nIndex2))
            {
                strHost = strHost.Substring(0, nIndex1);
                strPort = strTrimmedInAddress.Substring(nIndex1 + 1);
                if (nIndex2 != -1)
                {
                    // When '/' comes right after ':' ("h:/p"), port stays "/p" and path stays
                    // empty.
                    if (nIndex1 + 1 <= strTrimmedInAddress.Length && (nIndex2 - nIndex1 - 1 > 0))
                    {
                        strPort = strTrimmedInAddress.Substring(nIndex1 + 1, nIndex2 - nIndex1 - 1);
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

        /// <summary>
        /// Returns Protocol trimmed address and a bool falg. Returns true if protocol was present in address,
        /// false if not present.
        /// </summary>
        /// <param name="inAddress">The in address.</param>
        /// <param name="outAddress">The out address. Is false is address contians no protocol, stays unchaged.</param>
        public static bool TrimProtocolScheme(string inAddress, out string outAddress)
        {
            var nIndex1 = inAddress.IndexOf("://", StringComparison.Ordinal);
            if (-1 == nIndex1)
            {
                outAddress = inAddress;
                return false;
            }
            outAddress = inAddress.Substring(nIndex1 + 3);
            return true;
        }

        /// <summary>
        /// Returns Protocol trimmed address, a just a protocol and a bool falg. Returns true if protocol was present in address,
        /// false if not present.
        /// </summary>
        /// <param name="inAddress">The in address.</param>
        /// <param name="outAddress">The out address; without the protocol if it was trimmed, unchanged if not.</param>
        /// <param name="outProtocol">The out protocol; the protocol string if there was one, else its empty.
        /// </param>
        public static bool TrimProtocolScheme(string inAddress, out string outAddress, out string outProtocol)
        {
            var nIndex1 = inAddress.IndexOf("://", StringComparison.Ordinal);
            if (-1 == nIndex1)
            {
                outAddress = inAddress;
                outProtocol = string.Empty;
                return false;
            }
            outAddress = inAddress.Substring(nIndex1 + 3);
            // The protocol comes back without "://", for example "http".
            outProtocol = inAddress.Substring(0, nIndex1);
            return true;
        }
    }
}
