/*
 * Deletes script runs one by one, last first, through ScriptResultController. Each run is reported
 * as a numbered step to the progress sink and to the optional status reporter from the shared
 * state. Cancellation is checked before the loop and after each delete; a cancel ends with
 * Canceled and leaves earlier deletes done.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using MELRERO.BusinessObjects;
using MELRERO.Core;
using MELRERO.UI.Controllers.CalmeRios;
using MELRERO.UI.Controllers.Properties;

namespace MELRERO.UI.Controllers.Tasks
{
	internal sealed class WorkItemDeleteScriptRuns : WorkItem
	{
		private readonly IProgress<StepProgress> _progressChanged;
		private readonly IList<PowerShellResultItem> _runs;

		public WorkItemDeleteScriptRuns(IReadOnlyCollection<PowerShellResultItem> runs, IProgress<StepProgress> progressChanged)
			: base(string.Format(CultureInfo.InvariantCulture, "workItem.delete.calmeRioRuns.count.{0}", runs.Count))
		{
			Argument.NotNull(runs, "runs");
			Argument.NotNull(progressChanged, "progressChanged");

			_progressChanged = progressChanged;
			// ToList takes a copy, so later changes to the caller's collection do not change which
			// runs are deleted.
			_runs = runs.ToList();
		}

		public override async Task<ActionResult> RunAsync(PropertyBag state, CancellationToken cancellationToken)
		{
			Argument.NotNull(state, "state");
			Register(cancellationToken);
			if (cancellationToken.IsCancellationRequested)
			{
				Cancel();
				return Result = ActionResult.Canceled;
			}

			var statusReporter = WorkItem.SelectStatusReporter(state);
			var step = 1;
			// Same reverse walk: with two runs, index 1 is step 1 of 2 and index 0 is step 2 of 2.
			for (var i = _runs.Count - 1; i > -1; i--, step++)
			{
				var run = _runs[i];
				var status = string.Format(CultureInfo.CurrentCulture, Resources.DeletingScriptRun_2, run.RunName, run.RunDate);
				_progressChanged.Report(new StepProgress(step, _runs.Count, status));
				statusReporter?.Report(status);

				// Each run is removed by its scan id together with its result folder.
				await ScriptResultController.DeleteRunAsync(run.ScanId, run.RunResultFolder, cancellationToken).ConfigureAwait(false);
				if (cancellationToken.IsCancellationRequested)
				{
					Cancel();
					return Result = ActionResult.Canceled;
				}
			}
			return Result = ActionResult.Completed;
		}
	}
}
