namespace MELRERO.Core.Threading.Tasks {
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading;
    using System.Threading.Tasks;

    /// <summary>
    /// A task scheduler running its tasks on the thread pool, in queue order, with at most a given
    /// number of them executing at once.
    /// </summary>
    public sealed class LimitedConcurrencyLevelTaskScheduler : TaskScheduler {

        [ThreadStatic]
        private static Boolean _currentThreadIsProcessingItems;

        private readonly LinkedList<Task> _tasks = new LinkedList<Task>();
        private readonly Int32 _maxDegreeOfParallelism;
        private Int32 _delegatesQueuedOrRunning;

        public LimitedConcurrencyLevelTaskScheduler(Int32 maxDegreeOfParallelism) {
            Argument.Positive(maxDegreeOfParallelism, nameof(maxDegreeOfParallelism));

            _maxDegreeOfParallelism = maxDegreeOfParallelism;
        }

        /// <inheritdoc/>
        public override Int32 MaximumConcurrencyLevel {
            get { return _maxDegreeOfParallelism; }
        }

        /// <inheritdoc/>
        protected override void QueueTask(Task task) {
            lock (_tasks) {
                _tasks.AddLast(task);

                if (_delegatesQueuedOrRunning < _maxDegreeOfParallelism) {
                    _delegatesQueuedOrRunning++;
                    NotifyThreadPoolOfPendingWork();
                }
            }
        }

        /// <summary>
        /// Inline execution only on a thread already running this scheduler's tasks.
        /// </summary>
        protected override Boolean TryExecuteTaskInline(Task task, Boolean taskWasPreviouslyQueued) {
            if (!_currentThreadIsProcessingItems) {
                return false;
            }

            if (taskWasPreviouslyQueued && !TryDequeue(task)) {
                return false;
            }

            return TryExecuteTask(task);
        }

        /// <inheritdoc/>
        protected override Boolean TryDequeue(Task task) {
            lock (_tasks) {
                return _tasks.Remove(task);
            }
        }

        /// <inheritdoc/>
        protected override IEnumerable<Task> GetScheduledTasks() {
            Boolean lockTaken = false;

            try {
                Monitor.TryEnter(_tasks, ref lockTaken);

                if (!lockTaken) {
                    throw new NotSupportedException();
                }

                return _tasks.ToArray();
            }
            finally {
                if (lockTaken) {
                    Monitor.Exit(_tasks);
                }
            }
        }

        private void NotifyThreadPoolOfPendingWork() {
            ThreadPool.UnsafeQueueUserWorkItem(_ => {
                _currentThreadIsProcessingItems = true;

                try {
                    while (true) {
                        Task item;

                        lock (_tasks) {
                            if (_tasks.Count == 0) {
                                _delegatesQueuedOrRunning--;
                                break;
                            }

                            item = _tasks.First.Value;
                            _tasks.RemoveFirst();
                        }

                        TryExecuteTask(item);
                    }
                }
                finally {
                    _currentThreadIsProcessingItems = false;
                }
            }, null);
        }
    }
}
