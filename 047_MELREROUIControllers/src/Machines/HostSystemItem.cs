using System;
using System.Diagnostics.CodeAnalysis;
using MELRERO.BusinessObjects;
using MELRERO.Core;
using MELRERO.Data.Protect.Virtual;
using MELRERO.UI.Controllers.Properties;

namespace MELRERO.UI.Controllers.Machines
{
    /// <summary>
    ///     Provides a friendly summary about a ESX host for presentation purposes.
    /// </summary>
    public sealed class HostSystemItem : UniqueObject
    {
        private readonly string _diskSpace;

        private readonly Hypervisor _hypervisor;
        private readonly DateTime? _lastScan;
        private readonly string _memory;

        /// <summary>
        ///     Initializes a new instance of the <see cref="HostSystemItem"/> class.
        /// </summary>
        public HostSystemItem(Hypervisor hypervisor, DateTime? lastScan = null)
        {
            // Sizes are formatted once at construction, so later changes to the hypervisor object
            // are not reflected in Memory or TotalDiskSpace.
            Argument.NotNull(hypervisor, "hypervisor");

            _hypervisor = hypervisor;
            _lastScan = lastScan;
            // A missing size formats as zero megabytes rather than empty.
            _diskSpace = BytesToUnitSymbol.FormatMegabytes(_hypervisor.TotalDiskSpace.GetValueOrDefault());
            _memory = BytesToUnitSymbol.FormatMegabytes(_hypervisor.MemoryInMegabytes.GetValueOrDefault());
        }

        /// <summary>
        ///     Gets the fully qualified host name of the hypervisor.
        /// </summary>
        /// <value>
        ///     A <see cref="string"/> containing the fully qualified host name of the hypervisor.
        /// </value>
        public string EsxFullyQualifiedHostName
        {
            // Returns the same value as EsxHostName; both expose the hypervisor Name.
            get { return _hypervisor.Name; }
        }

        /// <summary>
        ///     Gets the host name of the hypervisor.
        /// </summary>
        /// <value>
        ///     A <see cref="string"/> containing the host name of the hypervisor.
        /// </value>
        public string EsxHostName
        {
            get { return _hypervisor.Name; }
        }

        /// <summary>
        ///     Gets the name of the host system as defined by the hypervisor.
        /// </summary>
        /// <value>
        ///     The host name of the host system as defined by the hypervisor.
        /// </value>
        [SuppressMessage(
            "Microsoft.Naming",
            "CA1720:IdentifiersShouldNotContainTypeNames",
            MessageId = "Host",
            Justification = "This is the hypervisor name which uses the type name in common vernacular.")]
        public string HostSystemName
        {
            get { return _hypervisor.HostSystemName; }
        }

        /// <summary>
        ///     Gets the hypervisor that this model represents.
        /// </summary>
        /// <value>
        ///     A <see cref="Hypervisor"/> that this model represents.
        /// </value>
        public Hypervisor Hypervisor
        {
            get { return _hypervisor; }
        }

        /// <summary>
        ///     Gets the IP Address of the ESX host.
        /// </summary>
        /// <value>
        ///     A <see cref="string"/> containing the IP Address or <see cref="string.Empty"/> if not available.
        /// </value>
        public string IPAddress
        {
            // A missing address or version is shown as an empty string instead of null.
            get { return _hypervisor.IPAddress?.ToString() ?? string.Empty; }
        }

        /// <summary>
        ///     Gets information about the last time the host was scanned for virtual machines.
        /// </summary>
        /// <value>
        ///     A <see cref="DateTime"/> containing the last time the host was scanned for virtual machines, or
        ///     <see langword="null" /> if the host was never scanned.
        /// </value>
        public DateTime? LastScan
        {
            get { return _lastScan; }
        }

        /// <summary>
        ///     Gets the maintenance mode status of the host.
        /// </summary>
        /// <value>
        ///     A <see cref="string"/> containing the maintenance mode status of the host.
        /// </value>
        public string MaintenanceModeStatus
        {
            get { return _hypervisor.IsInMaintenanceMode ? Resources.Yes : Resources.No; }
        }

        /// <summary>
        ///     Gets the memory that is assigned to the host in megabytes (2^20).
        /// </summary>
        /// <value>
        ///     A <see cref="string"/> containing the memory that is assigned to the host in megabytes (2^20).
        /// </value>
        public string Memory
        {
            get { return _memory ?? string.Empty; }
        }

        /// <summary>
        ///     Raw integer value of the memory of the host.
        /// </summary>
        public int MemoryValue
        {
            // Unformatted value for sorting; a missing value reads as zero.
            get { return _hypervisor.MemoryInMegabytes.GetValueOrDefault(); }
        }

        /// <summary>
        ///     Gets the number of CPU's on the host.
        /// </summary>
        /// <value>
        ///     A <see cref="int"/> containing the number of CPU's on the host or <c>0</c> if not supplied.
        /// </value>
        public int NumberOfCpus
        {
            get { return _hypervisor.CpuCount.GetValueOrDefault(); }
        }

        /// <summary>
        ///     Gets the total disk space of the host in terms of the formatted size with unit, e.g. GB, MB, KB, etc.
        /// </summary>
        /// <value>
        ///     A <see cref="string"/> containing the total disk space of the host or <see cref="string.Empty"/> if not supplied.
        /// </value>
        public string TotalDiskSpace
        {
            get { return _diskSpace; }
        }

        /// <summary>
        ///     Gets the total disk space of the host in terms of bytes.
        /// </summary>
        /// <value>
        ///     A <see cref="long"/> value containing the total disk space of the host or <see langword="null" />, if not supplied.
        /// </value>
        public long? TotalDiskSpaceValue
        {
            // Kept nullable, unlike the formatted text, so callers can tell a missing size from
            // zero.
            get { return _hypervisor.TotalDiskSpace; }
        }

        /// <summary>
        ///     Gets the version of the host.
        /// </summary>
        /// <value>
        ///     A <see cref="string"/> containing the version of the host.
        /// </value>
        public string Version
        {
            get { return _hypervisor.Version?.ToString() ?? string.Empty; }
        }
    }
}
