/*
 * Exercises reservation handling in the virtual deployment manager against a stub tracking client
 * whose updates can be made to fail. Each test initialises the service on its own temp folder,
 * creates the manager with the stub and reserves one machine. It then checks that either an abort
 * or the overdue check, invoked by reflection, frees the machine, so a second ReserveDeployment
 * succeeds. Dispose disposes the manager and deletes the folder.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using MELRERO.Deployment.Tracking;
using MELRERO.Services.VirtualDeployment;
using Xunit;

namespace Tests.VirtualDeployment {

    public class VirtualDeploymentTests : IDisposable {

        private sealed class Tracker : ITrackingClient {
            public Exception Error;
            /// <summary>
            /// Both status updates complete at once unless Error is set; when it is set, the
            /// returned task is faulted with that exception.
            /// </summary>
            public Task UpdateDeploymentStatusAsync(IEnumerable<PatchDeploymentStatus> statuses, CancellationToken token) => Error == null ? Task.CompletedTask : Task.FromException(Error);
            public Task UpdateDeploymentStatusAsync(IEnumerable<MachineDeploymentStatus> statuses, CancellationToken token) => Error == null ? Task.CompletedTask : Task.FromException(Error);
        }

        /// <summary>
        /// xUnit builds a new instance of this class for each test, so every test gets its own
        /// GUID-named folder.
        /// </summary>
        private readonly string _folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
        private readonly Tracker _tracker = new Tracker();
        private readonly VirtualDeploymentManager _manager;

        public VirtualDeploymentTests() {
            VirtualDeploymentService.Initialize(new VirtualDeploymentServiceConfiguration(_folder, _folder, 5, TimeSpan.FromHours(2), TimeSpan.FromMinutes(5)));
            VirtualDeploymentManager.Create(_tracker);
            // The manager is read back through the static VirtualDeployment property after Create
            // has set it up with the stub tracker.
            _manager = VirtualDeploymentManager.VirtualDeployment;
        }

        public void Dispose() {
            _manager.Dispose();
            Directory.Delete(_folder, true);
        }

        private VirtualMachineState Reserve(DateTime start) {
            // With a 60-minute maximum, a start two hours in the past makes the second test's
            // reservation overdue.
            var state = new VirtualMachineState { VirtualServer = "esx", VirtualMachineInventoryPath = "/dc/vm/a", StartTime = start, MaxDeploymentMinutes = 60 };
            // The first reservation must succeed. A later successful reservation of the same state
            // is what shows the machine was freed.
            Assert.True(_manager.ReserveDeployment(state));
            return state;
        }

        [Fact]
        public async Task AnAbortWhoseStatusTimesOutStillFreesTheMachine() {
            var state = Reserve(DateTime.UtcNow);
            // From here on, status updates fault with a timeout, so the abort must free the
            // machine even though reporting fails.
            _tracker.Error = new TimeoutException();
            await _manager.DeploymentAbortedAsync(TrackerStatus.TsErrorDeploymentTimeout, state, "Abort time exceeded");
            Assert.True(_manager.ReserveDeployment(state));
        }

        [Fact]
        public async Task AnOverdueReservationThatNeverStartedIsAbortedByTheCheck() {
            var state = Reserve(DateTime.UtcNow.AddHours(-2));
            // CheckDeploymentsAsync is private; invoking it directly runs one check pass at once,
            // and its returned Task is awaited.
            await (Task)typeof(VirtualDeploymentManager).GetMethod("CheckDeploymentsAsync", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(_manager, null);
            Assert.True(_manager.ReserveDeployment(state));
        }
    }
}
