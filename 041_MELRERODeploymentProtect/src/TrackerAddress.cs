namespace MELRERO.Deployment.Protect
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Net;
    using MELRERO.CA;
    using MELRERO.Core;

    /// <summary>
    /// Represents the addresses with which the console answers Tracker callbacks.
    /// </summary>
    internal static class TrackerAddress
    {
        /// <summary>
        /// Returns the computer's network names and IP addresses as a single string.
        /// </summary>
        /// <returns>
        /// The prioritized addresses separated by a pipe character.
        /// </returns>
        internal static string CreateFileContents()
        {
            return string.Join("|", GetPrioritizedAddresses());
        }

        /// <summary>
        /// Returns the prioritized list of network addresses which the console listens on.
        /// </summary>
        /// <returns>A list of prioritized network addresses which the console listens on.</returns>
        /// <remarks>The first two items in the list should be NetBIOS name and fully qualified DNS name.</remarks>
        private static List<string> GetPrioritizedAddresses()
        {
            // The list keeps the priority order while the set blocks duplicates. The comparison is
            // case sensitive, so only the two computer names are upper-cased before checking.
            var addresses = new List<string>();
            var uniqueNames = new HashSet<string>();

            var name = EnvironmentExtensions.GetComputerName(ComputerNameFormat.NetBios).ToUpperInvariant();
            uniqueNames.Add(name);
            addresses.Add(name);

            // When the fully qualified name equals the NetBIOS name, it is added only once.
            name = EnvironmentExtensions.GetComputerName(ComputerNameFormat.DnsFullyQualified).ToUpperInvariant();
            if (!uniqueNames.Contains(name))
            {
                uniqueNames.Add(name);
                addresses.Add(name);
            }

            var consoleSans = ConsoleCertificateManager.FindConsoleCertificateSubjectAlternativeNames();
            var dnsNames = consoleSans.DnsNames;
            var ipv4Addresses = new List<string>();
            var ipv6Addresses = new List<string>();
            foreach (var ipAddress in consoleSans.IPAddresses)
            {
                // Loopback addresses cannot be reached by remote machines, so they are never
                // offered.
                if (IPAddress.IsLoopback(ipAddress))
                {
                    continue;
                }

                switch (ipAddress.AddressFamily)
                {
                    case System.Net.Sockets.AddressFamily.InterNetwork:
                        ipv4Addresses.Add(ipAddress.ToString());
                        break;
                    case System.Net.Sockets.AddressFamily.InterNetworkV6:
                        ipv6Addresses.Add(ipAddress.ToString());
                        break;
                }
            }

            // The certificate's DNS names come before IPv4 and IPv6 addresses. The filter is lazy
            // and sees each name as it is added, so duplicates within the certificate are also
            // dropped.
            var candidateNames = dnsNames.Concat(ipv4Addresses).Concat(ipv6Addresses).Where(s => !uniqueNames.Contains(s));
            foreach (var candidateName in candidateNames)
            {
                uniqueNames.Add(candidateName);
                addresses.Add(candidateName);
            }

            return addresses;
        }
    }
}
