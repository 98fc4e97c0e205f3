/*
 * Loads patch deployment records from the database and pairs them with the stored credentials
 * needed to act on each machine. Every public finder follows the same pattern: validate arguments,
 * acquire and open one connection, run one query on a persist manager, then look up credentials on
 * that same connection. The shared helper gathers the machine ids from the loaded rows. It
 * resolves the Protect-type credential usages for the given user on those machines, then loads the
 * matching credentials. Once the connection block ends, the rows and the credential dictionary are
 * handed to PatchDeploymentInformation.Bind to build the result list.
 */
using MELRERO.Core;
using MELRERO.Data.DbAccessLayer;
using MELRERO.Data.Services.Credentials;
using MELRERO.Data.Protect.Deployments.DbAccess;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace MELRERO.Data.Protect.Deployments
{
    /// <summary>
    /// A database-backed implementation of the <see cref="IPatchDeploymentInformationRepository"/>.
    /// </summary>
    public sealed class DbPatchDeploymentInformationRepository : IPatchDeploymentInformationRepository
    {
        // Fields
        private readonly ConnectionDispenser _conn;


        // Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="DbPatchDeploymentInformationRepository" /> class.
        /// </summary>
        public DbPatchDeploymentInformationRepository()
            : this(Data.Configuration.DatabaseConfiguration.ConnectionString)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DbPatchDeploymentInformationRepository" /> class.
        /// </summary>
        /// <param name="connectionString">
        /// The database connection string required to connect to this repository.
        /// </param>
        public DbPatchDeploymentInformationRepository(string connectionString)
        {
            // Every finder gets its connections from this dispenser; here it is built from a
            // connection string, so each AcquireConnection call yields a connection made from that
            // string.
            _conn = new ConnectionDispenser(connectionString);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DbPatchDeploymentInformationRepository" /> class.
        /// </summary>
        /// <param name="existingConnection">The existing connection to the repository data source.</param>
        public DbPatchDeploymentInformationRepository(Connection existingConnection)
        {
            // Here the dispenser wraps a caller-supplied connection, so the finders work through
            // that connection rather than one built from a string.
            _conn = new ConnectionDispenser(existingConnection);
        }


        // Methods
        public async Task<IReadOnlyList<PatchDeploymentInformation>> FindByDeploymentIdAsync(Guid patchDeploymentId, CredentialUser credentialUser, CancellationToken cancellationToken)
        {
            // Only the credential user is validated; the deployment id is passed to the query
            // unchecked, so an empty Guid is simply sent to the query.
            Argument.NotNull(credentialUser, nameof(credentialUser));

            // Declared outside the using block so the loaded rows survive after the connection is
            // disposed and can be passed to Bind.
            IList<PatchDeploymentInformationAccessor> patches;
            // The key is the int id produced by CreateCredentialDictionaryByInt32EntityId in the
            // helper below; the variable name presents it as a machine id.
            IReadOnlyDictionary<int, EnvelopedCmsUserCredential> credentialsByMachineId;

            // A single connection serves both the deployment query and the credential lookup, so
            // both reads use the same opened connection.
            using (Connection conn = _conn.AcquireConnection())
            {
                // The connection must be open before the persist manager and the credential
                // repositories use it; ConfigureAwait(false) keeps continuations off any captured
                // synchronization context.
                await conn.OpenAsync(cancellationToken).ConfigureAwait(false);
                PatchDeploymentInformationPersistManager manager = new PatchDeploymentInformationPersistManager(conn);
                // This finder uses the install-information query for the deployment;
                // FindUninstallAsync(Guid) uses the uninstall query for the same id.
                patches = await manager.SelectInstallInformationByDeploymentIdAsync(patchDeploymentId, cancellationToken).ConfigureAwait(false);
                // The credential lookup needs the loaded rows to learn which machines are
                // involved, so it has to run after the query and before the connection is
                // disposed.
                credentialsByMachineId = await FindCredentialsByIdAsync(conn, patches, credentialUser, cancellationToken).ConfigureAwait(false);
            }

            // Bind runs after the connection is released, so it works only on the lists already
            // loaded into memory.
            return PatchDeploymentInformation.Bind(patches, credentialsByMachineId);
        }
        /// <summary>
        /// Returns deployment information for a set of machines. The ids are wrapped in an
        /// IdCollection before querying, and the result is bound to credentials like the other
        /// finders.
        /// </summary>
        public async Task<IReadOnlyList<PatchDeploymentInformation>> FindByMachineIdsAsync(IReadOnlyCollection<int> machineIds, CredentialUser credentialUser, CancellationToken cancellationToken)
        {
            // The machine id collection is checked for null and emptiness before any connection is
            // acquired; the credential user check follows.
            Argument.NotNullOrEmpty(machineIds, nameof(machineIds));
            Argument.NotNull(credentialUser, nameof(credentialUser));

            // The raw collection is wrapped in IdCollection, the form the persist manager's
            // multi-id queries accept.
            IdCollection ids = new IdCollection(machineIds);

            IList<PatchDeploymentInformationAccessor> patches;
            IReadOnlyDictionary<int, EnvelopedCmsUserCredential> credentialsByMachineId;

            using (Connection conn = _conn.AcquireConnection())
            {
                await conn.OpenAsync(cancellationToken).ConfigureAwait(false);
                PatchDeploymentInformationPersistManager manager = new PatchDeploymentInformationPersistManager(conn);
                patches = await manager.SelectDeploymentInformationByMachineIdsAsync(ids, cancellationToken).ConfigureAwait(false);
                credentialsByMachineId = await FindCredentialsByIdAsync(conn, patches, credentialUser, cancellationToken).ConfigureAwait(false);
            }

            return PatchDeploymentInformation.Bind(patches, credentialsByMachineId);
        }
        /// <summary>
        /// Despite the name, this finder calls the uninstall-information query, filtered by
        /// machines and one patch product id.
        /// </summary>
        public async Task<IReadOnlyList<PatchDeploymentInformation>> FindByMachineIdsPatchProductIdAsync(IReadOnlyCollection<int> machineIds, int patchProductId, CredentialUser credentialUser, CancellationToken cancellationToken)
        {
            Argument.NotNullOrEmpty(machineIds, nameof(machineIds));
            Argument.NotNull(credentialUser, nameof(credentialUser));

            IdCollection ids = new IdCollection(machineIds);

            IList<PatchDeploymentInformationAccessor> patches;
            IReadOnlyDictionary<int, EnvelopedCmsUserCredential> credentialsByMachineId;

            using (Connection conn = _conn.AcquireConnection())
            {
                await conn.OpenAsync(cancellationToken).ConfigureAwait(false);
                PatchDeploymentInformationPersistManager manager = new PatchDeploymentInformationPersistManager(conn);
                // The patch product id is passed straight through with the wrapped machine ids; it
                // is not validated here.
                patches = await manager.SelectUninstallInformationByMachineIdsPatchIdAsync(ids, patchProductId, cancellationToken).ConfigureAwait(false);
                credentialsByMachineId = await FindCredentialsByIdAsync(conn, patches, credentialUser, cancellationToken).ConfigureAwait(false);
            }

            return PatchDeploymentInformation.Bind(patches, credentialsByMachineId);
        }
        /// <summary>
        /// This finder narrows the uninstall query by machine ids, patch product id and scan id
        /// together.
        /// </summary>
        public async Task<IReadOnlyList<PatchDeploymentInformation>> FindByMachineIdsPatchProductIdScanIdAsync(IReadOnlyCollection<int> machineIds, int patchProductId, int scanId, CredentialUser credentialUser, CancellationToken cancellationToken)
        {
            Argument.NotNullOrEmpty(machineIds, nameof(machineIds));
            Argument.NotNull(credentialUser, nameof(credentialUser));

            IdCollection ids = new IdCollection(machineIds);

            IList<PatchDeploymentInformationAccessor> patches;
            IReadOnlyDictionary<int, EnvelopedCmsUserCredential> credentialsByMachineId;

            using (Connection conn = _conn.AcquireConnection())
            {
                await conn.OpenAsync(cancellationToken).ConfigureAwait(false);
                PatchDeploymentInformationPersistManager manager = new PatchDeploymentInformationPersistManager(conn);
                // All three filters go to one query; only the machine id collection and credential
                // user were checked beforehand.
                patches = await manager.SelectUninstallInformationByMachineIdsPatchProductIdScanIdAsync(ids, patchProductId, scanId, cancellationToken).ConfigureAwait(false);
                credentialsByMachineId = await FindCredentialsByIdAsync(conn, patches, credentialUser, cancellationToken).ConfigureAwait(false);
            }

            return PatchDeploymentInformation.Bind(patches, credentialsByMachineId);
        }
        /// <summary>
        /// This finder combines machine ids with a scan id and uses the deployment-information
        /// query rather than the uninstall one.
        /// </summary>
        public async Task<IReadOnlyList<PatchDeploymentInformation>> FindByMachineIdsScanIdAsync(IReadOnlyCollection<int> machineIds, int scanId, CredentialUser credentialUser, CancellationToken cancellationToken)
        {
            Argument.NotNullOrEmpty(machineIds, nameof(machineIds));
            Argument.NotNull(credentialUser, nameof(credentialUser));

            IdCollection ids = new IdCollection(machineIds);

            IList<PatchDeploymentInformationAccessor> patches;
            IReadOnlyDictionary<int, EnvelopedCmsUserCredential> credentialsByMachineId;

            using (Connection conn = _conn.AcquireConnection())
            {
                await conn.OpenAsync(cancellationToken).ConfigureAwait(false);
                PatchDeploymentInformationPersistManager manager = new PatchDeploymentInformationPersistManager(conn);
                patches = await manager.SelectDeploymentInformationByMachineIdsScanIdAsync(ids, scanId, cancellationToken).ConfigureAwait(false);
                credentialsByMachineId = await FindCredentialsByIdAsync(conn, patches, credentialUser, cancellationToken).ConfigureAwait(false);
            }

            return PatchDeploymentInformation.Bind(patches, credentialsByMachineId);
        }
        /// <summary>
        /// Looks up deployment information for one scan id. No collection check applies here, only
        /// the credential user check.
        /// </summary>
        public async Task<IReadOnlyList<PatchDeploymentInformation>> FindByScanIdAsync(int scanId, CredentialUser credentialUser, CancellationToken cancellationToken)
        {
            Argument.NotNull(credentialUser, nameof(credentialUser));

            IList<PatchDeploymentInformationAccessor> patches;
            IReadOnlyDictionary<int, EnvelopedCmsUserCredential> credentialsByMachineId;

            using (Connection conn = _conn.AcquireConnection())
            {
                await conn.OpenAsync(cancellationToken).ConfigureAwait(false);
                PatchDeploymentInformationPersistManager manager = new PatchDeploymentInformationPersistManager(conn);
                patches = await manager.SelectDeploymentInformationByScanIdAsync(scanId, cancellationToken).ConfigureAwait(false);
                credentialsByMachineId = await FindCredentialsByIdAsync(conn, patches, credentialUser, cancellationToken).ConfigureAwait(false);
            }

            return PatchDeploymentInformation.Bind(patches, credentialsByMachineId);
        }
        /// <summary>
        /// Keys come from link-deployment-scan-item ids, which are longs, so they are wrapped in
        /// LongIdCollection instead of IdCollection.
        /// </summary>
        public async Task<IReadOnlyList<PatchDeploymentInformation>> FindFromLinkDeploymentScanItemsAsync(IReadOnlyCollection<long> linkDeploymentScanItemIds, CredentialUser credentialUser, CancellationToken cancellationToken)
        {
            Argument.NotNullOrEmpty(linkDeploymentScanItemIds, nameof(linkDeploymentScanItemIds));
            Argument.NotNull(credentialUser, nameof(credentialUser));

            LongIdCollection ids = new LongIdCollection(linkDeploymentScanItemIds);

            IList<PatchDeploymentInformationAccessor> patches;
            IReadOnlyDictionary<int, EnvelopedCmsUserCredential> credentialsByMachineId;

            using (Connection conn = _conn.AcquireConnection())
            {
                await conn.OpenAsync(cancellationToken).ConfigureAwait(false);
                PatchDeploymentInformationPersistManager manager = new PatchDeploymentInformationPersistManager(conn);
                // This is the deployment-information query for link items; the uninstall finders
                // with the same parameter type call
                // SelectUninstallInformationByLinkDeploymentScanItemIdsAsync instead.
                patches = await manager.SelectDeploymentInformationByLinkDeploymentScanItemIdsAsync(ids, cancellationToken).ConfigureAwait(false);
                credentialsByMachineId = await FindCredentialsByIdAsync(conn, patches, credentialUser, cancellationToken).ConfigureAwait(false);
            }

            return PatchDeploymentInformation.Bind(patches, credentialsByMachineId);
        }
        /// <summary>
        /// This service pack overload filters by machine ids, scan and target patch product ids,
        /// product name and service pack name, with no scan id.
        /// </summary>
        public async Task<IReadOnlyList<PatchDeploymentInformation>> FindServicePackAsync(IReadOnlyCollection<int> machineIds, int scanPatchProductId, int targetPatchProductId, string productName, string servicePackName, CredentialUser credentialUser, CancellationToken cancellationToken)
        {
            Argument.NotNullOrEmpty(machineIds, nameof(machineIds));
            Argument.NotNull(credentialUser, nameof(credentialUser));
            // Both name strings are checked with NotNullOrEmpty in addition to the machine
            // collection and credential user; the two product ids are not checked.
            Argument.NotNullOrEmpty(productName, nameof(productName));
            Argument.NotNullOrEmpty(servicePackName, nameof(servicePackName));

            IdCollection ids = new IdCollection(machineIds);

            IList<PatchDeploymentInformationAccessor> patches;
            IReadOnlyDictionary<int, EnvelopedCmsUserCredential> credentialsByMachineId;

            using (Connection conn = _conn.AcquireConnection())
            {
                await conn.OpenAsync(cancellationToken).ConfigureAwait(false);
                PatchDeploymentInformationPersistManager manager = new PatchDeploymentInformationPersistManager(conn);
                // The scan-less service pack query receives both product ids and both names in
                // this order; swapping scan and target ids would still compile because both are
                // int.
                patches = await manager.SelectServicePackInformationByMachineIdsPatchIdAsync(ids, scanPatchProductId, targetPatchProductId, productName, servicePackName, cancellationToken).ConfigureAwait(false);
                credentialsByMachineId = await FindCredentialsByIdAsync(conn, patches, credentialUser, cancellationToken).ConfigureAwait(false);
            }

            return PatchDeploymentInformation.Bind(patches, credentialsByMachineId);
        }
        /// <summary>
        /// This overload adds a scan id, placed before the two product ids, and calls the
        /// scan-filtered service pack query.
        /// </summary>
        public async Task<IReadOnlyList<PatchDeploymentInformation>> FindServicePackAsync(IReadOnlyCollection<int> machineIds, int scanId, int scanPatchProductId, int targetPatchProductId, string productName, string servicePackName, CredentialUser credentialUser, CancellationToken cancellationToken)
        {
            Argument.NotNullOrEmpty(machineIds, nameof(machineIds));
            Argument.NotNull(credentialUser, nameof(credentialUser));
            Argument.NotNullOrEmpty(productName, nameof(productName));
            Argument.NotNullOrEmpty(servicePackName, nameof(servicePackName));

            IdCollection ids = new IdCollection(machineIds);

            IList<PatchDeploymentInformationAccessor> patches;
            IReadOnlyDictionary<int, EnvelopedCmsUserCredential> credentialsByMachineId;

            using (Connection conn = _conn.AcquireConnection())
            {
                await conn.OpenAsync(cancellationToken).ConfigureAwait(false);
                PatchDeploymentInformationPersistManager manager = new PatchDeploymentInformationPersistManager(conn);
                // The parameter order here is ids, scanId, scanPatchProductId,
                // targetPatchProductId, then the names; all four ints are adjacent, so the order
                // must match the manager method.
                patches = await manager.SelectServicePackInformationByMachineIdsPatchIdScanIdAsync(ids, scanId, scanPatchProductId, targetPatchProductId, productName, servicePackName, cancellationToken).ConfigureAwait(false);
                credentialsByMachineId = await FindCredentialsByIdAsync(conn, patches, credentialUser, cancellationToken).ConfigureAwait(false);
            }

            return PatchDeploymentInformation.Bind(patches, credentialsByMachineId);
        }
        /// <summary>
        /// This overload takes link-deployment-scan-item ids and runs the same uninstall query as
        /// FindUninstallFromLinkDeploymentScanItemsAsync, so both return the same data for the same
        /// input.
        /// </summary>
        public async Task<IReadOnlyList<PatchDeploymentInformation>> FindUninstallAsync(IReadOnlyCollection<long> linkDeploymentScanItemIds, CredentialUser credentialUser, CancellationToken cancellationToken)
        {
            Argument.NotNullOrEmpty(linkDeploymentScanItemIds, nameof(linkDeploymentScanItemIds));
            Argument.NotNull(credentialUser, nameof(credentialUser));

            LongIdCollection ids = new LongIdCollection(linkDeploymentScanItemIds);

            IList<PatchDeploymentInformationAccessor> patches;
            IReadOnlyDictionary<int, EnvelopedCmsUserCredential> credentialsByMachineId;

            using (Connection conn = _conn.AcquireConnection())
            {
                await conn.OpenAsync(cancellationToken).ConfigureAwait(false);
                PatchDeploymentInformationPersistManager manager = new PatchDeploymentInformationPersistManager(conn);
                patches = await manager.SelectUninstallInformationByLinkDeploymentScanItemIdsAsync(ids, cancellationToken).ConfigureAwait(false);
                credentialsByMachineId = await FindCredentialsByIdAsync(conn, patches, credentialUser, cancellationToken).ConfigureAwait(false);
            }

            return PatchDeploymentInformation.Bind(patches, credentialsByMachineId);
        }
        /// <summary>
        /// This overload takes a deployment Guid and uses the uninstall query, in contrast to
        /// FindByDeploymentIdAsync, which uses the install query.
        /// </summary>
        public async Task<IReadOnlyList<PatchDeploymentInformation>> FindUninstallAsync(Guid patchDeploymentId, CredentialUser credentialUser, CancellationToken cancellationToken)
        {
            Argument.NotNull(credentialUser, nameof(credentialUser));

            IList<PatchDeploymentInformationAccessor> patches;
            IReadOnlyDictionary<int, EnvelopedCmsUserCredential> credentialsByMachineId;

            using (Connection conn = _conn.AcquireConnection())
            {
                await conn.OpenAsync(cancellationToken).ConfigureAwait(false);
                PatchDeploymentInformationPersistManager manager = new PatchDeploymentInformationPersistManager(conn);
                patches = await manager.SelectUninstallInformationByDeploymentIdAsync(patchDeploymentId, cancellationToken).ConfigureAwait(false);
                credentialsByMachineId = await FindCredentialsByIdAsync(conn, patches, credentialUser, cancellationToken).ConfigureAwait(false);
            }

            return PatchDeploymentInformation.Bind(patches, credentialsByMachineId);
        }
        /// <summary>
        /// This finder runs the same steps and query as FindUninstallAsync for link item ids.
        /// </summary>
        public async Task<IReadOnlyList<PatchDeploymentInformation>> FindUninstallFromLinkDeploymentScanItemsAsync(IReadOnlyCollection<long> linkDeploymentScanItemIds, CredentialUser credentialUser, CancellationToken cancellationToken)
        {
            Argument.NotNullOrEmpty(linkDeploymentScanItemIds, nameof(linkDeploymentScanItemIds));
            Argument.NotNull(credentialUser, nameof(credentialUser));

            LongIdCollection ids = new LongIdCollection(linkDeploymentScanItemIds);

            IList<PatchDeploymentInformationAccessor> patches;
            IReadOnlyDictionary<int, EnvelopedCmsUserCredential> credentialsByMachineId;

            using (Connection conn = _conn.AcquireConnection())
            {
                await conn.OpenAsync(cancellationToken).ConfigureAwait(false);
                PatchDeploymentInformationPersistManager manager = new PatchDeploymentInformationPersistManager(conn);
                patches = await manager.SelectUninstallInformationByLinkDeploymentScanItemIdsAsync(ids, cancellationToken).ConfigureAwait(false);
                credentialsByMachineId = await FindCredentialsByIdAsync(conn, patches, credentialUser, cancellationToken).ConfigureAwait(false);
            }

            return PatchDeploymentInformation.Bind(patches, credentialsByMachineId);
        }

        /// <summary>
        /// Builds the credential dictionary for the loaded rows in two reads on the caller's
        /// already-open connection. The first read gets usages for the machines, the second gets
        /// the credentials those usages point to. It is static and owns no connection, so the
        /// caller must keep the connection open until it returns.
        /// </summary>
        private static async Task<IReadOnlyDictionary<int, EnvelopedCmsUserCredential>> FindCredentialsByIdAsync(Connection connection, IList<PatchDeploymentInformationAccessor> accessors, CredentialUser credentialUser, CancellationToken cancellationToken)
        {
            // Rows often repeat a machine, so ids are deduplicated first. For example, rows for
            // machines 5, 5 and 7 give the array [5, 7]. If there are no rows, the array is empty,
            // and the usage lookup below still runs with it.
            int[] machineIds = accessors
                .Select(acc => acc.MachineId)
                .Distinct()
                .ToArray();

            // Both repositories are built on the passed connection rather than opening their own,
            // which keeps them on the same open connection as the deployment query.
            DbUserCredentialUsageRepository usageRepository = new DbUserCredentialUsageRepository(connection);
            // Usages are limited to the given credential user and to the Protect usage type, so a
            // credential assigned for another usage type on the same machine is not returned.
            IReadOnlyList<UserCredentialUsage> credentialUsages = await usageRepository.FindAsync(credentialUser, UserCredentialUsageType.Protect, machineIds, cancellationToken).ConfigureAwait(false);

            DbUserCredentialRepository credentialRepository = new DbUserCredentialRepository(connection);
            // Credential ids are taken straight from the usages without Distinct. If two machines
            // share one credential, its id appears twice in the array passed to FindAsync.
            Guid[] credentialIds = credentialUsages.Select(usage => usage.CredentialId).ToArray();
            // Only credentials referenced by the Protect usages found above are loaded, in one
            // call for all of them.
            IReadOnlyList<UserCredential> credentials = await credentialRepository.FindAsync(credentialIds, cancellationToken).ConfigureAwait(false);

            // Usages and credentials are combined into one dictionary keyed by an int entity id.
            // That dictionary is the credentialsByMachineId each finder passes to Bind.
            return UserCredentialUsage.CreateCredentialDictionaryByInt32EntityId(credentialUsages, credentials);
        }
    }
}
