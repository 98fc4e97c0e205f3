/*
 * Tracks one background operation for a caller that may sit across a remoting boundary. It gives
 * the work a cancellation token, keeps the fault the task ended with unless that fault is a
 * cancellation, and signals completion through an event. The work's continuation calls
 * OnComplete(Task), which waits on the task, records any error and then sets the event; Dispose
 * blocks until that event is set before it releases the event and the token source.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using MELRERO.Core;

namespace MELRERO.PSModule.Protect
{
    public abstract class AsyncOperationMonitor : MarshalByRefObject, IDisposable
    {
        private CancellationTokenSource _cts;

        private Exception _exception;

        private ManualResetEventSlim _isComplete;

        internal AsyncOperationMonitor()
        {
            _cts = new CancellationTokenSource();
            _isComplete = new ManualResetEventSlim();
        }

        internal CancellationToken CancellationToken
        {
            get { return _cts.Token; }
        }

        internal bool IsComplete
        {
            // After Dispose has nulled the event, the monitor reports itself complete instead of
            // throwing.
            get { return _isComplete?.IsSet ?? true; }
        }

        internal Exception Exception
        {
            get { return _exception; }
        }

        public void Dispose()
        {
            Dispose(true);

            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool isDisposing)
        {
            if (!isDisposing)
            {
                return;
            }

            if (_isComplete != null)
            {
                // Blocks until OnComplete runs, so disposing before the operation finishes waits
                // for it; if OnComplete is never called, this never returns.
                _isComplete.Wait();
                _isComplete.Dispose();
                _isComplete = null;
            }

            if (_cts != null)
            {
                _cts.Dispose();
                _cts = null;
            }
        }

        public override object InitializeLifetimeService()
        {
            // Specify that this object lives until manually
            // closed or the AppDomain is unloaded
            return null;
        }

        internal virtual void Cancel()
        {
            _cts?.Cancel();
        }

        internal void OnComplete(Task operationTask)
        {
            try
            {
                // Wait rethrows a faulted or cancelled task's outcome as an AggregateException.
                operationTask.Wait();
            }
            catch (AggregateException ex)
            {
                ReportException(ex);
            }
            finally
            {
                // Runs even when the task fails, so a Dispose waiting on the event is released.
                OnComplete();
            }
        }

        protected virtual void OnComplete()
        {
            _isComplete.Set();
        }

        protected void ReportException(AggregateException ex)
        {
            Argument.NotNull(ex, nameof(ex));

            // Flatten unwraps nested aggregates, and only the first inner exception is kept. Any
            // OperationCanceledException, including TaskCanceledException, is dropped, so
            // Exception stays null.
            var excpt = ex.Flatten().InnerException;
            if (excpt is OperationCanceledException)
            {
                // not an error
                return;
            }

            _exception = excpt;
        }
    }
}
