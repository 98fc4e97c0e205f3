/*
 * Wraps an agent's stored record and, optionally, its managed-machine record as a read-only
 * IListeningAgent view. Instances are created only through Bind, which returns null when there is
 * no agent record. The agent's last-known address is read from the machine record once, in the
 * constructor. The static helpers work directly on the records instead of on an Agent:
 * AssignPolicy stamps a policy with an increasing serial number, SetAddressType stores a new
 * address only when it carries information, and ShouldOldAssociationBeRemoved decides whether a
 * superseded machine link can go.
 */
using System; using System.Net; using System.Threading; using MELRERO.Agent.Common; using MELRERO.Data.Services.Agents.DbAccess; using MELRERO.Data.Services.Machines; using MELRERO.Data.Services.Machines.DbAccess; using MELRERO.Data.Services.Properties; using MELRERO.Engines;
using Platform = MELRERO.Data.Services.Machines.Platform;
namespace MELRERO.Data.Services.Agents
{
    /// <summary>
    /// Most properties read straight through to the agent record, so they reflect whatever that
    /// record holds when they are read.
    /// </summary>
    public sealed class Agent : IListeningAgent
    {
        #region Properties

        internal AgentAccessor Accessor
        {
            get { return _agentAccessor; }
        }

        public Guid? ConsoleUid
        {
            get { return _agentAccessor.ConsoleUid; }
        }

        public DateTime? DeletedOn
        {
            get { return _agentAccessor.DeletedOn; }
        }

        public int Id
        {
            get { return _agentAccessor.Id; }
        }

        public DateTime? LastCheckIn
        {
            get { return _agentAccessor.LastCheckIn; }
        }

        /// <summary>
        /// The machine record may be null, so DnsName, Domain and MachineName then return null and
        /// ManagedMachineId returns -1.
        /// </summary>
        internal ManagedMachinesAccessor MachineAccessor
        {
            get { return _machineAccessor; }
            set { _machineAccessor = value; }
        }

        public string OperatingSystemName
        {
            get { return _agentAccessor.OsName; }
        }

        public string OSServicePack
        {
            get { return _agentAccessor.OsServicePack; }
        }

        public long PolicyAssignmentSerialNumber
        {
            get { return _agentAccessor.PolicyAssignmentSerialNumber; }
        }

        public Guid? ReportedPolicyId
        {
            get { return _agentAccessor.ReportedPolicyId; }
        }

        public AgentInstallState Status
        {
            // The stored integer is cast to the enum without a range check, so an unknown stored
            // value comes back as an undefined enum value.
            get { return (AgentInstallState)_agentAccessor.Status; }
        }

        #endregion Properties

        public byte[] GetCertificateBytes()
        {
            return _agentAccessor.Certificate;
        }

        public static bool SupportsListeningAgents(OSType osType)
        {
            return (osType == OSType.Windows || osType == OSType.LinuxMac);
        }

        #region IListeningAgent Members

        public AgentIdentity AgentId
        {
            get { return new AgentIdentity(_agentAccessor.AgentId); }
        }

        public Guid? AssignedPolicyId
        {
            get { return _agentAccessor.AssignedPolicyId; }
        }

        public string DnsName
        {
            get { return _machineAccessor?.DnsName; }
        }

        public string Domain
        {
            get { return _machineAccessor?.Domain; }
        }

        public Version FrameworkVersion
        {
            get
            {
                Version version;
                // A null or unparsable stored string yields null without logging; Version.TryParse
                // needs at least major.minor, so "4.8" parses but "4" gives null.
                if (Version.TryParse(_agentAccessor.FrameworkVersion, out version))
                {
                    return version;
                }

                return null;
            }
        }

        public bool IsListening
        {
            get { return _agentAccessor.Listening; }
        }

        public IPAddress LastKnownAddress
        {
            // Set once in the constructor, so a later SetAddressType on the machine record does
            // not change the value seen by an existing Agent.
            get { return _lastKnownAddress; }
        }

        public int? ListeningPort
        {
            get { return _agentAccessor.ListeningPort; }
        }

        public string MachineName
        {
            get { return _machineAccessor?.Name; }
        }

        public int ManagedMachineId
        {
            // -1 stands for "no machine record bound".
            get { return _machineAccessor?.MmKey ?? -1; }
        }

        public Platform Platform
        {
            get { return _platform; }
        }

        public Version PatchDefinitionVersion
        {
            get
            {
                // Null or empty means no definitions were reported, so it returns null quietly;
                // only a non-empty value that fails to parse is logged as an error.
                if (string.IsNullOrEmpty(_agentAccessor.PatchDefinitionVersion))
                {
                    return null;
                }

                Version version;
                if (!Version.TryParse(_agentAccessor.PatchDefinitionVersion, out version))
                {
                    Trace.Out("C:\\BuildAgent\\_work\\10\\s\\Dev\\Src\\Data\\ST.Data.Services\\Agents\\Agent.cs", 217)
                        .Error(
                            Resources.InvalidVersion_1
                            , _agentAccessor.PatchDefinitionVersion);
                    return null;
                }

                return version;
            }
        }

        #endregion IListeningAgent Members

        /// <summary>
        /// The serial number advances on every call, including when the same policy is reassigned
        /// or assignedPolicyUid is null.
        /// </summary>
        internal static void AssignPolicy(AgentAccessor accessor, Guid? assignedPolicyUid)
        {
            accessor.AssignedPolicyId = assignedPolicyUid;
            accessor.PolicyAssignmentSerialNumber = SerialNumber.Next();
        }

        internal static Agent Bind(AgentAccessor agentAccessor, ManagedMachinesAccessor machineAccessor, Platform platform)
        {
            return agentAccessor == null ? null : new Agent(agentAccessor, machineAccessor, platform);
        }

        /// <summary>
        /// When address is null, the check short-circuits before touching accessor; otherwise
        /// accessor must be non-null. The stored bytes are 4 long for IPv4 and 16 for IPv6.
        /// </summary>
        internal static void SetAddressType(IPAddress address, ManagedMachinesAccessor accessor)
        {
            if (IsMeaninglessOrSameAddress(address, accessor))
            {
                return;
            }

            var lastKnownAddressBytes = address.GetAddressBytes();
            accessor.LastKnownIPAddress = lastKnownAddressBytes;
        }

        internal static bool ShouldOldAssociationBeRemoved(ManagedMachinesAccessor associatedMachineAccessor, ManagedMachinesAccessor oldMachineAssociation, bool machineScanExists)
        {
            // Only a link to a different machine key counts; a null on either side, or the same
            // key, returns false.
            if (oldMachineAssociation != null && associatedMachineAccessor != null && associatedMachineAccessor.MmKey != oldMachineAssociation.MmKey)
            {
                Trace.Out("C:\\BuildAgent\\_work\\10\\s\\Dev\\Src\\Data\\ST.Data.Services\\Agents\\Agent.cs", 276)
                    .Verbose("Agent Machine name has changed. Existing: name - '{0}' domain - '{1}';  New name - '{2}', New domain - '{3}'"
                        , oldMachineAssociation.Name, oldMachineAssociation.Domain, associatedMachineAccessor.Name, associatedMachineAccessor.Domain);
                // Example: old key 5, new key 7, no scan for the old machine gives true; the same
                // change with a scan present is only logged and returns false.
                if (!machineScanExists)
                {
                    // The old machine should always be removed if a machine scan does not exist for that machine
                    return true;
                }
            }

            return false;
        }

        private Agent(AgentAccessor agentAccessor, ManagedMachinesAccessor machineAccessor, Platform platform)
        {
            _agentAccessor = agentAccessor;
            _machineAccessor = machineAccessor;
            _platform = platform;

            // Without stored bytes the address stays null.
            if (machineAccessor?.LastKnownIPAddress != null)
            {
                _lastKnownAddress = new IPAddress(machineAccessor.LastKnownIPAddress);
            }
        }

        private static bool IsMeaninglessOrSameAddress(IPAddress address, ManagedMachinesAccessor accessor)
        {
            return (address == null ||
                    address.Equals(IPAddress.Any) ||
                    address.Equals(IPAddress.None) ||
                    address.Equals(IPAddress.IPv6Any) ||
                    address.Equals(IPAddress.IPv6None) ||
                    address.Equals(accessor.LastKnownIPAddress != null ? new IPAddress(accessor.LastKnownIPAddress): null));
        }

        /// <summary>
        /// Hands out strictly increasing values based on UTC ticks, shared by every caller in the
        /// process.
        /// </summary>
        private static class SerialNumber
        {
            #region Methods

            internal static long Next()
            {
                var lockTaken = false;
                long next;
                try
                {
                    _lock.Enter(ref lockTaken);
                    var ticksNow = DateTime.UtcNow.Ticks;
                    // Keeps values increasing when two calls land on the same tick or the clock
                    // moves back: if the last value was 1000 and the clock reads 1000 or 900, the
                    // result is 1001.
                    if (_serialNumber >= ticksNow)
                    {
                        ticksNow = _serialNumber + 1;
                    }

                    _serialNumber = ticksNow;
                    next = ticksNow;
                }
                finally
                {
                    if (lockTaken)
                    {
                        // No extra memory barrier is requested on release.
                        _lock.Exit(useMemoryBarrier: false);
                    }
                }

                return next;
            }

            #endregion Methods

            #region Fields

            /// <summary>
            /// SpinLock is a mutable struct, so the field must stay non-readonly; otherwise Enter
            /// and Exit would act on copies and give no mutual exclusion.
            /// </summary>
            private static SpinLock _lock = new SpinLock(enableThreadOwnerTracking: false);
            /// <summary>
            /// Seeded with the current ticks at type initialization, so the first Next returns at
            /// least that value plus one if the clock has not advanced.
            /// </summary>
            private static long _serialNumber = DateTime.UtcNow.Ticks;

            #endregion Fields
        }

        private readonly AgentAccessor _agentAccessor;
        private readonly IPAddress _lastKnownAddress;
        private readonly Platform _platform;
        private ManagedMachinesAccessor _machineAccessor;
    }
}
