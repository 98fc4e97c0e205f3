namespace MELRERO.Core.Net {
    using System;
    using System.Linq;
    using System.Net;
    using System.Net.NetworkInformation;
    using System.Threading.Tasks;

    /// <summary>
    /// Name resolution helpers over <see cref="Dns"/>.
    /// </summary>
    public static class DnsExtensions {

        /// <summary>
        /// Returns the addresses of the host; an empty name (or null) returns the local machine's
        /// addresses.
        /// </summary>
        public static IPAddress[] GetHostAddresses(String hostNameOrAddress) {
            return Dns.GetHostAddresses(String.IsNullOrEmpty(hostNameOrAddress) ? Dns.GetHostName() : hostNameOrAddress);
        }

        /// <summary>Resolves the host name or address.</summary>
        public static Task<IPHostEntry> GetHostEntryAsync(String hostNameOrAddress) {
            Argument.NotNull(hostNameOrAddress, "hostNameOrAddress");
            return Dns.GetHostEntryAsync(hostNameOrAddress);
        }

        /// <summary>
        /// Returns whether the name or address is this machine: ".", "localhost", a loopback
        /// address, the host or NetBIOS name, the fully qualified name, or one of its addresses.
        /// </summary>
        public static Boolean IsLocalMachine(this String hostNameOrAddress) {
            if (String.IsNullOrWhiteSpace(hostNameOrAddress)) {
                return false;
            }

            String name = hostNameOrAddress.Trim().TrimStart('\\');
            if (name == "." || String.Equals(name, "localhost", StringComparison.OrdinalIgnoreCase)
                || String.Equals(name, Environment.MachineName, StringComparison.OrdinalIgnoreCase)) {
                return true;
            }

            String hostName = Dns.GetHostName();
            if (String.Equals(name, hostName, StringComparison.OrdinalIgnoreCase)) {
                return true;
            }

            String domain = IPGlobalProperties.GetIPGlobalProperties().DomainName;
            if (!String.IsNullOrEmpty(domain) && String.Equals(name, hostName + "." + domain, StringComparison.OrdinalIgnoreCase)) {
                return true;
            }

            IPAddress address;
            if (!IPAddress.TryParse(name, out address)) {
                return false;
            }

            if (IPAddress.IsLoopback(address)) {
                return true;
            }

            try {
                return Dns.GetHostAddresses(hostName).Contains(address);
            }
            catch (System.Net.Sockets.SocketException) {
                return false;
            }
        }
    }
}
