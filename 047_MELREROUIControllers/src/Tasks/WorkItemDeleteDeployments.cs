/*
 * Deletes a set of deployments one by one, last first, through ScanItemsController. Each deletion
 * is reported as a numbered step to the progress sink and, when one is bound, to the plain status
 * reporter from the shared state. Cancellation is checked before the loop and after each delete. A
 * cancel stops the remaining deletes with a Canceled result, and deployments already deleted stay
 * deleted.
 */
using MELRERO.Core.Collections.Generic;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Threading;
using System.Threading.Tasks;
using MELRERO.BusinessObjects;
using MELRERO.Core;
using MELRERO.UI.Controllers.Deploy;
using MELRERO.UI.Controllers.Properties;
using MELRERO.UI.Controllers.Scans;

namespace MELRERO.UI.Controllers.Tasks
{
	public sealed class WorkItemDeleteDeployments : WorkItem
	{
		private readonly IReadOnlyList<DeploymentItem> _deployments;
		private readonly IProgress<StepProgress> _progressChanged;

		/// <summary>
		/// The work item name embeds the deployment count, so three deployments give
		/// workItem.delete.deployments.count.3.
		/// </summary>
		public WorkItemDeleteDeployments(IReadOnlyCollection<DeploymentItem> deployments, IProgress<StepProgress> progressChanged)
			: base(string.Format(CultureInfo.InvariantCulture, "workItem.delete.deployments.count.{0}", deployments.Count))
		{
			Argument.NotNull(deployments, "deployments");
			Argument.NotNull(progressChanged, "progressChanged");

			_progressChanged = progressChanged;
			_deployments = deployments.AsReadOnlyList();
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
			// Indices run from Count-1 down to 0 while step counts up: three deployments report
			// steps 1, 2 and 3 of 3 for indices 2, 1 and 0.
			for (var i = _deployments.Count - 1; i > -1; i--, step++)
			{
				var deployment = _deployments[i];
				var status = string.Format(CultureInfo.CurrentCulture, Resources.DeletingDeployment_2, deployment.Name, deployment.DeploymentDate);
				_progressChanged.Report(new StepProgress(step, _deployments.Count, status));
				statusReporter?.Report(status);
				// The document type passed to the delete is derived from the deployment's scan
				// type.
				await ScanItemsController.DeleteDeploymentByIdAsync(deployment.UniqueId, ScanItemsController.DeploymentResultDocumentTypeFromScanType(deployment.Summary.ScanType), cancellationToken).ConfigureAwait(false);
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
