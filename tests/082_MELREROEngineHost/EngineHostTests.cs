/*
 * Checks the engine host's command queue, both through EngineHostService and directly. A command's
 * status goes from None to Queued on enqueue and back to None on cancel. A duplicate command id is
 * rejected with ArgumentException. Cancelling leaves nothing to dequeue or wait for.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using MELRERO.EngineHost;
using MELRERO.Services.Interfaces.Console.Engines;
using Xunit;

namespace Tests.EngineHost {

    public class EngineHostTests {

        [Fact]
        public async Task TheServiceQueuesReportsAndCancelsCommands() {
            using (var queue = new CommandQueue()) {
                var service = new EngineHostService(queue);
                Guid command = Guid.NewGuid(), engine = Guid.NewGuid();
                // An unknown command id reports None rather than throwing.
                Assert.Equal(CommandStatus.None, await service.GetCommandStatusAsync(command));

                await service.EnqueueCommandAsync(command, engine, new byte[0]);
                Assert.Equal(CommandStatus.Queued, await service.GetCommandStatusAsync(command));
                await Assert.ThrowsAsync<ArgumentException>(() => service.EnqueueCommandAsync(command, engine, new byte[0]));

                await service.CancelCommandAsync(command);
                Assert.Equal(CommandStatus.None, await service.GetCommandStatusAsync(command));
                Assert.False(queue.HasQueuedOrActiveWork());
                // With nothing left queued, Dequeue returns null for a fresh token source.
                Assert.Null(queue.Dequeue(new CancellationTokenSource()));
            }
        }

        /// <summary>Cancelling the only queued command leaves no work signalled to the waiting loop.</summary>
        [Fact]
        public void CancellingTheOnlyQueuedCommandLeavesNothingToWaitFor() {
            using (var queue = new CommandQueue()) {
                Guid command = Guid.NewGuid();
                queue.Enqueue(command, Guid.NewGuid(), new byte[0]);
                queue.Cancel(command);
                // A zero timeout makes this a check that does not wait. False means the cancel
                // also cleared the signal that a command was queued.
                Assert.False(queue.WaitForQueuedCommand(TimeSpan.Zero, CancellationToken.None));
            }
        }
    }
}
