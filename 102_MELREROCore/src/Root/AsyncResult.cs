namespace MELRERO.Core {
    using System;
    using System.Threading;

    /// <summary>
    /// An <see cref="IAsyncResult"/> for the Begin/End pattern: the operation calls SetAsCompleted
    /// once (with the exception it failed with, if any), which signals waiters and calls the
    /// callback; EndInvoke waits for completion and rethrows that exception.
    /// </summary>
    public class AsyncResult : IAsyncResult {

        private const Int32 StatePending = 0;
        private const Int32 StateCompletedSynchronously = 1;
        private const Int32 StateCompletedAsynchronously = 2;

        private readonly AsyncCallback _callback;
        private readonly Object _state;
        private Int32 _completedState = StatePending;
        private ManualResetEvent _waitHandle;
        private Exception _exception;

        public AsyncResult(AsyncCallback callback, Object state) {
            _callback = callback;
            _state = state;
        }

        /// <inheritdoc/>
        public Object AsyncState {
            get { return _state; }
        }

        /// <inheritdoc/>
        public Boolean CompletedSynchronously {
            get { return Volatile.Read(ref _completedState) == StateCompletedSynchronously; }
        }

        /// <inheritdoc/>
        public Boolean IsCompleted {
            get { return Volatile.Read(ref _completedState) != StatePending; }
        }

        /// <inheritdoc/>
        public WaitHandle AsyncWaitHandle {
            get {
                if (_waitHandle == null) {
                    Boolean done = IsCompleted;
                    var handle = new ManualResetEvent(done);

                    if (Interlocked.CompareExchange(ref _waitHandle, handle, null) != null) {
                        handle.Close();
                    }
                    else if (!done && IsCompleted) {
                        // Completed while the handle was being created.
                        _waitHandle.Set();
                    }
                }

                return _waitHandle;
            }
        }

        /// <summary>Completes successfully, asynchronously.</summary>
        public void SetAsCompleted() {
            SetAsCompleted(null, false);
        }

        /// <summary>Completes with the exception (null for success), asynchronously.</summary>
        public void SetAsCompleted(Exception exception) {
            SetAsCompleted(exception, false);
        }

        /// <summary>
        /// Completes with the exception (null for success); throws
        /// <see cref="InvalidOperationException"/> when already completed.
        /// </summary>
        public void SetAsCompleted(Exception exception, Boolean completedSynchronously) {
            _exception = exception;

            Int32 previous = Interlocked.Exchange(ref _completedState, completedSynchronously ? StateCompletedSynchronously : StateCompletedAsynchronously);

            if (previous != StatePending) {
                throw new InvalidOperationException("The result can be completed only once.");
            }

            _waitHandle?.Set();
            _callback?.Invoke(this);
        }

        /// <summary>
        /// Waits for completion, then throws the exception the operation failed with, if any.
        /// </summary>
        public void EndInvoke() {
            if (!IsCompleted) {
                AsyncWaitHandle.WaitOne();
            }

            if (_waitHandle != null) {
                _waitHandle.Close();
            }

            if (_exception != null) {
                System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(_exception).Throw();
            }
        }
    }
}
