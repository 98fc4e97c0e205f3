/*
 * Wraps a monitor in an object passed by reference, so a caller can poll completion, read the
 * error and request cancellation. Attach must be called with the monitor before the proxy reports
 * anything; until then IsComplete is false, Exception is null and Cancel does nothing. Disposing
 * the proxy disposes the attached monitor.
 */
using System;
using System.Threading;
using MELRERO.BusinessObjects;
using MELRERO.Core;
using MELRERO.Data.Protect.Deployments;
using MELRERO.PSModule.Protect.Properties;

namespace MELRERO.PSModule.Protect
{
    public class AsyncOperationMonitorProxy<TMonitor> : MarshalByRefObject, IDisposable where TMonitor : AsyncOperationMonitor
    {
        private TMonitor _monitor;

        public void Dispose()
        {
            Dispose(true);

            GC.SuppressFinalize(this);
        }

        public Exception Exception
        {
            get { return _monitor?.Exception; }
        }

        public bool IsComplete
        {
            // Unlike the monitor itself, a proxy with no monitor attached, or already disposed,
            // reports not complete.
            get { return _monitor?.IsComplete ?? false; }
        }

        public void Cancel()
        {
            _monitor?.Cancel();
        }

        public override object InitializeLifetimeService()
        {
            // Specify that this object lives until manually
            // closed or the AppDomain is unloaded
            return null;
        }

        internal void Attach(TMonitor monitor)
        {
            _monitor = monitor;
        }

        protected virtual void Dispose(bool disposing)
        {
            if (!disposing)
            {
                return;
            }

            // The proxy owns the monitor, so its disposal waits for the operation to finish
            // through the monitor's Dispose.
            _monitor?.Dispose();
            _monitor = null;
        }

        protected TMonitor Monitor
        {
            get { return _monitor; }
        }
    }
}
