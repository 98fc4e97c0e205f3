using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Web.Http;
using MELRERO.Data;
using MELRERO.Data.Protect.Deployments;
using MELRERO.Data.Protect.Policies;

namespace MELRERO.Services.Api.Protect.Models
{
    /// <summary>
    /// Encapsulates the status of a patch deployment across all machines.
    /// </summary>
    public sealed class PatchDeployment
    {
        private readonly int _completedMachineCount;
        private readonly string _creator;
        private readonly int _expectedMachineCount;
        private readonly Guid _id;
        private readonly bool _isComplete;
        private readonly DateTime _lastUpdatedOn;
        private readonly Links _links;
        private readonly string _name;
        private readonly DateTime _startedOn;

        private PatchDeployment(DeployCompletionStatus status, Links links)
        {
            _completedMachineCount = status.CompletedMachineCount;
            _creator = status.InitiatedBy;
            _expectedMachineCount = status.ExpectedMachineCount;
            _isComplete = status.IsComplete;
            _lastUpdatedOn = status.LastUpdatedOn;
            _links = links;
            _name = status.Name;
            _startedOn = status.StartedOn;
            _id = status.Uid;
        }

        /// <summary>
        /// Gets the number of machines that have completed their updates.
        /// </summary>
        public int CompletedMachineCount => _completedMachineCount;

        /// <summary>
        /// Gets the creator of the deployment.
        /// </summary>
        public string Creator => _creator;

        /// <summary>
        /// Gets the total number of machines that are going to receive updates.
        /// </summary>
        public int ExpectedMachineCount => _expectedMachineCount;

        /// <summary>
        /// Gets the Id of the deployment.
        /// </summary>
        public Guid Id => _id;

        /// <summary>
        /// Gets whether the deployment is complete.
        /// </summary>
        public bool IsComplete => _isComplete;

        /// <summary>
        /// Gets the date this status was last updated.
        /// </summary>
        public DateTime LastUpdatedOn => _lastUpdatedOn;

        /// <summary>
        /// Gets links related to this deployment.
        /// </summary>
        public Links Links => _links;

        /// <summary>
        ///  Gets the name of the deployment.
        /// </summary>
        public string Name => _name;

        /// <summary>
        /// Gets the date on the deployment was started on.
        /// </summary>
        public DateTime StartedOn => _startedOn;

        internal static async Task<PatchDeployment> ToModelAsync(DeployCompletionStatus status, ApiController controller, string connectionString, CancellationToken cancellationToken)
        {
            using (IRepositoryConnection conn = RepositoryFactory.Current.CreateConnection(connectionString))
            {
                await conn.OpenAsync(cancellationToken).ConfigureAwait(false);
                MELRERO.Data.Protect.Deployments.PatchDeployTemplate template = await RepositoryFactory.Current.CreateInstance<IPatchDeployTemplateRepository>(conn).FindByDeploymentIdAsync(status.Id, cancellationToken).ConfigureAwait(false);
                // A deployment with no template yields a null Uid, and the template link is then
                // left out.
                return new PatchDeployment(status, BuildLinks(controller, status.Uid, ((PolicyPart)template)?.Uid));
            }
        }

        internal static async Task<Results<PatchDeployment>> ToResultsAsync(IReadOnlyList<DeployCompletionStatus> deploymentStatuses, QueryInputDateTimeName query, ApiController controller, string connectionString, CancellationToken cancellationToken)
        {
            // An empty input returns early with no next link and makes no repository calls.
            if (deploymentStatuses.Count == 0)
            {
                return Results.Create(Array.Empty<PatchDeployment>());
            }

            Links links = null;

            // If it is the max then, there might be more entries to access so give the next link
            if (deploymentStatuses.Count > query.Count)
            {
                string nextLink = controller.Url.Link("v1.0_DeploymentsPatch", new { count = query.Count, query.Name, query.CreatedByMe, onOrAfter = query.OnOrAfter?.ToString("o", CultureInfo.InvariantCulture), after = deploymentStatuses[query.Count - 1].StartedOn.ToString("o", CultureInfo.InvariantCulture), afterGuid = deploymentStatuses[query.Count - 1].Id });
                links = new Links { { "next", new Link(nextLink) } };
            }

            // Only the first query.Count rows become models, so the extra probe row is never
            // returned. Each model opens its own connection, and the tasks run concurrently.
            var constructDeploymentModelTasks = deploymentStatuses.Take(query.Count).Select(async item => await ToModelAsync(item, controller, connectionString, cancellationToken).ConfigureAwait(false)).ToArray();

            await Task.WhenAll(constructDeploymentModelTasks).ConfigureAwait(false);

            // Reading Result is non-blocking here because WhenAll has already awaited every task;
            // order follows the input list.
            return Results.Create(constructDeploymentModelTasks.Select(task => task.Result).ToArray(), links);
        }

        private static Links BuildLinks(ApiController controller, Guid deploymentGuid, Guid? deployTemplateGuid)
        {
            var self = new Link(controller.Url.Link("v1.0_DeploymentsPatch_Id", new { id = deploymentGuid }));
            var machines = new Link(controller.Url.Link("v1.0_DeploymentsPatch_Machines", new { id = deploymentGuid }));
            var links = new Links { { "self", self }, { "machines", machines } };

            if (deployTemplateGuid.HasValue)
            {
                var template = new Link(controller.Url.Link("v1.0_PatchDeployTemplates_Id", new { id = deployTemplateGuid.Value }));
                links.Add("template", template);
            }

            return links;
        }
    }
}
