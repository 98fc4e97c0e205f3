/*
 * Loads policies from the database and saves one kind of update to it, each through
 * PolicyPersistManager. Each method gets its own connection from a shared dispenser, opens it,
 * runs its queries, and turns the rows into Policy objects or a PolicyDataModel only after the
 * connection is disposed. The single-policy lookup by id and the full model load also fetch part
 * rows. They then resolve each part type through its own persist manager or template repository on
 * the same open connection, using GetPolicyPartDetailsAsync. UpdateVersionAsync is the only write,
 * and it runs inside a committable transaction passed through AttemptTransaction.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Transactions;
using JetBrains.Annotations;
using MELRERO.Agent.Common;
using MELRERO.Core;
using MELRERO.Data.Configuration;
using MELRERO.Data.DbAccessLayer;
using MELRERO.Data.Protect.Deployments;
using MELRERO.Data.Protect.Patches.DbAccess;
using MELRERO.Data.Protect.Policies.DbAccess;
using MELRERO.Data.Protect.Scans;
namespace MELRERO.Data.Protect.Policies
{
    /// <summary>
    /// Represents a repository implementation based upon the underlying database as a backing store.
    /// </summary>
    public sealed class DbPolicyRepository : IPolicyRepository
    {
        /// <summary>
        /// The only state this class keeps; every method acquires a connection from it inside a
        /// using block, so no connection stays open between calls.
        /// </summary>
        private readonly ConnectionDispenser _connection;

        /// <summary>
        /// Initializes a new instance of the <see cref="DbPolicyRepository"/>.
        /// </summary>
        public DbPolicyRepository()
            : this(DatabaseConfiguration.ConnectionString)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DbPolicyRepository"/>, using the supplied connection string
        /// to connect to the database. 
        /// </summary>
        /// <param name="connectionString"> The source for <see cref="IDbConnection"/> to use to connect to the database. </param>
        public DbPolicyRepository(string connectionString)
        {
            // Connections are handed out from this string through the dispenser rather than
            // created directly by each method.
            _connection = new ConnectionDispenser(connectionString);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DbPolicyRepository"/>, using the supplied connection to
        /// connect to the database.
        /// </summary>
        /// <param name="connection"> The source for <see cref="IDbConnection"/> to use to connect to the database. </param>
        public DbPolicyRepository(Connection connection)
        {
            // Wraps a caller-supplied Connection in the same dispenser, so the query methods below
            // do not depend on which constructor was used.
            _connection = new ConnectionDispenser(connection);
        }

        /// <summary>
        /// Attempts to set the new versions on the <see cref="Policy"/>.
        /// </summary>
        public Task<int> UpdateVersionAsync(CancellationToken cancellationToken)
        {
            // The work is passed as a delegate to AttemptTransaction.TryAsync instead of being
            // awaited directly, so the transaction and connection are created inside whatever
            // handling that helper puts around the call.
            return AttemptTransaction.TryAsync(UpdateVersionInternalAsync, cancellationToken);
        }

        private async Task<int> UpdateVersionInternalAsync(CancellationToken cancellationToken)
        {
            int affectedRecords;
            // The transaction is created before the connection so that OpenAsync can open the
            // connection inside it.
            using (var tx = TransactionFactory.CreateCommittableTransaction())
            {
                using (var connection = _connection.AcquireConnection())
                {
                    await connection.OpenAsync(tx, cancellationToken).ConfigureAwait(false);

                    var persistManager = new PolicyPersistManager(connection);
                    affectedRecords = await persistManager.UpdateVersionOfAllPoliciesAsync(cancellationToken).ConfigureAwait(false);

                    // Commit runs only after the update returns; if the update throws, this line
                    // is skipped and the transaction is disposed without committing.
                    await tx.CommitAsync().ConfigureAwait(false);
                }
            }
            // The count reported by UpdateVersionOfAllPoliciesAsync is returned unchanged, after
            // both the connection and the transaction are disposed.
            return affectedRecords;
        }

        /// <inheritdoc />
        public async Task<IReadOnlyList<Policy>> FindAsync(CancellationToken cancellationToken)
        {
            // Declared outside the using block so that binding to Policy objects happens after the
            // connection has been released.
            IList<PolicyAccessor> results;
            using (var conn = _connection.AcquireConnection())
            {
                await conn.OpenAsync(cancellationToken).ConfigureAwait(false);

                var persistManager = new PolicyPersistManager(conn);
                results = await persistManager.SelectAllAsync(cancellationToken).ConfigureAwait(false);
            }
            return Policy.Bind(results);
        }

        /// <inheritdoc />
        public async Task<IReadOnlyList<Policy>> FindAsync(IReadOnlyCollection<Guid> ids, CancellationToken cancellationToken)
        {
            // Rejects a null or empty id set before any connection is acquired.
            Argument.NotNullOrEmpty(ids, nameof(ids));
            IList<PolicyAccessor> results;
            using (var connection = _connection.AcquireConnection())
            {
                await connection.OpenAsync(cancellationToken).ConfigureAwait(false);

                var persistManager = new PolicyPersistManager(connection);
                // The Guid set is wrapped in a UidCollection so it can be passed to the query as
                // one collection argument.
                results = await persistManager.SelectByUidsAsync(new UidCollection(ids), cancellationToken).ConfigureAwait(false);
            }
            return Policy.Bind(results);
        }

        /// <inheritdoc />
        public async Task<Policy> FindAsync(Guid id, CancellationToken cancellationToken)
        {
            // These arrays hold the loaded rows so the model can be bound after the connection is
            // disposed.
            PolicyAccessor[] policyAccessors;
            TaskAccessor[] taskAccessors;
            IReadOnlyCollection<PolicyPart> policyPartAccessors;
            AgentRebootOptionsPart[] rebootOptionsPartAccessors;
            TaskPolicyPartAccessor[] taskPolicyPartAccessors;
            using (var connection = _connection.AcquireConnection())
            {
                await connection.OpenAsync(cancellationToken).ConfigureAwait(false);
                var persistManager = new PolicyPersistManager(connection);

                // Part details must be fetched here, inside the using block, because
                // GetPolicyPartDetailsAsync runs further queries on this same open connection.
                var result = await persistManager.SelectPolicyInfoByIdAsync(id, cancellationToken).ConfigureAwait(false);
                policyPartAccessors = await GetPolicyPartDetailsAsync(connection, result.PolicyPartAccessors.ToArray(), cancellationToken).ConfigureAwait(false);

                policyAccessors = result.PolicyAccessors.ToArray();
                taskAccessors = result.TaskAccessors.ToArray();
                taskPolicyPartAccessors = result.TaskPolicyPartAccessors.ToArray();
                // Reboot option rows are wrapped in AgentRebootOptionsPart objects here,
                // separately from the parts resolved by GetPolicyPartDetailsAsync.
                rebootOptionsPartAccessors = result.RebootOptionsPartAccessors.Select(accessor => new AgentRebootOptionsPart(accessor)).ToArray();
            }
            // A full data model is built from this one policy's rows, and the requested policy is
            // then taken from it by the same id.
            return PolicyDataModel.Bind(policyAccessors, taskAccessors, policyPartAccessors, taskPolicyPartAccessors, rebootOptionsPartAccessors)
                .GetPolicyByIdFromCache(id);
        }

        /// <inheritdoc />
        public async Task<Policy> FindAsync(string name, CancellationToken cancellationToken)
        {
            PolicyAccessor result;
            using (var conn = _connection.AcquireConnection())
            {
                await conn.OpenAsync(cancellationToken).ConfigureAwait(false);

                var persistManager = new PolicyPersistManager(conn);
                // Returns at most one accessor, so the single-accessor overload of Policy.Bind is
                // used below.
                result = await persistManager.SelectByNameAsync(name, cancellationToken)
                    .ConfigureAwait(false);
            }
            return Policy.Bind(result);
        }

        /// <inheritdoc />
        public IReadOnlyList<Policy> Find(DataEngineDownloadOption downloadOption)
        {
            IList<PolicyAccessor> results;
            using (var conn = _connection.AcquireConnection())
            {
                // A synchronous path: the connection is opened with the blocking Open, unlike the
                // async lookups.
                conn.Open();

                var persistManager = new PolicyPersistManager(conn);
                // The enum value is cast to short because that is the type the persist manager's
                // query takes.
                results = persistManager.SelectPoliciesByEngineDownloadChoice((short)downloadOption);
            }
            return Policy.Bind(results);
        }

        /// <inheritdoc />
        public async Task<Guid?> FindAssignedIdAsync(AgentIdentity agentIdentity, CancellationToken cancellationToken)
        {
            Guid? id;
            using (var conn = _connection.AcquireConnection())
            {
                await conn.OpenAsync(cancellationToken).ConfigureAwait(false);

                var persistManager = new PolicyPersistManager(conn);
                // The agent is looked up by the digest of its identity, not by the identity object
                // itself.
                id = await persistManager.SelectAssignedPolicyIdByAgentIdAsync(
                    agentIdentity.GetDigest(),
                    cancellationToken)
                    .ConfigureAwait(false);
            }
            return id;
        }

        /// <inheritdoc />
        public async Task<Guid?> FindAssignedIdAsync(string agentDnsName, CancellationToken cancellationToken)
        {
            Guid? id;
            using (var conn = _connection.AcquireConnection())
            {
                await conn.OpenAsync(cancellationToken).ConfigureAwait(false);

                var persistManager = new PolicyPersistManager(conn);
                // Same lookup as the identity overload, but keyed by the agent's DNS name string
                // as given.
                id = await persistManager.SelectAssignedPolicyIdByDnsNameAsync(
                    agentDnsName,
                    cancellationToken)
                    .ConfigureAwait(false);
            }
            return id;
        }

        /// <inheritdoc />
        public IReadOnlyList<Policy> FindByDistributionServer(int serverId)
        {
            IList<PolicyAccessor> accessors;
            using (var connection = _connection.AcquireConnection())
            {
                connection.Open();

                var persistManager = new PolicyPersistManager(connection);
                // Returns the policies affected by the given distribution server id, through the
                // blocking query path.
                accessors = persistManager.SelectAffectedPoliciesByDistributionServerId(serverId);
            }
            return Policy.Bind(accessors);
        }

        /// <inheritdoc />
        public async Task<IReadOnlyList<Policy>> FindByDistributionServerAsync(
            IReadOnlyCollection<int> serverIds,
            CancellationToken cancellationToken)
        {
            // An empty or null server id set is rejected up front, as in the Guid overload of
            // FindAsync.
            Argument.NotNullOrEmpty(serverIds, nameof(serverIds));
            IList<PolicyAccessor> accessors;
            using (var conn = _connection.AcquireConnection())
            {
                await conn.OpenAsync(cancellationToken).ConfigureAwait(false);

                var persistManager = new PolicyPersistManager(conn);
                // Integer ids go in an IdCollection, while Guid ids elsewhere in this class use
                // UidCollection.
                accessors = await persistManager.SelectAffectedPoliciesByDistributionServerIdsAsync(
                    new IdCollection(serverIds),
                    cancellationToken)
                    .ConfigureAwait(false);
            }
            return Policy.Bind(accessors);
        }

        /// <inheritdoc />
        public async Task<IReadOnlyList<Policy>> FindByPatchGroupAsync(int patchGroupId, CancellationToken cancellationToken)
        {
            IList<PolicyAccessor> accessors;
            using (var connection = _connection.AcquireConnection())
            {
                await connection.OpenAsync(cancellationToken).ConfigureAwait(false);

                var persistManager = new PolicyPersistManager(connection);
                accessors = await persistManager.SelectAffectedPoliciesByPatchGroupAsync(
                    patchGroupId,
                    cancellationToken)
                    .ConfigureAwait(false);
            }
            return Policy.Bind(accessors);
        }

        /// <inheritdoc />
        public async Task<PolicyDataModel> FindModelAsync(CancellationToken cancellationToken)
        {
            PolicyAccessor[] policyAccessors;
            TaskAccessor[] taskAccessors;
            IReadOnlyCollection<PolicyPart> policyPartAccessors;
            AgentRebootOptionsPart[] rebootOptionsPartAccessors;
            TaskPolicyPartAccessor[] taskPolicyPartAccessors;
            using (var connection = _connection.AcquireConnection())
            {
                await connection.OpenAsync(cancellationToken).ConfigureAwait(false);

                var persistManager = new PolicyPersistManager(connection);

                // Policies, tasks, task-to-part links and part rows for all policies come back
                // from one call before parts are resolved.
                var selectAllResult = await persistManager.SelectAllPolicyInfoAsync(cancellationToken).ConfigureAwait(false);
                policyAccessors = selectAllResult.PolicyAccessors.ToArray();
                taskAccessors = selectAllResult.TaskAccessors.ToArray();
                taskPolicyPartAccessors = selectAllResult.TaskPolicyPartAccessors.ToArray();

                // Part details are resolved on the same open connection, after the other result
                // sets have been copied into arrays.
                policyPartAccessors = await GetPolicyPartDetailsAsync(connection, selectAllResult.PolicyPartAccessors.ToArray(), cancellationToken).ConfigureAwait(false);

                rebootOptionsPartAccessors = selectAllResult.RebootOptionsPartAccessors.Select(accessor => new AgentRebootOptionsPart(accessor)).ToArray();
            }
            return PolicyDataModel.Bind(policyAccessors, taskAccessors, policyPartAccessors, taskPolicyPartAccessors, rebootOptionsPartAccessors);
        }

        /// <summary>
        /// Keeps the accessors whose integer PolicyPartType equals the given enum value and returns
        /// their distinct PartIds. For example, rows (ApprovedPatches, A), (ApprovedPatches, A),
        /// (PatchDeployOptions, B) give [A] for ApprovedPatches. This way a part shared by several
        /// policies is fetched once.
        /// </summary>
        internal static IReadOnlyList<Guid> GetIdsForPolicyPartType(
            IReadOnlyCollection<PolicyPartAccessor> accessorList,
            PolicyPartType policyPartType)
        {
            return accessorList.Where(tpp => tpp.PolicyPartType == (int)policyPartType).Select(tpp => tpp.PartId).Distinct().ToArray();
        }

        /// <summary>
        /// Resolves part rows into full PolicyPart objects for eight part types, one type after
        /// another, awaiting each query before starting the next on the shared connection. The
        /// connection must already be open. Part types outside these eight produce nothing in the
        /// result.
        /// </summary>
        internal static async Task<IReadOnlyCollection<PolicyPart>> GetPolicyPartDetailsAsync(
            Connection connection,
            IReadOnlyCollection<PolicyPartAccessor> availablePolicyParts,
            CancellationToken cancellationToken)
        {
            // The capacity is only a starting size: several rows can share one part id, and one id
            // may yield any number of detail records.
            var policyPartList = new List<PolicyPart>(availablePolicyParts.Count);

            var approvedPatchPartIds = GetIdsForPolicyPartType(availablePolicyParts, PolicyPartType.ApprovedPatches);
            // The query is skipped when no part of this type is present, so no empty id collection
            // is sent to the database.
            if (approvedPatchPartIds.Count > 0)
            {
                var approvedPatchPartPersistManager = new ApprovedPatchPartPersistManager(connection);
                var approvedPatchAccessors = await approvedPatchPartPersistManager
                    .SelectByPartIdsAsync(
                        new UidCollection(approvedPatchPartIds),
                        cancellationToken)
                    .ConfigureAwait(false);

                // Approved patch rows are bound through ApprovedPatchPart.Bind, while the template
                // types below come back from their repositories already as parts.
                policyPartList.AddRange(ApprovedPatchPart.Bind(approvedPatchAccessors));
            }

            var approvedServicePackPartIds = GetIdsForPolicyPartType(availablePolicyParts, PolicyPartType.ApprovedServicePacks);
            if (approvedServicePackPartIds.Count > 0)
            {
                var approvedServicePackPartPersistManager = new ApprovedServicePackPartPersistManager(connection);
                var approvedServicePackAccessors = await approvedServicePackPartPersistManager
                    .SelectByPartIdsAsync(new UidCollection(approvedServicePackPartIds), cancellationToken)
                    .ConfigureAwait(false);

                policyPartList.AddRange(ApprovedServicePackPart.Bind(approvedServicePackAccessors));
            }

            var rebootOptionsPartIds = GetIdsForPolicyPartType(availablePolicyParts, PolicyPartType.PowerOptionsTemplate);
            if (rebootOptionsPartIds.Count > 0)
            {
                // The template repository is given the open connection, so its lookup runs on this
                // connection instead of acquiring its own.
                var powerStateTemplateRepository = new DbPowerStateTemplateRepository(connection);
                var rebootOptionsPartDetails = await powerStateTemplateRepository.FindAsync(rebootOptionsPartIds, cancellationToken).ConfigureAwait(false);
                policyPartList.AddRange(rebootOptionsPartDetails);
            }

            var assetAssessmentOptionsPartIds = GetIdsForPolicyPartType(availablePolicyParts, PolicyPartType.AssetAssessmentOptions);
            if (assetAssessmentOptionsPartIds.Count > 0)
            {
                var assetScanTemplateRepository = new DbAssetScanTemplateRepository(connection);
                var assetAssessmentOptionsPartDetails =
                    await assetScanTemplateRepository.FindAsync(assetAssessmentOptionsPartIds, cancellationToken).ConfigureAwait(false);
                policyPartList.AddRange(assetAssessmentOptionsPartDetails);
            }

            var patchAssessmentOptionsPartIds = GetIdsForPolicyPartType(availablePolicyParts, PolicyPartType.PatchAssessmentOptions);
            if (patchAssessmentOptionsPartIds.Count > 0)
            {
                var patchScanTemplateRepository = new DbPatchScanTemplateRepository(connection);
                var patchAssessmentOptionsPartDetails =
                    await patchScanTemplateRepository.FindAsync(patchAssessmentOptionsPartIds, cancellationToken).ConfigureAwait(false);
                policyPartList.AddRange(patchAssessmentOptionsPartDetails);
            }

            var patchDeployOptionsPartIds = GetIdsForPolicyPartType(availablePolicyParts, PolicyPartType.PatchDeployOptions);
            if (patchDeployOptionsPartIds.Count > 0)
            {
                var patchDeployTemplateRepository = new DbPatchDeployTemplateRepository(connection);
                var patchDeployOptionsPartDetails = await patchDeployTemplateRepository.FindAsync(patchDeployOptionsPartIds, cancellationToken).ConfigureAwait(false);
                policyPartList.AddRange(patchDeployOptionsPartDetails);
            }

            // Deployment configurations of the Nix type come from the Nix namespace repository,
            // constructed with the same connection.
            var patchDeploymentConfigurationPartIds = GetIdsForPolicyPartType(availablePolicyParts, PolicyPartType.NixPatchDeploymentConfiguration);
            if (patchDeploymentConfigurationPartIds.Count > 0)
            {
                var patchDeploymentConfigurationRepository = new Nix.DbPatchDeploymentConfigurationRepository(connection);
                var patchDeploymentConfigurationDetails = await patchDeploymentConfigurationRepository.FindAsync(patchDeploymentConfigurationPartIds, cancellationToken).ConfigureAwait(false);
                policyPartList.AddRange(patchDeploymentConfigurationDetails);
            }

            var patchScanConfigurationPartIds = GetIdsForPolicyPartType(availablePolicyParts, PolicyPartType.NixPatchAssessmentConfiguration);
            if (patchScanConfigurationPartIds.Count > 0)
            {
                var patchScanConfigurationRepository = new Nix.DbPatchScanConfigurationRepository(connection);
                var patchScanDetails = await patchScanConfigurationRepository.FindAsync(patchScanConfigurationPartIds, cancellationToken).ConfigureAwait(false);
                policyPartList.AddRange(patchScanDetails);
            }

            // Parts are grouped by type in the fixed order of the checks above, not in the order
            // of the incoming part rows.
            return policyPartList;
        }
    }
}
