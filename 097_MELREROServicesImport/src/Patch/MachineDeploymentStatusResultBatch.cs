/*
 * Configures the batch importer for machine deployment status requests. It supplies a size limit,
 * a fresh MachineDeploymentStatusBatch as the persistence model, and a
 * MachineDeploymentStatusAdapter that maps each request into that model.
 */
using MELRERO.Data.Protect.Deployments.StatusUpdates;
using MELRERO.Services.Import.BatchImporter;
using MELRERO.Services.Interfaces.Deployment.Tracker.V92;
using V92 = MELRERO.Services.Interfaces.Deployment.Tracker.V92;

namespace MELRERO.Services.Import.Patch
{
    internal sealed class MachineDeploymentStatusResultBatch : StatusResultBatchBase<MachineDeploymentStatusBatch, V92.MachineDeploymentStatusRequest>
    {
        /// <summary>
        /// Set once at construction and reported through MaxBatchSize. It is stored as given, with
        /// no range check.
        /// </summary>
        private readonly int _maxBatchSize;

        private MachineDeploymentStatusResultBatch(int batchSize) { this._maxBatchSize = batchSize; }

        public override int MaxBatchSize { get { return this._maxBatchSize; } }

        public override IStatusResultAdapter<V92.MachineDeploymentStatusRequest> CreateAdapter(MachineDeploymentStatusBatch model)
        {
            return new MachineDeploymentStatusAdapter(model);
        }

        public override MachineDeploymentStatusBatch InitializePersistenceModel()
        {
            return new MachineDeploymentStatusBatch();
        }

        /// <summary>
        /// The constructor is private, so CreateBatch is the only way to obtain an instance.
        /// </summary>
        internal static MachineDeploymentStatusResultBatch CreateBatch(int batchSize)
        {
            return new MachineDeploymentStatusResultBatch(batchSize);
        }
    }
}
