using System;
using System.Threading;
using System.Threading.Tasks;
using MELRERO.Core.Tracing;
using MELRERO.Data.DbAccessLayer;

namespace MELRERO.BusinessObjects
{
    /// <summary>
    /// Polls an operation's status until it completes, times out, or is cancelled.
    /// </summary>
    public abstract class OperationCompletionMonitor<TStatus> where TStatus : class
    {
        readonly TimeSpan _pollingInterval;

        protected OperationCompletionMonitor(TimeSpan pollingInterval)
        {
            _pollingInterval = pollingInterval;
        }

        /// <summary>
        /// Waits for the completion of operation.
        /// </summary>
        /// <param name="operationUid">The UID of a long running deployment operation.</param>
        /// <param name="timeout">The timeout for operation. A value less than or equal to <see cref="TimeSpan.Zero"/> means no timeout.</param>
        /// <param name="cancellationToken"></param>
        public async Task<CompletionStatus<TStatus>> WaitForCompletionAsync(Guid operationUid, TimeSpan timeout, CancellationToken cancellationToken)
        {
            // The monitor starts from the begin of polling.
            DateTime startingPoint = DateTime.UtcNow;
            DateTime lastUpdateTime = startingPoint;

            TStatus currentStatus = null;
            var totalTimeSpent = default(TimeSpan);

            // A value less than or equal to TimeSpan.Zero means no timeout.
            while (timeout <= TimeSpan.Zero || totalTimeSpent <= timeout)
            {
                // This is a temporary measure until we decide how to handle glitches in the DB connection.
                // The real solution will auto-recover from glitches and eliminate the need for any action here.
                try
                {
                    // If a read fails, the status from the previous read is kept.
                    currentStatus = await this.GetStatusAsync(operationUid, cancellationToken).ConfigureAwait(false);
                }
                catch (DbAccessLayerException exception)
                {
                    Trace.Out().Error(exception);

                    // Don't rethrow exception, retry on next iteration
                    // Note that we shouldn't be able to get into the situation that the error lasts for ever,
                    // because the while loop is governed by the overall timeout.
                }

                if (currentStatus != null)
                {
                    lastUpdateTime = this.GetLastUpdatedOn(currentStatus, lastUpdateTime);
                    if (this.IsComplete(currentStatus))
                    {
                        break;
                    }
                }

                // This could be cancelled
                await Task.Delay(_pollingInterval, cancellationToken).ConfigureAwait(false);
                // The elapsed time is checked after each delay, so the actual wait can exceed the
                // timeout by up to one interval.
                totalTimeSpent = DateTime.UtcNow - lastUpdateTime;
            }

            // This happens only on timeout
            if (currentStatus == null || !IsComplete(currentStatus))
            {
                Trace.Out().Verbose("Operation '{0}' isn't complete, finished waiting due to timeout.", operationUid);
            }

            return new CompletionStatus<TStatus>(currentStatus, startingPoint);
        }

        /// <summary>
        /// Gets the last updated time out of <paramref name="status"/> and <paramref name="lastUpdatedOn"/>.
        /// </summary>
        /// <param name="status">The current status.</param>
        /// <param name="lastUpdatedOn">The last updated time</param>
        /// <returns>The latest update time.</returns>
        protected abstract DateTime GetLastUpdatedOn(TStatus status, DateTime lastUpdatedOn);

        protected abstract Task<TStatus> GetStatusAsync(Guid operationUid, CancellationToken cancellationToken);

        protected abstract bool IsComplete(TStatus status);
    }

    /// <summary>
    /// Result of waiting; Status can be incomplete or null when the wait ended on timeout.
    /// </summary>
    public sealed class CompletionStatus<TStatus>
    {
        readonly DateTime _startedOn;
        readonly TStatus _status;

        internal CompletionStatus(TStatus status, DateTime startedOn)
        {
            _status = status;
            _startedOn = startedOn;
        }

        /// <summary>
        /// Gets the operation started on.
        /// </summary>
        public DateTime StartedOn
        {
            get { return _startedOn; }
        }

        /// <summary>
        /// Gets the latest status. Could be null when timeout happened and no status returned from deployment engine.
        /// </summary>
        public TStatus Status
        {
            get { return _status; }
        }
    }
}
