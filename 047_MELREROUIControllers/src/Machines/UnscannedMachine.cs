/*
 * Wraps a machine that a scan could not scan, exposing its identity, location and a localized
 * reason for display. The domain name is lowercased once at construction, and a missing domain
 * becomes an empty string. The reason is resolved in order: the deleted-after-scan flag first,
 * then GetReasonNotScanned, which prefers the agent's own description for error 830, then a table
 * of localized texts, and finally the agent's description. That table is static, shared by all
 * instances and built on first use.
 */
using MELRERO.BusinessObjects;
using MELRERO.Core;
using MELRERO.Data.Protect.Scans;
using MELRERO.Data.Services.Machines;
using MELRERO.UI.Controllers.Properties;
using System.Collections.Generic;
using System.Net;
using System.Threading;

namespace MELRERO.UI.Controllers.Machines
{
    public sealed class UnscannedMachine : IKeyedType<int>
    {
        /// <summary>
        /// Null until the first reason lookup, then holds the one table every instance reads.
        /// </summary>
        private static Dictionary<int, string> _additionalErrorLookup;
        private readonly ConnectionMethod _connectionMethod;
        private readonly string _domainName;
        private readonly ScanMachineSummary _scanMachineSummary;

        internal UnscannedMachine(ScanMachineSummary scanMachineSummary, ConnectionMethod connectionMethod)
        {
            Argument.NotNull(scanMachineSummary, nameof(scanMachineSummary));
            _scanMachineSummary = scanMachineSummary;
            // For example, "CORP.Example" is stored as "corp.example", and a null domain as an
            // empty string, so consumers never see null here.
            _domainName = _scanMachineSummary.DomainName?.ToLowerInvariant() ?? string.Empty;
            _connectionMethod = connectionMethod;
        }

        public ConnectionMethod ConnectionMethod => _connectionMethod;

        /// <summary>
        /// Domain and DomainName return the same value, as do Machine and MachineName.
        /// </summary>
        public string Domain => DomainName;

        public string DomainName => _domainName;

        public IPAddress IPAddress => _scanMachineSummary.IPAddress;

        public string Machine => MachineName;

        public string MachineName => _scanMachineSummary.Name;

        /// <summary>
        /// Gets the inventory path of the virtual machine.
        /// </summary>
        public string Path => _scanMachineSummary.VirtualMachinePath;

        public short ReasonNotFoundErrorNumber => _scanMachineSummary.ReasonNotFoundErrorNumber;

        public string ReasonNotScanned
        {
            get
            {
                // The deleted flag wins over any error number, reusing the same text the table
                // holds for 42.
                if (_scanMachineSummary.SuccessfullyScannedButDeleted)
                {
                    return Resources.NotScannedReason42;
                }

                return GetReasonNotScanned(_scanMachineSummary.ReasonNotFoundErrorNumber, _scanMachineSummary.ReasonNotFound);
            }
        }

        public int ScanMachineId => _scanMachineSummary.Id;

        public string VirtualMachineName => _scanMachineSummary.VirtualMachineName;

        public string VirtualServerName => _scanMachineSummary.VirtualServerName;

        /// <summary>
        /// The scan machine id serves as the key, so two wrappers of the same summary are keyed
        /// alike.
        /// </summary>
        public int UniqueId => ScanMachineId;

        /// <summary>
        /// Static so callers can turn an error number and description into text without an
        /// instance; for example, 830 with an empty description falls through and returns the table
        /// entry for 830.
        /// </summary>
        internal static string GetReasonNotScanned(short errorNumber, string reasonDescription)
        {
            // If the error == 830 (VM was powered off), see if the description is populated.
            // The agent now returns a string for VM powered off as hypervisor may support different
            // power states in the future.
            // If description is populated, use that, otherwise, fall
            // through to use the resource which contains more info.
            if (errorNumber == 830 && !string.IsNullOrEmpty(reasonDescription))
            {
                return reasonDescription;
            }

            // Lazy load the error to description lookup (not accessed a lot normally)
            Dictionary<int, string> lookup = LazyInitializer.EnsureInitialized(ref _additionalErrorLookup,
                                                                                LoadAdditionalErrors);

            // Get the explanation from the lookup
            string reason;
            // An error in the table returns its text; for example, 5 returns the text for 5, while
            // a number not listed, such as 7, returns reasonDescription unchanged, which may be
            // null or empty.
            return lookup.TryGetValue(errorNumber, out reason)
                       ? reason
                       : reasonDescription;
        }

        /// <summary>
        /// LazyInitializer may run this factory more than once when threads race, but only one
        /// result is stored and every caller receives that one.
        /// </summary>
        private static Dictionary<int, string> LoadAdditionalErrors()
        {
            // Keys must stay distinct, because a duplicate key in this initializer throws
            // ArgumentException when the table is first built. The texts are read once at build
            // time, so they keep the culture in effect at first use.
            return new Dictionary<int, string>
            {
                { -1, Resources.NotScannedReasonNegative1 },
                { 1, Resources.NotScannedReason1 },
                { 2, Resources.NotScannedReason2 },
                { 3, Resources.NotScannedReason3 },
                { 4, Resources.NotScannedReason4 },
                { 5, Resources.NotScannedReason5 },
                { 13, Resources.NotScannedReason13 },
                { 42, Resources.NotScannedReason42 },
                { 101, Resources.NotScannedReason101 },
                { 105, Resources.NotScannedReason105 },
                { 106, Resources.NotScannedReason106 },
                { 200, Resources.NotScannedReason200 },
                { 201, Resources.NotScannedReason201 },
                { 210, Resources.NotScannedReason210 },
                { 235, Resources.NotScannedReason235 },
                { 261, Resources.NotScannedReason261 },
                { 270, Resources.NotScannedReason270 },
                { 297, Resources.NotScannedReason297 },
                { 301, Resources.NotScannedReason301 },
                { 302, Resources.NotScannedReason302 },
                { 451, Resources.NotScannedReason451 },
                { 452, Resources.NotScannedReason452 },
                { 501, Resources.NotScannedReason501 },
                { 502, Resources.NotScannedReason502 },
                { 503, Resources.NotScannedReason503 },
                { 552, Resources.NotScannedReason552 },
                { 621, Resources.NotScannedReason621 },
                { 622, Resources.NotScannedReason622 },
                { 799, Resources.NotScannedReason799 },
                { 802, Resources.NotScannedReason802 },
                { 803, Resources.NotScannedReason803 },
                { 804, Resources.NotScannedReason804 },
                { 805, Resources.NotScannedReason805 },
                { 806, Resources.NotScannedReason806 },
                { 807, Resources.NotScannedReason807 },
                { 808, Resources.NotScannedReason808 },
                { 809, Resources.NotScannedReason809 },
                { 810, Resources.NotScannedReason810 },
                { 811, Resources.NotScannedReason811 },
                { 812, Resources.NotScannedReason812 },
                { 813, Resources.NotScannedReason813 },
                { 814, Resources.NotScannedReason814 },
                { 815, Resources.NotScannedReason815 },
                { 816, Resources.NotScannedReason816 },
                { 817, Resources.NotScannedReason817 },
                { 818, Resources.NotScannedReason818 },
                { 819, Resources.NotScannedReason819 },
                { 820, Resources.NotScannedReason820 },
                { 821, Resources.NotScannedReason821 },
                { 822, Resources.NotScannedReason822 },
                { 823, Resources.NotScannedReason823 },
                { 824, Resources.NotScannedReason824 },
                { 825, Resources.NotScannedReason825 },
                { 826, Resources.NotScannedReason826 },
                { 827, Resources.NotScannedReason827 },
                { 828, Resources.NotScannedReason828 },
                { 829, Resources.NotScannedReason829 },
                { 830, Resources.NotScannedReason830 },
                { 900, Resources.NotScannedReason900 },
                { 901, Resources.NotScannedReason901 },
                { 902, Resources.NotScannedReason902 },
                { 1000, Resources.NotScannedReason1000 }
            };
        }
    }
}
