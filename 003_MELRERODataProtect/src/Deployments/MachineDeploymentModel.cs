/*
 * Builds read-only models that pair a deployment id and scan machine id with the status records of
 * one machine deployment. Both Bind overloads first group the status accessors by
 * MachineDeploymentId. They then create one model per machine deployment row, or per matched
 * target and key pair, and fill its statuses through BindMachineDeployStatuses. Each status is
 * wrapped with the deployment Guid and machine id, which its equality compares along with the
 * sequence number.
 */
namespace MELRERO.Data.Protect.Deployments
{
    #region Using
    #endregion

    using System;
    using System.Collections.Generic;
    using System.Linq;
    using MELRERO.Data.Protect.Deployments.DbAccess;
    using MELRERO.Data.Protect.Machines;

    /// <summary>
    /// Machine deployment model with corresponding statuses
    /// </summary>
    /// <threadsafety instance="false" static="false"/>
    public sealed class MachineDeploymentModel
    {
        /// <summary>
        /// Integer database id of the deployment, not its Guid; the Guid is only passed on to the
        /// statuses.
        /// </summary>
        private readonly int _deployId;
        private readonly IReadOnlyList<MachineDeploymentStatus> _machineDeploymentStatuses;
        private readonly int _scanMachineId;

        /// <summary>
        /// The status list is stored as given, so callers own its contents; the Bind methods pass
        /// arrays built fresh for each model.
        /// </summary>
        internal MachineDeploymentModel(int deployId, int scanMachineId, IReadOnlyList<MachineDeploymentStatus> machineDeploymentStatus)
        {
            _deployId = deployId;
            _scanMachineId = scanMachineId;
            _machineDeploymentStatuses = machineDeploymentStatus;
        }

        /// <summary>
        /// Get the Deployment identifier of the machine
        /// </summary>
        public int DeploymentId
        {
            get
            {
                return _deployId;
            }
        }

        /// <summary>
        /// Each target machine deployment has a group of machine deployment status
        /// </summary>
        public IReadOnlyList<MachineDeploymentStatus> MachineDeploymentStatuses
        {
            get
            {
                return _machineDeploymentStatuses;
            }
        }

        /// <summary>
        /// Gets the scan machine id.
        /// </summary>
        public int ScanMachineId
        {
            get
            {
                return _scanMachineId;
            }
        }

        /// <summary>
        /// Creates one model per row and drops none: a row with no matching statuses gets an empty
        /// list.
        /// </summary>
        internal static IReadOnlyList<MachineDeploymentModel> Bind(
            IEnumerable<MachineDeploymentInformationAccessor> machineDeployments,
            IEnumerable<MachineDeploymentStatusAccessor> machineDeploymentStatuses)
        {
            var statusesByMachineDeployId = machineDeploymentStatuses
                                            .ToLookup(accessor => accessor.MachineDeploymentId);

            return
                machineDeployments
                .Select(accessor => new MachineDeploymentModel(accessor.DeploymentId,
                                                               accessor.MachineId,
                                                               BindMachineDeployStatuses(statusesByMachineDeployId, accessor.Id, accessor.DeploymentUid, accessor.MachineId)))
                .ToArray();
        }

        /// <summary>
        /// The inner join keeps only targets whose ScanMachineId equals a key's MachineId. A target
        /// without a key yields no model, and a target matching two keys (say two deployments on
        /// machine 5) yields two models.
        /// </summary>
        internal static IReadOnlyList<MachineDeploymentModel> Bind(
            IEnumerable<DeploymentTarget> deployTarget,
            IEnumerable<MachineDeploymentKeyAccessor> keyAccessors,
            IEnumerable<MachineDeploymentStatusAccessor> machineDeploymentStatuses)
        {
            // Built once so each pair's status lookup is a hash probe, not a rescan of every
            // status.
            var statusesByMachineDeployId = machineDeploymentStatuses
                                            .ToLookup(accessor => accessor.MachineDeploymentId);

            return
                deployTarget
                .Join(keyAccessors,
                      target => target.ScanMachineId,
                      key => key.MachineId,
                      (target, key) => new { Target = target, MachineDeployId = key.Id, DeployId = key.DeploymentId, DeployUid = key.DeploymentUid })
                .Select(keyTarget => new MachineDeploymentModel(keyTarget.DeployId,
                                                                keyTarget.Target.ScanMachineId,
                                                                BindMachineDeployStatuses(statusesByMachineDeployId, 
                                                                                          keyTarget.MachineDeployId,
                                                                                          keyTarget.DeployUid,
                                                                                          keyTarget.Target.ScanMachineId)))
                .ToArray();
        }

        /// <summary>
        /// A lookup returns an empty sequence for an unknown key, so with statuses keyed 7, 7 and
        /// 9, id 7 gets two entries and id 8 gets an empty array rather than an exception.
        /// </summary>
        private static MachineDeploymentStatus[] BindMachineDeployStatuses(
            ILookup<int, MachineDeploymentStatusAccessor> statusesByMachineDeployId,
            int machineDeployId,
            Guid deployUid,
            int scanMachineId)
        {
            // Statuses keep their input order within each group; no sorting by Sequence happens
            // here.
            return
                statusesByMachineDeployId[machineDeployId]
                .Select(statusAccessor => new MachineDeploymentStatus(statusAccessor, deployUid, scanMachineId))
                .ToArray();
        }
    }
}
