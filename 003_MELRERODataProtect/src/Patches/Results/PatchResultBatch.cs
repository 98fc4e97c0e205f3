/*
 * Collects patch scan results for a batch of scan machines in memory and interns shared entities
 * (deployments, patches, products, service packs, product levels, patch product levels, traces),
 * so equal objects collapse to the first stored instance. Callers must register entities in
 * dependency order: product levels before patch product levels, those before detected patches, and
 * deployments before status or individual deploy results; each Add method throws
 * InvalidOperationException when a prerequisite is missing. FilterResults drops the data of
 * unwanted scan machines and then prunes dependent entities that nothing left refers to.
 * SaveResultsAsync writes the collections so that an entity's parts, such as a product level's
 * product and service pack, go before the entity itself.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data.Common;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using MELRERO.Core;
using MELRERO.Core.Collections.Generic;
using MELRERO.Data.DbAccessLayer;
using MELRERO.Data.Protect.Deployments;
using MELRERO.Data.Protect.Deployments.Results;
using MELRERO.Data.Protect.Machines;
using MELRERO.Data.Protect.Properties;
using MELRERO.Data.Protect.Results;
using MELRERO.Data.Protect.Scans.DbAccess;
using MELRERO.Data.Protect.ServicePacks;

namespace MELRERO.Data.Protect.Patches.Results
{
    public sealed class PatchResultBatch : ScanResultBatch
    {
        /// <summary>
        /// Self-keyed map used as an interning set: GetOrAdd returns the first stored equal
        /// deployment, so later equal candidates share that instance.
        /// </summary>
        private readonly ConcurrentDictionary<PatchDeployment, PatchDeployment> _deployments;
        /// <summary>
        /// Detected patches per scan machine, created lazily by GetOrAddDetectedPatch; its keys
        /// decide which machines get statistics updated in SaveLeafEntityResultsAsync.
        /// </summary>
        private readonly ConcurrentDictionary<ScanMachine, DetectedPatchSet> _detectedPatches;
        /// <summary>
        /// Status results for a deployment and scan machine accumulate on whichever equal
        /// MachineDeploymentResult was stored first.
        /// </summary>
        private readonly ConcurrentDictionary<MachineDeploymentResult, MachineDeploymentResult> _machineDeploymentResults;
        /// <summary>
        /// For each deployment, the scan machines it targets and their individual deploy results;
        /// the inner Dictionary and List are plain collections, unlike the outer concurrent map.
        /// </summary>
        private readonly ConcurrentDictionary<PatchDeployment, Dictionary<ScanMachine, List<IndividualPatchDeployResult>>> _patchDeployments;
        /// <summary>
        /// These self-keyed maps intern entities the same way as _deployments, and their Values are
        /// what SaveResultsAsync writes.
        /// </summary>
        private readonly ConcurrentDictionary<Patch, Patch> _patches;
        private readonly ConcurrentDictionary<PatchProductLevel, PatchProductLevel> _patchProductLevels;
        private readonly ConcurrentDictionary<ProductLevel, ProductLevel> _productLevels;
        private readonly ConcurrentDictionary<Product, Product> _products;
        private readonly ConcurrentDictionary<ServicePack, ServicePack> _servicePacks;
        private readonly ConcurrentDictionary<PatchTrace, PatchTrace> _traces;

        /// <summary>
        /// The base batch receives a PatchScanMachineResultSet, and all maps start empty.
        /// </summary>
        public PatchResultBatch()
            : base(new PatchScanMachineResultSet())
        {
            _detectedPatches = new ConcurrentDictionary<ScanMachine, DetectedPatchSet>();
            _patchDeployments = new ConcurrentDictionary<PatchDeployment, Dictionary<ScanMachine, List<IndividualPatchDeployResult>>>();
            _machineDeploymentResults = new ConcurrentDictionary<MachineDeploymentResult, MachineDeploymentResult>();
            _deployments = new ConcurrentDictionary<PatchDeployment, PatchDeployment>();
            _traces = new ConcurrentDictionary<PatchTrace, PatchTrace>();
            _patchProductLevels = new ConcurrentDictionary<PatchProductLevel, PatchProductLevel>();
            _patches = new ConcurrentDictionary<Patch, Patch>();
            _productLevels = new ConcurrentDictionary<ProductLevel, ProductLevel>();
            _products = new ConcurrentDictionary<Product, Product>();
            _servicePacks = new ConcurrentDictionary<ServicePack, ServicePack>();
        }

        public void AddDeployment(PatchDeployment candidateDeployment, ScanMachine scanMachine, Guid resultDocumentId, Guid parentResultId)
        {
            Argument.NotNull(candidateDeployment, nameof(candidateDeployment));
            Argument.NotNull(scanMachine, nameof(scanMachine));

            // Reuses the result already recorded for this machine and document, else creates a
            // patch ImportAudit; either way it is then recorded through the base batch, which
            // registers the scan machine that later Add methods check for.
            var result = GetResult(scanMachine, resultDocumentId) ?? new ImportAudit(resultDocumentId, MELRERO.Data.Services.ImportExport.ResultDocumentType.Patch);
            AddAssociatedResult(result, scanMachine.Scan, scanMachine.Machine, scanMachine.DateTime, scanMachine.IsAgent, parentResultId);

            // Interning first means AssociateDeployment and _patchDeployments both hold the same
            // instance that later lookups with equal candidates will find.
            var deployment = _deployments.GetOrAdd(candidateDeployment, candidateDeployment);
            result.AssociateDeployment(deployment);

            // The update delegate returns the existing map, so a second call for an equal
            // deployment keeps the machines already recorded; the new empty Dictionary is only
            // stored the first time.
            var scanMachineDeploy = _patchDeployments.AddOrUpdate(deployment,
                                                                  new Dictionary<ScanMachine, List<IndividualPatchDeployResult>>(),
                                                                  (uid, existing) => { return existing; });
            List<IndividualPatchDeployResult> individualDeployments;
            // The machine is recorded with an empty list even if no patch is ever deployed to it,
            // which is enough for FindUnreferencedDuplicates to treat it as referenced.
            if (!scanMachineDeploy.TryGetValue(scanMachine, out individualDeployments))
            {
                scanMachineDeploy.Add(scanMachine, new List<IndividualPatchDeployResult>());
            }
        }

        public void AddMachineDeploymentStatusResult(MachineDeploymentStatusResult machineDeploymentStatusResult)
        {
            Argument.NotNull(machineDeploymentStatusResult, nameof(machineDeploymentStatusResult));

            // Requires the scan machine to be in the batch and the deployment to have been added
            // through AddDeployment.
            if (!ContainsScanMachine(machineDeploymentStatusResult.ScanMachine))
            {
                throw new InvalidOperationException(string.Format(CultureInfo.CurrentCulture, Resources.ScanMachineNotInResultBatch_1, machineDeploymentStatusResult.ScanMachine.Name));
            }

            if (!_deployments.TryGetValue(machineDeploymentStatusResult.PatchDeployment, out var existingDeployment))
            {
                throw new InvalidOperationException(string.Format(CultureInfo.InvariantCulture, Resources.DeploymentNotInResultBatch_1, machineDeploymentStatusResult.PatchDeployment.Uid));
            }

            // Built from the interned deployment, not the one on the status result, so equal pairs
            // map to one stored entry.
            var machineDeploymentResult = new MachineDeploymentResult(existingDeployment, machineDeploymentStatusResult.ScanMachine);
            var addedDeploymentResult = _machineDeploymentResults.GetOrAdd(machineDeploymentResult, machineDeploymentResult);
            addedDeploymentResult.Add(machineDeploymentStatusResult);
        }

        public IndividualPatchDeployResult AddPatchDeployment(PatchDeployment candidateDeployment, DetectedPatchResult patch)
        {
            Argument.NotNull(candidateDeployment, nameof(candidateDeployment));
            Argument.NotNull(patch, nameof(patch));

            // Four checks run in order: machine in batch, deployment added, detected set exists
            // for the machine, and the patch is in that set; so GetOrAddDetectedPatch must already
            // have been called with an equal patch.
            if (!ContainsScanMachine(patch.ScanMachine))
            {
                throw new InvalidOperationException(string.Format(CultureInfo.CurrentCulture, Resources.ScanMachineNotInResultBatch_1, patch.ScanMachine.Name));
            }

            if (!_deployments.TryGetValue(candidateDeployment, out var deployment))
            {
                throw new InvalidOperationException(string.Format(CultureInfo.InvariantCulture, Resources.DeploymentNotInResultBatch_1, candidateDeployment.Uid));
            }

            if (!_detectedPatches.TryGetValue(patch.ScanMachine, out var detectedPatchSet))
            {
                throw new InvalidOperationException(string.Format(CultureInfo.CurrentCulture, Resources.DetectedPatchesNotInResultBatch_1, patch.ScanMachine.Name));
            }

            if (!detectedPatchSet.Contains(patch))
            {
                throw new InvalidOperationException(string.Format(CultureInfo.CurrentCulture, Resources.DetectedPatcheNotInResultBatch_2, patch.DetectedPatch.Id, patch.ScanMachine.Name));
            }

            var individualDeployment = new IndividualPatchDeployResult(deployment, patch);
            // AddDeployment places each deployment it interns into _patchDeployments, which this
            // indexer lookup relies on.
            var scanMachineDeploy = _patchDeployments[deployment];
            List<IndividualPatchDeployResult> deploymentsByPatch;
            // The list normally exists from AddDeployment; it is created here when the machine is
            // not yet in this deployment's map.
            if (!scanMachineDeploy.TryGetValue(patch.ScanMachine, out deploymentsByPatch))
            {
                deploymentsByPatch = new List<IndividualPatchDeployResult>();
                scanMachineDeploy[patch.ScanMachine] = deploymentsByPatch;
            }

            deploymentsByPatch.Add(individualDeployment);

            // The returned object is the one held in the list, so FilterDeployments and
            // SaveResultsAsync later read this instance's state.
            return individualDeployment;
        }

        public DetectedPatchResult GetOrAddDetectedPatch(DetectedPatchResult detectedPatch)
        {
            Argument.NotNull(detectedPatch, nameof(detectedPatch));

            if (!ContainsScanMachine(detectedPatch.ScanMachine))
            {
                throw new InvalidOperationException(string.Format(CultureInfo.CurrentCulture, Resources.ScanMachineNotInResultBatch_1, detectedPatch.ScanMachine.Name));
            }

            // The patch's level must have come from GetOrAddPatchProductLevel; besides the key
            // lookup, the stored instance is compared with != to the one the patch carries, and a
            // mismatch throws.
            if (!_patchProductLevels.TryGetValue(detectedPatch.PatchProductLevel, out var productLevel) || detectedPatch.PatchProductLevel != productLevel)
            {
                throw new InvalidOperationException(string.Format(CultureInfo.CurrentCulture, Resources.PatchProductLevelNotInResultBatch_1, detectedPatch.PatchProductLevel.Name));
            }

            // insure the detected patch is part of the batch
            var detectedPatchSet = _detectedPatches.GetOrAdd(detectedPatch.ScanMachine, (newScanMachine) => new DetectedPatchSet());
            // If an equal patch is already in the set, that earlier instance is returned instead
            // of the argument, so callers must use the return value.
            var searchedPatch = detectedPatchSet.GetOrAdd(detectedPatch);

            // use an instance that is part of the batch
            if (detectedPatch.Trace != null)
            {
                // The argument's trace is interned and set on the returned patch, so an earlier
                // stored patch receives the batch's instance of this trace.
                searchedPatch.Trace = _traces.GetOrAdd(detectedPatch.Trace, detectedPatch.Trace);
            }

            return searchedPatch;
        }

        public PatchProductLevel GetOrAddPatchProductLevel(Patch patch, ProductLevel productLevel, String name, Guid? patchUid)
        {
            Argument.NotNull(patch, nameof(patch));
            Argument.NotNull(productLevel, nameof(productLevel));
            Argument.NotNull(name, nameof(name));

            // insure the patch is part of the batch
            var entityPatch = _patches.GetOrAdd(patch, patch);
            if (!_productLevels.TryGetValue(productLevel, out var entityProductLevel) || productLevel != entityProductLevel)
            {
                throw new InvalidOperationException(string.Format(CultureInfo.CurrentCulture, Resources.MissingEntityId_2, "ProductLevel", productLevel.Id));
            }

            // The new level combines the interned patch with the checked product level; if an
            // equal level is already stored, that one is returned and this one is discarded.
            var patchProductLevel = new PatchProductLevel(entityPatch, productLevel, name, patchUid);
            return _patchProductLevels.GetOrAdd(patchProductLevel, patchProductLevel);
        }

        public ProductLevel GetOrAddProductLevel(String productName, String servicePackName, int? ordinal, bool isCustom, Guid? productUid, Guid? levelUid)
        {
            // No argument checks here; the product and service pack are interned first, so the
            // product level is built from the batch's shared instances.
            var newProduct = new Product(productName, productUid, isCustom);
            var existingProduct = _products.GetOrAdd(newProduct, newProduct);

            var newServicePack = new ServicePack(servicePackName);
            var existingServicePack = _servicePacks.GetOrAdd(newServicePack, newServicePack);

            var productLevel = new ProductLevel(existingProduct, existingServicePack, levelUid, ordinal);
            // Calling again with arguments whose new objects compare equal returns the
            // ProductLevel stored by the first call.
            return _productLevels.GetOrAdd(productLevel, productLevel);
        }

        public void SetOperatingSystem(ScanMachine scanMachine, MELRERO.Data.Services.Machines.OperatingSystem os)
        {
            Argument.NotNull(scanMachine, nameof(scanMachine));
            Argument.NotNull(os, nameof(os));

            if (!ContainsScanMachine(scanMachine))
            {
                throw new InvalidOperationException(string.Format(CultureInfo.CurrentCulture, Resources.ScanMachineNotInResultBatch_1, scanMachine.Name));
            }

            // Kept before the overwrite so it is offered to RemoveUnreferencedOperatingSystem only
            // once this machine points at the new system.
            var previousOperatingSystem = scanMachine.Machine.OperatingSystem;

            // The machine is given the instance returned by AddOperatingSystem, not the os
            // argument.
            var actualOperatingSystem = AddOperatingSystem(os);
            scanMachine.Machine.OperatingSystem = actualOperatingSystem;

            if (previousOperatingSystem != null)
            {
                RemoveUnreferencedOperatingSystem(previousOperatingSystem);
            }
        }

        protected override void FilterResults(IReadOnlyCollection<ScanMachine> unwantedScanMachines)
        {
            Argument.NotNull(unwantedScanMachines, nameof(unwantedScanMachines));

            // An empty collection returns immediately, leaving every map untouched.
            if (unwantedScanMachines.Count == 0)
            {
                return; // nothing to remove
            }

            // Deployments are filtered first; the levels deployed to unwanted machines seed the
            // patch product level candidates.
            var removalCandidatePatchProductLevels = FilterDeployments(unwantedScanMachines);
            var removalCandidateTraces = new HashSet<PatchTrace>();

            // remove detected patches
            foreach (var unwantedScanMachine in unwantedScanMachines)
            {
                // Keys are copied with ToArray before removal; the inner Equals test repeats the
                // Where condition.
                foreach (var machineDeploymentResult in _machineDeploymentResults.Keys.Where(m => m.ScanMachine.Equals(unwantedScanMachine)).ToArray())
                {
                    if (machineDeploymentResult.ScanMachine.Equals(unwantedScanMachine))
                    {
                        _machineDeploymentResults.TryRemove(machineDeploymentResult, out var removed);
                    }
                }

                // TryRemove leaves detectedPatchSet null when the machine had no detected patches,
                // so nothing is added to the candidates.
                _detectedPatches.TryRemove(unwantedScanMachine, out var detectedPatchSet);
                if (detectedPatchSet != null)
                {
                    // Only entities linked to unwanted machines become candidates; others are
                    // never examined.
                    removalCandidateTraces.UnionWith(detectedPatchSet.Where(patch => patch.Trace != null).Select(patch => patch.Trace));
                    removalCandidatePatchProductLevels.UnionWith(detectedPatchSet.Select(patch => patch.PatchProductLevel));
                }
            }

            // Traces and patch product levels are checked against the detected patches that
            // remain; patches are checked against the levels still in use. For example, if
            // machines A and B both detect level L and only A is filtered, B still lists L, so L,
            // its patch and its product level all stay.
            RemoveUnusedTraces(removalCandidateTraces);
            var patchProductLevelsInUse = RemoveUnusedPatchProductLevels(removalCandidatePatchProductLevels);
            RemoveUnusedPatches(removalCandidatePatchProductLevels, patchProductLevelsInUse);

            // RemoveUnusedPatchProductLevels has already shrunk removalCandidatePatchProductLevels
            // with ExceptWith to the levels actually removed, so only their product levels become
            // candidates here and in RemoveUnusedPatches.
            var productLevelsIntroduced = new HashSet<ProductLevel>(removalCandidatePatchProductLevels.Select(removalCandidate => removalCandidate.ProductLevel));
            // RemoveUnusedProductLevels likewise shrinks productLevelsIntroduced to the removed
            // levels, which then seed the service pack and product checks.
            var productLevelsInUse = RemoveUnusedProductLevels(productLevelsIntroduced, patchProductLevelsInUse);
            RemoveUnusedServicePacks(productLevelsIntroduced, productLevelsInUse);
            RemoveUnusedProducts(productLevelsIntroduced, productLevelsInUse);
        }

        protected override IReadOnlyCollection<ScanMachine> FindUnreferencedDuplicates(IReadOnlyCollection<ScanMachine> candidateDuplicates)
        {
            // Machines appearing in any deployment's map count as referenced; a machine known only
            // through detected patches is returned as unreferenced.
            var scanMachines = _patchDeployments.Values.SelectMany(smDeploy => smDeploy.Keys);
            return candidateDuplicates.Except(scanMachines).ToArray();
        }

        protected override Task SaveLeafEntityResultsAsync(Connection connection, CancellationToken cancellationToken)
        {
            // Only machines that still have a detected patch set get their statistics updated.
            return SavePatchStatisticsAsync(connection, _detectedPatches.Keys, cancellationToken);
        }

        protected override async Task SaveResultsAsync(Connection connection, CancellationToken cancellationToken)
        {
            // Traces, patches, service packs and products go first, then product levels, which are
            // built from products and service packs, then patch product levels, built from patches
            // and product levels.
            await PatchTrace.BulkMergeAsync(connection, _traces.Values, cancellationToken).ConfigureAwait(continueOnCapturedContext: false);
            await Patch.BulkMergeAsync(connection, _patches.Values, cancellationToken).ConfigureAwait(continueOnCapturedContext: false);
            await ServicePack.BulkMergeAsync(connection, _servicePacks.Values, cancellationToken).ConfigureAwait(continueOnCapturedContext: false);
            await Product.BulkMergeAsync(connection, _products.Values, cancellationToken).ConfigureAwait(continueOnCapturedContext: false);
            await ProductLevel.BulkMergeAsync(connection, _productLevels.Values, cancellationToken).ConfigureAwait(continueOnCapturedContext: false);
            await PatchProductLevel.BulkMergeAsync(connection, _patchProductLevels.Values, cancellationToken).ConfigureAwait(continueOnCapturedContext: false);

            var patchDeploymentRepository = new DbPatchDeploymentRepository(connection);
            // Keys of _patchDeployments rather than _deployments, so a deployment whose machines
            // were all filtered out is not saved.
            await patchDeploymentRepository.AddAsync(_patchDeployments.Keys, cancellationToken).ConfigureAwait(continueOnCapturedContext: false);

            // Detected patches are saved after the levels and traces they refer to, and before the
            // individual deploy results built from them.
            await SaveDetectedPatchesAsync(connection, _detectedPatches.Values.AsReadOnlyCollection(), cancellationToken).ConfigureAwait(continueOnCapturedContext: false);

            // Flattens deployment to machine to list into one sequence of individual deploy
            // results.
            var allDeployResults = _patchDeployments.Values
                                                                .SelectMany(scanMachineDeploy => scanMachineDeploy.Values)
                                                                .SelectMany(individualDeployment => individualDeployment);
            await IndividualPatchDeployResult.BulkInsertAsync(connection, allDeployResults, cancellationToken).ConfigureAwait(continueOnCapturedContext: false);
            await MachineDeploymentResult.PrepareAndBulkMergeAsync(connection, _machineDeploymentResults.Values, cancellationToken).ConfigureAwait(continueOnCapturedContext: false);
        }

        internal static Task SavePatchStatisticsAsync(Connection connection, IEnumerable<ScanMachine> scanMachines, CancellationToken cancellationToken)
        {
            // Several scan machines for the same machine yield one id, so each machine is updated
            // once; with no ids the database call is skipped.
            var ids = scanMachines.Select(sm => sm.Machine.Id).Distinct().ToArray();
            if (ids.Length == 0)
            {
                return Task.CompletedTask;
            }
            return MachineMeasures.UpdatePatchMeasuresAsync(connection, ids, cancellationToken);
        }

        private HashSet<PatchProductLevel> FilterDeployments(IEnumerable<ScanMachine> unwantedScanMachines)
        {
            var removalCandidatePatchProductLevels = new HashSet<PatchProductLevel>();

            var unwantedMachineSet = new HashSet<ScanMachine>(unwantedScanMachines);
            // Both the outer map and each inner key set are copied with ToArray because entries
            // are removed while looping.
            foreach (var patchDeployment in _patchDeployments.ToArray())
            {
                foreach (var scanMachine in patchDeployment.Value.Keys.ToArray())
                {
                    if (unwantedMachineSet.Contains(scanMachine))
                    {
                        // Results without a deployed service pack add no candidate.
                        foreach (var patchDeployedToUnwantedScanMachine in patchDeployment.Value[scanMachine].Where(d => d.DeployedServicePack != null))
                        {
                            removalCandidatePatchProductLevels.Add(patchDeployedToUnwantedScanMachine.DeployedServicePack);
                        }
                        patchDeployment.Value.Remove(scanMachine);
                    }
                }

                // A deployment left with no machines leaves _patchDeployments but remains in
                // _deployments.
                if (patchDeployment.Value.Count == 0)
                {
                    _patchDeployments.TryRemove(patchDeployment.Key, out var removed);
                }
            }
            return removalCandidatePatchProductLevels;
        }

        private void RemoveUnusedPatches(IEnumerable<PatchProductLevel> removalCandidatePatchProductLevels, IEnumerable<PatchProductLevel> patchProductLevelsInUse)
        {
            // Patches of the removed levels, minus any patch still referenced by a level in use,
            // are removed.
            var removalCandidatePatches = new HashSet<Patch>(removalCandidatePatchProductLevels.Select(removalCandidate => removalCandidate.Patch));
            var patchesInUse = patchProductLevelsInUse.Select(patchProductLevel => patchProductLevel.Patch);
            removalCandidatePatches.ExceptWith(patchesInUse);

            foreach (var unusedPatch in removalCandidatePatches)
            {
                _patches.TryRemove(unusedPatch, out var removed);
            }
        }

        private PatchProductLevel[] RemoveUnusedPatchProductLevels(ISet<PatchProductLevel> removalCandidatePatchProductLevels)
        {
            // In-use levels are those of all remaining detected patches; ExceptWith mutates the
            // caller's set, and FilterResults relies on that.
            var patchProductLevelsInUse = _detectedPatches.Values.SelectMany(detectedPatch => detectedPatch).Select(detectedPatch => detectedPatch.PatchProductLevel).ToArray();
            removalCandidatePatchProductLevels.ExceptWith(patchProductLevelsInUse);
            foreach (var unusedPatchProductLevel in removalCandidatePatchProductLevels)
            {
                _patchProductLevels.TryRemove(unusedPatchProductLevel, out var removed);
            }

            return patchProductLevelsInUse;
        }

        private ProductLevel[] RemoveUnusedProductLevels(ISet<ProductLevel> removalCandidateProductLevels, IEnumerable<PatchProductLevel> patchProductLevelsInUse)
        {
            // Product levels in use come from the in-use patch product levels, and the caller's
            // candidate set is reduced in place.
            var productLevelsInUse = patchProductLevelsInUse.Select(patchProductLevel => patchProductLevel.ProductLevel).ToArray();
            removalCandidateProductLevels.ExceptWith(productLevelsInUse);
            foreach (var unusedProductLevel in removalCandidateProductLevels)
            {
                _productLevels.TryRemove(unusedProductLevel, out var removed);
            }

            return productLevelsInUse;
        }

        private void RemoveUnusedProducts(IEnumerable<ProductLevel> removalCandidateProductLevels, IEnumerable<ProductLevel> productLevelsInUse)
        {
            // A product is removed only if no product level still in use refers to it.
            var removalCandidateProducts = new HashSet<Product>(removalCandidateProductLevels.Select(removalCandidate => removalCandidate.Product));
            var productsInUse = productLevelsInUse.Select(productLevel => productLevel.Product);
            removalCandidateProducts.ExceptWith(productsInUse);

            foreach (var removedProduct in removalCandidateProducts)
            {
                _products.TryRemove(removedProduct, out var removed);
            }
        }

        private void RemoveUnusedServicePacks(IEnumerable<ProductLevel> removalCandidateProductLevels, IEnumerable<ProductLevel> productLevelsInUse)
        {
            // A service pack is removed only if no product level still in use refers to it.
            var removalCandidateServicePacks = new HashSet<ServicePack>(removalCandidateProductLevels.Select(removalCandidate => removalCandidate.ServicePack));
            var servicePacksInUse = productLevelsInUse.Select(productLevel => productLevel.ServicePack);
            removalCandidateServicePacks.ExceptWith(servicePacksInUse);

            foreach (var unusedServicePack in removalCandidateServicePacks)
            {
                _servicePacks.TryRemove(unusedServicePack, out var removed);
            }
        }

        private void RemoveUnusedTraces(ISet<PatchTrace> removalCandidateTraces)
        {
            // A trace stays while any remaining detected patch carries it; the sequence is read
            // lazily by ExceptWith.
            var tracesInUse = _detectedPatches.Values.SelectMany(detectedPatch => detectedPatch).Select(detectedPatch => detectedPatch.Trace);
            removalCandidateTraces.ExceptWith(tracesInUse);
            foreach (var unusedDetection in removalCandidateTraces)
            {
                _traces.TryRemove(unusedDetection, out var removed);
            }
        }

        private static async Task SaveDetectedPatchesAsync(Connection connection, IReadOnlyCollection<DetectedPatchSet> detectedPatches, CancellationToken cancellationToken)
        {
            // Each detected patch is turned into a ScanItemsAccessor by PrepareForInsert, and all
            // sets are merged in one bulk call.
            var patches = new List<ScanItemsAccessor>();
            foreach (var detectedPatchSet in detectedPatches)
            {
                patches.AddRange(detectedPatchSet.Select(patch => patch.PrepareForInsert()));
            }

            // With no detected patches, no persist manager is created and no database call is
            // made.
            if (patches.Count == 0)
            {
                return; // nothing to save
            }

            var persist = new ScanItemsPersistManager(connection);
            await persist.BulkMergeAsync(patches, cancellationToken).ConfigureAwait(continueOnCapturedContext: false);
        }
    }
}
