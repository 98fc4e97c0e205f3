using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using MELRERO.Core;
using MELRERO.Data.DbAccessLayer;
using MELRERO.Data.Protect.Nix.DbAccess;
using MELRERO.Data.Protect.Patches.Results;
using MELRERO.Data.Protect.Properties;
using MELRERO.Data.Protect.Results;
using MELRERO.Data.Services.ImportExport;

namespace MELRERO.Data.Protect.Nix
{
    /// <summary>
    /// Contains a batch import results sets.
    /// </summary>
    public sealed class ResultBatch : ScanResultBatch
    {
        #region Fields

        /// <summary>
        /// Keyed by itself so that an equal candidate deployment added later resolves to the first
        /// instance stored, which every machine and result then share.
        /// </summary>
        private readonly ConcurrentDictionary<PatchDeployment, PatchDeployment> _deployments;
        /// <summary>
        /// One detected patch set per machine; the set collapses repeated patches so each is saved
        /// once per machine.
        /// </summary>
        private readonly ConcurrentDictionary<ScanMachine, DetectedScanItemSet> _detectedPatchSet;
        /// <summary>
        /// For each deployment, the machines it targets and the patches deployed to each; a machine
        /// with an empty list still counts as targeted.
        /// </summary>
        private readonly ConcurrentDictionary<PatchDeployment, Dictionary<ScanMachine, List<IndividualPatchDeployResult>>> _patchDeployments;

        #endregion

        #region Constructors

        /// <summary>
        /// Initialize a new instance of the <see cref="ResultBatch"/> class.
        /// </summary>
        public ResultBatch()
            : base(new PatchScanMachineResultSet())
		{
            _deployments = new ConcurrentDictionary<PatchDeployment, PatchDeployment>();
            _detectedPatchSet = new ConcurrentDictionary<ScanMachine, DetectedScanItemSet>();
            _patchDeployments = new ConcurrentDictionary<PatchDeployment, Dictionary<ScanMachine, List<IndividualPatchDeployResult>>>();          
		}

        #endregion

        #region Public methods

        /// <summary>
        /// Adds a deployment to the machine.
        /// </summary>
        /// <param name="candidateDeployment">The candidate deployment to add.</param>
        /// <param name="scanMachine">The machine on which the deployment is targeted.</param>
        /// <param name="resultDocumentId">The result document parent identifier.</param>
        /// <param name="parentResultId">The result parent identifier.</param>
        public void AddDeployment(PatchDeployment candidateDeployment, ScanMachine scanMachine, Guid resultDocumentId, Guid parentResultId)
        {
            Argument.NotNull(candidateDeployment, nameof(candidateDeployment));
            Argument.NotNull(scanMachine, nameof(scanMachine));
            
            // Reuses the result already recorded for this machine and document, otherwise starts a
            // new audit of Nix patch type.
            var result = GetResult(scanMachine, resultDocumentId) ?? new ImportAudit(resultDocumentId, ResultDocumentType.NixPatch);

            AddAssociatedResult(result, scanMachine.Scan, scanMachine.Machine, scanMachine.DateTime, scanMachine.IsAgent, parentResultId);

            // Returns the stored deployment when an equal one already exists, so later lookups and
            // the association below use that one instance.
            var existingDeployment = _deployments.GetOrAdd(candidateDeployment, candidateDeployment);

            result.AssociateDeployment(existingDeployment);

            // Creates the machine map on first sight of the deployment and keeps the existing map
            // otherwise; the update delegate must not replace it or earlier machines would be
            // lost.
            var deploymentsToMachine = _patchDeployments.AddOrUpdate(
                existingDeployment,
                new Dictionary<ScanMachine, List<IndividualPatchDeployResult>>(),
                (uid, existing) =>
                {
                    return existing;
                });

            // Registers the machine with an empty list, which marks it as referenced by a
            // deployment even before any patch result is added.
            if (!deploymentsToMachine.TryGetValue(
                scanMachine,
                out var _))
            {
                deploymentsToMachine.Add(scanMachine, new List<IndividualPatchDeployResult>());
            }
        }

        /// <summary>
        /// Adds a detected patch to the machine.
        /// </summary>
        /// <param name="nixPatchResult">The detected patch to add.</param>
        /// <returns>The detected patch result object added to the machine.</returns>
        public DetectedPatchResult AddDetectedPatch(DetectedPatchResult nixPatchResult)
        {
            Argument.NotNull(nixPatchResult, nameof(nixPatchResult));

            // The machine must have been added to the batch first, or its patches would have no
            // scan result to attach to.
            if (!ContainsScanMachine(nixPatchResult.ScanMachine))
            {
                throw new InvalidOperationException(
                    string.Format(CultureInfo.CurrentCulture, Resources.ScanMachineNotInResultBatch_1, nixPatchResult.ScanMachine.Name));
            }

            // The set is created lazily the first time a patch is seen for the machine.
            var detectedPatchSet = _detectedPatchSet.GetOrAdd(nixPatchResult.ScanMachine, (_) =>
             {
                 return new DetectedScanItemSet();
             });

            // Returns the instance already in the set when an equal patch exists, so callers
            // should use the returned object rather than the one passed in.
            return detectedPatchSet.GetOrAdd(nixPatchResult);
        }

        /// <summary>
        /// Adds the result of a patch being deployed to the machine.
        /// </summary>
        /// <param name="candidateDeployment">The candidate deployment being used to deploy the patch to the machine.</param>
        /// <param name="patch">The patch that was deployed to the machine.</param>
        /// <param name="startedOn">The UTC date the patch was started to be deployed to the machine.</param>
        /// <param name="endedOn">The UTC date the path finished to be deployed to the machine.</param>
        /// <returns>The results of the deployment added to the machine.</returns>
        public IndividualPatchDeployResult AddPatchDeployment(PatchDeployment candidateDeployment, DetectedPatchResult patch, DateTime startedOn, DateTime endedOn)
        {
            Argument.NotNull(candidateDeployment, nameof(candidateDeployment));
            Argument.NotNull(patch, nameof(patch));

            if (!ContainsScanMachine(patch.ScanMachine))
            {
                throw new InvalidOperationException(
                    string.Format(CultureInfo.CurrentCulture, Resources.ScanMachineNotInResultBatch_1, patch.ScanMachine.Name));
            }

            // The deployment must have been registered through AddDeployment first; the stored
            // instance is used so results point at the shared object.
            if (!_deployments.TryGetValue(candidateDeployment, out var existingDeployment))
            {
                throw new InvalidOperationException(
                    string.Format(CultureInfo.InvariantCulture, Resources.DeploymentNotInResultBatch_1, candidateDeployment.Uid));
            }

            if (!_detectedPatchSet.TryGetValue(patch.ScanMachine, out var detectedPatchSet))
            {
                throw new InvalidOperationException(
                    string.Format(CultureInfo.CurrentCulture, Resources.DetectedPatchesNotInResultBatch_1, patch.ScanMachine.Name));
            }

            // The patch must be the one held by the batch for this machine, since its identifier
            // is the one saved and referenced by the deployment result.
            if (detectedPatchSet.Contains(patch) == false)
            {
                throw new InvalidOperationException(
                    string.Format(
                        CultureInfo.CurrentCulture,
                        Resources.DetectedPatcheNotInResultBatch_2,
                        patch.DetectedPatch.PatchId,
                        patch.ScanMachine.Name));
            }

            var deploymentResult = new IndividualPatchDeployResult(existingDeployment, patch, startedOn, endedOn);

            // Covers a machine that was not registered with this deployment through AddDeployment;
            // the outer entry exists because the deployment was found above.
            if (!_patchDeployments[existingDeployment].TryGetValue(patch.ScanMachine, out var individualPatchDeployments))
            {
                individualPatchDeployments = new List<IndividualPatchDeployResult>();
                _patchDeployments[existingDeployment][patch.ScanMachine] = individualPatchDeployments;
            }

            individualPatchDeployments.Add(deploymentResult);
            
            return deploymentResult;
        }

        /// <summary>
        /// Sets the operating system identifier for a given machine.
        /// </summary>
        /// <param name="scanMachine">The scan machine to update.</param>
        /// <param name="osId">The new operating system identifier.</param>
        /// <exception cref="System.InvalidOperationException">
        /// When the specified machine is not in the current result batch (<see cref="ResultBatch.ScanMachines"/>).
        /// </exception>
        public void SetOperatingSystem(ScanMachine scanMachine, Guid osId)
        {
            Argument.NotNull(scanMachine, nameof(scanMachine));

            if (!ContainsScanMachine(scanMachine))
            {
                throw new InvalidOperationException(
                    string.Format(CultureInfo.CurrentCulture, Resources.ScanMachineNotInResultBatch_1, scanMachine.Name));
            }

            // Both the machine and the scan machine carry the identifier, so both are set to keep
            // them in agreement.
            scanMachine.Machine.NixOSId = osId;
            scanMachine.NixOSId = osId;
        }

        #endregion

        #region Protected methods

        /// <summary>
        /// Filter the unwantedScanMachines from the source.
        /// </summary>
        /// <param name="unwantedScanMachines">The unwanted scan machines collection.</param>
        protected override void FilterResults(IReadOnlyCollection<ScanMachine> unwantedScanMachines)
        {
            Argument.NotNull(unwantedScanMachines, nameof(unwantedScanMachines));

            // Nothing to remove, so the deployment maps are left untouched.
            if (unwantedScanMachines.Count == 0)
            {
                return;
            }

            // Deployments are filtered before the detected patches are removed, as the remarks of
            // FilterDeployments require.
            FilterDeployments(unwantedScanMachines);

            foreach (var scanMachine in unwantedScanMachines)
            {
                _detectedPatchSet.TryRemove(scanMachine, out _);
            }
        }

        /// <summary>
        /// Finds duplicates which are not referenced by any results.
        /// </summary>
        /// <param name="candidateDuplicates">The potential duplicates to check.</param>
        /// <returns>The duplicates which have no references elsewhere.</returns>
        protected override IReadOnlyCollection<ScanMachine> FindUnreferencedDuplicates(IReadOnlyCollection<ScanMachine> candidateDuplicates)
        {
            // Every machine that appears under any deployment, including those with no individual
            // patch results yet.
            var scanMachinesWithDeployResults = _patchDeployments.Values.SelectMany((smDeploy) =>
            {
                return smDeploy.Keys;
            });

            // A duplicate that any deployment still refers to is kept, so that deployment results
            // never lose their machine.
            return candidateDuplicates.Except(scanMachinesWithDeployResults).ToArray();
        }

        protected override Task SaveLeafEntityResultsAsync(Connection connection, CancellationToken cancellationToken)
        {
            return PatchResultBatch.SavePatchStatisticsAsync(connection, ScanMachines, cancellationToken);
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Filters the <see cref="T:ST.Data.Protect.Nix.PatchDeployment"/>s contained within this batch.
        /// </summary>
        /// <param name="unwantedScanMachines">The unwanted scan machines.</param>
        /// <remarks>
        /// This method must be called before filtering the result collections; otherwise, because the collection is being enumerated this code wont work.
        /// </remarks>
        private void FilterDeployments(IEnumerable<ScanMachine> unwantedScanMachines)
        {
            var hashUnwantedScanMachines = new HashSet<ScanMachine>(unwantedScanMachines);

            // Iterates a snapshot because entries are removed from the dictionary inside the loop.
            foreach (var patchDeployKeyValuePair in _patchDeployments.ToArray())
            {
                // Remove the patches deployed to machines that need to be filtered out.
                foreach (var scanMachine in patchDeployKeyValuePair.Value.Keys.ToArray())
                {
                    if (hashUnwantedScanMachines.Contains(scanMachine))
                    {
                        patchDeployKeyValuePair.Value.Remove(scanMachine);
                    }
                }

                // If the deployment no longer targets any machine.
                if (patchDeployKeyValuePair.Value.Count == 0)
                {
                    // Remove it from the collection.
                    _patchDeployments.TryRemove(patchDeployKeyValuePair.Key, out _);
                }
            }
        }

        private async Task SaveDetectedPatchAsync(Connection connection, CancellationToken cancellationToken)
        {
            // Flattens every machine's detected patches into insert rows, stamping each with its
            // scan machine identifier.
            var accessors = _detectedPatchSet.Values
                .SelectMany((i) => i)
                .Select(patch => patch.DetectedPatch.PrepareForInsert(patch.ScanMachine.Id))
                .ToArray();

            // Skips the database call when there is nothing to insert.
            if (accessors.Length == 0)
            {
                return;
            }

            var manager = new DetectedPatchPersistManager(connection);

            await manager.BulkInsertAsync(accessors, cancellationToken)
                .ConfigureAwait(continueOnCapturedContext: false);
        }

        private Task SavePatchDeploymentAsync(Connection connection, CancellationToken cancellationToken)
        {
            // Each deployment gets a distinct negative placeholder key starting at -2 (-2, -3,
            // ...), which cannot clash with a stored identifier.
            int patchDeploymentIdToUpdate = -1;

            var patchDeploymentAccessors = _patchDeployments.Keys
                .Select(i =>
                {
                    return i.PrepareForInsert(--patchDeploymentIdToUpdate);
                })
                .ToArray();

            var individualPatchDeployments = _patchDeployments.Values
                .SelectMany((scanMachineDeploy) =>
                {
                    return scanMachineDeploy.Values;
                })
                .SelectMany(individualDeployment => individualDeployment)
                .ToArray();

            // The same negative numbering, starting at -2, for the individual deployment rows,
            // kept apart from the deployment keys.
            long patchDeploymentDetectedPatchKeyToUpdate = -1;

            var individualPatchDeployAccessors = individualPatchDeployments
                .Select(item =>
                {
                    return item.PrepareForInsert(--patchDeploymentDetectedPatchKeyToUpdate);
                })
                .ToArray();

            var actions = new List<PatchDeploymentDetectedPatchActionAccessor>();

            // Results without actions are skipped; the actions take the result's Id as their
            // parent key.
            foreach (var result in individualPatchDeployments.Where(p => p.DeploymentDetectedPatchActions != null))
            {
                actions.AddRange(result.DeploymentDetectedPatchActions
                    .Select(item =>
                    {
                        return item.PrepareForInsert(result.Id);
                    }));
            }

            return PatchDeployment.BulkMergeAsync(connection, patchDeploymentAccessors, individualPatchDeployAccessors, actions, cancellationToken);
        }

        private async Task SavePatchTraceAsync(Connection connection, CancellationToken cancellationToken)
        {
            var patchTraceAccessors = new List<PatchTraceAccessor>();

            // Runs after the detected patches are saved, since each trace takes the detected patch
            // Id as its parent key.
            foreach (var detectedPatch in _detectedPatchSet.Values.SelectMany((scanItemSet) => scanItemSet).Select((detectedPatchResult) => detectedPatchResult.DetectedPatch))
            {
                patchTraceAccessors.AddRange(detectedPatch.PatchTraces.Select((item) =>
                {
                    return item.PrepareForInsert(detectedPatch.Id);
                }));
            }

            if (patchTraceAccessors.Count == 0)
            {
                return;
            }

            var manager = new PatchTracePersistManager(connection);

            await manager.BulkInsertAsync(patchTraceAccessors, cancellationToken)
                .ConfigureAwait(continueOnCapturedContext: false);
        }

        protected override async Task SaveResultsAsync(Connection connection, CancellationToken cancellationToken)
        {
            // Order matters: detected patches first, then their traces, then deployments, which
            // reference the detected patches.
            await SaveDetectedPatchAsync(connection, cancellationToken)
                .ConfigureAwait(continueOnCapturedContext: false);
            await SavePatchTraceAsync(connection, cancellationToken)
                .ConfigureAwait(continueOnCapturedContext: false);
            await SavePatchDeploymentAsync(connection, cancellationToken)
                .ConfigureAwait(continueOnCapturedContext: false);
        }

        #endregion
    }
}
