/*
 * Implements ITrackingClient by passing both status-update overloads, unchanged, to a single
 * TrackerStore created with each client.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using MELRERO.Deployment.Tracking;

namespace MELRERO.Services.Deployment.Tracker
{
    internal sealed class TrackingClient : ITrackingClient
    {
        private readonly TrackerStore _store = new TrackerStore();

        public Task UpdateDeploymentStatusAsync(
          IEnumerable<MachineDeploymentStatus> machineStatuses,
          CancellationToken cancellationToken) =>
          this._store.UpdateDeploymentStatusAsync(machineStatuses, cancellationToken);

        public Task UpdateDeploymentStatusAsync(
          IEnumerable<PatchDeploymentStatus> patchStatuses,
          CancellationToken cancellationToken) =>
          this._store.UpdateDeploymentStatusAsync(patchStatuses, cancellationToken);
    }
}
