/*
 * Runs a patch deployment as a work item. It builds a deploy specification from the input and the
 * patch entries, and it sends progress to the event aggregator and to the progress handler chosen
 * from the state bag. It then schedules or stages the deployment and reports Completed once that
 * call returns.
 */
namespace MELRERO.UI.Controllers.Tasks
{
    using System;
    using System.Threading;
    using System.Threading.Tasks;

    using Deployment.Protect;

    using Engines.Catalog;

    using MELRERO.Core;

    public sealed class WorkItemDeploymentWorkflow : WorkItem
    {
        #region Fields

        private readonly System.Collections.Generic.IReadOnlyCollection<PatchDeploymentEntry> _deploymentEntries;

        private readonly DeploymentInput _input;

        #endregion

        #region Constructors and Destructors

        /// <summary>
        /// The work item name carries the entry count, so 3 entries give
        /// "workItem.deploy.patches.count.3". Count is read in the base call, so a null collection
        /// throws there, before the checks below run.
        /// </summary>
        public WorkItemDeploymentWorkflow(DeploymentInput input, System.Collections.Generic.IReadOnlyCollection<PatchDeploymentEntry> deploymentEntries) : base(string.Format(System.Globalization.CultureInfo.InvariantCulture, "workItem.deploy.patches.count.{0}", deploymentEntries.Count))
        {
            Argument.NotNull(input, "input");
            Argument.NotNull(deploymentEntries, "deploymentEntries");

            _input = input;
            _deploymentEntries = deploymentEntries;
        }

        #endregion

        #region Public Methods and Operators

        public override async Task<ActionResult> RunAsync(PropertyBag state, CancellationToken cancellationToken)
        {
            Argument.NotNull(state, "state");

            Register(cancellationToken);

            var spec = await PatchDeploySpecification.CreateAsync(null, _input, _deploymentEntries, cancellationToken).ConfigureAwait(false);

            // Progress goes two ways: to this work item's EventAggregator and to the
            // progress-changed handler that SelectProgressChanged picks from the state bag.
            var progress = new DeployProgress(EventAggregator, SelectProgressChanged(state));

            await DeploymentWorkflow.ScheduleOrStageAsync(null, spec, progress, cancellationToken).ConfigureAwait(false);

            // Result is set and returned in one step. An exception from either awaited call
            // propagates instead, so Result is not set to Completed.
            return Result = ActionResult.Completed;
        }

        #endregion
    }
}
