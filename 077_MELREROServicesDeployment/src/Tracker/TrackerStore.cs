/*
 * Turns tracking status objects into data-contract arrays and submits them in one batch through
 * StatusClient. Each overload checks its argument for null, maps every item with the matching
 * ToDataContract, and hands the array to SubmitBatchAsync. The mapping copies the fields and casts
 * enum-typed values to their numeric forms. ToArray enumerates the input once, before the submit
 * call starts.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using MELRERO.Core;
using MELRERO.Deployment.Tracking;
using MELRERO.Engines.Workflow.Deployment;
using MELRERO.Services.Interfaces.Deployment.Tracker;
using MELRERO.Services.Interfaces.Deployment.Tracker.V92;

namespace MELRERO.Services.Deployment.Tracker
{
    internal sealed class TrackerStore : ITrackingStore
    {
        public Task UpdateDeploymentStatusAsync(
          IEnumerable<PatchDeploymentStatus> patchStatuses,
          CancellationToken cancellationToken)
        {
            // A null collection throws before any mapping or submission is done.
            Argument.NotNull(patchStatuses, nameof(patchStatuses));
            return StatusClient.SubmitBatchAsync(ToDataContract(patchStatuses), cancellationToken);
        }

        public Task UpdateDeploymentStatusAsync(
          IEnumerable<MachineDeploymentStatus> machineStatuses,
          CancellationToken cancellationToken)
        {
            Argument.NotNull<IEnumerable<MachineDeploymentStatus>>(machineStatuses, nameof(machineStatuses));
            return StatusClient.SubmitBatchAsync(ToDataContract(machineStatuses), cancellationToken);
        }

        /// <summary>
        /// Machine statuses carry a Message and an optional PatchStatus, which patch statuses lack.
        /// </summary>
        private static MachineDeploymentStatusDto[] ToDataContract(
          IEnumerable<MachineDeploymentStatus> machineDeploymentStatus) =>
        machineDeploymentStatus.Select(dto => new MachineDeploymentStatusDto()
        {
            DeploymentId = dto.DeploymentId,
            MachineId = dto.MachineId,
            Message = dto.Message,
            NativeCode = dto.NativeCode,
            OverallState = (Byte)dto.OverallState,
            Sequence = dto.Sequence,
            PatchStatus = dto.PatchStatus.HasValue ? new Int32?((Int32)dto.PatchStatus.GetValueOrDefault()) : new Int32?(),
            Status = (Int32)dto.Status,
            Timestamp = dto.Timestamp
        }).ToArray();

        /// <summary>
        /// Patch statuses add a PatchId but have no Message or PatchStatus field.
        /// </summary>
        private static PatchDeploymentStatusDto[] ToDataContract(
          IEnumerable<PatchDeploymentStatus> patchDeploymentStatus) =>
          patchDeploymentStatus.Select(dto => new PatchDeploymentStatusDto()
          {
              DeploymentId = dto.DeploymentId,
              MachineId = dto.MachineId,
              NativeCode = dto.NativeCode,
              OverallState = (Byte)dto.OverallState,
              PatchId = dto.PatchId,
              Sequence = dto.Sequence,
              Status = (Int32)dto.Status,
              Timestamp = dto.Timestamp
          }).ToArray();
    }
}
