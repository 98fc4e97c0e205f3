using System;
using System.Diagnostics.CodeAnalysis;
using MELRERO.Data.Protect.Scans;
using MELRERO.Deployment.Protect;

namespace MELRERO.PSModule.Protect
{
    using AsyncCallback = System.AsyncCallback;

    /// <summary>
    /// Proxy that holds the latest progress snapshot and raises errors as events for the caller.
    /// </summary>
    public sealed class DeployInitializationMonitorProxy : AsyncOperationResultMonitorProxy<DeployInitializationMonitor, DeploymentInput>
    {
        public event EventHandler<PatchErrorEventArgs> ErrorOccurred;

        private string _downloadProgressMessage;
        private double _percentComplete;

        public string DownloadProgressMessage
        {
            get { return _downloadProgressMessage; }
        }

        public double PercentComplete
        {
            // Clamped because completed can exceed total.
            get { return _percentComplete < 100 ? _percentComplete : 100; }
        }

        internal void OnProgress(string progressMessage, long completed, long total)
        {
            // For example, 3 of 4 gives 75. A zero total gives Infinity or NaN, because this is
            // floating-point division; Infinity clamps to 100 in the getter, but NaN passes
            // through unclamped.
            _percentComplete = 100.0 * completed / total;
            _downloadProgressMessage = progressMessage;
        }

        internal void OnError(string errorMessage)
        {
            var handler = ErrorOccurred;
            if (handler != null)
            {
                // BeginInvoke raises the event asynchronously so the callback does not block, and
                // no EndInvoke is called. It works only for a single-subscriber delegate, because
                // multicast BeginInvoke throws.
                handler.BeginInvoke(this, new PatchErrorEventArgs(errorMessage), null, null);
            }
        }
    }
}
