/*
 * Picks the Linux catalog entries that changed recently enough and writes them to the database in
 * one serializable transaction. LinuxCatalogDefinitionModel.FromCatalogModel applies a separate
 * age cutoff to each kind of entry, each widened by a 30-day tolerance. It then builds accessor
 * rows for patches, CVEs, platforms, notifications and the patch link rows, and keeps them with
 * the catalog's distribution and content version. DbCatalogUpdateRepository.AddOrUpdateAsync
 * passes that model through AttemptTransaction.TryAsync to InternalAddOrUpdateAsync. That method
 * bulk copies every row set into a temp table over one connection, records the catalog version in
 * the definition state, and commits. The model's constructor is private, so callers must build it
 * with FromCatalogModel before calling the repository.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Transactions;
using MELRERO.Core;
using MELRERO.Data.CatalogData.Nix.DbAccess;
using MELRERO.Data.CatalogData.Patch;
using MELRERO.Data.CatalogData.Patch.DbAccess;
using MELRERO.Data.Configuration;
using MELRERO.Data.DbAccessLayer;

namespace MELRERO.Data.CatalogData.Nix
{
    /// <summary>
    /// Holds only a connection dispenser, so one instance can serve repeated calls, each with its
    /// own transaction and connection.
    /// </summary>
    public sealed class DbCatalogUpdateRepository : ICatalogUpdateRepository
    {
        /// <summary>
        /// Falls back to the connection string from DatabaseConfiguration.
        /// </summary>
        public DbCatalogUpdateRepository()
            : this(DatabaseConfiguration.ConnectionString)
        {
        }

        /// <summary>
        /// Every call to InternalAddOrUpdateAsync takes its connection from this dispenser.
        /// </summary>
        public DbCatalogUpdateRepository(string connectionString)
        {
            _conn = new ConnectionDispenser(connectionString);
        }

        /// <summary>
        /// Wraps a connection supplied by the caller instead of a connection string; it is handed
        /// out through the same dispenser path.
        /// </summary>
        public DbCatalogUpdateRepository(Connection connection)
        {
            _conn = new ConnectionDispenser(connection);
        }

        /// <summary>
        /// The null check runs before any database work. The rest is deferred to
        /// InternalAddOrUpdateAsync, which AttemptTransaction.TryAsync invokes with the model and
        /// the token.
        /// </summary>
        public Task AddOrUpdateAsync(LinuxCatalogDefinitionModel nixPatchCatalog,
            CancellationToken cancellationToken)
        {
            Argument.NotNull(nixPatchCatalog, nameof(nixPatchCatalog));

            return AttemptTransaction.TryAsync(InternalAddOrUpdateAsync, nixPatchCatalog, cancellationToken);
        }

        /// <summary>
        /// Each BulkInsert helper follows the same two steps on the caller's connection: create the
        /// manager's temp table, then bulk copy the candidates into it. An empty candidate list
        /// still creates the table. The connection must already be open and enlisted, which
        /// InternalAddOrUpdateAsync ensures.
        /// </summary>
        private static async Task BulkInsertCandidateCvePatchesAsync(Connection connection,
            IEnumerable<PatchCveDefinitionSourceAccessor> cveUpdateCandidates, CancellationToken cancellationToken)
        {
            var manager = new PatchCveDefinitionSourcePersistManager(connection);

            await manager.CreateTempTableAsync(cancellationToken)
                .ConfigureAwait(false);


            await manager.BulkInsertAsync(cveUpdateCandidates, cancellationToken)
                .ConfigureAwait(false);
        }

        private static async Task BulkInsertCandidateCvesAsync(Connection connection, IEnumerable<CveDefinitionSourceAccessor> cveUpdateCandidates, CancellationToken cancellationToken)
        {
            var manager = new CveDefinitionSourcePersistManager(connection);

            await manager.CreateTempTableAsync(cancellationToken)
                .ConfigureAwait(false);
            

            await manager.BulkInsertAsync(cveUpdateCandidates, cancellationToken)
                .ConfigureAwait(false);
        }

        private static async Task BulkInsertCandidateNotificationAsync(Connection connection, 
            IEnumerable<LinuxNotificationDefinitionSourceAccessor> candidates, CancellationToken cancellationToken)
        {
            var manager = new LinuxNotificationDefinitionSourcePersistManager(connection);

            await manager.CreateTempTableAsync(cancellationToken)
                .ConfigureAwait(false);


            await manager.BulkInsertAsync(candidates, cancellationToken)
                .ConfigureAwait(false);
        }

        private static async Task BulkInsertCandidatePatchesAsync(Connection connection, 
            IEnumerable<LinuxPatchDefinitionSourceAccessor> candidates, CancellationToken cancellationToken)
        {
            var manager = new LinuxPatchDefinitionSourcePersistManager(connection);

            await manager.CreateTempTableAsync(cancellationToken)
                .ConfigureAwait(false);


            await manager.BulkInsertAsync(candidates, cancellationToken)
                .ConfigureAwait(false);
        }

        private static async Task BulkInsertCandidatePatchPlatformAsync(Connection connection, 
            IEnumerable<LinuxPatchPlatformDefinitionSourceAccessor> candidates, CancellationToken cancellationToken)
        {
            var manager = new LinuxPatchPlatformDefinitionSourcePersistManager(connection);

            await manager.CreateTempTableAsync(cancellationToken)
                .ConfigureAwait(false);


            await manager.BulkInsertAsync(candidates, cancellationToken)
                .ConfigureAwait(false);
        }

        private static async Task BulkInsertCandidatePlatformAsync(Connection connection, 
            IEnumerable<LinuxPlatformDefinitionSourceAccessor> candidates, CancellationToken cancellationToken)
        {
            var manager = new LinuxPlatformDefinitionSourcePersistManager(connection);

            await manager.CreateTempTableAsync(cancellationToken)
                .ConfigureAwait(false);


            await manager.BulkInsertAsync(candidates, cancellationToken)
                .ConfigureAwait(false);
        }

        private static async Task BulkInsertPatchCandidateNotificationAsync(Connection connection, 
            IEnumerable<LinuxPatchNotificationDefinitionSourceAccessor> candidates, CancellationToken cancellationToken)
        {
            var manager = new LinuxPatchNotificationDefinitionSourcePersistManager(connection);

            await manager.CreateTempTableAsync(cancellationToken)
                .ConfigureAwait(false);


            await manager.BulkInsertAsync(candidates, cancellationToken)
                .ConfigureAwait(false);
        }

        /// <summary>
        /// Puts the version string into one slot of the pair and leaves the other null. RedHat
        /// fills the second slot; every other distribution value fills the first. For example, a
        /// RedHat model with version 7.4 yields (null, "7.4"), and a Debian model with version 7.4
        /// yields ("7.4", null).
        /// </summary>
        private static (string redHat, string debian) DetermineVersions(LinuxCatalogDefinitionModel model)
        {
            if (model.Distribution == Distribution.RedHat)
                return (null, model.Version.ToString());

            return (model.Version.ToString(), null);
        }

        /// <summary>
        /// Runs every bulk copy and the state update on one connection inside one transaction, so
        /// the commit at the end covers all of them together.
        /// </summary>
        private async Task InternalAddOrUpdateAsync(LinuxCatalogDefinitionModel definitionModel,
            CancellationToken cancellationToken)
        {
            // The transaction is allowed twice the bulk copy timeout. For example, a 60-second
            // BulkCopyTimeout gives the transaction 120 seconds for seven bulk copies plus the
            // state update.
            var timeout = TimeSpan.FromTicks(DatabaseConfiguration.BulkCopyTimeout.Ticks * 2);
            using (var tx = TransactionFactory.CreateCommittableTransaction(IsolationLevel.Serializable, timeout))
            using (var conn = _conn.AcquireConnection())
            {
                // Opening the connection with the transaction enlists it, so every manager below
                // works inside that transaction.
                await conn.OpenAsync(tx, cancellationToken).ConfigureAwait(false);


                // The rows are copied in a fixed order: patches, platforms, patch-platform links,
                // notifications, patch-notification links, CVEs, and finally patch-CVE links.
                await BulkInsertCandidatePatchesAsync(conn, definitionModel.PatchCandidates, cancellationToken)
                    .ConfigureAwait(false);


                await BulkInsertCandidatePlatformAsync(conn, definitionModel.PlatformCandidates, cancellationToken)
                    .ConfigureAwait(false);


                await BulkInsertCandidatePatchPlatformAsync(conn, definitionModel.PatchPlatformCandidates,
                        cancellationToken)
                    .ConfigureAwait(false);


                await BulkInsertCandidateNotificationAsync(conn, definitionModel.NotificationCandidates, cancellationToken)
                    .ConfigureAwait(false);


                await BulkInsertPatchCandidateNotificationAsync(conn, definitionModel.PatchNotificationCandidates,
                        cancellationToken)
                    .ConfigureAwait(false);


                await BulkInsertCandidateCvesAsync(conn, definitionModel.CveCandidates, cancellationToken)
                    .ConfigureAwait(false);


                await BulkInsertCandidateCvePatchesAsync(conn, definitionModel.PatchCveCandidates, cancellationToken)
                    .ConfigureAwait(false);


                // Runs only after every temp table has been filled, on the same connection and
                // transaction.
                var stateManager = new DefinitionStatePersistManager(conn);

                // The tuple is deconstructed by position, so redHat and debian take the first and
                // second slots as returned. They are then passed to LinuxAddOrUpdateAsync with
                // debian first.
                var (redHat, debian) = DetermineVersions(definitionModel);

                await stateManager.LinuxAddOrUpdateAsync(debian, redHat, cancellationToken)
                    .ConfigureAwait(false);


                // Reached only if every preceding await completed without throwing. Any exception
                // leaves this method before the commit, and the using blocks then dispose the
                // transaction and connection.
                await tx.CommitAsync().ConfigureAwait(false);
            }
        }

        private readonly ConnectionDispenser _conn;
    }


    /// <summary>
    /// Holds the filtered candidate rows and catalog identity that DbCatalogUpdateRepository
    /// persists. Instances come only from FromCatalogModel, and the lists are exposed read-only to
    /// the assembly.
    /// </summary>
    public sealed class LinuxCatalogDefinitionModel
    {
        /// <summary>
        /// Stores the lists exactly as given, without copying them. FromCatalogModel always passes
        /// freshly built arrays.
        /// </summary>
        private LinuxCatalogDefinitionModel(Distribution distribution, Version version,
            IReadOnlyList<LinuxPatchDefinitionSourceAccessor> updatePatchCandidates,
            IReadOnlyList<CveDefinitionSourceAccessor> cveUpdateCandidates,
            IReadOnlyList<PatchCveDefinitionSourceAccessor> patchCveUpdateCandidates,
            IReadOnlyList<LinuxNotificationDefinitionSourceAccessor> notificationUpdateCandidates,
            IReadOnlyList<LinuxPatchNotificationDefinitionSourceAccessor> patchNotificationUpdateCandidates,
            IReadOnlyList<LinuxPlatformDefinitionSourceAccessor> platformUpdateCandidates,
            IReadOnlyList<LinuxPatchPlatformDefinitionSourceAccessor> patchPlatformUpdateCandidates)
        {
            _distribution = distribution;
            _version = version;
            _patchUpdateCandidates = updatePatchCandidates;
            _cveUpdateCandidates = cveUpdateCandidates;
            _patchCveUpdateCandidates = patchCveUpdateCandidates;
            _notificationUpdateCandidates = notificationUpdateCandidates;
            _patchNotificationUpdateCandidates = patchNotificationUpdateCandidates;
            _platformUpdateCandidates = platformUpdateCandidates;
            _patchPlatformUpdateCandidates = patchPlatformUpdateCandidates;
        }

        internal IReadOnlyList<CveDefinitionSourceAccessor> CveCandidates => _cveUpdateCandidates;
        internal Distribution Distribution => _distribution;

        internal IReadOnlyList<LinuxNotificationDefinitionSourceAccessor> NotificationCandidates =>
            _notificationUpdateCandidates;

        internal IReadOnlyList<LinuxPatchDefinitionSourceAccessor> PatchCandidates => _patchUpdateCandidates;

        internal IReadOnlyList<PatchCveDefinitionSourceAccessor> PatchCveCandidates => _patchCveUpdateCandidates;

        internal IReadOnlyList<LinuxPatchNotificationDefinitionSourceAccessor> PatchNotificationCandidates =>
            _patchNotificationUpdateCandidates;

        internal IReadOnlyList<LinuxPatchPlatformDefinitionSourceAccessor> PatchPlatformCandidates =>
            _patchPlatformUpdateCandidates;

        internal IReadOnlyList<LinuxPlatformDefinitionSourceAccessor> PlatformCandidates => _platformUpdateCandidates;

        internal Version Version => _version;

        /// <summary>
        /// The patch candidates are selected once. That single set is then used for the patch rows
        /// and for all three patch link sets, so links are produced only for patches that pass the
        /// patch cutoff. CVEs, platforms and notifications are filtered against their own cutoffs.
        /// </summary>
        public static LinuxCatalogDefinitionModel FromCatalogModel(ILinuxCatalogPatchModel catalogData,
            DefinitionAge age)
        {
            Argument.NotNull(catalogData, nameof(catalogData));
            Argument.NotNull(age, nameof(age));


            var updateCandidatePatches = IdentifyUpdatePatchCandidates(catalogData, age);

            var updatePatchCandidates = updateCandidatePatches.Select(patch => patch.Accessor)
                .ToArray();


            // Patch-CVE links are looked up for each candidate patch through FindCvesByPatchId.
            // They do not depend on whether the linked CVE itself passes the CVE cutoff.
            var patchCveUpdateCandidates = updateCandidatePatches.SelectMany(patch => ToPatchCveSourceAccessor(patch,
                    catalogData))
                .ToArray();


            var cveUpdateCandidates = IdentifyCveUpdateCandidates(catalogData, age);
            // The full Platform and Notification objects are kept only long enough to project
            // their accessors below. The patch link rows are built from the patches, not from
            // these lists.
            var updatePlatformCandidates = IdentifyUpdatePlatformCandidates(catalogData, age);

            var platformUpdateCandidates =
                updatePlatformCandidates.Select(item => item.Accessor).ToArray();

            var candidateNotifications = IdentifyUpdateNotificationCandidates(catalogData, age);

            var notificationUpdateCandidates = candidateNotifications
                .Select(item => item.Accessor)
                .ToArray();

            var patchNotificationUpdateCandidates = IdentifyUpdatePatchNotificationDefinitions(updateCandidatePatches);
            var patchPlatformUpdateCandidates = IdentifyUpdatePatchPlatformDefinitions(updateCandidatePatches);

            // Distribution and ContentVersion come straight from the catalog; DetermineVersions
            // later uses them to choose the state slot.
            return new LinuxCatalogDefinitionModel(catalogData.Distribution, catalogData.ContentVersion,
                updatePatchCandidates, cveUpdateCandidates, patchCveUpdateCandidates,
                notificationUpdateCandidates, patchNotificationUpdateCandidates, platformUpdateCandidates,
                patchPlatformUpdateCandidates);
        }

        /// <summary>
        /// The cutoff is the stored CVE age moved back by the tolerance. For example, if age.Cve is
        /// 100 days ago, the cutoff is 130 days ago. The comparison is &gt;=, so a CVE updated
        /// exactly at the cutoff is included.
        /// </summary>
        private static IReadOnlyList<CveDefinitionSourceAccessor> IdentifyCveUpdateCandidates(
            ILinuxCatalogPatchModel catalogData, DefinitionAge age)
        {
            var cveUpdateCutoffAge = age.Cve.Subtract(_tolerance);

            return catalogData.Cves.Where(cve => cve.UpdatedOn >= cveUpdateCutoffAge)
                .Select(cve => new CveDefinitionSourceAccessor
                {
                    CveId = cve.CveId,
                    ExploitabilityIndexId = cve.ExploitabilityIndex,
                    LastRevisedOn = cve.UpdatedOn,
                    CvssV2 = cve.CvssV2,
                    CvssV3 = cve.CvssV3
                })
                .ToArray();
        }

        /// <summary>
        /// Uses the LinuxNotification age, moved back by the same 30-day tolerance, and keeps
        /// notifications updated on or after that point.
        /// </summary>
        private static IReadOnlyList<Notification> IdentifyUpdateNotificationCandidates(
            ILinuxCatalogPatchModel catalogData,
            DefinitionAge age)
        {
            var linuxUpdateAgeCutoff = age.LinuxNotification.Subtract(_tolerance);

            return catalogData.SelectAllNotifications()
                .Where(metadata => metadata.Updated >= linuxUpdateAgeCutoff)
                .ToArray();
        }

        /// <summary>
        /// Returns the NixPatch objects themselves rather than accessors. FromCatalogModel needs
        /// each patch's Id, NotificationIds and PlatformIds to build the link rows.
        /// </summary>
        private static NixPatch[] IdentifyUpdatePatchCandidates(
            ILinuxCatalogPatchModel catalogData,
            DefinitionAge age)
        {
            var patchUpdateAgeCutoff = age.LinuxPatch.Subtract(_tolerance);

            return catalogData.SelectAllPatches()
                .Where(metadata => metadata.Updated >= patchUpdateAgeCutoff)
                .ToArray();
        }

        /// <summary>
        /// Produces one row for each patch and notification id pair. A patch with no notification
        /// ids adds nothing, and repeated ids are kept as separate rows.
        /// </summary>
        private static IReadOnlyList<LinuxPatchNotificationDefinitionSourceAccessor>
            IdentifyUpdatePatchNotificationDefinitions(IReadOnlyList<NixPatch> patchCandidates)
        {
            return patchCandidates.SelectMany(
                    patch => patch.NotificationIds,
                    (p, notificationId) => new LinuxPatchNotificationDefinitionSourceAccessor
                    {
                        PatchId = p.Id,
                        NotificationId = notificationId
                    })
                .ToArray();
        }

        /// <summary>
        /// Produces one row for each patch and platform id pair, following the same rules as the
        /// notification links. A patch with three platform ids gives three rows.
        /// </summary>
        private static IReadOnlyList<LinuxPatchPlatformDefinitionSourceAccessor>
            IdentifyUpdatePatchPlatformDefinitions(IReadOnlyList<NixPatch> patchCandidates)
        {
            return patchCandidates.SelectMany(
                    patch => patch.PlatformIds,
                    (p, platformId) => new LinuxPatchPlatformDefinitionSourceAccessor
                    {
                        PatchId = p.Id,
                        PlatformId = platformId
                    })
                .ToArray();
        }

        /// <summary>
        /// Uses the LinuxPlatform age, moved back by the 30-day tolerance, and keeps platforms
        /// updated on or after that point.
        /// </summary>
        private static IReadOnlyList<Platform> IdentifyUpdatePlatformCandidates(ILinuxCatalogPatchModel catalogData,
            DefinitionAge age)
        {
            var linuxUpdateAgeCutoff = age.LinuxPlatform.Subtract(_tolerance);

            return catalogData.SelectAllPlatforms()
                .Where(metadata => metadata.Updated >= linuxUpdateAgeCutoff)
                .ToArray();
        }

        /// <summary>
        /// Returns the shared empty array when the catalog lists no CVEs for the patch, so
        /// SelectMany adds nothing for it. Otherwise it returns one link row for each CVE found.
        /// </summary>
        private static IReadOnlyList<PatchCveDefinitionSourceAccessor> ToPatchCveSourceAccessor(
            NixPatch patch, ILinuxCatalogPatchModel catalogData)
        {
            var cves = catalogData.FindCvesByPatchId(patch.Id);

            if (cves.Count == 0)
                return Array.Empty<PatchCveDefinitionSourceAccessor>();

            return cves.Select(cve => new PatchCveDefinitionSourceAccessor
                {
                    CveId = cve.CveId,
                    PatchUid = patch.Id
                })
                .ToArray();
        }

        /// <summary>
        /// Every cutoff in this class starts this many days before its stored age. Entries updated
        /// up to 30 days before the stored age are therefore selected again.
        /// </summary>
        private static readonly TimeSpan _tolerance = TimeSpan.FromDays(30);

        private readonly IReadOnlyList<CveDefinitionSourceAccessor> _cveUpdateCandidates;
        private readonly Distribution _distribution;
        private readonly IReadOnlyList<LinuxNotificationDefinitionSourceAccessor> _notificationUpdateCandidates;
        private readonly IReadOnlyList<PatchCveDefinitionSourceAccessor> _patchCveUpdateCandidates;
        private readonly IReadOnlyList<LinuxPatchNotificationDefinitionSourceAccessor> _patchNotificationUpdateCandidates;
        private readonly IReadOnlyList<LinuxPatchPlatformDefinitionSourceAccessor> _patchPlatformUpdateCandidates;
        private readonly IReadOnlyList<LinuxPatchDefinitionSourceAccessor> _patchUpdateCandidates;
        private readonly IReadOnlyList<LinuxPlatformDefinitionSourceAccessor> _platformUpdateCandidates;
        private readonly Version _version;
    }
}
