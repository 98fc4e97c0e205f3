/*
 * Tracks a scan until it completes by giving the base completion monitor three hooks: one loads
 * the scan record, one decides whether the scan is finished, and one decides when the scan last
 * made progress. Loading the record also reports resolver progress to an optional observer.
 * Progress is measured only by changes in the scan's received-result count, which this instance
 * remembers between calls.
 */
using System;
using System.Threading;
using System.Threading.Tasks;

using MELRERO.Core;
using MELRERO.Data;
using MELRERO.Data.Protect.Scans;

namespace MELRERO.BusinessObjects.Scans
{
    public sealed class AssessmentCompletionMonitor : OperationCompletionMonitor<Scan>
    {
        #region Constructors

        public AssessmentCompletionMonitor(
            IProgress<ResolverProgress> resolverProgress,
            TimeSpan pollingInterval) : base(pollingInterval)
        {
            _resolverProgress = resolverProgress;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Returns the current UTC time only when the received-result count differs from the last
        /// one this instance saw; otherwise the given time passes through unchanged. The remembered
        /// count starts at 0, so a first status with 0 results keeps lastUpdatedOn, while a first
        /// status with 5 results returns now and stores 5.
        /// </summary>
        protected override DateTime GetLastUpdatedOn(Scan status, DateTime lastUpdatedOn)
        {
            Argument.NotNull(status, "status");

            int receivedResultCount = status.ReceivedResultCount;
            if (receivedResultCount != _previousReceivedCount)
            {
                _previousReceivedCount = receivedResultCount;

                return DateTime.UtcNow;
            }

            return lastUpdatedOn;
        }

        protected override async Task<Scan> GetStatusAsync(Guid operationUid, CancellationToken cancellationToken)
        {
            Scan localOperationStatus = await RepositoryFactory.Current
                .CreateInstance<IScanRepository>()
                .FindAsync(operationUid, cancellationToken)
                .ConfigureAwait(false);

            if (localOperationStatus != null)
            {
                // Nothing is reported when no scan is found. A missing expected total is reported
                // as 0, and the flag is true only when both expected totals are known.
                _resolverProgress?.Report(new ResolverProgress(
                    localOperationStatus.ExpectedResultTotal ?? 0,
                    localOperationStatus.ExpectedResultTotal != null
                    && localOperationStatus.ExpectedResolutionResultTotal != null));
            }

            return localOperationStatus;
        }

        protected override bool IsComplete(Scan status)
        {
            Argument.NotNull(status, "status");

            return status.IsComplete;
        }

        #endregion

        #region Fields

        private readonly IProgress<ResolverProgress> _resolverProgress;
        private int _previousReceivedCount;

        #endregion
    }
}
