/*
 * Each public Try and TryAsync overload checks work, captures its arguments in a closure and
 * passes a parameterless function to Run (blocking) or RunAsync (awaitable). The void forms return
 * a dummy true so that one generic loop serves every overload. That loop counts runs, uses an
 * exception filter with IsDeadlock to choose between retrying and rethrowing, and waits longer
 * after each failed run. No state is kept between calls; the class holds only constants.
 */
using System;
using System.Data.SqlClient;
using System.Threading;
using System.Threading.Tasks;
using System.Transactions;
using MELRERO.Data.DbAccessLayer.Exceptions;

namespace MELRERO.Data.DbAccessLayer
{
    /// <summary>
    /// Runs a unit of work that opens and commits its own transaction, and runs it again from the
    /// start when the server chose it as a deadlock victim: at most <see cref="MaxAttempts"/> runs,
    /// waiting a little longer before each new run. Any other failure, and the deadlock of the last
    /// run, is passed on.
    /// </summary>
    public static class AttemptTransaction
    {
        /// <summary>
        /// Counts the first run too: with 3, work runs once and is retried at most twice, and a
        /// deadlock on the third run is passed on.
        /// </summary>
        internal const int MaxAttempts = 3;

        /// <summary>
        /// Base wait. After failed run n the loop waits n times this: 100 ms after run 1 and 200 ms
        /// after run 2, so at most 300 ms in all.
        /// </summary>
        private static readonly TimeSpan RetryDelay = TimeSpan.FromMilliseconds(100);

        /// <summary>
        /// The null check sits outside the async RunAsync so that a null work throws to the caller
        /// at once, instead of faulting the returned task.
        /// </summary>
        public static Task TryAsync(Func<CancellationToken, Task> work, CancellationToken cancellationToken)
        {
            if (work == null)
            {
                throw new ArgumentNullException(nameof(work));
            }

            return RunAsync(async () => { await work(cancellationToken).ConfigureAwait(false); return true; }, cancellationToken);
        }

        /// <summary>
        /// The same token goes to work and to RunAsync, which checks it before each run and during
        /// each wait.
        /// </summary>
        public static Task<TResult> TryAsync<TResult>(Func<CancellationToken, Task<TResult>> work, CancellationToken cancellationToken)
        {
            if (work == null)
            {
                throw new ArgumentNullException(nameof(work));
            }

            return RunAsync(() => work(cancellationToken), cancellationToken);
        }

        /// <summary>
        /// arg1 is captured once, so every run gets the same value; for a reference type that is
        /// the same object, with whatever a failed run left in it.
        /// </summary>
        public static Task TryAsync<T1>(Func<T1, CancellationToken, Task> work, T1 arg1, CancellationToken cancellationToken)
        {
            if (work == null)
            {
                throw new ArgumentNullException(nameof(work));
            }

            return RunAsync(async () => { await work(arg1, cancellationToken).ConfigureAwait(false); return true; }, cancellationToken);
        }

        public static Task<TResult> TryAsync<T1, TResult>(Func<T1, CancellationToken, Task<TResult>> work, T1 arg1, CancellationToken cancellationToken)
        {
            if (work == null)
            {
                throw new ArgumentNullException(nameof(work));
            }

            return RunAsync(() => work(arg1, cancellationToken), cancellationToken);
        }

        public static Task TryAsync<T1, T2>(Func<T1, T2, CancellationToken, Task> work, T1 arg1, T2 arg2, CancellationToken cancellationToken)
        {
            if (work == null)
            {
                throw new ArgumentNullException(nameof(work));
            }

            return RunAsync(async () => { await work(arg1, arg2, cancellationToken).ConfigureAwait(false); return true; }, cancellationToken);
        }

        /// <summary>
        /// Like the one-argument forms: the arguments are captured once and the result of the
        /// successful run is returned.
        /// </summary>
        public static Task<TResult> TryAsync<T1, T2, TResult>(Func<T1, T2, CancellationToken, Task<TResult>> work, T1 arg1, T2 arg2, CancellationToken cancellationToken)
        {
            if (work == null)
            {
                throw new ArgumentNullException(nameof(work));
            }

            return RunAsync(() => work(arg1, arg2, cancellationToken), cancellationToken);
        }

        public static Task TryAsync<T1, T2, T3>(Func<T1, T2, T3, CancellationToken, Task> work, T1 arg1, T2 arg2, T3 arg3, CancellationToken cancellationToken)
        {
            if (work == null)
            {
                throw new ArgumentNullException(nameof(work));
            }

            return RunAsync(async () => { await work(arg1, arg2, arg3, cancellationToken).ConfigureAwait(false); return true; }, cancellationToken);
        }

        public static Task<TResult> TryAsync<T1, T2, T3, TResult>(Func<T1, T2, T3, CancellationToken, Task<TResult>> work, T1 arg1, T2 arg2, T3 arg3, CancellationToken cancellationToken)
        {
            if (work == null)
            {
                throw new ArgumentNullException(nameof(work));
            }

            return RunAsync(() => work(arg1, arg2, arg3, cancellationToken), cancellationToken);
        }

        public static Task TryAsync<T1, T2, T3, T4>(Func<T1, T2, T3, T4, CancellationToken, Task> work, T1 arg1, T2 arg2, T3 arg3, T4 arg4, CancellationToken cancellationToken)
        {
            if (work == null)
            {
                throw new ArgumentNullException(nameof(work));
            }

            return RunAsync(async () => { await work(arg1, arg2, arg3, arg4, cancellationToken).ConfigureAwait(false); return true; }, cancellationToken);
        }

        public static Task<TResult> TryAsync<T1, T2, T3, T4, TResult>(Func<T1, T2, T3, T4, CancellationToken, Task<TResult>> work, T1 arg1, T2 arg2, T3 arg3, T4 arg4, CancellationToken cancellationToken)
        {
            if (work == null)
            {
                throw new ArgumentNullException(nameof(work));
            }

            return RunAsync(() => work(arg1, arg2, arg3, arg4, cancellationToken), cancellationToken);
        }

        /// <summary>
        /// The synchronous forms take no token, so their retries cannot be cancelled, and each wait
        /// blocks the calling thread.
        /// </summary>
        public static void Try(Action work)
        {
            if (work == null)
            {
                throw new ArgumentNullException(nameof(work));
            }

            Run(() => { work(); return true; });
        }

        public static TResult Try<TResult>(Func<TResult> work)
        {
            if (work == null)
            {
                throw new ArgumentNullException(nameof(work));
            }

            return Run(() => work());
        }

        public static void Try<T1>(Action<T1> work, T1 arg1)
        {
            if (work == null)
            {
                throw new ArgumentNullException(nameof(work));
            }

            Run(() => { work(arg1); return true; });
        }

        /// <summary>
        /// The result is the value returned by the first run that does not throw.
        /// </summary>
        public static TResult Try<T1, TResult>(Func<T1, TResult> work, T1 arg1)
        {
            if (work == null)
            {
                throw new ArgumentNullException(nameof(work));
            }

            return Run(() => work(arg1));
        }

        public static void Try<T1, T2>(Action<T1, T2> work, T1 arg1, T2 arg2)
        {
            if (work == null)
            {
                throw new ArgumentNullException(nameof(work));
            }

            Run(() => { work(arg1, arg2); return true; });
        }

        public static TResult Try<T1, T2, TResult>(Func<T1, T2, TResult> work, T1 arg1, T2 arg2)
        {
            if (work == null)
            {
                throw new ArgumentNullException(nameof(work));
            }

            return Run(() => work(arg1, arg2));
        }

        public static void Try<T1, T2, T3>(Action<T1, T2, T3> work, T1 arg1, T2 arg2, T3 arg3)
        {
            if (work == null)
            {
                throw new ArgumentNullException(nameof(work));
            }

            Run(() => { work(arg1, arg2, arg3); return true; });
        }

        public static TResult Try<T1, T2, T3, TResult>(Func<T1, T2, T3, TResult> work, T1 arg1, T2 arg2, T3 arg3)
        {
            if (work == null)
            {
                throw new ArgumentNullException(nameof(work));
            }

            return Run(() => work(arg1, arg2, arg3));
        }

        public static void Try<T1, T2, T3, T4>(Action<T1, T2, T3, T4> work, T1 arg1, T2 arg2, T3 arg3, T4 arg4)
        {
            if (work == null)
            {
                throw new ArgumentNullException(nameof(work));
            }

            Run(() => { work(arg1, arg2, arg3, arg4); return true; });
        }

        public static TResult Try<T1, T2, T3, T4, TResult>(Func<T1, T2, T3, T4, TResult> work, T1 arg1, T2 arg2, T3 arg3, T4 arg4)
        {
            if (work == null)
            {
                throw new ArgumentNullException(nameof(work));
            }

            return Run(() => work(arg1, arg2, arg3, arg4));
        }

        /// <summary>
        /// Shared loop of the synchronous overloads. The for has no condition: it ends only by a
        /// return or by an exception that the filter lets through.
        /// </summary>
        private static TResult Run<TResult>(Func<TResult> work)
        {
            for (int attempt = 1; ; attempt++)
            {
                try
                {
                    // The filter runs before the stack unwinds. A failure it rejects (not a
                    // deadlock, or a deadlock on run 3) propagates with its original stack. A
                    // deadlock on run 1 or 2 is swallowed and falls through to the wait.
                    return work();
                }
                catch (Exception ex) when (attempt < MaxAttempts && IsDeadlock(ex))
                {
                }

                // Waits RetryDelay times attempt: for example, after attempt 2 fails, 100 ms × 2 =
                // 200 ms.
                Thread.Sleep(TimeSpan.FromTicks(RetryDelay.Ticks * attempt));
            }
        }

        /// <summary>
        /// Awaitable twin of Run with the same attempt count and delays.
        /// </summary>
        private static async Task<TResult> RunAsync<TResult>(Func<Task<TResult>> work, CancellationToken cancellationToken)
        {
            for (int attempt = 1; ; attempt++)
            {
                // Checked before every run, so a cancellation during a run that then deadlocks
                // stops the loop before the next run. An OperationCanceledException thrown by work
                // itself is not a deadlock and is passed on.
                cancellationToken.ThrowIfCancellationRequested();
                try
                {
                    // work() is called inside the try, so an exception it throws before returning
                    // a task is filtered just like a faulted task.
                    return await work().ConfigureAwait(false);
                }
                catch (Exception ex) when (attempt < MaxAttempts && IsDeadlock(ex))
                {
                }

                // With the token, Task.Delay throws TaskCanceledException when cancelled during
                // the wait, which ends the retries.
                await Task.Delay(TimeSpan.FromTicks(RetryDelay.Ticks * attempt), cancellationToken).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Walks the InnerException chain, so a deadlock wrapped in other exceptions still counts.
        /// Only InnerException is followed at each level, so for an AggregateException only its
        /// first inner exception is checked.
        /// </summary>
        internal static bool IsDeadlock(Exception exception)
        {
            for (var ex = exception; ex != null; ex = ex.InnerException)
            {
                // The layer's own deadlock exception counts without looking at error numbers.
                if (ex is TransactionDeadlockException)
                {
                    return true;
                }

                var sqlException = ex as SqlException;
                // A SqlException counts only when its Number equals the deadlock error number.
                if (sqlException != null && sqlException.Number == SqlErrorNumbers.Deadlock)
                {
                    return true;
                }
            }

            // The chain ended without a deadlock, so the filter rejects the exception and it
            // propagates.
            return false;
        }
    }
}
