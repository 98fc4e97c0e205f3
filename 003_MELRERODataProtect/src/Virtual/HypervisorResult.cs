namespace MELRERO.Data.Protect.Virtual
{
    using System;
    using System.Collections.Concurrent;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading;
    using System.Threading.Tasks;
    using MELRERO.Core;
    using MELRERO.Core.Collections.Generic;
    using MELRERO.Data.DbAccessLayer;
    using MELRERO.Data.Protect.Virtual.DbAccess;

    /// <summary>
    /// Represents the results of a hypervisor effective patch scan.
    /// </summary>
    public sealed class HypervisorResult
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="HypervisorResult"/> class.
        /// </summary>
        /// <param name="uniqueId">
        /// The unique ID of the result.
        /// </param>
        public HypervisorResult(Guid uniqueId)
        {
            // Id -1 marks a result that has not been persisted yet; the real database ID is
            // assigned by SelectApplyId after a bulk merge.
            _accessor = new HypervisorResultAccessor { Id = -1 };
            _uniqueId = uniqueId;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="HypervisorResult"/> class.
        /// </summary>
        /// <param name="hypervisor">
        /// The <see cref="Hypervisor"/> that was scanned.
        /// </param>
        /// <param name="scanDate">
        /// The date when this scan was performed.
        /// </param>
        /// <param name="metadataDate">
        /// The date of metadata that was used in the scan.
        /// </param>
        public HypervisorResult(Hypervisor hypervisor, DateTime scanDate, DateTime metadataDate)
            : this(Guid.NewGuid())
        {
            // Hypervisor is assigned to the field directly rather than through the property, so
            // HypervisorId in the accessor stays unset until the property setter or a merge
            // assigns it.
            Argument.NotNull(hypervisor, nameof(hypervisor));

            _accessor.ScanDate = scanDate;
            _accessor.MetadataDate = metadataDate;
            // A new result starts out successful; callers record failures by overwriting
            // ResultStatus and ErrorMessage.
            _accessor.ResultStatus = (int)MELRERO.Engines.HypervisorPatch.Data.HypervisorOperationStatusCode.Complete;
            _hypervisor = hypervisor;
        }

        /// <summary>
        /// Used only by Bind for rows read from the database; the unique ID is left as Guid.Empty
        /// and the hypervisor is attached afterwards.
        /// </summary>
        private HypervisorResult(HypervisorResultAccessor accessor)
        {
            _accessor = accessor;
        }

        internal HypervisorResultAccessor Accessor => _accessor;

        /// <summary>
        /// Information about detected bulletins and their deployments.
        /// </summary>
        /// <value>
        /// Information about detected bulletins and their deployments.
        /// </value>
        public IDictionary<Bulletin, List<BulletinDeployment>> BulletinDeployments => _bulletinDeployments;

        /// <summary>
        /// Gets the read-only list of detected bulletins.
        /// </summary>
        /// <value>
        /// The read-only list of detected bulletins.
        /// </value>
        public IReadOnlyList<DetectedBulletin> DetectedBulletins => _detectedBulletins;

        /// <summary>
        /// Gets or sets the error message.
        /// </summary>
        /// <value>
        /// The error message.
        /// </value>
        public string ErrorMessage
        {
            get { return _accessor.ErrorMessage; }
            set { _accessor.ErrorMessage = value; }
        }

        /// <summary>
        /// Gets or sets the complete hypervisor information.
        /// </summary>
        /// <value>
        /// Hypervisor information containing the complete information about the hypervisor and the collection of
        /// guest virtual machines virtual machines hosted on the hypervisor.
        /// </value>
        public Hypervisor Hypervisor
        {
            get { return _hypervisor; }
            set
            {
                Argument.NotNull(value, nameof(value));

                _hypervisor = value;
                // Keeps the accessor's foreign key in step with the model, because the merge and
                // Bind both match results on HypervisorId.
                _accessor.HypervisorId = _hypervisor.Id;
            }
        }

        /// <summary>
        /// Gets the database identifier of the <see cref="Protect.Virtual.Hypervisor"/>.
        /// </summary>
        /// <value>
        /// The database identifier of the <see cref="Protect.Virtual.Hypervisor"/>.
        /// </value>
        public int HypervisorId => _accessor.HypervisorId;

        /// <summary>
        /// Gets the database identifier of the hypervisor result.
        /// </summary>
        /// <value>
        /// The database identifier of the hypervisor result.
        /// </value>
        public int Id => _accessor.Id;

        /// <summary>
        /// Gets or sets the date when the revision history metadata was last updated.
        /// </summary>
        /// <value>
        /// The date when the revision history metadata was last updated.
        /// </value>
        public DateTime? MetadataDate
        {
            get { return _accessor.MetadataDate; }
            set { _accessor.MetadataDate = value; }
        }

        /// <summary>
        /// Gets or sets the outcome of the inspection.
        /// </summary>
        /// <value>
        /// One of the <see cref="HypervisorOperationStatus"/> values.
        /// </value>
        public int ResultStatus
        {
            get { return _accessor.ResultStatus; }
            set { _accessor.ResultStatus = value; }
        }

        /// <summary>
        /// Gets or sets the date when the hypervisor was scanned.
        /// </summary>
        /// <value>
        /// The date when the hypervisor was scanned.
        /// </value>
        public DateTime ScanDate
        {
            get { return _accessor.ScanDate; }
            set { _accessor.ScanDate = value; }
        }

        /// <summary>
        /// Gets the unique ID of the result.
        /// </summary>
        /// <value>
        /// The unique ID of the result.
        /// </value>
        public Guid UniqueId => _uniqueId;

        /// <summary>
        /// Adds a new bulletin deployment to the hypervisor result.
        /// </summary>
        /// <param name="bulletinDeployment">
        /// The bulletin deployment to add.
        /// </param>
        public void AddBulletinDeployment(BulletinDeployment bulletinDeployment)
        {
            Argument.NotNull(bulletinDeployment, nameof(bulletinDeployment));

            // GetOrAdd allocates a new list on every call even when the key exists; only the first
            // list stored for a bulletin is kept and appended to. The List itself is not thread
            // safe, so concurrent adds for the same bulletin are not guarded.
            _bulletinDeployments.GetOrAdd(bulletinDeployment.Bulletin, new List<BulletinDeployment>()).Add(bulletinDeployment);
        }

        /// <summary>
        /// Adds a new detected bulletin to the hypervisor result.
        /// </summary>
        /// <param name="detectedBulletin">
        /// The detected bulletin to add.
        /// </param>
        public void AddDetectedBulletin(DetectedBulletin detectedBulletin)
        {
            Argument.NotNull(detectedBulletin, nameof(detectedBulletin));

            _detectedBulletins.Add(detectedBulletin);
        }

        internal static HypervisorResult[] Bind(
            IList<HypervisorResultAccessor> hypervisorResultAccessors,
            IList<Hypervisor> hypervisors,
            IList<DetectedBulletin> detectedBulletins,
            IList<BulletinDeployment> bulletinDeployments)
        {
            // Duplicate hypervisor rows are collapsed to the first one per ID, so ToDictionary
            // cannot throw on a repeated key.
            var hypervisorsById = hypervisors.GroupBy(h => h.Id).Select(g => g.First()).ToDictionary(dict => dict.Id);
            var results = hypervisorResultAccessors.Select(accessor => new HypervisorResult(accessor))
                .ToArray();
            var bulletinDeploymentsByHypervisor = bulletinDeployments.GroupBy(bd => bd.HypervisorId).ToDictionary(b => b.Key, b => b.ToArray());

            foreach (var hypervisorResult in results)
            {
                // Throws KeyNotFoundException if a result references a hypervisor that is not in
                // the supplied list.
                hypervisorResult._hypervisor = hypervisorsById[hypervisorResult.HypervisorId];
                // This linear scan per result costs results × detected bulletins; a detected
                // bulletin with no matching result is dropped.
                hypervisorResult._detectedBulletins =
                    detectedBulletins.Where(detected => detected.HypervisorResultId == hypervisorResult.Id).ToList();

                // Deployments are keyed by hypervisor, not by result, so every result for the same
                // hypervisor receives the same deployment lists.
                if (bulletinDeploymentsByHypervisor.TryGetValue(hypervisorResult.HypervisorId, out var deploymentRows))
                {
                    var deploymentsByBulletin = deploymentRows.GroupBy(d => d.Bulletin);
                    foreach (var deploymentRow in deploymentsByBulletin)
                    {
                        var deployments = deploymentRow.Select(deployment => deployment).ToList();
                        // The deployments are grouped first, so each bulletin key is added exactly
                        // once per result.
                        hypervisorResult._bulletinDeployments.GetOrAdd(deploymentRow.Key, deployments);
                    }
                }
            }

            return results;
        }

        internal static async Task<HypervisorResult[]> BulkMergeAsync(Connection connection,
                                                                      ICollection<HypervisorResult> hypervisorResults,
                                                                      CancellationToken cancellationToken)
        {
            var validHypervisorResults =
                await FilterAndPrepareReferencedHypervisorResultsAsync(connection, hypervisorResults, cancellationToken).ConfigureAwait(false);
            // Returning early skips the merge when every result referenced a hypervisor that no
            // longer exists.
            if (validHypervisorResults.Length == 0)
            {
                return Array.Empty<HypervisorResult>();
            }

            var hypervisorResultManager = new HypervisorResultPersistManager(connection);
            var insertedRows = await hypervisorResultManager.BulkMergeAndSelectAsync(validHypervisorResults.Select(a => a.Accessor), cancellationToken).ConfigureAwait(false);

            // Results are matched back to the inserted rows by HypervisorId, which assumes one
            // result per hypervisor in a batch; two results for one hypervisor would each pair
            // with every row that shares its ID.
            return validHypervisorResults.Join(
                                          insertedRows,
                                          candidate => candidate.HypervisorId,
                                          inserted => inserted.HypervisorId,
                                          SelectApplyId
                                      ).ToArray();
        }

        private static async Task<HypervisorResult[]> FilterAndPrepareReferencedHypervisorResultsAsync(
            Connection connection,
            IEnumerable<HypervisorResult> hypervisorResults,
            CancellationToken cancellationToken)
        {
            // Filter out invalid references caused by missing inventory entities, such as deleted hypervisors
            var existingHypervisors = await SelectExistingHypervisorModelsAsync(connection, cancellationToken).ConfigureAwait(false);
            // The inner join drops any result whose hypervisor is not found among the stored
            // hypervisors, matched through Hypervisor equality. The stored instance replaces the
            // caller's instance so that its database ID is used.
            return hypervisorResults
                .Join(
                    existingHypervisors,
                    result => result.Hypervisor,
                    existing => existing,
                    SelectApplyHypervisor
                ).ToArray();
        }

        private static HypervisorResult SelectApplyHypervisor(HypervisorResult result, Hypervisor existing)
        {
            // The property setter also copies the stored hypervisor's ID into the accessor.
            result.Hypervisor = existing;
            return result;
        }

        private static HypervisorResult SelectApplyId(HypervisorResult candidate, HypervisorResultAccessor inserted)
        {
            candidate.Accessor.Id = inserted.Id;
            return candidate;
        }

        private static async Task<Hypervisor[]> SelectExistingHypervisorModelsAsync(Connection connection,
                                                                                    CancellationToken cancellationToken)
        {
            var vcManager = new VCenterServerPersistManager(connection);
            // Both servers and hypervisors are loaded so that Hypervisor.Bind can link each
            // hypervisor to its managing vCenter.
            var selectVirtualInfrastructureTask = vcManager.SelectVirtualInfrastructureAsync(cancellationToken).ConfigureAwait(false);

            var (vcServerAccessors, hypervisorAccessors) = await selectVirtualInfrastructureTask;
            var vCenterServers = VCenterServer.Bind(vcServerAccessors);
            return Hypervisor.Bind(hypervisorAccessors, vCenterServers);
        }

        private readonly HypervisorResultAccessor _accessor;

        private Hypervisor _hypervisor;

        private readonly ConcurrentDictionary<Bulletin, List<BulletinDeployment>> _bulletinDeployments =
            new ConcurrentDictionary<Bulletin, List<BulletinDeployment>>();

        private List<DetectedBulletin> _detectedBulletins = new List<DetectedBulletin>();
        private readonly Guid _uniqueId;
    }
}
