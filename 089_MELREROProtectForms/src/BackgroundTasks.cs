/*
 * Tracks how many background tasks are running, using one shared counter. The counter is created
 * lazily on first use. Callers pair each Increment with a Decrement, and StillRunning stays true
 * while the counter is not empty.
 */
namespace MELRERO.Protect.Forms
{
    using System;
    using MELRERO.UI.Controllers;

    internal static class BackgroundTasks
    {
        private static readonly Lazy <ThreadSafeCounter> _backgroundTaskCounter = new Lazy <ThreadSafeCounter>
        (
            () => new ThreadSafeCounter()
        );

        internal static bool StillRunning
        {
            get { return !_backgroundTaskCounter.Value.IsEmpty; }
        }

        /// <summary>
        /// Decreases the counter.
        /// </summary>

        internal static void Decrement()
        {
            // The counter is decremented before the check, so when this throws, the negative value
            // has already been stored.
            _backgroundTaskCounter.Value.Decrement();

            if (_backgroundTaskCounter.Value.Value < 0)
            {
                throw new InvalidOperationException ("counter cannot be negative");
            }
        }

        internal static void Increment()
        {
            _backgroundTaskCounter.Value.Increment();
        }
    }
}
