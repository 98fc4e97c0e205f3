/*
 * Parses a connection string into a NetworkConnection and builds such strings back. ToObject cuts
 * the text into address, port and resource at the first ':' and the first backslash. It then
 * classifies the address by trying the IP, host-name and UNC validators in that order. Both ToPath
 * overloads join the address, a ':' with the port, and the resource, adding a leading backslash to
 * the resource when it lacks one. NetworkConnectionConversionException reports an address that
 * matches no format when throwOnError is set.
 */
using System;
using System.Globalization;
using System.Text;

namespace AM.Dialogs
{
    [Serializable]
    public class NetworkConnectionConversionException : Exception
    {
        public NetworkConnectionConversionException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        public NetworkConnectionConversionException(string message)
            : base(message)
        {
        }
    }

    public static class NetworkConnectionConverter
    {
        public static NetworkConnection ToObject(string path, bool throwOnError)
        {
            var val = NetworkConnection.ManufactureInstance();

            // x.x.x.x      - IpAddress (this excludes internet protocol started hostports)
            // x.x.x.x:port - IpAddress with port specified
            // x.x.x.x:Port/share - Portal Address as Uri with named Port
            // x.x.x.x/mychip.domain.com- Internet address
            // x.x.x.x/mychip.domain.com:Port/share - Internet as Uri with named port

            var bHasPort = path.IndexOf(':') > -1 && (path.IndexOf('\\') < 0 || path.IndexOf(':') < path.IndexOf('\\'));
            // A ':' counts as a port separator only when it comes before any backslash, so in
            // "h\a:b" the colon stays inside the resource.
            var bHasResource = path.IndexOf('\\') > -1;

            var strAddress = string.Empty;
            var strPort = string.Empty;
            var strResource = string.Empty;

            // Both indexes point one past their separator, or are 0 when the separator is absent.
            var nPortIndex = path.IndexOf(':') + 1;
            var nResourceIndex = path.IndexOf('\\') + 1;

            if (!bHasPort && !bHasResource)
            {
                strAddress = path;
            }

            if (bHasPort)
            {
                strAddress = path.Substring(0, nPortIndex - 1);
                if (!bHasResource)
                {
                    strPort = path.Substring(nPortIndex);
                }
                else
                {
                    // must be either ip:port\sharemshare
                    // so work out how long the port address is
                    var nSize = nResourceIndex - nPortIndex - 1;

                    strPort = path.Substring(nPortIndex, nSize);
                }
            }

            if (bHasResource)
            {
                // strip of the last chars
                strResource = path.Substring(nResourceIndex);
                // Without a port, the address is the text before the first backslash, so "h\share"
                // gives address "h" and resource "share", without its backslash.
                if (strAddress.Length == 0)
                {
                    // no port and no ip
                    strAddress = path.Substring(0, nResourceIndex - 1);
                }
            }

            // These fields are set even when classification fails and throwOnError is false;
            // AddressType then keeps whatever value ManufactureInstance gave it.
            val.Path = path;
            val.Port = strPort;
            val.Address = strAddress;
            val.Resource = strResource;

            // is it a valid ip
            if (IpAddressValidator.IsValidAddress(val.Address))
            {
                // The order decides the type, so an address that passes the IP check is never
                // tested as a host name or UNC path.
                val.AddressType = NetworkConnectionType.IPAddress;
            }
            // host name ?
            else if (HostNameAddressValidator.IsValidAddress(val.Address))
            {
                val.AddressType = NetworkConnectionType.HostAddress;
            }
            //unc path format
            else if (UncPathValidator.IsValidPath(val.Address))
            {
                val.AddressType = NetworkConnectionType.UNCPath;
            }
            else
            {
                //Unknown type
                if (throwOnError)
                {
                    throw new NetworkConnectionConversionException("The address path cannot be matched against any of the accepted formats.");
                }
            }

            return val;
        }

        public static string ToPath(NetworkConnection netConnection)
        {
            var path = new StringBuilder();

            path.Append(netConnection.Address);
            if (!string.IsNullOrEmpty(netConnection.Port))
            {
                // The port and the resource are written only when non-empty, so address "h", port
                // "" and resource "s" give "h\s".
                path.AppendFormat(CultureInfo.InvariantCulture, ":{0}", netConnection.Port);
            }
            if (!string.IsNullOrEmpty(netConnection.Resource))
            {
                var strResource = netConnection.Resource;
                if (!strResource.StartsWith(@"\", StringComparison.OrdinalIgnoreCase))
                {
                    strResource = strResource.Insert(0, @"\");
                }
                path.Append(strResource);
            }

            return path.ToString();
        }

        /// <summary>
        /// Joins the parts the same way as the overload above, but takes the three parts directly.
        /// </summary>
        public static string ToPath(string strAddress, string strPort, string strResource)
        {
            var path = new StringBuilder();

            path.Append(strAddress);
            if (!string.IsNullOrEmpty(strPort))
            {
                path.AppendFormat(CultureInfo.InvariantCulture, ":{0}", strPort);
            }
            if (!string.IsNullOrEmpty(strResource))
            {
                var strResourceCopy = strResource;
                if (!strResourceCopy.StartsWith(@"\", StringComparison.Ordinal))
                {
                    strResourceCopy = strResourceCopy.Insert(0, @"\");
                }
                path.Append(strResourceCopy);
            }

            return path.ToString();
        }
    }
}
