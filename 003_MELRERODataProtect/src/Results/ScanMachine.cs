namespace MELRERO.Data.Protect.Results {
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using System.Net;
    using System.Threading;
    using System.Threading.Tasks;
    using MELRERO.Core;
    using MELRERO.Data.DbAccessLayer;
    using MELRERO.Data.Protect.Machines;
    using MELRERO.Data.Protect.Machines.DbAccess;
    using MELRERO.Data.Protect.PowerStatus;
    using MELRERO.Data.Protect.Properties;
    using MELRERO.Data.Protect.Scans.DbAccess;
    using MELRERO.Data.Services.Credentials;
    
    /// <summary>Represents a single machine that was reported by a scan.</summary>
    /// <remarks>
    ///   We are using the IEquatable<T> interface here not because we want to do a deep comparison of the content of another
    ///     template, but because we want to be able to put it into collections that rely on value comparisons, like dictionaries.
    ///     This is also why Equals must be overridden, as well as GetHashCode.
    /// </remarks>
    public sealed class ScanMachine : IEquatable<ScanMachine> {
        /// <summary>
        /// Error number given to entries recorded for a machine reported twice in one scan, unless
        /// the entry already carries a non-zero error number.
        /// </summary>
        private const short DuplicateMachineError = 1000;
        private readonly ScanMachinesAccessor _accessor;
        private readonly MachineResult        _machine;
        private readonly ScanResult           _scan;
        /// <summary>This is only used when a scan id is not available as the machine is from a MachineBasedResult.</summary>
        private CredentialAccess              _credentialAccess;
        private int?                          _machineGroupId;
        /// <summary>
        /// Upper bound on the numbered names tried per duplicate machine; after this many key
        /// collisions the machine is not recorded at all.
        /// </summary>
        public const int MaxDuplicateRetries = 100;
        /// <summary>This is only used when a scan id is not available as the machine is from a MachineBasedResult.</summary>
        private CredentialAccess              _virtualCredentialAccess;

        /// <summary>
        /// Wraps a row read back from the database; scan and machine stay null, so Key, Equals,
        /// GetHashCode and the insert preparation cannot be used on such an instance.
        /// </summary>
        internal ScanMachine(ScanMachinesAccessor accessor) {
            this._accessor = accessor;
        }

        /// <summary>
        /// Starts with SmachID -1 and PlatformId -1 as "not yet persisted" markers; a non-zero
        /// error number marks the machine offline, zero marks it online.
        /// </summary>
        internal ScanMachine(
            ScanResult scan,
            MachineResult machine,
            IPAddress address,
            DateTime date,
            bool isAgent,
            short errorNumber,
            string errorDescription) {
                this._scan = scan;
                this._machine = machine;
                this._accessor = new ScanMachinesAccessor() { 
                    SmachID = -1, SmachMachineType = -1, IpAddress = address?.GetAddressBytes(),
                    IsAgent = isAgent, SmachName = machine.Name, SmachDomainName = machine.Domain,
                    SmachScanDate = date, SmachNotFoundReasonErrorNum = errorNumber,
                    SmachNotFoundReason = errorDescription,
                    PowerState = errorNumber == 0 ? (byte)PowerState.Online : (byte)PowerState.Offline,
                    PlatformId = -1
                };
            if (address != null) {
                this._accessor.IpAddress = address.GetAddressBytes();
            }
        }
        
        /// <summary>Gets the IP address (if available).</summary>
        /// <value>The IP address or null if not available.</value>
        public IPAddress Address {
            get {
                return _accessor.IpAddress != null ? new IPAddress(_accessor.IpAddress) : null;
            }
            set {
                _accessor.IpAddress = value?.GetAddressBytes();
            }
        }

        internal CredentialAccess CredentialAccess {
            get {
                return this._credentialAccess;
            }
            set {
                this._credentialAccess = value;
            }
        }

        /// <summary>Gets the scan date.</summary>
        public DateTime DateTime { get { return this._accessor.SmachScanDate; } }

        /// <summary>Gets the domain of the machine.</summary>
        public string Domain {
            get {
                return this._accessor.SmachDomainName;
            }
        }

        /// <summary>Gets the error number if a scan error occurred on the machine result.</summary>
        public short ErrorId { get { return this._accessor.SmachNotFoundReasonErrorNum; } }

        /// <summary>Gets the error description if a scan error occurred on the machine result.</summary>
        public string ErrorReason { get { return this._accessor.SmachNotFoundReason; } }

        /// <summary>Gets the name of the group the machine belongs to.</summary>
        /// <value>The machine group name.</value>
        public string GroupName {
            get { return this._accessor.GroupName; }
            set { this._accessor.GroupName = value; }
        }

        /// <summary>Gets the unique id of this machine.</summary>
        public int Id {
            get {
                return this._accessor.SmachID;
            }
        }

        /// <summary>Gets a value indicating whether the scan used was using an agent.</summary>
        public bool IsAgent { get { return this._accessor.IsAgent; } }

        /// <summary>Gets a value indicating whether this machine result was processed while a scan error was happening.</summary>
        /// <value><see langword="true" /> if this instance is a result from a scan error; otherwise, <see langword="false" />.</value>
        public bool IsScanError { get { return this._accessor.SmachNotFoundReasonErrorNum != 0; } }

        /// <summary>Gets the hybrid key that uniquely identifies this machine for a scan.</summary>
        /// <value>The key instance.</value>
        /// <remarks>
        ///   This should not be used unless we are processing a collection of machines for a particular scan and within
        ///     the one result file.
        /// </remarks>
        private ScanMachineKey Key {
            // Only meaningful before persisting, since it reads the in-memory scan id, which stays
            // -1 until the scan is saved.
            get { return new ScanMachineKey(this._scan.Id, this._machine.Name, this._machine.Domain); }
        }

        /// <summary>Gets or sets the list identifier where this machine was stored.</summary>
        public int? ListId {
            get { return this._accessor.ManagedListId; }
            set { this._accessor.ManagedListId = value; }
        }

        /// <summary>Gets the machine that was reported by the result.</summary>
        /// <value>The machine object.</value>
        public MachineResult Machine {
            get { return this._machine; }
        }

        /// <summary>Gets or sets the machine group this machine belongs to.</summary>
        /// <value>The machine group identifier or null if not available.</value>
        public int? MachineGroupId {
            get {
                return this._machineGroupId;
            }
            set {
                this._machineGroupId = value;
            }
        }

        /// <summary>Gets or sets the machine type.</summary>
        /// <value>The machine type.</value>
        public MachineType MachineType {
            get {
                return (MachineType)this._accessor.SmachMachineType;
            }
            set {
                this._accessor.SmachMachineType = (int)value;
            }
        }

        /// <summary>Gets the managed machine identifier this reported machine is linked to.</summary>
        /// <value>The managed machine identifier or null if not linked to any machines.</value>
        public int? ManagedMachineId { get { return this._accessor.SmachmmKey; } }

        /// <summary>Gets the name of the machine.</summary>
        public string Name { get { return this._accessor.SmachName; } }

        public Guid? NixOSId {
            get { return _accessor.NixOSId; }
            internal set { _accessor.NixOSId = value; }
        }

        /// <summary>Gets the operating system of the machine.</summary>
        /// <value>The operating system of the machine; null if the operating system of the machine is not known.</value>
        public int? OperatingSystemId { get { return this._accessor.SmachOSID; } }

        /// <summary>Gets the platform identifier.</summary>
        /// <value>The unique identifier of the platform the machine is part of.</value>
        public int PlatformId { get { return this._accessor.PlatformId; } }

        /// <summary>Gets or sets the power status of the machine as recorded by the assessment scan.</summary>
        public PowerState PowerStatus {
            get { return (PowerState)this._accessor.PowerState; }
            set { this._accessor.PowerState = (byte)value; }
        }

        /// <summary>Gets the scan identifier that reported this result.</summary>
        /// <value>The scan identifier.</value>
        public ScanResult Scan { get { return this._scan; } }

        /// <summary>Gets the scan unique identifier.</summary>
        public int ScanId { get { return this._accessor.SmachScanID; } }

        /// <summary>Gets or sets the server type of the machine.</summary>
        public int? ServerType {
            get { return this._accessor.SmachServerType; }
            set { this._accessor.SmachServerType = value; }
        }

        internal CredentialAccess VirtualCredentialAccess {
            get {
                return this._virtualCredentialAccess;
            }
            set {
                this._virtualCredentialAccess = value;
            }
        }
        
        /// <summary>
        /// Strips any existing indicator before appending, so names never stack indicators.
        /// Iteration 1 gives the base name plus the indicator; iteration 3 gives the base name, the
        /// indicator and " (3)".
        /// </summary>
        public static string CreateDuplicateIndicatorName(string baseName, int iteration = 1) {
            Argument.NotNullOrEmpty(baseName, nameof(baseName));
            
            if (baseName.Contains(Resources.DuplicateIndicator)) {
                baseName = baseName.Substring(0, baseName.IndexOf(Resources.DuplicateIndicator, StringComparison.Ordinal));
            }
            var iterationString = iteration > 1 ? string.Format(CultureInfo.InvariantCulture, " ({0})", iteration) : string.Empty;
            return string.Format(CultureInfo.InvariantCulture, "{0}{1}{2}", baseName, Resources.DuplicateIndicator, iterationString);
        }

        /// <summary>Determines whether the specified <see cref="T:System.Object" />, is equal to this instance.</summary>
        /// <param name="obj">The <see cref="T:System.Object" /> to compare with this instance.</param>
        /// <returns>
        ///   <see langword="true" /> if the specified <see cref="T:System.Object" /> is equal to this instance; otherwise,
        ///   <see langword="false" />.
        /// </returns>
        public override bool Equals(object obj) {
            return Equals(obj as ScanMachine);
        }

        /// <summary>Returns a hash code for this instance.</summary>
        /// <returns>A hash code for this instance, suitable for use in hashing algorithms and data structures like a hash table.</returns>
        public override int GetHashCode() {
            // Built from the same scan and machine values that Equals compares, so equal instances
            // hash alike as dictionaries require.
            return this._machine.GetHashCode() ^ this._scan.GetHashCode();
        }

        /// <summary>Determines whether the specified <see cref="ScanMachine" />, is equal to this instance.</summary>
        /// <param name="other">The <see cref="ScanMachine" /> to compare with this instance.</param>
        /// <returns>
        ///   <see langword="true" /> if the specified <see cref="ScanMachine" /> is equal to this instance; otherwise,
        ///   <see langword="false" />.
        /// </returns>
        public bool Equals(ScanMachine other) {
            if (ReferenceEquals(this, other)) {
                return true;
            }
            if (other == null) {
                return false;
            }

            return this._scan.Equals(other._scan) && this._machine.Equals(other._machine);
        }

        internal static ScanMachine[] Bind(IEnumerable<ScanMachinesAccessor> accessors) {
            return accessors.Select(accessor => new ScanMachine(accessor)).ToArray();
        }

        internal static async Task<IReadOnlyList<ScanMachine>> BulkMergeAsync(Connection connection, ICollection<ScanMachine> scanMachines, TimeSpan timeout, CancellationToken cancellationToken) {
            // An empty input returns at once, skipping the group lookup and the database round
            // trip.
            if (scanMachines.Count == 0) {
                return Array.Empty<ScanMachine>();
            }
            // ToDictionary throws on two machines with the same scan, name and domain
            // (case-insensitive), so duplicates must be split off before this call.
            var scanMachineKeyMap = scanMachines.ToDictionary(scanMachine => scanMachine.Key);
            
            // Fix the group names only for those who are in groups
            await MapGroupNamesAsync(connection, scanMachines, cancellationToken).ConfigureAwait(false);

            var scanMachineManager = new ScanMachinesPersistManager(connection);
            var accessors = scanMachineKeyMap.Values.Select(scanMachine => scanMachine.PrepareForInsert()).ToArray();
            var result = await scanMachineManager.BulkMergeAndSelectAsync(accessors, timeout, cancellationToken).ConfigureAwait(false);
            // Only the rows returned in the first result set are returned to the caller; the other
            // two sets only get their ids merged back.
            var machines = new List<ScanMachine>(result.Item1.Count);
            // Now map all the data we got back if it was inserted.
            foreach (var accessor in result.Item1) {
                var key   = CreateKey(accessor);
                // Rows are matched back by scan id, name and domain, so the key in the database
                // must match the in-memory key for this lookup to succeed.
                scanMachineKeyMap[key].MergeKeyData(accessor);
                machines.Add(scanMachineKeyMap[key]);
            }
            // We are left with those that are duplicates by keyset, but may have different other data - merge that in.
            foreach (var accessor in result.Item2.Union(result.Item3)) {
                var key   = CreateKey(accessor);
                scanMachineKeyMap[key].MergeKeyData(accessor);
            }
            return machines;
        }

        /// <summary>
        /// Builds a fresh unsaved instance from the scan, machine, address, date, agent flag and
        /// error data; the id, type, group, list and power state set since are not carried over.
        /// </summary>
        internal ScanMachine Copy() {
            var ipAddress = this._accessor.IpAddress != null ? new IPAddress(this._accessor.IpAddress) : null;
            return new ScanMachine(this._scan, this._machine, ipAddress, this._accessor.SmachScanDate, this._accessor.IsAgent, this._accessor.SmachNotFoundReasonErrorNum, this._accessor.SmachNotFoundReason);
        }

        internal static async Task InsertDuplicateMachineErrorEntriesAsync(Connection connection, IEnumerable<ScanMachine> duplicateScanMachines, CancellationToken cancellationToken) {
            var manager = new ScanMachinesPersistManager(connection);
            // Each duplicate is written under a marked name, counting the attempt up on every key
            // clash; the first insert that succeeds ends the loop for that machine.
            foreach (var scanMachine in duplicateScanMachines) {
                Trace.Out().Warning("A duplicate machine name was reported in a scan result. Skipping document. Scan id: {0}, machine: {1}\\{2}.", scanMachine.Scan.Id, scanMachine.Machine.Domain, scanMachine.Machine.Name);
                for (int index = 1; index <= MaxDuplicateRetries; index++) {
                    var accessor = scanMachine.PrepareForDuplicateInsert(index);
                    try {
                        await manager.InsertObjectAsync(accessor, cancellationToken).ConfigureAwait(false);
                        break;
                    } catch (DuplicateKeyException) {
                    }
                }
            }
        }

        internal static void PrepareDuplicateMachineErrorIndicator(ScanMachinesAccessor accessor, int iteration) {
            Argument.NotNull(accessor, nameof(accessor));
            
            // An error number already present is kept, so the original failure reason number is
            // not lost.
            accessor.SmachNotFoundReasonErrorNum = accessor.SmachNotFoundReasonErrorNum != 0 ? accessor.SmachNotFoundReasonErrorNum : DuplicateMachineError;
            accessor.SmachNotFoundReason = Resources.DuplicateMachineNameError;
            // The managed machine link is cleared, so the error entry is never tied to a managed
            // machine.
            accessor.SmachmmKey = null;
            accessor.SmachName = CreateDuplicateIndicatorName(accessor.SmachName, iteration);
        }

        private static ScanMachineKey CreateKey(ScanMachinesAccessor accessor) {
            return new ScanMachineKey(accessor.SmachScanID, accessor.SmachName, accessor.SmachDomainName);
        }

        private static async Task MapGroupNamesAsync(Connection connection, IEnumerable<ScanMachine> scanMachines, CancellationToken cancellationToken) {
            // Lazy query that is enumerated twice below; the second pass still sees machines whose
            // name was not found, because the name stays empty for them.
            var scanMachinesWithUnNamedGroups = scanMachines.Where(sm => sm._machineGroupId.HasValue && string.IsNullOrEmpty(sm.GroupName));
            // The -1 fallback is never used, because the filter above requires a value.
            var grpIds = new HashSet<int>(scanMachinesWithUnNamedGroups.Select(scanMachine => scanMachine._machineGroupId ?? -1));
            if (!grpIds.Any()) {
                return;
            }

            var ids                       = new IdCollection(grpIds);
            var managedGroupsPersistModel = new ManagedGroupsPersistManager(connection);

            // Temporary groups are dropped, so machines in them keep an empty group name.
            var groups = (await managedGroupsPersistModel.SelectByIdsAsync(ids, cancellationToken).ConfigureAwait(false))
                .Where(group => !group.GrpTemp)
                .ToArray();

            var groupNameLookup = groups
                .ToDictionary(groupAccessor => groupAccessor.GrpID
                            , groupAccessor => groupAccessor.GrpName);

            var groupDefaultLookup = groups
                .ToDictionary(groupAccessor => groupAccessor.GrpID
                            , groupAccessor => groupAccessor.GrpSystemGrpOrder);

            foreach (var scanMachine in scanMachinesWithUnNamedGroups) {
                if (groupNameLookup.TryGetValue(scanMachine._machineGroupId ?? -1, out var groupName)) {
                    // Built-in default groups get a localized resource name instead of the stored
                    // name; other groups keep the stored name.
                    scanMachine._accessor.GroupName = groupDefaultLookup.TryGetValue(scanMachine._machineGroupId ?? -1, out var defaultValue) ?
                        ToMachineGroupName(groupName, (ManagedGroupDefault)defaultValue.GetValueOrDefault()) :
                        groupName;
                }
            }
        }
        
        private void MergeKeyData(ScanMachinesAccessor accessor) {
            this._accessor._data.SmachID = accessor.SmachID;
        }

        /// <summary>Prepares the machine results for a duplicate insert.</summary>
        private ScanMachinesAccessor PrepareForDuplicateInsert(int iteration) {
            // The scan must be saved first, since the error row is stored under its database id.
            if (this._scan.Id == -1) {
                throw new InvalidOperationException(string.Format(CultureInfo.CurrentCulture, Resources.EntityMustBePersisted_1, "ScanResult"));
            }
            this._accessor.SmachScanID = this._scan.Id;
            // Platform is read without a null check, so every machine needs a platform.
            this._accessor.PlatformId = this._machine.Platform.Id;
            PrepareDuplicateMachineErrorIndicator(this._accessor, iteration);
            return this._accessor;
        }

        private ScanMachinesAccessor PrepareForInsert() {
            // A scan-error machine may be unsaved because it is stored without a managed machine
            // link; any other machine must already have an id.
            if ((this._scan.Id == -1) || ((this._machine.Id == -1) && !this.IsScanError)) {
                throw new InvalidOperationException(string.Format(CultureInfo.CurrentCulture, Resources.EntityMustBePersisted_1, "MachineResult"));
            }
            this._accessor.SmachScanID = this._scan.Id;
            // The operating system is never recorded for scan errors, even when one is known.
            if ((this._machine.OperatingSystem != null) && !this.IsScanError) {
                this._accessor.SmachOSID = this._machine.OperatingSystem.Id;
            }
            this._accessor.SmachmmKey = this.IsScanError ? null : (int?)this._machine.Id;
            this._accessor.VirtualMachineId = this._machine.VirtualMachine?.Id;
            this._accessor.PlatformId = this._machine.Platform.Id;
            
            return this._accessor;
        }

        private static string ToMachineGroupName(string name, ManagedGroupDefault groupDefault) {
            switch (groupDefault) {
            case ManagedGroupDefault.EntireNetwork:
                return Resources.EntireNetwork;

            case ManagedGroupDefault.MyDomain:
                return Resources.MyDomain;

            case ManagedGroupDefault.MyTestMachines:
                return Resources.MyTestMachines;

            case ManagedGroupDefault.MyMachine:
                return Resources.MyMachine;

            default:
                return name;
            }
        }
    }
}
