/*
 * Wraps a Begin/End style synchronization task in an awaitable Task and returns 0 once it ends.
 * While the wait lasts, cancelling the token calls the task's Cancel method; the registration is
 * disposed before the task itself.
 */
using System;
using System.Threading;
using System.Threading.Tasks;

namespace MELRERO.Services.Deployment.Synchronization {
    public static class DataFilesSynchronization {
        public static async Task<int> RunAsync(bool dataFiles, int distributionServerId, CancellationToken cancellationToken) {
            using(DataFilesSynchronizationTask task = new DataFilesSynchronizationTask(dataFiles, distributionServerId))
            using(cancellationToken.Register(task.Cancel)) {
                await Task.Factory.FromAsync(task.BeginTask, task.EndTask, null).ConfigureAwait(false);
            }
            return 0;
        }
    }
}
