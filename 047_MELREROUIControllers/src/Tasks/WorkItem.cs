/*
 * Base class for a named unit of work that runs asynchronously against a shared PropertyBag.
 * Subclasses implement RunAsync, call Register so the token's cancellation invokes Cancel, and
 * send status text through Report. Report goes quiet once Cancel or StopReportingStatus has set
 * the shared flag. Static Select helpers read optional progress reporters from the bag under the
 * key constants, with null as the fallback value.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using MELRERO.BusinessObjects;
using MELRERO.BusinessObjects.Scans;
using MELRERO.Core;
using MELRERO.Core.Messaging;

namespace MELRERO.UI.Controllers.Tasks
{
    public abstract class WorkItem : IDisposable
    {
        /// <summary>
        /// Keys into the PropertyBag that RunAsync receives; whoever fills the bag must use the
        /// same strings.
        /// </summary>
        internal const string BatchStatusReporter = "BatchStatusReporter";
        internal const string ControllerId = "ControllerId";
        internal const string OperationIdKey = "OperationId";
        internal const string ProgressChanged = "ProgressChanged";
        internal const string ResolverProgress = "ResolverProgress";
        internal const string StatusReporter = "StatusReporter";

        private readonly string _name;
        private CancellationTokenRegistration _ctr;
        private IEventAggregator _eventAggregator;
        /// <summary>
        /// Starts at 0 and is only ever set to 1, by SetCanceled; it is accessed through volatile
        /// read and write so a cancellation on another thread is seen.
        /// </summary>
        private int _shouldReportMessages;
        private ActionResult _result;

        protected WorkItem(string name)
        {
            Argument.NotNullOrEmpty(name, nameof(name));
            _name = name;
        }

        /// <summary>
        /// True after either Cancel or StopReportingStatus, since both set the same flag.
        /// </summary>
        protected bool Canceled
        {
            get { return Thread.VolatileRead(ref _shouldReportMessages) == 1; }
        }

        protected IEventAggregator EventAggregator => _eventAggregator;

        public string Name => _name;

        public ActionResult Result
        {
            get
            {
                return _result;
            }
            protected set
            {
                _result = value;
            }
        }

        public abstract Task<ActionResult> RunAsync(PropertyBag state, CancellationToken cancellationToken);

        public void Dispose()
        {
            Dispose(disposing: true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Runs as the token callback set up in Register, so it can execute on the thread that
        /// cancels the token; overrides must still reach SetCanceled for Canceled to turn true.
        /// </summary>
        protected virtual void Cancel()
        {
            SetCanceled();
        }

        protected static IProgress<IEnumerable<string>> SelectBatchStatusReporter(PropertyBag state)
        {
            Argument.NotNull(state, nameof(state));

            return state.SelectValue(BatchStatusReporter, (IProgress<IEnumerable<string>>)null);
        }

        protected static IProgress<StepProgress> SelectProgressChanged(PropertyBag state)
        {
            Argument.NotNull(state, nameof(state));

            return state.SelectValue(ProgressChanged, (IProgress<StepProgress>)null);
        }

        protected static IProgress<ResolverProgress> SelectResolverReporter(PropertyBag state)
        {
            Argument.NotNull(state, nameof(state));

            return state.SelectValue(ResolverProgress, (IProgress<ResolverProgress>)null);
        }

        protected static IProgress<string> SelectStatusReporter(PropertyBag state)
        {
            Argument.NotNull(state, nameof(state));

            return state.SelectValue(StatusReporter, (IProgress<string>)null);
        }

        protected static void SetOperationId(PropertyBag state, Guid operationId)
        {
            Argument.NotNull(state, nameof(state));

            state.AddOrUpdate(OperationIdKey, operationId);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Disposing a default registration does nothing, so this is harmless when Register
                // never ran or the token could not be canceled.
                _ctr.Dispose();
            }
        }

        /// <summary>
        /// Logs the exception and reports its message; the message is dropped if the item is
        /// already canceled.
        /// </summary>
        protected virtual void HandleException(IProgress<string> statusReporter, Exception ex)
        {
            Argument.NotNull(ex, nameof(ex));

            Trace.Out().Error(ex);
            Report(statusReporter, ex.Message);
        }

        /// <summary>
        /// Tokens that can never be canceled are skipped. Otherwise the previous registration is
        /// disposed first, so at most one Cancel callback stays registered. A token that is already
        /// canceled runs Cancel at once.
        /// </summary>
        protected void Register(CancellationToken cancellationToken)
        {
            if (cancellationToken.CanBeCanceled)
            {
                _ctr.Dispose();
                _ctr = cancellationToken.Register(Cancel);
            }
        }

        /// <summary>
        /// Drops the message when the item is canceled, the message is null or empty, or there is
        /// no reporter.
        /// </summary>
        protected void Report(IProgress<string> reporter, string message)
        {
            if (!Canceled && !string.IsNullOrEmpty(message) && reporter != null)
            {
                reporter.Report(message);
            }
        }

        internal void Bind(IEventAggregator eventAggregator)
        {
            _eventAggregator = eventAggregator;
        }

        internal void StopReportingStatus()
        {
            SetCanceled();
        }

        private void SetCanceled()
        {
            Thread.VolatileWrite(ref _shouldReportMessages, 1);
        }
    }
}
