/*
 * Ties a polling loop to this object's lifetime: the constructor starts
 * ThreadingExtensions.CreatePollingTaskAsync with its own cancellation token, and Dispose cancels
 * that token. Dispose does not wait for the task to end, and a second call does nothing.
 */
using System;
using System.Threading;
using System.Threading.Tasks;

namespace MELRERO.BusinessObjects
{
    public sealed class PollingTask : IDisposable
    {
        CancellationTokenSource _cts;
        Task _polling;

        public PollingTask(Func<CancellationToken, Task> pollingMethodBody, TimeSpan initialPollDelay, TimeSpan pollInterval)
        {
            _cts = new CancellationTokenSource();

            _polling = ThreadingExtensions.CreatePollingTaskAsync(pollingMethodBody, initialPollDelay, pollInterval, _cts.Token);
        }

        public void Dispose()
        {
            if (_cts != null)
            {
                _cts.Cancel();
                _cts.Dispose();
                _cts = null;
            }

            if (_polling != null)
            {
                _polling = null;
            }
        }
    }
}
