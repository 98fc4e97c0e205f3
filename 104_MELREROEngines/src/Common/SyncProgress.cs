using System;

namespace MELRERO.Core
{
    /// <summary>
    /// An <see cref="IProgress{T}"/> that calls its handler at once on the reporting thread,
    /// unlike <see cref="Progress{T}"/>, which posts to the captured synchronization context.
    /// </summary>
    public sealed class SyncProgress<T> : IProgress<T>
    {
        private readonly Action<T> _handler;

        public SyncProgress(Action<T> handler)
        {
            _handler = handler ?? throw new ArgumentNullException(nameof(handler));
        }

        public void Report(T value)
        {
            _handler(value);
        }
    }
}
