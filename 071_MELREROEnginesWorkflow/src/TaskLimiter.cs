/*
 * Runs queued asynchronous actions with a cap on how many run at once. The cap is a named Windows
 * semaphore, so every TaskLimiter using that name, in any process on the machine, draws from the
 * same slots. Add queues actions. A consumer started in the constructor takes each action in
 * order, waits for a free slot or for cancellation, and starts it; each action releases its slot
 * when done. WaitForCompletionAsync closes the queue and waits for the consumer, which in turn
 * waits for every action it started.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Threading;
using System.Threading.Tasks;


using MELRERO.Core;

namespace MELRERO.Engines.Workflow
{
    internal sealed class TaskLimiter : IDisposable
    {
        /// <summary>
        /// This is the position of the cancellation handle in the array passed to WaitAny, and it
        /// must match the order in which that array is built.
        /// </summary>
        private const int CancellationHandleIndex = 1;
        /// <summary>
        /// The Global prefix places the semaphore in the machine-wide kernel namespace, shared by
        /// all sessions.
        /// </summary>
        private const string TaskLimiterName = @"Global\{59D9C110-7A6A-4C4B-A517-F9D1677D9599}";

        private readonly Task _consumingTask;
        private readonly List<Task> _tasks = new List<Task>();
        private readonly WaitHandle[] _semaphoreAndCancellationHandles;

        private Semaphore _taskLimiter;
        private BlockingCollection<Func<Task>> _actions = new BlockingCollection<Func<Task>>();

        internal TaskLimiter(int maxTasks, CancellationToken cancellationToken)
        {
            Argument.Positive(maxTasks, nameof(maxTasks));

            // Any authenticated user gets full control, so processes running under other accounts
            // can open and use the same semaphore.
            var semaphoreSecurity = new SemaphoreSecurity();
            var semaphoreRule = new SemaphoreAccessRule(new SecurityIdentifier(WellKnownSidType.AuthenticatedUserSid, null), SemaphoreRights.FullControl, AccessControlType.Allow);
            semaphoreSecurity.AddAccessRule(semaphoreRule);

            bool createdNew;
            // If the semaphore already exists, it is opened with its existing count and maxTasks
            // is ignored, which the trace message reports.
            _taskLimiter = new Semaphore(maxTasks, maxTasks, TaskLimiterName, out createdNew, semaphoreSecurity);

            Trace.Out().Information("Tasks limited to {0}.", createdNew ? maxTasks.ToString(CultureInfo.InvariantCulture) : "original value"); 

            _semaphoreAndCancellationHandles = new WaitHandle[]
            {
                _taskLimiter,
                cancellationToken.WaitHandle
            };

            // Passing CancellationToken.None lets the consumer start even if the token is already
            // cancelled, so WaitForCompletionAsync always has a task to await.
            _consumingTask = Task.Run(() => RunTasksAsync(cancellationToken), CancellationToken.None);
        }

        public void Dispose()
        {
            if (_taskLimiter != null)
            {
                _taskLimiter.Dispose();
                _taskLimiter = null;
            }

            if (_actions != null)
            {
                _actions.Dispose();
                _actions = null;
            }
        }

        internal void Add(Func<Task> action)
        {
            _actions.Add(action);
        }

        internal async Task WaitForCompletionAsync()
        {
            _actions.CompleteAdding();
            await _consumingTask.ConfigureAwait(false);
        }

        /// <summary>
        /// The slot is released in finally, so an action that throws still gives its slot back.
        /// </summary>
        private async Task RunActionAndReleaseLimiterAsync(Func<Task> action)
        {
            try
            {
                await action()
                    .ConfigureAwait(false);
            }
            finally
            {
                _taskLimiter.Release();
            }
        }

        private async Task RunTasksAsync(CancellationToken cancellationToken)
        {
            try
            {
                // Blocks until an action is queued, adding is completed, or the token is
                // cancelled, which throws.
                foreach (Func<Task> action in _actions.GetConsumingEnumerable(cancellationToken))
                {
                    // WaitAny returns the lowest signalled index, so when a slot is free and
                    // cancellation is also signalled, the action still starts. On cancellation
                    // alone, no slot is taken. A slot taken here is released by
                    // RunActionAndReleaseLimiterAsync.
                    if (WaitHandle.WaitAny(_semaphoreAndCancellationHandles) == CancellationHandleIndex)
                    {
                        break;
                    }

                    // The running task is kept so that it can be awaited at the end; exceptions
                    // from actions surface through WaitForCompletionAsync.
                    _tasks.Add(RunActionAndReleaseLimiterAsync(action));
                }
            }
            catch (OperationCanceledException)
            {
                // Expected, since there may still be tasks in the queue.
            }

            // Waits for all tasks which have been started to complete.
            await Task.WhenAll(_tasks)
                .ConfigureAwait(false);
        }
    }
}
