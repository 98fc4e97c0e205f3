/*
 * Copies one RescanStatus into the RescanStatusBatch persistence model held by the base adapter.
 * It first adds a machine-level deployment status update, then one patch deployment status update
 * for each entry in PatchDeploymentStatuses. Status and state values are cast between the
 * result-entity and data enums, so their numeric values must correspond.
 */
using System;
using MELRERO.Core;
using MELRERO.Data.Protect.Deployments.StatusUpdates;
using DeploymentState = MELRERO.Data.Protect.Deployments.DeploymentState;
using DeploymentResult = MELRERO.Data.Protect.Deployments.DeploymentResult;
using MachineDeploymentStatusUpdate = MELRERO.Data.Protect.Deployments.StatusUpdates.MachineDeploymentStatusUpdate;
using PatchDeploymentStatusUpdate = MELRERO.Data.Protect.Deployments.StatusUpdates.PatchDeploymentStatusUpdate;
using RescanStatus = MELRERO.Engines.ResultEntities.Patch.RescanStatus;
using RescanStatusBatch = MELRERO.Data.Protect.Deployments.StatusUpdates.RescanStatusBatch;
using PatchDeploymentStatus = MELRERO.Engines.ResultEntities.Patch.PatchDeploymentStatus;

namespace MELRERO.Services.Import.Patch
{
    internal sealed class RescanStatusAdapter : StatusResultAdapter<RescanStatus, RescanStatusBatch>
    {
        internal RescanStatusAdapter(RescanStatusBatch model) : base(model)
        {
        }

        internal override void MapResult(RescanStatus rescanStatus)
        {
            Argument.NotNull(rescanStatus, "rescanStatus");

            // OverallState goes through int before the cast to DeploymentState, while Status is
            // cast straight to DeploymentResult.
            var machineStatus = new MachineDeploymentStatusUpdate(rescanStatus.DeploymentId,
                rescanStatus.MachineId, (DeploymentResult) rescanStatus.Status,
                rescanStatus.StatusTime, (DeploymentState) (int) rescanStatus.OverallState,
                rescanStatus.Sequence);

            // The machine update is added, while patch updates go through AddOrUpdate.
            _persistModel.Add(machineStatus);

            foreach (PatchDeploymentStatus patchStatus in rescanStatus.PatchDeploymentStatuses)
            {
                MapPatchDeploymentStatus(rescanStatus.DeploymentId, rescanStatus.MachineId, patchStatus);
            }
        }

        void MapPatchDeploymentStatus(Guid deploymentId, int machineId, PatchDeploymentStatus dto)
        {
            // Without a PatchId, the machine id is passed in the argument position that otherwise
            // carries the patch id.
            if (dto.PatchId.HasValue)
            {
                _persistModel.AddOrUpdate(new PatchDeploymentStatusUpdate(deploymentId,
                    dto.PatchId.Value, (DeploymentState) (int) dto.OverallState,
                    dto.Sequence, (DeploymentResult) dto.Status, dto.Timestamp));
            }
            else
            {
                _persistModel.AddOrUpdate(new PatchDeploymentStatusUpdate(deploymentId,
                    machineId, (DeploymentState) (int) dto.OverallState,
                    dto.Sequence, (DeploymentResult) dto.Status,
                    dto.Timestamp));
            }
        }
    }
}
