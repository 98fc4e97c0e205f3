/*
 * Holds the ordered IP addresses to try for one machine and walks them with a cursor. CreateAsync
 * builds the list from DNS, looking up the FQDN first, then the machine name when it differs, and
 * finally falling back to a single caller-supplied address. Callers test the current address with
 * TestCurrentAddressAsync and move on with SetNextAddress until AddressAvailable turns false. A
 * refused connection on any tested address is remembered and reported through ConnectionRefused.
 */
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;
using MELRERO.Core.Net;

namespace MELRERO.Engines.MachineResolver
{
    internal sealed class CandidateIPAddresses
    {
        /// <summary>
        /// Ordered candidates. A caller-supplied address missing from the DNS result is placed
        /// first.
        /// </summary>
        private readonly IPAddress[] _addresses;
        /// <summary>
        /// Stays null for instances built from a single address, including the CreateAsync
        /// fallback.
        /// </summary>
        private readonly IPHostEntry _hostEntry;
        /// <summary>
        /// Sticky flag: set by the first refused connection and never cleared, even after later
        /// addresses are tried.
        /// </summary>
        private bool _connectionRefused;
        /// <summary>
        /// Cursor into _addresses, ranging from 0 to Length. A value of Length means every address
        /// is used up.
        /// </summary>
        private int _currentAddress;

        private CandidateIPAddresses(IPHostEntry hostEntry, IPAddress address, string machineName)
        {
            _hostEntry = hostEntry;

            if (address == null || hostEntry.AddressList.Contains(address))
            {
                _addresses = hostEntry.AddressList;
            }
            else
            {
                Trace.Out().Verbose("Adding {0} to the address list of {1}.", address, machineName);

                // Union keeps first-seen order and drops duplicates. Address C with list [A, B]
                // gives [C, A, B]. Address A takes the branch above and leaves [A, B] unchanged,
                // so A is not moved to the front.
                _addresses = (new[] { address })
                    .Union(hostEntry.AddressList)
                    .ToArray();
            }
        }

        private CandidateIPAddresses(IPAddress address)
        {
            _addresses = new[] { address };
        }

        internal bool AddressAvailable => _currentAddress < _addresses.Length;

        internal bool ConnectionRefused => _connectionRefused;

        /// <summary>
        /// Returns null once the cursor passes the last address, instead of throwing.
        /// </summary>
        internal IPAddress CurrentAddress => AddressAvailable ? _addresses[_currentAddress] : null;

        internal IPHostEntry HostEntry => _hostEntry;

        internal static CandidateIPAddresses Create(IPAddress address)
        {
            return new CandidateIPAddresses(address);
        }

        internal static async Task<CandidateIPAddresses> CreateAsync(string fqdn, string machineName, IPAddress address, CancellationToken cancellationToken)
        {
            cancellationToken.ThrowIfCancellationRequested();

            var ipHostEntry = await LoadAddressesFromDnsAsync(fqdn, cancellationToken).ConfigureAwait(false);
            // An entry with an empty address list counts as a miss and falls through to the next
            // lookup.
            if ((ipHostEntry != null) && (ipHostEntry.AddressList.Length > 0))
            {
                Trace.Out().Verbose("{0} resolved by FQDN ({1}) - {2}.",
                    machineName,
                    fqdn,
                    string.Join(", ", ipHostEntry.AddressList.AsEnumerable()));

                return new CandidateIPAddresses(ipHostEntry, address, machineName);
            }

            // The case-insensitive comparison skips a second identical lookup. A null FQDN never
            // equals a name, so the machine name is still tried.
            if (!string.Equals(fqdn, machineName, System.StringComparison.OrdinalIgnoreCase))
            {
                cancellationToken.ThrowIfCancellationRequested();

                ipHostEntry = await LoadAddressesFromDnsAsync(machineName, cancellationToken).ConfigureAwait(false);
                if ((ipHostEntry != null) && (ipHostEntry.AddressList.Length > 0))
                {
                    Trace.Out().Verbose("{0} resolved by machine name - {1}.", machineName, string.Join(", ", ipHostEntry.AddressList.AsEnumerable()));
                    return new CandidateIPAddresses(ipHostEntry, address, machineName);
                }
            }

            if (address == null)
            {
                Trace.Out().Warning("No addresses found for {0}.", machineName);
                // Null is returned only when both lookups found nothing and there is no fallback
                // address.
                return null;
            }

            Trace.Out().Verbose("Using address '{0}'.", address);
            return new CandidateIPAddresses(address);
        }

        internal void SetNextAddress()
        {
            // The guard stops the cursor at Length, so calling this again after the last address
            // does nothing.
            if (_currentAddress < _addresses.Length)
            {
                _currentAddress++;
            }
        }

        internal async Task<PortTest> TestCurrentAddressAsync(int port, System.TimeSpan connectionTimeout,
            CancellationToken cancellationToken)
        {
            if (!AddressAvailable)
            {
                throw new System.InvalidOperationException(Properties.Resources.AllAddressesTested);
            }

            var connectionResult = await PortTest.ConnectAsync(_addresses[_currentAddress], port, connectionTimeout, cancellationToken).ConfigureAwait(false);

            // Every other error is handed back to the caller without being recorded here.
            if (connectionResult.Error == SocketError.ConnectionRefused)
            {
                _connectionRefused = true;
            }

            return connectionResult;
        }

        private static async Task<IPHostEntry> GetDnsEntryAsync(string endPointName, CancellationToken cancellationToken)
        {
            IPHostEntry entry;

            try
            {
                cancellationToken.ThrowIfCancellationRequested();

                entry = await DnsExtensions.GetHostEntryAsync(endPointName).ConfigureAwait(false);
            }
            catch (System.ArgumentException e)
            {
                // On cancellation, an argument failure yields null, while a socket failure below
                // throws OperationCanceledException.
                if (cancellationToken.IsCancellationRequested)
                    return null;

                Trace.Out().Warning("{0}: {1}", endPointName, e.ToString()); // invalid domain & machine name
                entry = null;
            }
            catch (SocketException e)
            {
                cancellationToken.ThrowIfCancellationRequested();

                // This one error code is logged as a missing DNS entry and any other is logged in
                // full. Both paths return null.
                if (e.ErrorCode == 11001)
                {
                    Trace.Out().Verbose("No dns entry for: {0}", endPointName);
                }
                else
                {
                    Trace.Out().Verbose("{0}: {1}", endPointName, e.ToString());
                }
                entry = null;
            }
            return entry;
        }

        private static async Task<IPHostEntry> LoadAddressesFromDnsAsync(string endPointName, CancellationToken cancellationToken)
        {
            // A null or empty name skips DNS and reads as "no addresses" to CreateAsync.
            if (string.IsNullOrEmpty(endPointName))
                return null;

            cancellationToken.ThrowIfCancellationRequested();

            return await GetDnsEntryAsync(endPointName, cancellationToken).ConfigureAwait(false);
        }
    }
}
