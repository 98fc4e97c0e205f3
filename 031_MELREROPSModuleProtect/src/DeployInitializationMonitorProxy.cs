/*
 * Exposes deployment-preparation progress and errors to the caller. OnProgress stores a percentage
 * and a message for polling, and OnError raises ErrorOccurred to each subscriber asynchronously.
 * Their signatures match the monitor's progress and error callbacks.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using MELRERO.Data.Protect.Scans;
using MELRERO.Deployment.Protect;

namespace MELRERO.PSModule.Protect
{
    using AsyncCallback = System.AsyncCallback;

    public sealed class DeployInitializationMonitorProxy : AsyncOperationResultMonitorProxy<DeployInitializationMonitor, DeploymentInput>
    {
        public event EventHandler<PatchErrorEventArgs> ErrorOccurred;

        private string _downloadProgressMessage;
        /// <summary>
        /// Not clamped when stored; the getter caps it at 100.
        /// </summary>
        private double _percentComplete;

        public string DownloadProgressMessage
        {
            get { return _downloadProgressMessage; }
        }

        public double PercentComplete
        {
            // Negative values pass through, but NaN and infinity fail the comparison and come back
            // as 100.
            get { return _percentComplete < 100 ? _percentComplete : 100; }
        }

        internal void OnProgress(string progressMessage, long completed, long total)
        {
            // Example: completed 3 of total 4 gives 75.0. The double factor keeps the division
            // from truncating, and a zero total gives infinity or NaN instead of an exception.
            _percentComplete = 100.0 * completed / total;
            _downloadProgressMessage = progressMessage;
        }

        internal void OnError(string errorMessage)
        {
            // Reads the delegate into a local first, so a subscriber leaving between the check and
            // the loop cannot cause a call on null.
            var handler = ErrorOccurred;
            if (handler != null)
            {
                // BeginInvoke raises the event asynchronously so the callback does not block. Each
                // subscriber is invoked on its own, and EndInvoke completes every call so that a
                // failing handler is observed without affecting the others.
                var args = new PatchErrorEventArgs(errorMessage);
                foreach (EventHandler<PatchErrorEventArgs> subscriber in handler.GetInvocationList())
                {
                    // Each subscriber is held in its own variable, so the EndInvoke callback is
                    // paired with the delegate that began the call.
                    var current = subscriber;
                    current.BeginInvoke(this, args, new AsyncCallback(ar =>
                    {
                        try
                        {
                            current.EndInvoke(ar);
                        }
                        catch (Exception ex)
                        {
                            // A handler failure is only traced and never rethrown, since this runs
                            // on a thread-pool thread.
                            Trace.Out().Warning("An ErrorOccurred handler failed: {0}", ex);
                        }
                    }), null);
                }
            }
        }
    }
}
