using MELRERO.Data.DbAccessLayer;
using MELRERO.Data.Protect.Nix.DbAccess;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using MELRERO.Core;
using MELRERO.Data.Configuration;
using MELRERO.Data.Protect.Machines;
using MELRERO.Data.Services;

namespace MELRERO.Data.Protect.Nix
{
    /// <summary>
    ///     The <strong>DbDetectedPatchRepository</strong> delivers detected patch domain objects.
    /// </summary>
    public sealed class DbDetectedPatchRepository : IDetectedPatchRepository
    {
        private readonly ConnectionDispenser _conn;

        /// <summary>
        ///     Create with default <see cref="DatabaseConfiguration.ConnectionString"/>.
        /// </summary>
        public DbDetectedPatchRepository() : this(DatabaseConfiguration.ConnectionString)
        {
        }

        /// <summary>
        ///     Create a new instance given <paramref name="connectionString"/>.
        /// </summary>
        /// <param name="connectionString">
        ///     Connection string to use.  Must not be <c>null</c>.
        /// </param>
        public DbDetectedPatchRepository(string connectionString)
        {
            _conn = new ConnectionDispenser(connectionString);
        }

        /// <summary>
        ///     Create with existing connection.
        /// </summary>
        /// <param name="existingConnection">
        ///     Existing connection that may be in an unfinished <see cref="System.Transactions.Transaction"/>.
        /// </param>
        public DbDetectedPatchRepository(Connection existingConnection)
        {
            _conn = new ConnectionDispenser(existingConnection);
        }

        /// <inheritdoc />
        public async Task<IReadOnlyList<DetectedPatchDetail>> FindAsync(IReadOnlyCollection<MachineSummary> machineSummaries, CancellationToken cancellationToken)
        {
            Argument.NotNull(machineSummaries);
            // An empty input returns at once, before any connection is acquired.
            if (machineSummaries.Count == 0)
            {
                return Array.Empty<DetectedPatchDetail>();
            }
            // Select detected patches with a scan ID.
            // Patch deployment machines do not have a patch scanId to merge.
            IdPair<int, int>[] selectedScanIdMachineIds = machineSummaries
                .Distinct()
                .Where(summary => summary.PatchScanId.HasValue)
                .Select(summary => IdPair.Create(summary.PatchScanId!.Value, summary.ManagedMachineId))
                .ToArray();
            // When no summary carries a PatchScanId there is nothing to match, so the database is
            // never contacted.
            if (selectedScanIdMachineIds.Length == 0)
            {
                return Array.Empty<DetectedPatchDetail>();
            }
            // Connect and perform columnar queries
            Tuple<IList<MachineScanMappingAccessor>, IList<DetectedPatchAccessor>, IList<PatchTraceAccessor>> results;
            // Both result sets are loaded on one connection so that a connection in an open
            // transaction sees its own uncommitted rows in both queries.
            Tuple<IList<PatchDeploymentAccessor>, IList<PatchDeploymentDetectedPatchAccessor>, IList<PatchDeploymentDetectedPatchActionAccessor>> resultsDeployment;
            IReadOnlyList <PatchDeploymentDetectedPatchModel> patchDeploymentDetectedPatchModels;
            using (Connection conn = _conn.AcquireConnection())
            {
                await conn.OpenAsync(cancellationToken).ConfigureAwait(false);
                var persistManager = new PatchDetailPersistManager(conn);
                results = await persistManager.SelectMultipleMachineScanPatchItemsAsync(new IdIdCollection(selectedScanIdMachineIds), cancellationToken).ConfigureAwait(false);
                // Prepare second query of DetectedPatch IDs to load deployment actions
                long[] detectedPatchIds = results.Item2.Select(longId => longId.Id).Distinct().ToArray();
                resultsDeployment = await persistManager.SelectDeploymentDetailByDetectedPatchIdsAsync(
                    new LongIdCollection(detectedPatchIds),
                    cancellationToken).ConfigureAwait(false);
            }
            // Deployment models are bound first because DetectedPatchDetail.Bind takes them as
            // input and attaches them to the detected patches.
            patchDeploymentDetectedPatchModels = PatchDeploymentDetectedPatchModel.Bind(resultsDeployment.Item1, resultsDeployment.Item2, resultsDeployment.Item3);
            return DetectedPatchDetail.Bind(results.Item1, results.Item2, results.Item3, patchDeploymentDetectedPatchModels).ToArray();
        }
    }
}
