/*
 * Builds a status snapshot for a deployment from its completion record and its tracking model. It
 * adds one MachineDeployState for each pairing of a deployment entry with a machine that has the
 * same scan machine id. A null completion record gives an empty id, zero completed machines and
 * not complete; a null model gives no machine states.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MELRERO.Data.Protect.Deployments;
using MELRERO.Data.Protect.Machines;

namespace MELRERO.PSModule.Protect
{
    [Serializable]
    public sealed class DeployOperationStatus : OperationStatus
    {
        private readonly IReadOnlyList<MachineDeployState> _machineStates;

        internal DeployOperationStatus(DeployCompletionStatus operation, DateTime? startedOn, DeploymentTrackingModel model)
            : base(operation?.Uid ?? Guid.Empty, operation?.CompletedMachineCount ?? 0, operation?.ExpectedMachineCount, operation?.IsComplete ?? false, operation?.LastUpdatedOn ?? DateTime.UtcNow, operation?.Name)
        {
            if (model != null)
            {
                // Grouped once by machine id, so each joined machine picks up its patch rows
                // without a rescan; a machine with no rows gets an empty sequence.
                var patchStatusByMachineId = model.PatchStatus.ToLookup(info => info.MachineId);

                // Inner join on ScanMachineId: deployment entries with no matching machine are
                // dropped, and a machine matched by several entries yields several states.
                _machineStates = model.MachineDeploymentModels
                                      .Join(
                                          model.Machines, machDeploy => machDeploy.ScanMachineId, machine => machine.ScanMachineId,
                                          (deployModel, machine) => MachineDeployState.Create(deployModel, machine, patchStatusByMachineId[machine.ScanMachineId])
                                      )
                                      .ToArray();
            }
            else
            {
                _machineStates = Array.Empty<MachineDeployState>();
            }

            // The precedence differs from assessments: the record's StartedOn wins over the
            // caller's value, and the current UTC time is the last fallback.
            var updatedOn = operation?.StartedOn ?? startedOn ?? DateTime.UtcNow;
            ApplyElapsedTime(updatedOn);
        }

        public IReadOnlyList<MachineDeployState> MachineStates
        {
            get { return _machineStates; }
        }
    }
}
