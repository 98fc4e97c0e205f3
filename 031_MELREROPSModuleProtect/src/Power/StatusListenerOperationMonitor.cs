/*
 * Base for monitors that host themselves as a service endpoint to receive status pushes, and that
 * cancel the remote command when those pushes stop. A one-shot timer counts down operationTimeout
 * from construction. Subclasses call ResetActivityTimeout on each status to restart it; if it ever
 * elapses, the command is cancelled. OnComplete, ResetActivityTimeout and Dispose touch the timer
 * under _sync, because the timer callback and incoming service calls run on other threads.
 */
using MELRERO.Services.Interfaces.Console.Power;
using System;
using System.ServiceModel;
using System.Threading;
using System.Threading.Tasks;
using MELRERO.Console.Client.Engines;
using MELRERO.Core;
using MELRERO.ServiceModel;

namespace MELRERO.PSModule.Protect.Power
{
    public abstract class StatusListenerOperationMonitor : AsyncOperationMonitor
    {
        private readonly Guid _commandId;
        private readonly TimeSpan _operationTimeout;
        /// <summary>
        /// Guards _inactivityTimer. It is assigned before the timer is created, so the timer
        /// callback's path through OnComplete never finds it unset.
        /// </summary>
        private readonly object _sync;

        private Timer _inactivityTimer;
        private System.ServiceModel.ServiceHost _statusListener;

        protected StatusListenerOperationMonitor(Guid commandId, TimeSpan operationTimeout, Uri receiverUri)
        {
            _commandId = commandId;
            _operationTimeout = operationTimeout;
            // Passing this as the service instance relies on the single-instance mode the subclass
            // declares. The host is only created here and is opened later by
            // OpenStatusListenerAsync.
            _statusListener = new System.ServiceModel.ServiceHost(this, receiverUri);
            _sync = new object();
            // Kick off the initial timer
            _inactivityTimer = new Timer(OnActivityTimeoutElapsed, state: null, _operationTimeout, Timeout.InfiniteTimeSpan);
        }

        internal override void Cancel()
        {
            try
            {
                // Non-critical failures to cancel remotely are swallowed, and the finally block
                // runs local cancellation and completion in every case.
                Orchestrator.CancelCommand(_commandId);
            }
            catch (Exception ex) when (!ex.IsCritical())
            {
            }
            finally
            {
                base.Cancel();
                OnComplete();
            }
        }

        protected override void Dispose(bool isDisposing)
        {
            // Fields are set to null after disposal, so a second Dispose skips them and later
            // OnComplete or ResetActivityTimeout calls find no timer to change.
            if (_statusListener != null)
            {
                ((IDisposable)_statusListener).Dispose();
                _statusListener = null;
            }
            lock (_sync)
            {
                if (_inactivityTimer != null)
                {
                    _inactivityTimer.Dispose();
                    _inactivityTimer = null;
                }
            }

            base.Dispose(isDisposing);
        }

        protected override void OnComplete()
        {
            lock (_sync)
            {
                // Disabling rather than disposing the timer stops a late timeout from cancelling a
                // finished command, and leaves disposal to Dispose.
                _inactivityTimer?.Change(Timeout.Infinite, Timeout.Infinite);
            }
            base.OnComplete();
        }

        protected Task OpenStatusListenerAsync()
        {
            return _statusListener.OpenAsync();
        }

        protected void ResetActivityTimeout()
        {
            lock (_sync)
            {
                // Example: with a five-minute timeout, a status arriving at minute four pushes the
                // deadline to minute nine.
                _inactivityTimer?.Change(_operationTimeout, Timeout.InfiniteTimeSpan);
            }
        }

        private void OnActivityTimeoutElapsed(object state)
        {
            Trace.Out().Warning("Canceling operation due to inactivity.");
            Cancel();
            base.OnComplete();
        }
    }
}
