/*
 * Builds, for each stored deployment-detected-patch row, a model that ties the row to its parent
 * deployment and its recorded actions. Bind wraps the deployments and actions and indexes them by
 * id. It then walks the rows in input order to produce one model per row.
 */
namespace MELRERO.Data.Protect.Nix
{
    using System.Collections.Generic;
    using System.Linq;

    using MELRERO.Data.Protect.Nix.DbAccess;

    public sealed class PatchDeploymentDetectedPatchModel
    {
        private readonly IReadOnlyList<DeploymentDetectedPatchAction> _deploymentDetectedPatchActions;
        private readonly PatchDeployment _patchDeployment;
        private readonly PatchDeploymentDetectedPatch _patchDeploymentDetectedPatch;

        private PatchDeploymentDetectedPatchModel(
            PatchDeployment patchDeployment,
            PatchDeploymentDetectedPatch patchDeploymentDetectedPatch)
        {
            _patchDeployment = patchDeployment;
            _patchDeploymentDetectedPatch = patchDeploymentDetectedPatch;
        }

        private PatchDeploymentDetectedPatchModel(
            PatchDeployment deployment,
            PatchDeploymentDetectedPatch patchDeploymentDetectedPatch,
            IEnumerable<DeploymentDetectedPatchAction> deploymentDetectedPatchActions)
            : this(deployment, patchDeploymentDetectedPatch)
        {
            // ToArray takes a snapshot of the actions, so later changes to the source sequence do
            // not reach the model.
            _deploymentDetectedPatchActions = deploymentDetectedPatchActions.ToArray();
        }

        public IReadOnlyList<DeploymentDetectedPatchAction> DeploymentDetectedPatchActions => _deploymentDetectedPatchActions;

        public PatchDeployment PatchDeployment => _patchDeployment;

        public PatchDeploymentDetectedPatch PatchDeploymentDetectedPatch => _patchDeploymentDetectedPatch;

        internal static IReadOnlyList<PatchDeploymentDetectedPatchModel> Bind(
            IList<PatchDeploymentAccessor> patchDeploymentAccessors,
            IList<PatchDeploymentDetectedPatchAccessor> patchDeploymentDetectedPatchAccessors,
            IList<PatchDeploymentDetectedPatchActionAccessor> patchDeploymentDetectedPatchActionAccessors)
        {
            // With no rows there is nothing to attach deployments or actions to, so an empty array
            // is returned without binding them.
            if (patchDeploymentDetectedPatchAccessors.Count == 0)
            {
                return new PatchDeploymentDetectedPatchModel[0];
            }

            // ToDictionary throws on duplicate deployment Ids.
            var patchDeploymentsById =
                PatchDeployment.Bind(patchDeploymentAccessors).ToDictionary(item => item.Id);
            var actionsByPatchDeploymentDetectedPatchId =
                DeploymentDetectedPatchAction.Bind(patchDeploymentDetectedPatchActionAccessors)
                               .ToLookup(id => id.PatchDeploymentDetectedPatchId);
            var models = new List<PatchDeploymentDetectedPatchModel>(patchDeploymentDetectedPatchAccessors.Count);
            // The Contains check is what leaves DeploymentDetectedPatchActions null for rows
            // without actions, because indexing the lookup directly would give an empty sequence
            // instead. For example, rows 5 and 6 with actions only for 5 give one model holding
            // 5's actions and one with null. The deployment indexer throws KeyNotFoundException if
            // a row names a deployment that was not supplied.
            models.AddRange(
                from accessor in patchDeploymentDetectedPatchAccessors
                select actionsByPatchDeploymentDetectedPatchId.Contains(accessor.Id)
                           ? new PatchDeploymentDetectedPatchModel(
                                 patchDeploymentsById[accessor.PatchDeploymentId],
                                 PatchDeploymentDetectedPatch.Bind(accessor),
                                 actionsByPatchDeploymentDetectedPatchId[accessor.Id])
                           : new PatchDeploymentDetectedPatchModel(
                                 patchDeploymentsById[accessor.PatchDeploymentId],
                                 PatchDeploymentDetectedPatch.Bind(accessor)));

            return models.ToArray();
        }
    }
}
