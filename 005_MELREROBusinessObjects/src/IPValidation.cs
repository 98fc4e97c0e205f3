using System.Net;
using MELRERO.Core;
using MELRERO.Core.Net;

namespace MELRERO.BusinessObjects
{
    /// <summary>
    /// A class for validating various IP addresses, ranges, abd network names.
    /// </summary>
    public static class IPValidation
    {
        // ` ~ ! @ # $ % ^ & * ( ) = + _ [ ] { } \ | ; : . ' \" , < > / ?
        public const string InvalidMachineNameCharacters = "` ~ ! @ # $ % ^ & * ( ) = + _ [ ] { } \\ | ; : . ' \" , < > / ?";

        /// <summary>
        /// Determines whether <paramref name="address"/> is in the range passed in <paramref name="range"/>.
        /// </summary>
        /// <param name="address">The IPAddress passed as a <see cref="string"/> which will be checked to see if it is in the range.</param>
        /// <param name="range">
        /// A <see cref="string"/> containing a range of IPAddresses, valid formats are detailed in the summary.
        /// </param>
        /// <returns><b>true</b> if <paramref name="address"/> is in the range of <paramref name="range"/>; otherwise <b>false</b></returns>
        /// <remarks>
        /// Valid <see cref="string"/> formats for <paramref name="range"/>.<br/>
        /// 1. <b>Single</b>: 123.123.123.123<br/>
        /// 2. <b>Dash</b>: 123.123.123.123-123.123.123.123<br/>
        /// 3. <b>Mask</b>: 123.123.123.123 / 123.123.123.123<br/>
        /// 4. <b>Asterisk</b>: 123.123.123.123-255
        /// </remarks>
        public static bool InRange(IPAddress address, string range)
        {
            IPRange ipRange;
            // A range string that cannot be parsed counts as not containing the address.
            return IPRange.TryParse(range, out ipRange) && ipRange.Contains(address);
        }

        /// <summary>
        /// Rejects unparsable text and the unspecified or broadcast-none addresses in both IPv4 and
        /// IPv6.
        /// </summary>
        public static bool IsValidIPAddress(string ipAddress)
        {
            IPAddress address;
            if (!IPAddress.TryParse(ipAddress, out address))
            {
                return false;
            }

            // Additional checks, if IPAddress.None, IPv6IPNone, Any, IPv6AnyAddress then return false
            return !(address.Equals(IPAddress.None) || address.Equals(IPAddress.IPv6None) || address.Equals(IPAddress.Any) || address.Equals(IPAddress.IPv6Any));
        }

        /// <summary>
        /// Valid only when both ends parse and from is not after to; an equal pair gives a
        /// one-address range.
        /// </summary>
        public static bool IsValidIPAddressRange(string from, string to)
        {
            IPAddress fromIPAddress;
            if (!IPAddress.TryParse(from, out fromIPAddress))
            {
                return false;
            }

            IPAddress toIPAddress;
            if (!IPAddress.TryParse(to, out toIPAddress))
            {
                return false;
            }

            return fromIPAddress.CompareTo(toIPAddress) <= 0;
        }

        /// <summary>
        /// Returns <b>true</b> if <paramref name="name"/> is a <b>Valid</b> network name.
        /// </summary>
        /// <param name="name">A <see cref="string"/> containing the name of the machine to test for validity.</param>
        /// <returns><b>true</b> if <paramref name="name"/> is valid; otherwise <b>false</b>.</returns>
        /// <exception cref="ArgumentNullException">If <paramref name="name"/> is a <b>null</b> reference.</exception>
        public static bool ValidNetworkCharacters(string name)
        {
            Argument.NotNull(name, "name");
            // This set differs from InvalidMachineNameCharacters: '.', '%', '_' and '-' are
            // allowed here and the space is rejected. An empty name passes.
            return name.IndexOfAny("`~!@#$^&*()=+[]{}\\|;:'\" ,<>/?".ToCharArray()) == -1;
        }
    }
}
