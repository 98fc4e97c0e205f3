using MELRERO.CatalogData;
using MELRERO.Core;
using MELRERO.Core.Messaging;
using MELRERO.Data.Protect.Deployments;
using MELRERO.Deployment.Packaging;
using MELRERO.Deployment.Protect;
using MELRERO.UI.Controllers.Tasks;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace MELRERO.UI.Controllers.Deploy
{
    /// <summary>
    /// Deploys patches to targets.
    /// </summary>
    public class PreparePatchDeployment
    {
        /// <summary>
        /// May be null; publishing below then reports no receivers and the deployment runs in-line.
        /// </summary>
        readonly IEventAggregator _eventAggregator;

        /// <summary>
        /// Constructs a new instance of <see cref="PreparePatchDeployment"/>.
        /// </summary>
        /// <param name="eventAggregator">The event publisher.</param>
        public PreparePatchDeployment(IEventAggregator eventAggregator)
        {
            _eventAggregator = eventAggregator;
        }

        /// <summary>
        /// Initiates the deployment of patches.
        /// </summary>
        /// <param name="input">The data gathered from the user.</param>
        /// <param name="itemsToDeploy">The patches to deploy.</param>
        /// <param name="eventAggregator">The object that publishes events.</param>
        /// <param name="cancellationToken">The object that cancels the operation.</param>
        public async Task DeployAsync(DeploymentInput input, IReadOnlyCollection<PatchDeploymentInformation> itemsToDeploy, IEventAggregator eventAggregator, CancellationToken cancellationToken)
        {
            // The separate eventAggregator parameter is used only for the catalog lookup; the
            // constructor's aggregator drives publishing.
            Argument.NotNull(input, nameof(input));
            Argument.NotNull(itemsToDeploy, nameof(itemsToDeploy));

            // Items are ordered with a comparer that switches behavior for Linux update mode
            // before entries are looked up.
            var sortedItemsToDeploy = itemsToDeploy
                .OrderBy(f => f, new BulletinComparer(input.DeployMode == DeployMode.LinuxUpdates))
                .ToArray();

            // An empty input only logs a warning and returns without loading the catalog.
            if (!sortedItemsToDeploy.Any())
            {
                Trace.Out().Warning("Nothing to deploy, canceling deployment.");
                return;
            }

            var catalog = await CatalogDataController.FindWindowsPatchCatalogAsync(eventAggregator, cancellationToken).ConfigureAwait(false);
            // Uses the caller's token, so cancelling it also stops this
            // lookup once the catalog is loaded.
            var foundEntries = await DeploymentWorkflow.FindPatchDeploymentEntriesAsync(sortedItemsToDeploy, catalog, cancellationToken).ConfigureAwait(false);
            var workItemController = WorkItemFactory.CreateDeploymentWorkflowTask(input, foundEntries, _eventAggregator);

            //
            // When Workflow Engine is running:
            //
            var publishCount = _eventAggregator?.Publish(new RunPatchDeployMessage(workItemController));
            // A null aggregator gives a null count, which counts as zero receivers.
            if (publishCount.GetValueOrDefault() != 0)
            {
                Trace.Out().Verbose("Found {0} patch deploy receiver(s), yielding control", publishCount);

                //
                // UI control returns and will handle pulling the workflow execution
                //
                return;
            }
            //
            // Otherwise, maintain compatibility with current workflow fallback:
            //
            Trace.Out().Verbose("No patch deploy receivers, running in-line");
            // Only reached when nobody received the message, so the workflow never runs twice.
            await workItemController.RunAsync().ConfigureAwait(false);
        }
    }
}
