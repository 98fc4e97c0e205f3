/*
 * Takes one scheduled task through the scheduler service: add, find, run now, remove, then remove
 * again. Each request returns a Results collection that is empty on success. The order matters
 * because each later call uses the Id assigned when the task was added. A unique description keeps
 * this task apart from any others already scheduled for scans.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using MELRERO.Services.Interfaces.Console.Scheduler;
using MELRERO.Services.Scheduler;
using Xunit;

namespace Tests.ServicesScheduler {

    public class SchedulerServiceTests {

        [Fact]
        public async Task AConsoleScanTaskIsAddedFoundRunAndRemoved() {
            var scheduler = new SchedulerService();
            String description = "Scan " + Guid.NewGuid();
            var task = new ScheduledTaskDto {
                ScheduledOperation = ScheduledOperationDto.Scan, EntityId = "42", Description = description, Enabled = true,
                Arguments = "patchscan 1", IntervalType = IntervalTypeDto.FromTimeOfDay, TimeOfDay = TimeSpan.FromHours(2), Interval = TimeSpan.FromDays(1)
            };
            Assert.Empty((await scheduler.AddOrUpdateAsync(new UpdateRequest { Tasks = new[] { task } })).Results);

            // Finds by operation type, then picks this test's task by its description.
            // SingleOrDefault gives null once the task has been removed.
            Func<Task<ScheduledTaskDto>> find = async () => (await scheduler.FindAsync(new FindRequest { ScheduledOperation = ScheduledOperationDto.Scan })).Tasks.SingleOrDefault(t => t.Description == description);
            ScheduledTaskDto found = await find();
            // LastRuntime stays null until the task has run. NextRuntime is worked out from the
            // time-of-day schedule and must lie in the future.
            Assert.Equal(("42", "patchscan 1", IntervalTypeDto.FromTimeOfDay, TimeSpan.FromHours(2), (DateTime?)null), (found.EntityId, found.Arguments, found.IntervalType, found.TimeOfDay, found.LastRuntime));
            Assert.True(found.NextRuntime > DateTime.Now);

            Assert.Empty((await scheduler.RunNowAsync(new RunNowRequest { TaskIds = new[] { found.Id } })).Results);
            // After RunNowAsync returns, the task read back has a LastRuntime, so the run is
            // recorded before the call completes.
            Assert.NotNull((await find()).LastRuntime);

            Assert.Empty((await scheduler.RemoveAsync(new RemoveRequest { TaskIds = new[] { found.Id } })).Results);
            Assert.Null(await find());
            // Removing an Id that no longer exists gives a non-empty Results.
            Assert.NotEmpty((await scheduler.RemoveAsync(new RemoveRequest { TaskIds = new[] { found.Id } })).Results);
        }
    }
}
