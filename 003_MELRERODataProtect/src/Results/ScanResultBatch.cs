/*
 * Collects scan results from imported documents in memory and saves them to the database in a
 * fixed order. Incoming scans, machines, operating systems and platforms are merged into shared
 * dictionaries so each is held as one instance. Each scan/machine pairing is recorded in the
 * result set together with the document it came from. RemoveResults drops pairings by result id,
 * then prunes scans, machines, operating systems and virtual machines that no remaining pairing
 * uses. SaveAsync commits the lookup entities in separate transactions first, then writes
 * pairings, credentials, statistics, interfaces and audits in one final transaction. Subclasses
 * supply the filtering and saving of their own result rows.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using MELRERO.Core;
using MELRERO.Data.DbAccessLayer;
using MELRERO.Data.Protect.Machines;
using MELRERO.Data.Protect.Machines.VirtualMachines;
using MELRERO.Data.Services.Credentials;
using MELRERO.Data.Services.ImportExport;
using MELRERO.Data.Services.Machines;
using OperatingSystem = MELRERO.Data.Services.Machines.OperatingSystem;

namespace MELRERO.Data.Protect.Results
{
    public abstract class ScanResultBatch : IPersistableResultBatch
    {
        /// <summary>
        /// Keyed by the machine's UniqueId, so every result for the same machine shares the first
        /// MachineResult added for it.
        /// </summary>
        private readonly ConcurrentDictionary<MachineKey, MachineResult> _machines;
        /// <summary>
        /// Keyed by the merged machine instance, so one interface result per machine gathers the
        /// interfaces from all its scans.
        /// </summary>
        private readonly Dictionary<MachineResult, NetworkInterfaceResult> _networkInterfaces;
        /// <summary>
        /// Maps each operating system to the first equal instance added, so machines end up sharing
        /// one object per operating system.
        /// </summary>
        private readonly ConcurrentDictionary<OperatingSystem, OperatingSystem> _osLevels;
        /// <summary>
        /// Same canonicalising map for platforms, filled in AddScanMachineResultInternal.
        /// </summary>
        private readonly ConcurrentDictionary<Platform, Platform> _platforms;
        private readonly ScanBatcher _scanBatcher;
        private readonly ScanMachineResultSet _scanMachineResultSet;
        private readonly VirtualMachineResultBatch _virtualMachineResultBatch;

        protected ScanResultBatch()
            : this(new ScanMachineResultSet())
        {
        }

        protected ScanResultBatch(ScanMachineResultSet scanMachineResultSet)
        {
            _machines = new ConcurrentDictionary<MachineKey, MachineResult>();
            _networkInterfaces = new Dictionary<MachineResult, NetworkInterfaceResult>();
            _osLevels = new ConcurrentDictionary<OperatingSystem, OperatingSystem>();
            _platforms = new ConcurrentDictionary<Platform, Platform>();
            _scanBatcher = new ScanBatcher();
            _scanMachineResultSet = scanMachineResultSet;
            _virtualMachineResultBatch = new VirtualMachineResultBatch();
        }

        internal ICollection<ScanMachine> ScanMachines => _scanMachineResultSet.ScanMachines;

        public void AddCredential(ScanMachine scanMachine, CredentialAccess credentialAccess)
        {
            Argument.NotNull(scanMachine, nameof(scanMachine));
            Argument.NotNull(credentialAccess, nameof(credentialAccess));

            // The scan machine must be one this batch created through AddScanMachine or
            // AddAssociatedResult. A pairing removed by RemoveResults is rejected here as well.
            if (!ContainsScanMachine(scanMachine))
            {
                throw new InvalidOperationException(
                                                    string.Format(CultureInfo.CurrentCulture,
                                                               Properties.Resources.ScanMachineNotInResultBatch_1,
                                                               scanMachine.Name));
            }

            // This credential is later merged in SaveRelatedResultBatchAsync, but only when the
            // pairing's machine Id is not -1.
            scanMachine.CredentialAccess = credentialAccess;
        }

        public void AddNetworkInterface(IEnumerable<NetworkInterface> detectedNetworkInterfaces,
                                        ScanMachine scanMachine)
        {
            Argument.NotNull(scanMachine, nameof(scanMachine));

            var machine = scanMachine.Machine;
            NetworkInterfaceResult currentInterfaceResult; 
            
            // When the scan had no error, scanMachine.Machine is the merged instance. Repeated
            // scans of one machine therefore update a single NetworkInterfaceResult with each
            // scan's DateTime instead of adding another entry.
            if (_networkInterfaces.TryGetValue(machine, out currentInterfaceResult))
            {
                currentInterfaceResult.UpdateNetworkInterfaces(scanMachine.DateTime, detectedNetworkInterfaces);
                return;
            }

            // detectedNetworkInterfaces is not checked here and is passed on as given.
            _networkInterfaces[machine] = new NetworkInterfaceResult(machine, scanMachine.DateTime, detectedNetworkInterfaces);
        }

        public void AddScanCompletion(ScanResult scanCompletionResult, int expectedResults, int? expectedResolutionResultCount)
        {
            Argument.NotNull(scanCompletionResult, nameof(scanCompletionResult));

            // The completion and its expected counts are held by the scan batcher, whose
            // ScanResults are saved in SaveScansAsync and have their statistics updated in the
            // final transaction.
            _scanBatcher.AddScanCompletion(scanCompletionResult, expectedResults, expectedResolutionResultCount);
        }

        public ScanMachine AddScanMachine(ImportAudit document,
                                          ScanResult scan,
                                          MachineResult machine,
                                          DateTime date,
                                          bool isAgent,
                                          short errorNumber,
                                          string errorDescription)
        {
            Argument.NotNull(document, nameof(document));
            Argument.NotNull(scan, nameof(scan));
            Argument.NotNull(machine, nameof(machine));

            // A null parent id makes this a top-level pairing, unlike those added through
            // AddAssociatedResult.
            return AddScanMachineResultInternal(document, scan, machine, date, isAgent, errorNumber, errorDescription, null);
        }

        public void AddVirtualCredential(ScanMachine scanMachine, CredentialAccess credentialAccess)
        {
            Argument.NotNull(scanMachine, nameof(scanMachine));
            Argument.NotNull(credentialAccess, nameof(credentialAccess));

            if (!ContainsScanMachine(scanMachine))
            {
                throw new InvalidOperationException(
                                                    string.Format(CultureInfo.CurrentCulture,
                                                               Properties.Resources.ScanMachineNotInResultBatch_1,
                                                               scanMachine.Name));
            }

            // Only CredentialAccess is passed to the credential merge during save. This virtual
            // credential is stored on the scan machine alone.
            scanMachine.VirtualCredentialAccess = credentialAccess;
        }

        public static ImportAudit CreateResultDocumentAudit(Guid documentId, ResultDocumentType documentType)
        {
            return new ImportAudit(documentId, documentType);
        }

        /// <summary>
        ///     Removes the results identified in the list unless they are referenced by another result batch
        /// </summary>
        public void RemoveResults(IEnumerable<Guid> resultIds)
        {
            // The set collapses duplicate ids. The matching pairings leave the result set first,
            // because RemoveScans and RemoveMachines then walk only the remaining pairings to
            // decide what is still in use.
            var resultIdSet = new HashSet<Guid>(resultIds);
            var unwantedScanMachines = _scanMachineResultSet.FilterResultIds(resultIdSet);

            _scanMachineResultSet.Remove(unwantedScanMachines);

            RemoveScans(unwantedScanMachines);
            RemoveMachines(unwantedScanMachines);

            // Lets the subclass drop its own results for the removed pairings once the shared
            // entities have been pruned.
            FilterResults(unwantedScanMachines);
        }

        public async Task SaveAsync(string connectionString, TimeSpan timeout, CancellationToken cancellationToken)
        {
            Argument.NotNullOrEmpty(connectionString, "connectionString");

            // Operating systems, virtual machines, scans and machines are each committed in their
            // own transaction. If a later step fails, these stay stored.
            await SaveOperatingSystemsAsync(connectionString, cancellationToken).ConfigureAwait(false);
            await _virtualMachineResultBatch.SaveAsync(connectionString, cancellationToken).ConfigureAwait(false);
            await SaveScansAsync(connectionString, cancellationToken).ConfigureAwait(false);
            await SaveMachinesAsync(connectionString, cancellationToken).ConfigureAwait(false);

            // Only this last transaction uses the caller's timeout and ReadCommitted. Everything
            // from here on is committed together, or not at all if a step throws before
            // CommitAsync.
            using (var tx = TransactionFactory.CreateCommittableTransaction(System.Transactions.IsolationLevel.ReadCommitted, timeout))
            using (var conn = new Connection(connectionString))
            {
                await conn.OpenAsync(tx, cancellationToken).ConfigureAwait(false);
                await SaveRelatedResultBatchAsync(conn, timeout, cancellationToken).ConfigureAwait(false);
                await SaveLeafEntityResultsAsync(conn, cancellationToken).ConfigureAwait(false);
                await tx.CommitAsync().ConfigureAwait(false);
            }
        }

        protected void AddAssociatedResult(ImportAudit document,
                                           ScanResult scan,
                                           MachineResult machine,
                                           DateTime date,
                                           bool isAgent,
                                           Guid parentResultId)
        {
            Argument.NotNull(document, nameof(document));
            Argument.NotNull(scan, nameof(scan));
            Argument.NotNull(machine, nameof(machine));

            // An associated result is always recorded with error number 0, so its machine is
            // always merged into _machines.
            AddScanMachineResultInternal(document, scan, machine, date, isAgent, 0, null, parentResultId);
        }

        protected OperatingSystem AddOperatingSystem(OperatingSystem os)
        {
            Argument.NotNull(os, nameof(os));

            // Returns the instance already held when an equal one exists, so callers should keep
            // the returned object rather than their argument.
            return _osLevels.GetOrAdd(os, os);
        }

        protected bool ContainsScanMachine(ScanMachine scanMachine)
        {
            return _scanMachineResultSet.ContainsScanMachine(scanMachine);
        }

        /// <summary>
        /// Called from RemoveResults with removed pairings and during save with pairings already
        /// stored. The subclass must drop its results for each of them.
        /// </summary>
        protected abstract void FilterResults(IReadOnlyCollection<ScanMachine> unwantedScanMachines);

        protected virtual IReadOnlyCollection<ScanMachine> FindUnreferencedDuplicates(IReadOnlyCollection<ScanMachine> candidateDuplicates)
        {
            // By default every pairing that already exists in the database has its results
            // filtered out. Overrides can return a smaller set to keep some.
            return candidateDuplicates;
        }

        protected ImportAudit GetResult(ScanMachine scanMachine, Guid resultDocumentId)
        {
            return _scanMachineResultSet.GetResult(scanMachine, resultDocumentId);
        }

        /// <remarks>
        ///     This is NOT thread-safe
        /// </remarks>
        protected void RemoveUnreferencedOperatingSystem(OperatingSystem os)
        {
            // The operating system is removed only when no merged machine still refers to it. The
            // scan over all machines makes each call cost O(machines).
            var osSet = new HashSet<OperatingSystem>(_machines.Values.Select(machine => machine.OperatingSystem));

            if (!osSet.Contains(os))
            {
                OperatingSystem operatingSystem;
                _osLevels.TryRemove(os, out operatingSystem);
            }
        }

        protected abstract Task SaveLeafEntityResultsAsync(Connection connection, CancellationToken cancellationToken);

        protected abstract Task SaveResultsAsync(Connection connection, CancellationToken cancellationToken);

        private ScanMachine AddScanMachineResultInternal(ImportAudit document,
                                                         ScanResult scan,
                                                         MachineResult machine,
                                                         DateTime date,
                                                         bool isAgent,
                                                         short errorNumber,
                                                         string errorDescription,
                                                         Guid? parentResultId)
        {
            // The scan is merged first so the pairing and the machine's latest scan both point at
            // the single shared scan instance.
            var uniqueScan = _scanBatcher.MergeOrAddScan(scan);
            // A machine with a non-zero error number is used as given and never added to
            // _machines, so only successful scans contribute machine data. For example, two
            // error-free results with the same UniqueId both get the first MachineResult.
            var uniqueMachine = errorNumber == 0 ? MergeOrAddMachine(machine, uniqueScan) : machine;
            // The platform is canonicalised for both merged and unmerged machines. It must not be
            // null, because ConcurrentDictionary rejects a null key.
            var existingPlatform = _platforms.GetOrAdd(uniqueMachine.Platform, uniqueMachine.Platform);

            uniqueMachine.Platform = existingPlatform;

            // The virtual machine comes from the incoming machine, since a merged instance may
            // carry the one from an earlier result.
            _virtualMachineResultBatch.MergeOrAddVirtualMachine(uniqueMachine, machine.VirtualMachine);

            var scanMachine = new ScanMachine(uniqueScan, uniqueMachine, machine.Address, date, isAgent, errorNumber, errorDescription);

            // The result set records the pairing against its document and returns the scan machine
            // that callers then pass to AddCredential and the other methods.
            return _scanMachineResultSet.AddScanMachineResult(document,
                                                                scanMachine,
                                                                parentResultId);
        }

        private Task CreateDuplicateScanMachineErrorEntriesAsync(Connection connection, IEnumerable<ScanMachine> existingScanMachines, CancellationToken cancellationToken)
        {
            // Error entries are inserted on the caller's connection, so they belong to the final
            // transaction.
            var duplicates = _scanMachineResultSet.IdentifyDuplicates(existingScanMachines);

            return ScanMachine.InsertDuplicateMachineErrorEntriesAsync(connection, duplicates, cancellationToken);
        }

        private async Task HandleExistingScanMachinesAsync(Connection connection, IReadOnlyCollection<ScanMachine> existingScanMachines, CancellationToken cancellationToken)
        {
            // Error entries are written before filtering, and the filtering in turn runs before
            // SaveResultsAsync, so no results are saved for these pairings.
            await CreateDuplicateScanMachineErrorEntriesAsync(connection, existingScanMachines, cancellationToken).ConfigureAwait(false);

            var unreferencedScanMachines = FindUnreferencedDuplicates(existingScanMachines);

            FilterResults(unreferencedScanMachines);
        }

        private MachineResult MergeOrAddMachine(MachineResult candidateMachine, ScanResult uniqueFilteredScan)
        {
            // Later fields are merged into whichever instance GetOrAdd returns, not into the
            // candidate, unless the candidate is the first one.
            var uniqueMachine = _machines.GetOrAdd(candidateMachine.UniqueId, candidateMachine);

            if (candidateMachine.OperatingSystem != null)
            {
                uniqueMachine.OperatingSystem = _osLevels.GetOrAdd(candidateMachine.OperatingSystem.UniqueId,
                                                                   candidateMachine.OperatingSystem);
            }

            // Use this language ID if none existed or the same one found
            if (!uniqueMachine.LanguageId.HasValue
                || candidateMachine.LanguageId.HasValue && uniqueMachine.LanguageId.Equals(candidateMachine.LanguageId))
            {
                // For example, an existing null with a candidate of 5 becomes 5. An existing 5
                // with a candidate of 7 stays 5. An existing 5 with a candidate null also stays 5,
                // because the second test needs the candidate to have a value.
                uniqueMachine.LanguageId = candidateMachine.LanguageId;
            }

            uniqueMachine.UpdateLatestScan(uniqueFilteredScan, candidateMachine.Address);

            return uniqueMachine;
        }

        private void RemoveMachines(IEnumerable<ScanMachine> unwantedScanMachines)
        {
            // These sets start as everything used by the removed pairings. The loop below takes
            // out anything a remaining pairing still uses, so only unused entities are deleted.
            var unwantedMachines = new HashSet<MachineResult>(unwantedScanMachines.Select(scanMachine => scanMachine.Machine));
            var unwantedOperatingSystems =
                new HashSet<OperatingSystem>(unwantedMachines.Select(unwantedMachine => unwantedMachine.OperatingSystem));
            var unwantedVirtualMachines =
                new HashSet<VirtualMachineModel>(unwantedScanMachines.Where(scanMachine => scanMachine.Machine.VirtualMachine != null)
                                                        .Select(scanMachine => scanMachine.Machine.VirtualMachine));
            var unwantedVirtualServers =
                new HashSet<VirtualServerModel>(unwantedVirtualMachines.Where(vm => vm.VirtualServer != null)
                                                       .Select(vm => vm.VirtualServer));

            // This can only ever remove results held in memory here.  If referenced in 
            // another result batch then this batch will not be removed - as required
            foreach (var scanMachine in _scanMachineResultSet.ScanMachines)
            {
                // RemoveScans runs first and resets the latest scan on some machines. This loop
                // then re-applies the latest scan from every remaining pairing, so the two methods
                // must run in this order.
                scanMachine.Machine.UpdateLatestScan(scanMachine.Scan, scanMachine.Address);

                unwantedMachines.Remove(scanMachine.Machine);
                unwantedOperatingSystems.Remove(scanMachine.Machine.OperatingSystem);

                if (scanMachine.Machine.VirtualMachine != null)
                {
                    unwantedVirtualMachines.Remove(scanMachine.Machine.VirtualMachine);
                    unwantedVirtualServers.Remove(scanMachine.Machine.VirtualMachine.VirtualServer);
                }
            }

            // Machines and operating systems can be null in these sets and are skipped. A removed
            // machine also loses its network interface result.
            foreach (var unwantedMachine in unwantedMachines.Where(unwantedMachine => unwantedMachine != null))
            {
                MachineResult machine;
                _machines.TryRemove(unwantedMachine.UniqueId, out machine);
                _networkInterfaces.Remove(unwantedMachine);
            }
            
            foreach (var unwantedOperatingSystem in unwantedOperatingSystems.Where(unwantedOperatingSystem => unwantedOperatingSystem != null))
            {
                OperatingSystem os;
                _osLevels.TryRemove(unwantedOperatingSystem, out os);
            }
            // Virtual machines and servers that no remaining pairing uses are removed together.
            _virtualMachineResultBatch.Remove(unwantedVirtualMachines, unwantedVirtualServers);
        }

        private void RemoveScans(IEnumerable<ScanMachine> unwantedScanMachines)
        {
            var unwantedScans = new HashSet<ScanResult>(unwantedScanMachines.Select(scanMachine => scanMachine.Scan));

            // This can only ever remove results held in memory here.  If referenced in 
            // another result batch then this batch will not be removed - as required
            foreach (var scanMachine in _scanMachineResultSet.ScanMachines)
            {
                // A scan used by any remaining pairing is kept. Pairings on other scans get their
                // machine's latest scan reset, which RemoveMachines then rebuilds.
                if (unwantedScans.Contains(scanMachine.Scan))
                {
                    unwantedScans.Remove(scanMachine.Scan);
                }
                else
                {
                    scanMachine.Machine.ResetLatestScan();
                }
            }

            // Only scans left in the set, used by no remaining pairing, are removed from the
            // batcher by UniqueId.
            _scanBatcher.Remove(unwantedScans.Select(uid => uid.UniqueId));
        }

        private async Task SaveMachinesAsync(string connectionString, CancellationToken cancellationToken)
        {
            using (var tx = TransactionFactory.CreateCommittableTransaction())
            using (var conn = new Connection(connectionString))
            {
                await conn.OpenAsync(tx, cancellationToken).ConfigureAwait(false);
                // Platforms are written before machines in the same transaction and are committed
                // with them.
                await Platform.InsertAndSelectAsync(conn, _platforms.Values.ToArray(), cancellationToken).ConfigureAwait(false);
                await MachineResult.BulkMergeAsync(conn, _machines.Values, cancellationToken).ConfigureAwait(false);
                await tx.CommitAsync().ConfigureAwait(false);
            }
        }

        private async Task SaveOperatingSystemsAsync(string connectionString, CancellationToken cancellationToken)
        {
            using (var tx = TransactionFactory.CreateCommittableTransaction())
            using (var conn = new Connection(connectionString))
            {
                await conn.OpenAsync(tx, cancellationToken).ConfigureAwait(false);
                // Runs first in SaveAsync, before scans and machines are written.
                await OperatingSystem.BulkMergeAsync(conn, _osLevels.Values, cancellationToken).ConfigureAwait(false);
                await tx.CommitAsync().ConfigureAwait(false);
            }
        }

        private async Task SaveRelatedResultBatchAsync(Connection connection, TimeSpan timeout, CancellationToken cancellationToken)
        {
            // While bulk merging, new ScanMachine primary keys are set on incoming ScanMachines
            // Therefore, any IDs that are set after calling this method should be accurate
            var existingScanMachines = await ScanMachine.BulkMergeAsync(connection,
                                                                        _scanMachineResultSet.ScanMachines,
                                                                        timeout,
                                                                        cancellationToken)
                                                        .ConfigureAwait(false);

            // The merge returns the pairings that were already stored, and these are handled
            // before any results are saved.
            await HandleExistingScanMachinesAsync(connection, existingScanMachines, cancellationToken).ConfigureAwait(false);
            await CredentialUsageBatcher
                    .MergeCredentialsAsync(connection, UserCredentialUsageType.DiscoveryScan,
                                            _scanMachineResultSet.ScanMachines.Where(sm => sm.Machine.Id != -1 && sm.CredentialAccess != null)
                                                .Select(sm => new CredentialUsageBatcher(sm.Machine.Id, sm.CredentialAccess)).ToArray(), cancellationToken)
                    .ConfigureAwait(false);
            await SaveResultsAsync(connection, cancellationToken).ConfigureAwait(false);

            // This query is lazy and is evaluated only when UpdateMachineStateAsync enumerates it.
            // Pairings without a group name or a machine Id are left out.
            var machineGroups = _scanMachineResultSet
                .ScanMachines
                .Where(sm => !string.IsNullOrEmpty(sm.GroupName) && sm.Machine.Id != -1)
                .Select(sm => new GroupMeasure(sm.Machine.Id, sm.GroupName, sm.DateTime));

            await MachineStatisticBatch.UpdateMachineStateAsync(connection, _machines.Values, machineGroups, cancellationToken).ConfigureAwait(false);
            await NetworkInterfaceResult.BulkMergeAsync(connection, _networkInterfaces.Values, cancellationToken).ConfigureAwait(false);
            await ScanResult.UpdateStatisticsAsync(connection, _scanBatcher.ScanResults, cancellationToken).ConfigureAwait(false);

            try
            {
                // Audits are written last. A duplicate key is rethrown as
                // DuplicateResultDocumentException before CommitAsync runs, so nothing in the
                // final transaction is committed.
                await ImportAudit.SaveAsync(connection, _scanMachineResultSet.ImportAudits, cancellationToken).ConfigureAwait(false);
            }
            catch (DuplicateKeyException ex)
            {
                throw new DuplicateResultDocumentException(Properties.Resources.DuplicateResultDocument, ex);
            }
        }

        private async Task SaveScansAsync(string connectionString, CancellationToken cancellationToken)
        {
            using (var tx = TransactionFactory.CreateCommittableTransaction())
            using (var conn = new Connection(connectionString))
            {
                await conn.OpenAsync(tx, cancellationToken).ConfigureAwait(false);
                // Scans are committed before machines are saved.
                await ScanResult.BulkMergeAsync(conn, _scanBatcher.ScanResults, cancellationToken).ConfigureAwait(false);
                await tx.CommitAsync().ConfigureAwait(false);
            }
        }
    }
}
