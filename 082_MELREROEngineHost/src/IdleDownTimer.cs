/*
 * Decides when an idle host may shut down. The first ShouldShutdown call that finds no work arms a
 * one-shot timer. If the timer fires before work appears, it sets a shutdown flag, and the next
 * idle call returns true. Any call that finds work disarms the timer and clears the flag.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Threading;

namespace MELRERO.EngineHost
{
    internal sealed class IdleDownTimer : IDisposable
    {
        private readonly TimeSpan _timeoout;
        private readonly object _lock = new object();
        private Timer _idleDownTimer;
        private bool _isIdleDownTriggered;
        private ManualResetEventSlim _shutdown;

        internal IdleDownTimer(TimeSpan timeout)
        {
            _timeoout = timeout;
            // Created disarmed; it runs only after ShouldShutdown schedules it.
            _idleDownTimer = new Timer(OnIdleTimeout);
            _shutdown = new ManualResetEventSlim();
        }

        public void Dispose()
        {
            lock (_lock)
            {
                if (_idleDownTimer != null)
                {
                    _idleDownTimer.Change(Timeout.InfiniteTimeSpan, Timeout.InfiniteTimeSpan);
                    _idleDownTimer.Dispose();
                    _idleDownTimer = null;
                }

                if (_shutdown != null)
                {
                    _shutdown.Dispose();
                    _shutdown = null;
                }
            }
        }

        internal bool ShouldShutdown(Func<bool> isActive)
        {
            lock (_lock)
            {
                bool doWork = isActive();

                if (doWork)
                {
                    // Doesn't mean we actually have work, just means we have work to work on...
                    _isIdleDownTriggered = false;
                    _idleDownTimer.Change(Timeout.InfiniteTimeSpan, Timeout.InfiniteTimeSpan);
                    _shutdown.Reset();
                }
                else if (!_isIdleDownTriggered)
                {
                    _isIdleDownTriggered = true;
                    // The infinite period makes the timer fire once, for example 10 minutes after
                    // the first idle check. Later idle checks do not restart it.
                    _idleDownTimer.Change(_timeoout, Timeout.InfiniteTimeSpan);
                }

                // Returns false whenever work exists, even if the timer has already fired.
                return !doWork && _shutdown.IsSet;
            }
        }

        private void OnIdleTimeout(object sender)
        {
            lock (_lock)
            {
                // The callback can run after Dispose has nulled the event. The null check under
                // the lock makes that case do nothing.
                if (_shutdown != null)
                {
                    _shutdown.Set();
                }
            }
        }
    }
}
