/*
 * Runs one manual report as a work item and reports the outcome through a callback taking an error
 * code and a message. RunAsync checks for cancellation before and after posting a status line,
 * then generates the report through ReportDriver. On success it signals Successfull and publishes
 * a ShowReportMessage carrying the in-memory result. A ReportException becomes a callback error
 * code while the work item still ends as Success; any other exception signals UnexpectedError and
 * is rethrown. Cancel also notifies the callback with Canceled.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Threading;
using System.Threading.Tasks;
using MELRERO.Core;
using MELRERO.ReportEngine;
using MELRERO.Protect.Reports;
using MELRERO.UI.UserControls;
using MELRERO.UI.Controllers.Tasks;

namespace MELRERO.Protect.Forms.Reports
{
    internal sealed class WorkItemRunReport : WorkItem
    {
        private readonly Action<ErrorCode, string> _callback;
        private readonly ManualReportDefinition _reportDefinition;
        private readonly ReportOptions _reportOptions;
        private readonly object _reportState;
        /// <summary>
        /// The public constructor chains to the private one, which passes only the name to the
        /// base; the other values are kept for RunAsync.
        /// </summary>
        public WorkItemRunReport(string name, Action<ErrorCode, string> callback, ManualReportDefinition reportDefinition, ReportOptions reportOptions, object reportState)
            : this(name)
        {
            _callback = callback;
            _reportDefinition = reportDefinition;
            _reportOptions = reportOptions;
            _reportState = reportState;
        }

        private WorkItemRunReport(string name)
            : base(name)
        {
        }

        /// <summary>
        /// Uses a null-conditional invoke, so a missing callback is tolerated on this path.
        /// </summary>
        protected override void Cancel()
        {
            base.Cancel();
            _callback?.Invoke(ErrorCode.Canceled, string.Empty);
        }

        [SuppressMessage("Microsoft.Design", "CA1031: Do not catch general exception types", Justification = "Just passing the error to the caller.")]
        public override async Task<ActionResult> RunAsync(PropertyBag state, CancellationToken cancellationToken)
        {
            Argument.NotNull(state, nameof(state));

            Register(cancellationToken);

            if (cancellationToken.IsCancellationRequested)
            {
                Cancel();
                return Result = ActionResult.Canceled;
            }

            SelectStatusReporter(state)?.Report(string.Format(CultureInfo.CurrentCulture, FormResources.RunningX_1, Name));

            // A second check, so a cancellation that arrives while the status line is posted stops
            // the run before report generation starts.
            if (cancellationToken.IsCancellationRequested)
            {
                Cancel();
                return Result = ActionResult.Canceled;
            }

            InMemoryReportResult memoryResult;
            try
            {
                // ConfigureAwait(true) resumes on the captured context, where the callback and
                // publish calls below then run.
                memoryResult = await ReportDriver.GenerateAndDisplayReportAsync(_reportDefinition.AssemblyName, _reportDefinition.ClassName, _reportOptions, _reportDefinition.DisplayName, _reportState, StateEventAggregator.Default, cancellationToken).ConfigureAwait(true);
            }
            catch (ReportException ex)
            {
                // A report failure is treated as handled: the callback receives its code and
                // extracted message, and the work item ends as Success.
                _callback.Invoke(ex.ErrorCode, ReportDriver.ExtractErrorMessage(ex));
                return Result = ActionResult.Success;
            }
            catch (Exception)
            {
                _callback.Invoke(ErrorCode.UnexpectedError, string.Empty);
                throw;
            }

            // A cancellation after generation discards the result and signals Canceled, yet Result
            // is still set to Success below.
            if (cancellationToken.IsCancellationRequested)
            {
                _callback.Invoke(ErrorCode.Canceled, string.Empty);
            }
            else
            {
                try
                {
                    // The callback gets Successfull before publishing, so a ReportException during
                    // publish invokes it a second time with that error code.
                    _callback.Invoke(ErrorCode.Successfull, string.Empty);
                    StateEventAggregator.Publish(new ShowReportMessage(memoryResult));
                }
                catch (ReportException ex)
                {
                    _callback.Invoke(ex.ErrorCode, ReportDriver.ExtractErrorMessage(ex));
                }
                catch (Exception)
                {
                    _callback.Invoke(ErrorCode.UnexpectedError, string.Empty);
                    throw;
                }
            }

            return Result = ActionResult.Success;
        }
    }
}
