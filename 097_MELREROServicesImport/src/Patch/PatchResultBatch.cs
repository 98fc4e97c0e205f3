/*
 * Defines how patch results are batched for import by supplying the batch size limit, the empty
 * persistence model and the PatchResultAdapter that fills it. SelectAdditionalResultIdsToRemove
 * gathers the result ids from every filter's OperationToResultMap, grouped by map key. It then
 * asks the patch deployment repository which of those keys it knows and returns the result ids of
 * only those keys. Instances come only from CreateBatch, because the constructor is private.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MELRERO.Core;
using MELRERO.Core.Diagnostics;
using MELRERO.Data;
using MELRERO.Data.Protect.Deployments;
using MELRERO.Data.Protect.Patches.Results;
using MELRERO.Services.Import.BatchImporter;

namespace MELRERO.Services.Import.Patch
{
    using Engines = MELRERO.Engines;

    internal sealed class PatchResultBatch : ResultBatchBase<Data.Protect.Patches.Results.PatchResultBatch,
        Engines.ResultEntities.Patch.PatchResultDto>
    {
        readonly int _maxBatchSize;

        PatchResultBatch(int batchSize)
        {
            _maxBatchSize = batchSize;
        }

        public override int MaxBatchSize
        {
            get { return _maxBatchSize; }
        }

        public override IResultAdapter<Engines.ResultEntities.Patch.PatchResultDto> CreateAdapter(
            Data.Protect.Patches.Results.PatchResultBatch model)
        {
            return new PatchResultAdapter(model);
        }

        public override Data.Protect.Patches.Results.PatchResultBatch InitializePersistenceModel()
        {
            return new Data.Protect.Patches.Results.PatchResultBatch();
        }

        protected override IEnumerable<Guid> SelectAdditionalResultIdsToRemove(
            IDictionary<ResultFile, ResultImportExportFilter> resultImportExportFilters)
        {
            Argument.NotNull(resultImportExportFilters, "resultImportExportFilters");

            // a deployment can be associated with more than one patch deployment (they all point to the same operation though.)

            var deploymentOperationPairs = new Dictionary<Guid, HashSet<Guid>>();
            // Entries from all filters are merged by key, so filters A {k1: r1} and B {k1: r2}
            // give k1 → {r1, r2}; a repeated value is stored once.
            foreach (var kvp in resultImportExportFilters.Values.SelectMany(filter => filter.OperationToResultMap))
            {
                HashSet<Guid> deploymentOperationPair;
                if (!deploymentOperationPairs.TryGetValue(kvp.Key, out deploymentOperationPair))
                {
                    deploymentOperationPair = new HashSet<Guid>();
                    deploymentOperationPairs.Add(kvp.Key, deploymentOperationPair);
                }

                deploymentOperationPair.Add(kvp.Value);
            }

            // guard against 0 size list being passed in to the repository method (ArgumentException gets thrown).
            if (deploymentOperationPairs.Count == 0)
                return Enumerable.Empty<Guid>();

            // A set, so a result id reached through two keys is returned once.
            var results = new HashSet<Guid>();
            var repository = RepositoryFactory.Current.CreateInstance<IPatchDeploymentRepository>();

            // A single repository call covers every collected key.
            var patchDeployments = repository.Find(deploymentOperationPairs.Keys);

            foreach (var patchDeployment in patchDeployments)
            {
                HashSet<Guid> deploymentOperationPair;
                // Only keys matched by a returned patch deployment contribute: with keys k1 and k2
                // and only k1 found, the result is k1's ids alone.
                if (deploymentOperationPairs.TryGetValue(patchDeployment.Uid, out deploymentOperationPair))
                {
                    results.UnionWith(deploymentOperationPair);
                }
            }

            return results;
        }

        internal static PatchResultBatch CreateBatch(int batchSize)
        {
            return new PatchResultBatch(batchSize);
        }
    }
}
