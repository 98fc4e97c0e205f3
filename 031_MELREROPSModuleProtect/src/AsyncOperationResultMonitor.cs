/*
 * Extends the monitor to keep the value a successful task produced, storing it before completion
 * is signalled so that Result is already set once IsComplete turns true.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Threading.Tasks;

namespace MELRERO.PSModule.Protect
{
    public class AsyncOperationResultMonitor<TResult> : AsyncOperationMonitor
    {
        private TResult _result;

        internal TResult Result
        {
            get { return _result; }
        }

        protected virtual void ReportResult(TResult result)
        {
            _result = result;
        }

        [SuppressMessage(
            "StyleCop.CSharp.MaintainabilityRules", "SA1402:FileMayOnlyContainASingleClass",
            Justification = "Callback has to be internal.")]
        internal void OnComplete(Task<TResult> operationTask)
        {
            try
            {
                // Result blocks until the task ends and throws AggregateException on a fault or
                // cancellation; ReportResult is then skipped and Result keeps its default.
                var result = operationTask.Result;

                ReportResult(result);
            }
            catch (AggregateException ex)
            {
                ReportException(ex);
            }
            finally
            {
                OnComplete();
            }
        }
    }
}
