/*
 * Records one queued or running synchronization or download: its task, target server id and
 * mutable state, which registry code reads and changes only while holding the owning registry's
 * lock.
 */
using MELRERO.Core;


namespace MELRERO.Services.Deployment.Synchronization
{
    internal sealed class RunningOperation
    {
        private readonly IAsyncTask _asyncTask;
        private readonly int _distributionServerId;
        private OperationState _state;

        internal RunningOperation(IAsyncTask task, int distributionServerId)
        {
            _asyncTask = task;
            _distributionServerId = distributionServerId;
        }

        internal IAsyncTask AsyncTask => _asyncTask;

        internal int DistributionServerId => _distributionServerId;

        internal OperationState State
        {
            get { return _state; }
            set { _state = value; }
        }
    }
}
