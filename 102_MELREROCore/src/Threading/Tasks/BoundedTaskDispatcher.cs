namespace MELRERO.Core.Threading.Tasks {
    using System;
    using System.Collections.Generic;
    using System.Threading;
    using System.Threading.Tasks;

    /// <summary>
    /// Runs queued asynchronous work items in queue order with at most a given number running at
    /// once. Once the token is cancelled, items not yet started are dropped and new ones are not
    /// run. A failing item is traced and does not stop the others.
    /// </summary>
    public sealed class BoundedTaskDispatcher {

        private readonly Object _lock = new Object();
        private readonly Queue<Func<Task>> _pending = new Queue<Func<Task>>();
        private readonly Int32 _maxConcurrency;
        private readonly CancellationToken _cancellationToken;
        private Int32 _running;

        public BoundedTaskDispatcher(Int32 maxConcurrency, CancellationToken cancellationToken) {
            Argument.Positive(maxConcurrency, nameof(maxConcurrency));

            _maxConcurrency = maxConcurrency;
            _cancellationToken = cancellationToken;
        }

        /// <summary>The number of items waiting to start.</summary>
        public Int32 PendingCount {
            get {
                lock (_lock) {
                    return _pending.Count;
                }
            }
        }

        /// <summary>The number of items running.</summary>
        public Int32 RunningCount {
            get {
                lock (_lock) {
                    return _running;
                }
            }
        }

        /// <summary>
        /// Queues the work item; it starts at once when fewer than the maximum are running.
        /// </summary>
        public void Add(Func<Task> work) {
            Argument.NotNull(work, nameof(work));

            lock (_lock) {
                if (_cancellationToken.IsCancellationRequested) {
                    return;
                }

                _pending.Enqueue(work);
            }

            StartNext();
        }

        private void StartNext() {
            Func<Task> work;

            lock (_lock) {
                if (_cancellationToken.IsCancellationRequested) {
                    _pending.Clear();
                    return;
                }

                if (_running >= _maxConcurrency || _pending.Count == 0) {
                    return;
                }

                work = _pending.Dequeue();
                _running++;
            }

            Task.Run(() => RunAsync(work));
        }

        private async Task RunAsync(Func<Task> work) {
            try {
                await work().ConfigureAwait(false);
            }
            catch (Exception ex) when (!ex.IsCritical()) {
                System.Diagnostics.Trace.TraceError("A dispatched task failed: {0}", ex);
            }
            finally {
                lock (_lock) {
                    _running--;
                }

                StartNext();
            }
        }
    }
}
