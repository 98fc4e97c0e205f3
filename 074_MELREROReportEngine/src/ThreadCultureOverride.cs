using System;
using System.Globalization;
using System.Threading;

namespace MELRERO.Data.Protect.Application
{
    /// <summary>
    /// Sets the current thread's culture and UI culture for the lifetime of the instance; Dispose
    /// restores the ones the thread had before.
    /// </summary>
    internal sealed class ThreadCultureOverride : IDisposable
    {
        private readonly CultureInfo _previousCulture;
        private readonly CultureInfo _previousUICulture;
        private bool _disposed;

        internal ThreadCultureOverride(CultureInfo culture)
        {
            if (culture == null)
            {
                throw new ArgumentNullException(nameof(culture));
            }

            var thread = Thread.CurrentThread;
            _previousCulture = thread.CurrentCulture;
            _previousUICulture = thread.CurrentUICulture;
            thread.CurrentCulture = culture;
            thread.CurrentUICulture = culture;
        }

        public void Dispose()
        {
            if (_disposed)
            {
                return;
            }

            _disposed = true;
            var thread = Thread.CurrentThread;
            thread.CurrentCulture = _previousCulture;
            thread.CurrentUICulture = _previousUICulture;
        }
    }
}
