/*
 * Exercises the virtual deployment manager against a tracker that records patch IDs and can be
 * made to fail. Each test sets up the service on its own temp folder and creates the manager with
 * that tracker. Afterwards it disposes the manager and deletes the folder. A second
 * ReserveDeployment that succeeds is taken as the sign that the earlier reservation was released.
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

        /// <summary>
        /// Records the patch ID from every patch status it receives. Once Error is set, each update
        /// returns a faulted task carrying it instead of throwing.
        /// </summary>
        private sealed class Tracker : ITrackingClient {
            public Exception Error;
            public readonly List<long> PatchIds = new List<long>();
            public Task UpdateDeploymentStatusAsync(IEnumerable<PatchDeploymentStatus> statuses, CancellationToken token) {
                foreach (var status in statuses) PatchIds.Add(status.PatchId);
                return Error == null ? Task.CompletedTask : Task.FromException(Error);
            }
            public Task UpdateDeploymentStatusAsync(IEnumerable<MachineDeploymentStatus> statuses, CancellationToken token) => Error == null ? Task.CompletedTask : Task.FromException(Error);
        }

        private readonly string _folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
        private readonly Tracker _tracker = new Tracker();
        private readonly VirtualDeploymentManager _manager;

        public VirtualDeploymentTests() {
            // Both folder arguments are the same temp folder, which Dispose deletes.
            VirtualDeploymentService.Initialize(new VirtualDeploymentServiceConfiguration(_folder, _folder, 5, TimeSpan.FromHours(2), TimeSpan.FromMinutes(5)));
            VirtualDeploymentManager.Create(_tracker);
            _manager = VirtualDeploymentManager.VirtualDeployment;
        }

        public void Dispose() {
            _manager.Dispose();
            Directory.Delete(_folder, true);
        }

        private VirtualMachineState Reserve(DateTime start) {
            // MaxDeploymentMinutes is 60, so a start time two hours back is already past that
            // limit.
            var state = new VirtualMachineState { VirtualServer = "esx", VirtualMachineInventoryPath = "/dc/vm/a", StartTime = start, MaxDeploymentMinutes = 60 };
            Assert.True(_manager.ReserveDeployment(state));
            return state;
        }

        [Fact]
        public async Task AnAbortWhoseStatusTimesOutStillFreesTheMachine() {
            var state = Reserve(DateTime.UtcNow);
            // From here on, every tracker update faults with a timeout, including the abort's
            // status report.
            _tracker.Error = new TimeoutException();
            await _manager.DeploymentAbortedAsync(TrackerStatus.TsErrorDeploymentTimeout, state, "Abort time exceeded");
            Assert.True(_manager.ReserveDeployment(state));
        }

        [Fact]
        public async Task AnOverdueReservationThatNeverStartedIsAbortedByTheCheck() {
            var state = Reserve(DateTime.UtcNow.AddHours(-2));
            // The private check is called through reflection and awaited as a Task.
            await (Task)typeof(VirtualDeploymentManager).GetMethod("CheckDeploymentsAsync", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(_manager, null);
            Assert.True(_manager.ReserveDeployment(state));
        }

        [Fact]
        public async Task ARecordStillBeingWrittenIsReadOnTheNextPoll() {
            var state = new VirtualMachineState();
            var file = Path.Combine(_folder, "status.vd.txt");
            // The patch ID goes into the {0} placeholder. Each record ends in a newline, so two
            // records make two lines of 72 characters each.
            var record = "0|" + Guid.NewGuid() + "|1|{0}|1|1||2024-01-01T00:00:00Z|\n";
            var full = string.Format(record, 101) + string.Format(record, 102);
            // Cutting the last 30 characters leaves record 101 whole and only 42 characters of
            // record 102, without its newline, as if it were still being written.
            File.WriteAllText(file, full.Substring(0, full.Length - 30));
            // The fixed write times, one minute apart, give the second reader a newer file than
            // the first.
            File.SetLastWriteTimeUtc(file, new DateTime(2024, 1, 1, 0, 0, 0, DateTimeKind.Utc));
            await new DeploymentStatusReader(file, state).MonitorStatusAsync();
            File.WriteAllText(file, full);
            File.SetLastWriteTimeUtc(file, new DateTime(2024, 1, 1, 0, 1, 0, DateTimeKind.Utc));
            await new DeploymentStatusReader(file, state).MonitorStatusAsync();
            // Each ID reaches the tracker once: 101 from the first read, and 102 only after the
            // full rewrite.
            Assert.Equal(new long[] { 101, 102 }, _tracker.PatchIds);
        }
    }
}
