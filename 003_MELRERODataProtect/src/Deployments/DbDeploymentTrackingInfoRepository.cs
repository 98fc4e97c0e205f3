/*
 * Reads deployment tracking data from the database and, for rescans, updates it and returns it as
 * bound domain models. Each public method gets a connection from the shared dispenser and opens
 * it. It then builds a persist manager on that connection and makes its queries. After the
 * connection block closes, it turns the raw accessor rows into model objects.
 * MarkRescanModelStartedAsync alone runs its select-and-update and two further reads inside one
 * committable transaction, and it commits that transaction before binding the results.
 */
using JetBrains.Annotations;
using System;
using System.Collections.Generic;
using System.Data.SqlTypes;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using MELRERO.Core;
using MELRERO.Data.DbAccessLayer;
using MELRERO.Data.Protect.Deployments.DbAccess;
using MELRERO.Data.Protect.Machines;
using MELRERO.Data.Protect.Machines.DbAccess;
using MELRERO.Data.Protect.Machines.VirtualMachines;
using MELRERO.Data.Protect.Machines.VirtualMachines.DbAccess;
using MELRERO.Data.Protect.Virtual;
using MELRERO.Data.Protect.Virtual.DbAccess;
using MELRERO.Data.Services;

namespace MELRERO.Data.Protect.Deployments
{
    /// <summary>
    /// Provides functionality for retrieving and persisting deployment tracking information
    /// through the database.
    /// </summary>
    public sealed class DbDeploymentTrackingInfoRepository : IDeploymentTrackingInfoRepository
    {
        /// <summary>
        /// Set once by whichever constructor runs and shared by every method; each call acquires
        /// its connection from it inside a using block, so the connection is disposed when that
        /// call's queries finish.
        /// </summary>
        private readonly ConnectionDispenser _conn;

        /// <summary>
        /// Chains to the string constructor with the connection string from the data configuration.
        /// </summary>
        public DbDeploymentTrackingInfoRepository()
            : this(Data.Configuration.DatabaseConfiguration.ConnectionString)
        {
        }

        public DbDeploymentTrackingInfoRepository([NotNull] string connectionString)
        {
            // Built from a raw connection string; the NotNull annotation marks null as not
            // expected here.
            _conn = new ConnectionDispenser(connectionString);
        }

        public DbDeploymentTrackingInfoRepository([NotNull] Connection connection)
        {
            // Wraps an existing Connection instead of a connection string, so callers can supply
            // their own connection.
            _conn = new ConnectionDispenser(connection);
        }

        /// <summary>
        /// Queries the database for all deployment tracking info associated with the given
        /// patch deployment id.
        /// </summary>
        /// <param name="patchDeploymentId">Patch deployment id to find info for.</param>
        /// <param name="cancellationToken">
        /// A token to monitor for a potential cancellation request
        /// </param>
        /// <returns>
        /// A task that represents an asynchronous search operation. The value of the task's Result
        /// property is a read only list of all deployment info records for the patch deployment.
        /// </returns>
        public async Task<IReadOnlyList<DeploymentTrackingInfo>> FindAsync(int patchDeploymentId, CancellationToken cancellationToken)
        {
            // Declared outside the using block so the rows outlive the connection and are bound
            // only after it is disposed.
            IList<DeploymentTrackingInfoAccessor> acceessors;
            using (var conn = _conn.AcquireConnection())
            {
                // open before making connection
                await conn.OpenAsync(cancellationToken).ConfigureAwait(false);

                // create manager from the connection to get the updated info
                var mgr = new DeploymentTrackingInfoPersistManager(conn);

                // retrieve the collection
                acceessors = await mgr.SelectByPatchDeploymentIdAsync(patchDeploymentId, cancellationToken).ConfigureAwait(false);
            }

            // convert and return the bound collection
            return DeploymentTrackingInfo.Bind(acceessors);
        }

        /// <summary>
        /// Passes the cutoff to the non-agent max-age query and binds its four result lists into
        /// one tracking model.
        /// </summary>
        public async Task<DeploymentTrackingModel> FindDeploymentTrackingInfoAfterAsync(DateTime after, CancellationToken cancellationToken)
        {
            // The four lists are, in order, machine deployment keys, machine statuses, tracking
            // info and deployment targets; DeploymentTrackingModel.Bind takes them by position, so
            // this order must match.
            System.Tuple<System.Collections.Generic.IList<MELRERO.Data.Protect.Deployments.DbAccess.MachineDeploymentKeyAccessor>, System.Collections.Generic.IList<MELRERO.Data.Protect.Deployments.DbAccess.MachineDeploymentStatusAccessor>, System.Collections.Generic.IList<MELRERO.Data.Protect.Deployments.DbAccess.DeploymentTrackingInfoAccessor>, System.Collections.Generic.IList<MELRERO.Data.Protect.Machines.DbAccess.DeploymentTargetAccessor>> tuple;
            using (var conn = _conn.AcquireConnection())
            {
                // open before making connection
                await conn.OpenAsync(cancellationToken).ConfigureAwait(false);

                // create manager from the connection to get the updated info
                var mgr = new DeploymentTrackingInfoPersistManager(conn);

                // retrieve the collection
                tuple = await mgr.SelectDeploymentTrackingModelNonAgentByMaxAgeAsync(after, cancellationToken).ConfigureAwait(false);
            }

            // convert and return the bound collection
            return DeploymentTrackingModel.Bind(tuple.Item1, tuple.Item2, tuple.Item3, tuple.Item4);
        }

        /// <summary>
        /// Normalizes the optional date and count and supplies a fixed set of executing machine
        /// states before running a single range query.
        /// </summary>
        public async Task<DeploymentTrackingModel> FindDeploymentTrackingModelAsync(Guid patchDeploymentId, DateTime? onOrAfter, int? previousLastMachineId, int? maxMachineCount, bool alwaysIncludeLatestStatus, CancellationToken cancellationToken)
        {
            // Clamps dates earlier than the SQL datetime minimum of 1753-01-01 up to that minimum,
            // because SqlDateTime cannot hold earlier values; for example, DateTime.MinValue (year
            // 1) becomes 1753-01-01. A null value stays null.
            var normalizedOnOrAfter = (onOrAfter != null && onOrAfter.Value < SqlDateTime.MinValue.Value) ? (DateTime?)SqlDateTime.MinValue.Value : onOrAfter;
            // A null maximum means no limit, expressed as int.MaxValue, so the query always
            // receives a concrete count.
            var normalizedMaxMachineCount = maxMachineCount ?? int.MaxValue;
            // These four states are the ones passed to the query as executing states; the ids are
            // the enum values cast to int.
            var excutingMachineStates = new IdCollection(new[]
                        {
                            (int)MELRERO.Data.Protect.Deployments.MachineState.AgentCommunicating,
                            (int)MELRERO.Data.Protect.Deployments.MachineState.GuestCommunicating,
                            (int)MELRERO.Data.Protect.Deployments.MachineState.GuestRunning,
                            (int)MELRERO.Data.Protect.Deployments.MachineState.GuestPendingReboot
                        });

            // Same tuple shape and positional order as in FindDeploymentTrackingInfoAfterAsync,
            // bound the same way.
            System.Tuple<System.Collections.Generic.IList<MELRERO.Data.Protect.Deployments.DbAccess.MachineDeploymentKeyAccessor>, System.Collections.Generic.IList<MELRERO.Data.Protect.Deployments.DbAccess.MachineDeploymentStatusAccessor>, System.Collections.Generic.IList<MELRERO.Data.Protect.Deployments.DbAccess.DeploymentTrackingInfoAccessor>, System.Collections.Generic.IList<MELRERO.Data.Protect.Machines.DbAccess.DeploymentTargetAccessor>> tuple;
            using (var conn = _conn.AcquireConnection())
            {
                // open before making connection
                await conn.OpenAsync(cancellationToken).ConfigureAwait(false);

                // create manager from the connection to get the updated info
                var mgr = new DeploymentTrackingInfoPersistManager(conn);

                // retrieve the collection
                tuple = await mgr.SelectByUidStatusAgeRangeAndCountAsync(patchDeploymentId, excutingMachineStates, normalizedOnOrAfter, previousLastMachineId, normalizedMaxMachineCount, alwaysIncludeLatestStatus, cancellationToken).ConfigureAwait(false);
            }

            // convert and return the bound collection
            return DeploymentTrackingModel.Bind(tuple.Item1, tuple.Item2, tuple.Item3, tuple.Item4);
        }

        /// <summary>
        /// Runs one select-and-update for rescan rows, loads the matching targets and the virtual
        /// infrastructure in the same transaction, and binds all of them into rescan models.
        /// </summary>
        public async Task<System.Collections.Generic.IReadOnlyList<DeploymentRescanModel>> MarkRescanModelStartedAsync(Guid consoleUid, int count, DateTime deploymentCutoff, DateTime rescanTime, CancellationToken cancellationToken)
        {
            // The count is validated before any transaction or connection is created.
            Argument.Positive(count, "count");

            // Item1 holds tracking info rows and Item2 holds machine deployment information rows.
            // These holders are declared outside both using blocks so they can be bound after
            // commit and disposal.
            System.Tuple<System.Collections.Generic.IList<MELRERO.Data.Protect.Deployments.DbAccess.DeploymentTrackingInfoAccessor>, System.Collections.Generic.IList<MELRERO.Data.Protect.Deployments.DbAccess.MachineDeploymentInformationAccessor>> deploymentTrackingAcessors;
            System.ValueTuple<System.Collections.Generic.IList<MELRERO.Data.Protect.Machines.DbAccess.DeploymentTargetAccessor>, System.Collections.Generic.IList<MELRERO.Data.Protect.Machines.VirtualMachines.DbAccess.VirtualMachineAccessor>, System.Collections.Generic.IList<MELRERO.Data.Protect.Machines.VirtualMachines.DbAccess.VirtualServerAccessor>> deploymentTargetAccessors;
            System.ValueTuple<System.Collections.Generic.IList<MELRERO.Data.Protect.Virtual.DbAccess.VCenterServerAccessor>, System.Collections.Generic.IList<MELRERO.Data.Protect.Virtual.DbAccess.HypervisorAccessor>> hypervisorResult;
            // The transaction groups the rescan update with the target and infrastructure reads,
            // so all three commit together.
            using (var tx = TransactionFactory.CreateCommittableTransaction())
            {
                using (var conn = _conn.AcquireConnection())
                {
                    // open conn for updates before beginning transaction
                    await conn.OpenAsync(tx, cancellationToken).ConfigureAwait(false);

                    // update deployment trackings by age and deployment set 
                    var dMgr = new DeploymentTrackingInfoPersistManager(conn);
                    deploymentTrackingAcessors = await dMgr.SelectAndUpdateRescanModelAfterDeployCutoffAsync(count, deploymentCutoff, consoleUid, rescanTime, cancellationToken).ConfigureAwait(false);

                    // nothing to rescan
                    if (deploymentTrackingAcessors.Item1.Count == 0 || deploymentTrackingAcessors.Item2.Count == 0)
                    {
                        // Commits before the early exit, so this path ends the transaction the
                        // same way the full path does. If either list is empty the result is
                        // empty; for example, three tracking rows with no machine deployment rows
                        // still return nothing.
                        await tx.CommitAsync().ConfigureAwait(false);
                        return Array.Empty<DeploymentRescanModel>();
                    }

                    // build rescanId targetSet
                    var rescanIds = new IdUidCollection(deploymentTrackingAcessors.Item1.Select(accessor => MELRERO.Data.Services.IdPair.Create(accessor.SmachID, accessor.Id)));

                    // get all targets from the distinct machine set
                    var dtMgr = new DeploymentTargetPersistManager(conn);
                    // The ids come from Item1 as pairs of SmachID and tracking Id. The result
                    // holds the deployment targets, their virtual machines and the virtual
                    // servers, in that order.
                    deploymentTargetAccessors = await dtMgr.SelectRescanModelByDeploymentIdMachineIdSetAsync(rescanIds, cancellationToken).ConfigureAwait(false);

                    var virtMgr = new VCenterServerPersistManager(conn);
                    // Loads vCenter servers and hypervisors without filtering by the rescan set.
                    hypervisorResult = await virtMgr.SelectVirtualInfrastructureAsync(cancellationToken).ConfigureAwait(false);

                    // Commits only after all three reads have completed.
                    await tx.CommitAsync().ConfigureAwait(false);
                }
            }

            // Servers are bound first because Hypervisor.Bind needs them to link each hypervisor.
            var servers = VCenterServer.Bind(hypervisorResult.Item1);
            var hypervisors = Hypervisor.Bind(hypervisorResult.Item2, servers);
            // Only servers and hypervisors carry data; the images list and both credential
            // dictionaries are left empty.
            var infrastructure = new VirtualInfrastructure(servers, hypervisors, System.Array.Empty<VirtualImage>(), new System.Collections.Generic.Dictionary<int, MELRERO.Data.Services.Credentials.UserCredential>(), new System.Collections.Generic.Dictionary<int, MELRERO.Data.Services.Credentials.UserCredential>());

            // Virtual machine models are bound from the VM and virtual server rows and fed into
            // DeploymentTarget.Bind. The result is then combined with the tracking info, machine
            // deployments and infrastructure.
            return DeploymentRescanModel.Bind(DeploymentTarget.Bind(deploymentTargetAccessors.Item1, VirtualMachineModel.Bind(deploymentTargetAccessors.Item2, deploymentTargetAccessors.Item3)), DeploymentTrackingInfo.Bind(deploymentTrackingAcessors.Item1), MachineDeployment.Bind(deploymentTrackingAcessors.Item2), infrastructure);
        }
    }
}
