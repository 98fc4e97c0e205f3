/*
 * Immutable snapshot of resolver progress: counts of successful and failed resolutions, their
 * total, and whether resolution has finished.
 */
namespace MELRERO.BusinessObjects.Scans
{
    public sealed class ResolverProgress
    {
        readonly bool _completed;
        readonly int _failedResolutions;
        readonly int _successfulResolutions;
        readonly int _totalResolutions;

        /// <summary>
        /// The total is the sum of the two counts; for example, 3 successes and 2 failures give a
        /// total of 5.
        /// </summary>
        public ResolverProgress(int successfulResolutions, int failedResolutions, bool completed)
        {
            _successfulResolutions = successfulResolutions;
            _failedResolutions = failedResolutions;
            _totalResolutions = successfulResolutions + failedResolutions;
            _completed = completed;
        }
        /// <summary>
        /// Sets only the total, so the successful and failed counts stay at 0 and need not add up
        /// to TotalResolutions.
        /// </summary>
        public ResolverProgress(int totalResolutions, bool completed)
        {
            _totalResolutions = totalResolutions;
            _completed = completed;
        }

        public bool Completed
        {
            get
            {
                return _completed;
            }
        }

        public int FailedResolutions
        {
            get
            {
                return _failedResolutions;
            }
        }
        public int SuccessfulResolutions
        {
            get
            {
                return _successfulResolutions;
            }
        }

        public int TotalResolutions
        {
            get
            {
                return _totalResolutions;
            }
        }
    }
}
