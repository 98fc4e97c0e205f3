/*
 * Configures the batch importer for patch deployment status requests. It supplies a size limit, a
 * fresh PatchDeploymentStatusBatch as the persistence model, and a
 * PatchDeploymentStatusResultAdapter that maps each request into that model.
 */
using MELRERO.Data.Protect.Deployments.StatusUpdates;
using MELRERO.Services.Import.BatchImporter;
using MELRERO.Services.Interfaces.Deployment.Tracker.V92;
using V92 = MELRERO.Services.Interfaces.Deployment.Tracker.V92;

namespace MELRERO.Services.Import.Patch
{
    internal sealed class PatchDeploymentStatusResultBatch : StatusResultBatchBase<PatchDeploymentStatusBatch, V92.PatchDeploymentStatusRequest>
    {
        /// <summary>
        /// Set once at construction and reported through MaxBatchSize. It is stored as given, with
        /// no range check.
        /// </summary>
        private readonly int _maxBatchSize;

        private PatchDeploymentStatusResultBatch(int batchSize) { this._maxBatchSize = batchSize; }

        public override int MaxBatchSize { get { return this._maxBatchSize; } }

        public override IStatusResultAdapter<V92.PatchDeploymentStatusRequest> CreateAdapter(PatchDeploymentStatusBatch model)
        {
            return new PatchDeploymentStatusResultAdapter(model);
        }

        public override PatchDeploymentStatusBatch InitializePersistenceModel()
        {
            return new PatchDeploymentStatusBatch();
        }

        /// <summary>
        /// The constructor is private, so CreateBatch is the only way to obtain an instance.
        /// </summary>
        internal static PatchDeploymentStatusResultBatch CreateBatch(int batchSize)
        {
            return new PatchDeploymentStatusResultBatch(batchSize);
        }
    }
}
