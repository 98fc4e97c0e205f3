/*
 * Serializes actions behind a SemaphoreSlim with one slot, so at most one Run or RunAsync body
 * executes at a time per instance. Every entry point waits for the slot with the caller's token,
 * runs the delegate, and in finally releases only if the wait actually succeeded.
 * OperationCanceledException, whether from the wait or from the delegate, is traced and then
 * rethrown or swallowed according to the constructor flag; other exceptions propagate after the
 * release. Dispose drops the semaphore, after which the null-conditional releases do nothing.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using MELRERO.Core;

namespace MELRERO.UI.Controllers
{
    public sealed class AsyncLock : IDisposable
    {
        private readonly bool _continueOnCapturedContext;
        private readonly bool _ignoreCancellation;
        /// <summary>
        /// Not readonly because Dispose sets it to null; it is created with an initial and maximum
        /// count of 1.
        /// </summary>
        private SemaphoreSlim _semaphoreSlim;

        /// <summary>
        /// This locking class is for asyncronous waiting on a lock.
        /// </summary>
        /// <param name="continueOnCapturedContext">Whether to continue on the calling thread after executing the action. True would continue on the calling thread (the default), false would continue on the threadpool thread that was executing the action.
        /// See https://msdn.microsoft.com/en-us/library/system.threading.tasks.task.configureawait(v=vs.110).aspx#Remarks</param>
        /// <param name="ignoreCancellation">Whether to swallow an OperationCanceledException when the CancellationToken is canceled while waiting on the lock (true), or to rethrow it (false, the default).</param>
        public AsyncLock(bool continueOnCapturedContext, bool ignoreCancellation)
        {
            _continueOnCapturedContext = continueOnCapturedContext;
            _ignoreCancellation = ignoreCancellation;
            _semaphoreSlim = new SemaphoreSlim(1, 1);
        }

        /// <summary>
        /// Defaults to resuming on the captured context and rethrowing cancellation.
        /// </summary>
        public AsyncLock() :
            this(true, false)
        {
        }

        public void Run(Action action, CancellationToken cancellationToken = default)
        {
            Argument.NotNull(action, nameof(action));

            // Stays false if the wait is canceled, so the finally block does not release a slot
            // this call never took; releasing it anyway would push the count above its maximum of
            // 1 and throw.
            bool acquired = false;

            try
            {
                // With Timeout.Infinite the wait either returns true or throws when the token is
                // canceled.
                acquired = _semaphoreSlim.Wait(Timeout.Infinite, cancellationToken);

                action();
            }
            catch (OperationCanceledException operationCanceledException)
            {
                Trace.Verbose("{0}: {1}", action.Method.Name, operationCanceledException.Message);

                // With ignoreCancellation set, Run returns normally even though action may not
                // have run at all.
                if (!_ignoreCancellation)
                {
                    throw;
                }
            }
            finally
            {
                if (acquired == true)
                {
                    _semaphoreSlim?.Release();
                }
            }
        }

        public async Task RunAsync(Action action, CancellationToken cancellationToken = default)
        {
            Argument.NotNull(action, nameof(action));

            bool acquired = false;

            try
            {
                // The ConfigureAwait flag decides on which context the synchronous action then
                // runs.
                acquired = await _semaphoreSlim.WaitAsync(Timeout.Infinite, cancellationToken).ConfigureAwait(_continueOnCapturedContext);

                action();
            }
            catch (OperationCanceledException operationCanceledException)
            {
                Trace.Verbose("{0}: {1}", action.Method.Name, operationCanceledException.Message);

                if (!_ignoreCancellation)
                {
                    throw;
                }
            }
            finally
            {
                if (acquired == true)
                {
                    _semaphoreSlim?.Release();
                }
            }
        }

        public async Task RunAsync(Func<Task> actionAsync, CancellationToken cancellationToken = default)
        {
            Argument.NotNull(actionAsync, nameof(actionAsync));

            bool acquired = false;

            try
            {
                acquired = await _semaphoreSlim.WaitAsync(Timeout.Infinite, cancellationToken).ConfigureAwait(_continueOnCapturedContext);

                // The slot stays held across the whole awaited task, not just until it starts.
                await actionAsync().ConfigureAwait(_continueOnCapturedContext);
            }
            catch (OperationCanceledException operationCanceledException)
            {
                Trace.Verbose("{0}: {1}", actionAsync.Method.Name, operationCanceledException.Message);

                if (!_ignoreCancellation)
                {
                    throw;
                }
            }
            finally
            {
                if (acquired == true)
                {
                    _semaphoreSlim?.Release();
                }
            }
        }

        public async Task<TResult> RunAsync<TResult>(Func<Task<TResult>> functionAsync, CancellationToken cancellationToken = default)
        {
            Argument.NotNull(functionAsync, nameof(functionAsync));

            bool acquired = false;

            try
            {
                acquired = await _semaphoreSlim.WaitAsync(Timeout.Infinite, cancellationToken).ConfigureAwait(_continueOnCapturedContext);

                return await functionAsync().ConfigureAwait(_continueOnCapturedContext);
            }
            catch (OperationCanceledException operationCanceledException)
            {
                Trace.Verbose("{0}: {1}", functionAsync.Method.Name, operationCanceledException.Message);

                if (!_ignoreCancellation)
                {
                    throw;
                }
            }
            finally
            {
                if (acquired == true)
                {
                    _semaphoreSlim?.Release();
                }
            }

            // Reached only when an OperationCanceledException was swallowed; the caller gets
            // default(TResult), for example null or 0, and cannot tell it from a real result of
            // that value.
            return default(TResult);
        }

        /// <summary>
        /// Blocks without a token until the slot is free and takes it; nothing in this method gives
        /// it back.
        /// </summary>
        public void Wait()
        {
            _semaphoreSlim.Wait();
        }

        public void Dispose()
        {
            if (_semaphoreSlim != null)
            {
                _semaphoreSlim.Dispose();
                // Nulling the field makes a second Dispose a no-op.
                _semaphoreSlim = null;
            }
        }
    }
}
