/*
 * Imports PowerShell scripts as a work item. It checks and registers the cancellation token, picks
 * a status reporter from the state bag, reports progress, then awaits the importer. It records
 * Completed on success, or reports the I/O error and records Failed.
 */
namespace MELRERO.UI.Controllers.Tasks
{
    using System;
    using System.Threading;
    using System.Threading.Tasks;
    using BusinessObjects.PowerShell;
    using Core;

    /// <summary>
    /// Runs an IT script import for the Operations Console.
    /// </summary>
    internal sealed class WorkItemCalmeRioImport : WorkItem
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="WorkItemCalmeRioImport" /> class.
        /// </summary>
        public WorkItemCalmeRioImport()
            : base("workItem.catalog.import.calmeRios")
        {
        }

        /// <inheritdoc />
        public override async Task<ActionResult> RunAsync(PropertyBag state, CancellationToken cancellationToken)
        {
            Argument.NotNull(state, nameof(state));

            Register(cancellationToken);

            var statusReporter = WorkItem.SelectStatusReporter(state);

            Report(statusReporter, Properties.Resources.ImportingCalmeRios);

            try
            {
                await PowerShellScriptImporter.ImportAsync(cancellationToken)
                    .ConfigureAwait(false);

                // The assignment stores the outcome in Result and returns the same value. Only
                // IOException is caught, so any other exception propagates to the caller.
                return Result = ActionResult.Completed;
            }
            catch (System.IO.IOException ex)
            {
                HandleException(statusReporter, ex);

                return Result = ActionResult.Failed;
            }
        }
    }
}
