using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.Http;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace MELRERO.Services.Api.Protect.Models.Agent
{
    /// <summary>
    /// Same as a <see cref="OperationStatus" /> but has <see cref="AgentStatus" /> breakout and links
    /// </summary>
    public sealed class AgentDeploymentStatus
    {
        /// <summary>
        /// The agent deployment statuses
        /// </summary>
        private readonly IReadOnlyList<AgentStatus> _agentStatus;

        /// <summary>
        /// The links
        /// </summary>
        private readonly Links _links;

        /// <summary>
        /// The deployment operation status
        /// </summary>
        private readonly OperationStatus _operationStatus;

        /// <summary>
        /// Prevents a default instance of the <see cref="AgentDeploymentStatus" /> class from being created.
        /// </summary>
        /// <param name="operationStatus">The deployment operation status.</param>
        /// <param name="agentOperationStatus">The agent operation status.</param>
        /// <param name="links">The links.</param>
        private AgentDeploymentStatus(OperationStatus operationStatus, IReadOnlyList<AgentStatus> agentOperationStatus, Links links)
        {
            // The operation status is kept by reference, and Created, Error, PercentComplete and
            // Status read through to it on every access rather than copying values at
            // construction.
            _operationStatus = operationStatus;
            // An empty list is stored as null, so AgentStatuses is null rather than an empty array
            // when no machines were targeted; callers reading the property must allow for null. A
            // null list here throws, because Count is read before the check.
            _agentStatus = agentOperationStatus.Count == 0 ? null : agentOperationStatus;
            _links = links;
        }

        /// <summary>
        /// Gets the statuses assigned to each of the targeted machines
        /// </summary>
        /// <value>
        /// The statuses.
        /// </value>
        public IReadOnlyList<AgentStatus> AgentStatuses => _agentStatus;

        /// <summary>
        /// Gets the time this operation was created.
        /// </summary>
        /// <value>
        /// The created.
        /// </value>
        public DateTime Created => _operationStatus.Created;

        /// <summary>
        /// Gets optional error information if the operation reached a <see cref="OperationState.Failed" /> state.
        /// </summary>
        /// <value>
        /// The error.
        /// </value>
        public OperationError Error => _operationStatus.Error;

        /// <summary>
        /// Gets the relational links.
        /// </summary>
        /// <value>
        /// The links.
        /// </value>
        public Links Links => _links;

        /// <summary>
        /// Optional: A number between 1 and 100, signifying the percentage of the operation performed
        /// </summary>
        /// <value>
        /// The percent complete.
        /// </value>
        public int? PercentComplete => _operationStatus.PercentComplete;

        /// <summary>
        /// Gets the state the operation is in.
        /// </summary>
        /// <value>
        /// The status.
        /// </value>
        [JsonConverter(typeof(StringEnumConverter))]
        public OperationState Status => _operationStatus.Status;

        /// <summary>
        /// Converts from an <see cref="OperationStatus" /> to an <see cref="AgentDeploymentStatus" />
        /// </summary>
        /// <param name="controller">The controller.</param>
        /// <param name="id">The id.</param>
        /// <param name="deploymentOperationStatus">The deployment operation status.</param>
        /// <param name="agentOperationStatuses">The agent operation statuses.</param>
        /// <returns></returns>
        internal static AgentDeploymentStatus ToModel(ApiController controller, Guid id, OperationStatus deploymentOperationStatus, IReadOnlyList<AgentStatus> agentOperationStatuses)
        {
            // The constructor is private, so this is the only way to build an instance; the links
            // are built before construction and depend on the controller's current request for the
            // route base.
            return new(deploymentOperationStatus, agentOperationStatuses, BuildLinks(controller, id));
        }

        /// <summary>
        /// Builds the links.
        /// </summary>
        /// <param name="controller">The controller.</param>
        /// <param name="id">The identifier.</param>
        /// <returns></returns>
        private static Links BuildLinks(ApiController controller, Guid id)
        {
            // The route name must match a registered route with an id parameter; UrlHelper.Link
            // returns null when the name or parameters do not match, and the self link then
            // carries a null address.
            var self = new Link(controller.Url.Link("v1.0_AgentsDeployment_Id", new
            {
                id
            }));

            // Only a self link is produced here, pointing back at the deployment by the same id
            // the caller supplied.
            return new()
            {
                { "self", self }
            };
        }
    }
}
