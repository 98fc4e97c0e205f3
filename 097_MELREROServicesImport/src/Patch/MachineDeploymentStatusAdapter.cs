/*
 * Maps each machine status entry of a tracker status request into updates on the batch model held
 * by the base adapter. For every entry, MapResult adds one machine-level update. When the entry
 * also carries a patch status, AddPatchStatusIfSpecified adds a second, patch-level update built
 * from the same deployment, machine, overall state, sequence and timestamp.
 */
using MELRERO.Core;
using MELRERO.Data.Protect.Deployments;
using MELRERO.Data.Protect.Deployments.StatusUpdates;
using MELRERO.Services.Import.BatchImporter;
using MELRERO.Services.Interfaces.Deployment.Tracker.V92;
using V92 = MELRERO.Services.Interfaces.Deployment.Tracker.V92;

namespace MELRERO.Services.Import.Patch
{
    internal sealed class MachineDeploymentStatusAdapter : StatusResultAdapter<MachineDeploymentStatusRequest, MachineDeploymentStatusBatch>
    {
        internal MachineDeploymentStatusAdapter(MachineDeploymentStatusBatch model) : base(model)
        { }

        internal override void MapResult(V92.MachineDeploymentStatusRequest statusRequest)
        {
            Argument.NotNull(statusRequest, "statusRequest");
            // A null or empty status array adds nothing, but a null request itself is rejected by
            // the check above.
            if (statusRequest.MachineDeploymentStatuses == null || statusRequest.MachineDeploymentStatuses.Length == 0) return;
            foreach (MachineDeploymentStatusDto statusDto in statusRequest.MachineDeploymentStatuses)
            {
                // Only the tracking AuditingProgress code is translated, to
                // DeploymentResult.Auditing. Every other status integer is cast unchanged, so it
                // is read directly as a DeploymentResult value.
                DeploymentResult deploymentResult = statusDto.Status == (int)TrackingDeploymentResults.AuditingProgress ? DeploymentResult.Auditing : (DeploymentResult)statusDto.Status;

                var statusUpdate = new MachineDeploymentStatusUpdate(statusDto.DeploymentId, statusDto.MachineId, deploymentResult, statusDto.Timestamp,
                    (DeploymentState)statusDto.OverallState, statusDto.Sequence)
                {
                    Message = statusDto.Message,
                    NativeCode = statusDto.NativeCode,
                };

                // The machine update goes in through Add, while the patch update below goes
                // through AddOrUpdate.
                this._persistModel.Add(statusUpdate);
                AddPatchStatusIfSpecified(statusDto);
            }
        }

        private void AddPatchStatusIfSpecified(MachineDeploymentStatusDto dto)
        {
            // Entries without a patch status produce only the machine-level update.
            if (!dto.PatchStatus.HasValue) return;
            // Applies the same AuditingProgress-to-Auditing translation as the machine status. The
            // nullable value is compared as an int before any other status is cast unchanged.
            DeploymentResult patchResult = (int)dto.PatchStatus.Value == (int)TrackingDeploymentResults.AuditingProgress ? DeploymentResult.Auditing : (DeploymentResult)dto.PatchStatus;
            var update = new PatchDeploymentStatusUpdate(dto.DeploymentId, dto.MachineId, (DeploymentState)dto.OverallState,
                dto.Sequence, patchResult, dto.Timestamp);

            this._persistModel.AddOrUpdate(update);
        }
    }
}
