/*
 * Pairs a list of RunningOperation entries with the lock object that callers hold while reading or
 * changing the list or its entries' states.
 */
using System.Collections.Generic;


namespace MELRERO.Services.Deployment.Synchronization
{
    internal sealed class RunningOperations
    {
        private readonly object _lock;
        private readonly List<RunningOperation> _operations;

        internal RunningOperations()
        {
            _operations = new List<RunningOperation>();
            _lock = new object();
        }

        internal object Lock => _lock;

        internal IList<RunningOperation> Operations => _operations;
    }
}
