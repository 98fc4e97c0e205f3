/*
 * Checks that a TaskLimiter built with a limit of 2 runs all six added delegates and never more
 * than two at once. The limiter is disposed only after WaitForCompletionAsync has returned.
 */
using System.Threading;
using System.Threading.Tasks;
using MELRERO.Engines.Workflow;
using Xunit;

namespace Tests.EnginesWorkflow {

    public class TaskLimiterTests {

        [Fact]
        public async Task TheEnginesRunTheirMachineTasksNoMoreThanTheLimitAtOnce() {
            int running = 0, most = 0, done = 0;
            using (var limiter = new TaskLimiter(2, CancellationToken.None)) {
                for (int i = 0; i < 6; i++)
                    limiter.Add(async () => {
                        // running counts the delegates in progress and most keeps the highest
                        // count seen. The compare-and-store is two steps, so it runs under a lock.
                        // With six 50 ms delegates and a limit of 2, most must reach exactly 2.
                        int now = Interlocked.Increment(ref running);
                        lock (limiter) most = now > most ? now : most;
                        await Task.Delay(50);
                        Interlocked.Decrement(ref running);
                        Interlocked.Increment(ref done);
                    });
                await limiter.WaitForCompletionAsync();
            }
            Assert.Equal(6, done);
            Assert.Equal(2, most);
        }
    }
}
