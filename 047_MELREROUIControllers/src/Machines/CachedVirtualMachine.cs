/*
 * Wraps one hypervisor virtual machine or template image in a read-only row object for display,
 * turning its power state, guest tools status, disk space and memory into localized text. Identity
 * rests on a key built once from the inventory path, ESX server name and template flag, so
 * equality and hashing ignore every other property. The disk and memory strings are formatted once
 * in the constructor, while the remaining properties read through to the wrapped image on each
 * access. Bind converts a sequence of images into an array of these wrappers.
 */
using MELRERO.BusinessObjects;
using MELRERO.Core;
using MELRERO.Data.Protect.Machines.VirtualMachines;
using MELRERO.Data.Protect.Virtual;
using MELRERO.UI.Controllers.Properties;
using System;
using System.Collections.Generic;
using System.Linq;

namespace MELRERO.UI.Controllers.Machines
{
    public sealed class CachedVirtualMachine : IKeyedType<CachedVirtualMachineUniqueKey>, IEquatable<CachedVirtualMachine>
    {
        private readonly string _diskSpace;
        private readonly CachedVirtualMachineUniqueKey _key;
        private readonly string _memory;
        private readonly VirtualImage _system;

        internal CachedVirtualMachine(VirtualImage system)
        {
            Argument.NotNull(system, nameof(system));

            _system = system;
            // The key takes the server name as stored, not the trimmed value that the
            // EsxServerName property returns, so names that differ only by surrounding whitespace
            // give different keys.
            _key = new CachedVirtualMachineUniqueKey(_system.InventoryPath,
                                                     _system.EsxServerName,
                                                     _system.IsTemplate);

            // A missing size is formatted as 0, while TotalDiskSpaceValue and MemoryValue still
            // return null, so callers needing to tell unknown from zero must read the value
            // properties.
            _diskSpace = BytesToUnitSymbol.FormatMegabytes(_system.TotalDiskSpace ?? 0);
            _memory = BytesToUnitSymbol.FormatMegabytes(_system.MemoryMB ?? 0);
        }

        public string EsxServerName => _system.EsxServerName.Trim();

        public string HostedType => IsTemplate ? Resources.Template : Resources.VM;

        public string HostName => _system.HostName;
        public string InventoryPath => _system.InventoryPath;
        public System.Net.IPAddress IPAddress => _system.IPAddress;
        public bool IsTemplate => _system.IsTemplate;

        public string LastKnownPowerStateText
        {
            get
            {
                // Only PoweredOn and Suspended get their own text; every other state, including
                // values not listed here, is shown as powered off.
                switch (_system.LastKnownPowerState)
                {
                    case VirtualMachineState.PoweredOn:
                        return Resources.PoweredOn;
                    case VirtualMachineState.Suspended:
                        return Resources.Suspended;

                    default:
                        return Resources.PoweredOff;
                }
            }
        }

        public string Memory => _memory;

        public int? MemoryValue => _system.MemoryMB;

        public string Name => _system.Name;
        public int? NumberOfCpus => _system.NumberOfCpus;
        public string OSName => _system.OSName;

        public string ToolsRunningStatusText => MapToolsRunning();

        public string ToolsVersionStatusText => MapToolsVersionStatus();

        public ToolsVersionStatus ToolsVersionStatusValue => _system.ToolsVersionStatus;

        public string TotalDiskSpace => _diskSpace;

        public long? TotalDiskSpaceValue => _system.TotalDiskSpace;

        internal string Uuid => _system.Uuid;

        internal string VmxPath => _system.VmxPath;

        public override bool Equals(object obj) => Equals(obj as CachedVirtualMachine);

        public override int GetHashCode() => _key.GetHashCode();

        /// <summary>
        /// The reference check handles the same instance and null, and &amp;&amp; binds tighter
        /// than ||, so a null other yields false before its key is read.
        /// </summary>
        public bool Equals(CachedVirtualMachine other) => ReferenceEquals(this, other) || other is not null && _key.Equals(other._key);

        public CachedVirtualMachineUniqueKey UniqueId => _key;

        internal static CachedVirtualMachine[] Bind(IEnumerable<VirtualImage> summaries)
        {
            // ToArray wraps every image immediately, so each constructor check runs here rather
            // than on later enumeration, and the result does not track later changes to the source
            // sequence.
            return summaries.Select(summary => new CachedVirtualMachine(summary)).ToArray();
        }

        private string MapToolsRunning()
        {
            // A NotInstalled version status overrides whatever running status the image reports,
            // so such a machine never shows as running.
            if (_system.ToolsVersionStatus == ToolsVersionStatus.NotInstalled)
            {
                return Resources.NotInstalled;
            }

            switch (_system.ToolsRunningStatus)
            {
                case ToolsRunningStatus.GuestToolsRunning:
                    return Resources.Running;
                case ToolsRunningStatus.GuestToolsNotRunning:
                    return Resources.ToolsNotRunning;
                case ToolsRunningStatus.GuestToolsExecutingScripts:
                    return Resources.ToolsRunningScripts;

                default:
                    return Resources.Unknown;
            }
        }

        private string MapToolsVersionStatus()
        {
            // Each known version status maps to its own text; any value not listed, including
            // future enum members, falls through to Unknown.
            switch (_system.ToolsVersionStatus)
            {
                case ToolsVersionStatus.Blacklisted:
                    return Resources.Blacklisted;
                case ToolsVersionStatus.Current:
                    return Resources.Current;
                case ToolsVersionStatus.NeedUpgrade:
                    return Resources.NeedsUpgrade;
                case ToolsVersionStatus.SupportedNew:
                    return Resources.ToolsSupportedNew;
                case ToolsVersionStatus.ThirdPartyIndependent:
                    return Resources.ThirdPartyIndependent;
                case ToolsVersionStatus.SupportedOld:
                    return Resources.ToolsSupportedOld;
                case ToolsVersionStatus.TooNew:
                    return Resources.ToolsTooNew;
                case ToolsVersionStatus.NotInstalled:
                    return Resources.NotInstalled;
                case ToolsVersionStatus.TooOld:
                    return Resources.TooOld;

                default:
                    return Resources.Unknown;
            }
        }
    }
}
