/*
 * Watches the preparation of a patch deployment and turns its progress and failures into two
 * callbacks. It owns a private event aggregator and subscribes to it at construction;
 * ToDeployProgress hands that aggregator, with this object as both progress sinks, to the
 * deployment work. When the work's task ends, OnDeployInitComplete records the outcome, runs the
 * workflow's email step for a non-null input, and unsubscribes. Dispose unsubscribes again before
 * the base disposal waits for completion.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Threading.Tasks;
using MELRERO.BusinessObjects;
using MELRERO.BusinessObjects.FileDownload;
using MELRERO.Core;
using MELRERO.Core.Messaging;
using MELRERO.Data.Protect;
using MELRERO.Data.Protect.Deployments;
using MELRERO.Deployment.Protect;
using MELRERO.Engines.Catalog;
using System.Threading;
using MELRERO.PSModule.Protect.Properties;

namespace MELRERO.PSModule.Protect
{
    public sealed class DeployInitializationMonitor : AsyncOperationResultMonitor<DeploymentInput>, IListener<PatchDeploymentMessage>, IProgress<StepProgress>, IProgress<FileSetProgressEventArgs>
    {
        /// <summary>
        /// Created here and shared with the work through ToDeployProgress; Receive is subscribed to
        /// it for deployment messages.
        /// </summary>
        private readonly EventAggregator _aggregator;

        /// <summary>
        /// Called for every error message without a null check, so it must be supplied.
        /// </summary>
        private readonly Action<string> _onError;

        /// <summary>
        /// Takes the step message, the current value and the maximum; it matches the signature of
        /// the proxy's OnProgress.
        /// </summary>
        private readonly Action<string, long, long> _onProgress;

        internal DeployInitializationMonitor(Action<string, long, long> onProgress, Action<string> onError)
        {
            _aggregator = new EventAggregator(new Dispatcher(null));
            // Subscribing in the constructor means deployment messages are heard before any work
            // starts.
            _aggregator.Subscribe(this as IListener<PatchDeploymentMessage>);

            _onError = onError;
            _onProgress = onProgress;
        }

        protected override void Dispose(bool isDisposing)
        {
            // Covers a monitor that is disposed without OnDeployInitComplete having run; it comes
            // before the base disposal, which waits for completion.
            StopListening();

            base.Dispose(isDisposing);
        }

        protected override void ReportResult(DeploymentInput result)
        {
            if (result == null)
            {
                // Already sent message to client
                return;
            }

            // send email notification
            var deployTask = DeploymentWorkflow.SendDeployEmailAsync(_aggregator, result, CancellationToken);
            // Waits synchronously, so the email step finishes inside the base OnComplete's try
            // block and before completion is signalled; a failure there arrives as an
            // AggregateException and becomes Exception.
            deployTask.Wait();
        }

        public void StopListening()
        {
            _aggregator.Unsubscribe<PatchDeploymentMessage>(this);
        }

        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "1", Justification = "NotNull used for arg.")]
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "NotNull used for arg.")]
        public void Receive(PatchDeploymentMessage receivedEvent)
        {
            Argument.NotNull(receivedEvent, nameof(receivedEvent));

            // Error, RebootFailed and AuthenticationError forward the message's own text,
            // WorkflowComplete reports a fixed resource message, and every other operation is
            // ignored.
            if (DeployOperation.Error == receivedEvent.Operation ||
                DeployOperation.RebootFailed == receivedEvent.Operation ||
                DeployOperation.AuthenticationError == receivedEvent.Operation)
            {
                _onError(receivedEvent.Message);
            }
            else if (DeployOperation.WorkflowComplete == receivedEvent.Operation)
            {
                _onError(Resources.PatchDownloadCompletedWithErrors);
            }
        }

        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "NotNull used for arg.")]
        public void Report(FileSetProgressEventArgs value)
        {
            Argument.NotNull(value, nameof(value));

            // Any status other than Success is reported as an error: the status text is prefixed
            // with "Error: " and formatted in the current culture.
            if (value.Status != FileDownloadStatusType.Success)
            {
                var msg = string.Format(CultureInfo.CurrentCulture, "Error: {0}", value.ToStatusMessage());
                _onError(msg);
            }
        }

        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "NotNull used for arg.")]
        public void Report(StepProgress value)
        {
            Argument.NotNull(value, nameof(value));

            // Passed on as is with no range check, so a zero Max reaches the callback unchanged.
            _onProgress(value.Message, value.Value, value.Max);
        }

        [SuppressMessage("Microsoft.Design", "CA1032:Implement standard exception constructors", Justification = "Necessary for serialization callbacks.")]
        [SuppressMessage("Microsoft.Design", "CA1068:CancellationToken parameters must come last", Justification = "Callback must match delegate.")]
        [SuppressMessage("Microsoft.Reliability", "CA2000:DisposeObjectsBeforeLosingScope", Justification = "FileSet is disposed by AsyncOp.")]
        [SuppressMessage("StyleCop.CSharp.MaintainabilityRules", "SA1402:FileMayOnlyContainASingleClass", Justification = "Callback must be present.")]
        internal void OnDeployInitComplete(Task<DeploymentInput> deployTask)
        {
            try
            {
                // Records the result or error and signals completion; StopListening still runs if
                // the email step or the wait throws something other than an AggregateException.
                OnComplete(deployTask);
            }
            finally
            {
                // Unregister event listeners
                StopListening();
            }
        }

        internal DeployProgress ToDeployProgress()
        {
            // The same instance serves as both progress sinks, so step progress and file progress
            // both land in this monitor's Report overloads.
            return new DeployProgress(_aggregator, this, this);
        }
    }
}
