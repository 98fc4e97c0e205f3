using System;
using System.Threading;
using System.Threading.Tasks;
using MELRERO.BusinessObjects;
using MELRERO.Console.Client;
using MELRERO.Core;
using MELRERO.Core.Messaging;

namespace MELRERO.UI.Controllers
{
    /// <summary>
    /// A set of extension methods for <see cref="Task"/>s.
    /// </summary>
    public static class ErrorHandlingTaskExtensions
    {
        /// <summary>
        /// Configures an await on the task that proceeds continuation if the task handles any of the recoverable exceptions.
        /// </summary>
        /// <param name="task">The antecedent task.</param>
        /// <param name="eventAggregator">An event aggregator (try to publish error message if faulted).</param>
        public static Task AddOnFaulted(this Task task, IEventAggregator eventAggregator)
        {
            Argument.NotNull(task, "task");

            // The continuation's own task is discarded and the original is returned, so awaiting
            // callers still see the fault. It runs only on faults, since both success and
            // cancellation are excluded.
            task.ContinueWith(
                f => OnFaulted(f, eventAggregator),
                CancellationToken.None,
                TaskContinuationOptions.NotOnRanToCompletion | TaskContinuationOptions.NotOnCanceled | TaskContinuationOptions.ExecuteSynchronously,
                TaskScheduler.Current);

            return task;
        }

        /// <summary>
        /// Configures an await on the task that proceeds continuation if the task handles any of the recoverable exceptions.
        /// </summary>
        /// <typeparam name="TResult">The result type of the await.</typeparam>
        /// <param name="task">The antecedent task.</param>
        /// <param name="eventAggregator">An event aggregator (try to publish error message if faulted).</param>
        public static Task<TResult> AddOnFaulted<TResult>(this Task<TResult> task, IEventAggregator eventAggregator)
        {
            Argument.NotNull(task, "task");

            task.ContinueWith(
                f => OnFaulted(f, eventAggregator),
                CancellationToken.None,
                TaskContinuationOptions.NotOnRanToCompletion | TaskContinuationOptions.NotOnCanceled | TaskContinuationOptions.ExecuteSynchronously,
                TaskScheduler.Current);

            return task;
        }

        /// <summary>
        /// Configures an await on the task that proceeds continuation if the task handles any of the recoverable exceptions.
        /// </summary>
        /// <typeparam name="TResult">The result type of the await.</typeparam>
        /// <param name="task">The antecedent task.</param>
        /// <param name="errorResult">A specified value to return when error occurs.</param>
        /// <param name="eventAggregator">An event aggregator (try to publish error message if faulted).</param>
        public static Task<TResult> ContinueWithErrorHandling<TResult>(this Task<TResult> task, TResult errorResult, IEventAggregator eventAggregator)
        {
            Argument.NotNull(task, "task");

            // Unlike AddOnFaulted, this returns the continuation task. It runs on every outcome so
            // that success passes the result through.
            return task.ContinueWith(
                f => HandleError(f, errorResult, eventAggregator),
                CancellationToken.None,
                TaskContinuationOptions.ExecuteSynchronously,
                TaskScheduler.Current);
        }

        private static TResult HandleError<TResult>(Task<TResult> task, object errorResult, IEventAggregator eventAggregator)
        {
            try
            {
                // Reading Result rethrows a fault wrapped in AggregateException. A recoverable
                // error becomes errorResult, while a non-recoverable one is rethrown and faults
                // the returned task.
                return task.Result;
            }
            catch (Exception ex) when (ex is AggregateException || ex is ConsoleClientException)
            {
                Trace.Out().Error(ex);

                var checkedResult = RecoverableExceptionChecker.Check(ex);
                if (checkedResult.Recoverable)
                {
                    RecoverableExceptionChecker.PublishError(checkedResult, eventAggregator);

                    return (TResult)errorResult;
                }

                throw;
            }
        }

        private static void OnFaulted(Task faultedAction, IEventAggregator eventAggregator)
        {
            if (faultedAction.Exception == null)
            {
                return;
            }

            Trace.Out().Error(faultedAction.Exception);

            var checkedResult = RecoverableExceptionChecker.Check(faultedAction.Exception);
            if (checkedResult.Recoverable)
            {
                RecoverableExceptionChecker.PublishError(checkedResult, eventAggregator);
            }
            else
            {
                // Non-recoverable faults are handed on as a delegated exception message instead of
                // being dropped.
                eventAggregator.Publish(new DelegatedExceptionMessage(faultedAction.Exception));
            }
        }
    }
}
