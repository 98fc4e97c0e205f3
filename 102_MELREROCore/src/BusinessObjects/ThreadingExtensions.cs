namespace MELRERO.BusinessObjects {
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading;
    using System.Threading.Tasks;
    using MELRERO.Core;

    /// <summary>
    /// Helpers to run work on the default (thread pool) scheduler or a given scheduler, to poll,
    /// and to bound concurrency. Callers name it MELRERO.BusinessObjects.ThreadingExtensions.
    /// </summary>
    public static class ThreadingExtensions {

        /// <summary>Runs the action on the default scheduler.</summary>
        public static Task RunOnDefaultAsync(Action action) {
            return RunOnSchedulerAsync(action, System.Threading.Tasks.TaskScheduler.Default);
        }

        /// <summary>Runs the function on the default scheduler.</summary>
        public static Task<TResult> RunOnDefaultAsync<TResult>(Func<TResult> function) {
            return RunOnSchedulerAsync(function, System.Threading.Tasks.TaskScheduler.Default);
        }

        /// <summary>Starts the asynchronous function on the default scheduler (off the caller's context).</summary>
        public static Task RunOnDefaultAsync(Func<Task> function) {
            return RunOnSchedulerAsync(function, System.Threading.Tasks.TaskScheduler.Default);
        }

        /// <summary>Starts the asynchronous function on the default scheduler (off the caller's context).</summary>
        public static Task<TResult> RunOnDefaultAsync<TResult>(Func<Task<TResult>> function) {
            return RunOnSchedulerAsync(function, System.Threading.Tasks.TaskScheduler.Default);
        }

        /// <summary>Runs the action on the default scheduler; a token cancelled before it starts cancels the task.</summary>
        public static Task RunOnDefaultAsync(Action action, CancellationToken cancellationToken) {
            return Task.Factory.StartNew(action, cancellationToken, TaskCreationOptions.DenyChildAttach, System.Threading.Tasks.TaskScheduler.Default);
        }

        /// <summary>Runs the function on the default scheduler; a token cancelled before it starts cancels the task.</summary>
        public static Task<TResult> RunOnDefaultAsync<TResult>(Func<TResult> function, CancellationToken cancellationToken) {
            return Task.Factory.StartNew(function, cancellationToken, TaskCreationOptions.DenyChildAttach, System.Threading.Tasks.TaskScheduler.Default);
        }

        /// <summary>Starts the asynchronous function on the default scheduler; a token cancelled before it starts cancels the task.</summary>
        public static Task RunOnDefaultAsync(Func<Task> function, CancellationToken cancellationToken) {
            return Task.Factory.StartNew(function, cancellationToken, TaskCreationOptions.DenyChildAttach, System.Threading.Tasks.TaskScheduler.Default).Unwrap();
        }

        /// <summary>Starts the asynchronous function on the default scheduler; a token cancelled before it starts cancels the task.</summary>
        public static Task<TResult> RunOnDefaultAsync<TResult>(Func<Task<TResult>> function, CancellationToken cancellationToken) {
            return Task.Factory.StartNew(function, cancellationToken, TaskCreationOptions.DenyChildAttach, System.Threading.Tasks.TaskScheduler.Default).Unwrap();
        }

        /// <summary>Runs the action on the scheduler (for example the UI scheduler).</summary>
        public static Task RunOnSchedulerAsync(Action action, System.Threading.Tasks.TaskScheduler scheduler) {
            Argument.NotNull(action, nameof(action));
            Argument.NotNull(scheduler, nameof(scheduler));

            return Task.Factory.StartNew(action, CancellationToken.None, TaskCreationOptions.DenyChildAttach, scheduler);
        }

        /// <summary>Runs the function on the scheduler.</summary>
        public static Task<TResult> RunOnSchedulerAsync<TResult>(Func<TResult> function, System.Threading.Tasks.TaskScheduler scheduler) {
            Argument.NotNull(function, nameof(function));
            Argument.NotNull(scheduler, nameof(scheduler));

            return Task.Factory.StartNew(function, CancellationToken.None, TaskCreationOptions.DenyChildAttach, scheduler);
        }

        /// <summary>Starts the asynchronous function on the scheduler; the task ends when the function's task does.</summary>
        public static Task RunOnSchedulerAsync(Func<Task> function, System.Threading.Tasks.TaskScheduler scheduler) {
            Argument.NotNull(function, nameof(function));
            Argument.NotNull(scheduler, nameof(scheduler));

            return Task.Factory.StartNew(function, CancellationToken.None, TaskCreationOptions.DenyChildAttach, scheduler).Unwrap();
        }

        /// <summary>Starts the asynchronous function on the scheduler; the task ends when the function's task does.</summary>
        public static Task<TResult> RunOnSchedulerAsync<TResult>(Func<Task<TResult>> function, System.Threading.Tasks.TaskScheduler scheduler) {
            Argument.NotNull(function, nameof(function));
            Argument.NotNull(scheduler, nameof(scheduler));

            return Task.Factory.StartNew(function, CancellationToken.None, TaskCreationOptions.DenyChildAttach, scheduler).Unwrap();
        }

        /// <summary>Runs the function on the thread pool.</summary>
        public static Task<TResult> Run<TResult>(Func<TResult> function) {
            return Run(function, CancellationToken.None);
        }

        /// <summary>Runs the function on the thread pool; a token cancelled before it starts cancels the task.</summary>
        public static Task<TResult> Run<TResult>(Func<TResult> function, CancellationToken cancellationToken) {
            Argument.NotNull(function, nameof(function));

            return Task.Factory.StartNew(function, cancellationToken, TaskCreationOptions.DenyChildAttach, System.Threading.Tasks.TaskScheduler.Default);
        }

        /// <summary>Runs the function with the argument on the thread pool.</summary>
        public static Task<TResult> Run<TArg, TResult>(Func<TArg, TResult> function, TArg argument) {
            return Run(function, argument, CancellationToken.None);
        }

        /// <summary>Runs the function with the argument on the thread pool; a token cancelled before it starts cancels the task.</summary>
        public static Task<TResult> Run<TArg, TResult>(Func<TArg, TResult> function, TArg argument, CancellationToken cancellationToken) {
            Argument.NotNull(function, nameof(function));

            return Task.Factory.StartNew(() => function(argument), cancellationToken, TaskCreationOptions.DenyChildAttach, System.Threading.Tasks.TaskScheduler.Default);
        }

        /// <summary>Runs the action on the thread pool.</summary>
        public static Task Run(Action action) {
            return Run(action, CancellationToken.None);
        }

        /// <summary>Runs the action on the thread pool.</summary>
        public static Task Run(Action action, CancellationToken cancellationToken) {
            Argument.NotNull(action, nameof(action));

            return Task.Factory.StartNew(action, cancellationToken, TaskCreationOptions.DenyChildAttach, System.Threading.Tasks.TaskScheduler.Default);
        }

        /// <summary>Runs the action with the argument on the thread pool.</summary>
        public static Task Run<TArg>(Action<TArg> action, TArg argument, CancellationToken cancellationToken) {
            Argument.NotNull(action, nameof(action));

            return Task.Factory.StartNew(() => action(argument), cancellationToken, TaskCreationOptions.DenyChildAttach, System.Threading.Tasks.TaskScheduler.Default);
        }

        /// <summary>A completed task holding an empty list.</summary>
        public static Task<IReadOnlyList<T>> EmptyList<T>() {
            return Task.FromResult<IReadOnlyList<T>>(Array.Empty<T>());
        }

        /// <summary>
        /// Waits <paramref name="initialWait"/>, then calls <paramref name="poll"/> and waits
        /// <paramref name="interval"/> after each call (calls never overlap), until the token is
        /// cancelled; the task then completes normally. An exception from a poll ends the task
        /// with that exception.
        /// </summary>
        public static async Task CreatePollingTaskAsync(Func<CancellationToken, Task> poll, TimeSpan initialWait, TimeSpan interval, CancellationToken cancellationToken) {
            Argument.NotNull(poll, nameof(poll));

            try {
                await Task.Delay(initialWait, cancellationToken).ConfigureAwait(false);

                while (!cancellationToken.IsCancellationRequested) {
                    await poll(cancellationToken).ConfigureAwait(false);
                    await Task.Delay(interval, cancellationToken).ConfigureAwait(false);
                }
            }
            catch (OperationCanceledException) when (cancellationToken.IsCancellationRequested) {
            }
        }

        /// <summary>
        /// Runs the functions with at most <paramref name="maxConcurrency"/> of them in flight;
        /// a cancelled token stops starting new ones. The task ends when all started ones have,
        /// failing with their exceptions if any failed.
        /// </summary>
        public static async Task LimitRunAsync(this IReadOnlyCollection<Func<Task>> functions, Int32 maxConcurrency, CancellationToken cancellationToken) {
            Argument.NotNull(functions, nameof(functions));
            Argument.Positive(maxConcurrency, nameof(maxConcurrency));

            using (var throttle = new SemaphoreSlim(maxConcurrency, maxConcurrency)) {
                var running = new List<Task>();

                try {
                    foreach (var function in functions) {
                        await throttle.WaitAsync(cancellationToken).ConfigureAwait(false);

                        running.Add(RunReleasingAsync(function, throttle));
                    }
                }
                finally {
                    await Task.WhenAll(running).ConfigureAwait(false);
                }
            }
        }

        private static async Task RunReleasingAsync(Func<Task> function, SemaphoreSlim throttle) {
            try {
                await function().ConfigureAwait(false);
            }
            finally {
                throttle.Release();
            }
        }
    }
}
