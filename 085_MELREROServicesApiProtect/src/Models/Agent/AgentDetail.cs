using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.Http;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using MELRERO.Data.Services.Agents;

namespace MELRERO.Services.Api.Protect.Models.Agent
{
    /// <summary>
    /// Provides agent details
    /// </summary>
    public sealed class AgentDetail
    {
        /// <summary>
        /// The agent identifier
        /// </summary>
        private readonly string _agentId;

        /// <summary>
        /// The assigned policy identifier
        /// </summary>
        private readonly Guid? _assignedPolicyId;

        /// <summary>
        /// The DNS name
        /// </summary>
        private readonly string _dnsName;

        /// <summary>
        /// The domain
        /// </summary>
        private readonly string _domain;

        /// <summary>
        /// The framework version
        /// </summary>
        private readonly string _frameworkVersion;

        /// <summary>
        /// The is listening
        /// </summary>
        private readonly bool _isListening;

        /// <summary>
        /// The last check in
        /// </summary>
        private readonly DateTime? _lastCheckIn;

        /// <summary>
        /// The last known ip address
        /// </summary>
        private readonly string _lastKnownIPAddress;

        /// <summary>
        /// The links
        /// </summary>
        private readonly Links _links;

        /// <summary>
        /// The listening port
        /// </summary>
        private readonly int? _listeningPort;

        /// <summary>
        /// The machine name
        /// </summary>
        private readonly string _machineName;

        /// <summary>
        /// The reported policy identifier
        /// </summary>
        private readonly Guid? _reportedPolicyId;

        /// <summary>
        /// The status
        /// </summary>
        private readonly AgentInstallState _status;

        /// <summary>
        /// Prevents a default instance of the <see cref="AgentDetail" /> class from being created.
        /// </summary>
        /// <param name="agentId">The agent identifier.</param>
        /// <param name="assignedPolicyId">The assigned policy identifier.</param>
        /// <param name="dnsName">The DNS name.</param>
        /// <param name="domain">The domain.</param>
        /// <param name="frameworkVersion">The framework version.</param>
        /// <param name="isListening">if set to <c>true</c> [is listening].</param>
        /// <param name="lastCheckIn">The last check in.</param>
        /// <param name="lastKnownIPAddress">The last known ip address.</param>
        /// <param name="listeningPort">The listening port.</param>
        /// <param name="machineName">Name of the machine.</param>
        /// <param name="reportedPolicyId">The reported policy identifier.</param>
        /// <param name="status">The status.</param>
        /// <param name="links">The links.</param>
        internal AgentDetail(string agentId, Guid? assignedPolicyId, string dnsName, string domain, string frameworkVersion, bool isListening, DateTime? lastCheckIn, string lastKnownIPAddress, int? listeningPort, string machineName, Guid? reportedPolicyId, AgentInstallState status, Links links)
        {
            _agentId = agentId;
            _assignedPolicyId = assignedPolicyId;
            _dnsName = dnsName;
            _domain = domain;
            _frameworkVersion = frameworkVersion;
            _isListening = isListening;
            _lastCheckIn = lastCheckIn;
            _lastKnownIPAddress = lastKnownIPAddress;
            _listeningPort = listeningPort;
            _machineName = machineName;
            _reportedPolicyId = reportedPolicyId;
            _status = status;
            _links = links;
        }

        /// <summary>
        /// Gets the agent identifier.
        /// </summary>
        /// <value>
        /// The agent identifier.
        /// </value>
        public string AgentId => _agentId;

        /// <summary>
        /// Gets the assigned policy identifier.
        /// </summary>
        /// <value>
        /// The assigned policy identifier.
        /// </value>
        public Guid? AssignedPolicyId => _assignedPolicyId;

        /// <summary>
        /// Gets the DNS name.
        /// </summary>
        /// <value>
        /// The DNS name.
        /// </value>
        public string DnsName => _dnsName;

        /// <summary>
        /// Gets the domain.
        /// </summary>
        /// <value>
        /// The domain.
        /// </value>
        public string Domain => _domain;

        /// <summary>
        /// Gets the framework version.
        /// </summary>
        /// <value>
        /// The framework version.
        /// </value>
        public string FrameworkVersion => _frameworkVersion;

        /// <summary>
        /// Gets a value indicating whether this instance is listening.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is listening; otherwise, <c>false</c>.
        /// </value>
        public bool IsListening => _isListening;

        /// <summary>
        /// Gets the last check in.
        /// </summary>
        /// <value>
        /// The last check in.
        /// </value>
        public DateTime? LastCheckIn => _lastCheckIn;

        /// <summary>
        /// Gets the last known ip address.
        /// </summary>
        /// <value>
        /// The last known ip address.
        /// </value>
        public string LastKnownIPAddress => _lastKnownIPAddress;

        /// <summary>
        /// Gets the links.
        /// </summary>
        /// <value>
        /// The links.
        /// </value>
        public Links Links => _links;

        /// <summary>
        /// Gets the listening port.
        /// </summary>
        /// <value>
        /// The listening port.
        /// </value>
        public int? ListeningPort => _listeningPort;

        /// <summary>
        /// Gets the name of the machine.
        /// </summary>
        /// <value>
        /// The name of the machine.
        /// </value>
        public string MachineName => _machineName;

        /// <summary>
        /// Gets the reported policy identifier.
        /// </summary>
        /// <value>
        /// The reported policy identifier.
        /// </value>
        public Guid? ReportedPolicyId => _reportedPolicyId;

        /// <summary>
        /// Gets the status.
        /// </summary>
        /// <value>
        /// The status.
        /// </value>
        [JsonConverter(typeof(StringEnumConverter))]
        public AgentInstallState Status => _status;

        /// <summary>
        /// Converts to model.
        /// </summary>
        /// <param name="agent">The agent.</param>
        /// <param name="controller">The controller.</param>
        /// <returns></returns>
        internal static AgentDetail ToModel(Data.Services.Agents.Agent agent, ApiController controller)
        {
            // Framework version and last known address are turned into strings only when present;
            // a missing value stays null instead of throwing.
            return new(agent.AgentId.ToString(), agent.AssignedPolicyId, agent.DnsName, agent.Domain, agent.FrameworkVersion?.ToString(), agent.IsListening, agent.LastCheckIn, agent.LastKnownAddress?.ToString(), agent.ListeningPort, agent.MachineName, agent.ReportedPolicyId, agent.Status, BuildLinks(controller, agent.AgentId.ToString()));
        }

        /// <summary>
        /// Converts to results.
        /// </summary>
        /// <param name="query">The query.</param>
        /// <param name="agents">The agents.</param>
        /// <param name="controller">The controller.</param>
        /// <returns></returns>
        internal static Results<AgentDetail> ToResults(AgentQueryInput query, IReadOnlyList<Data.Services.Agents.Agent> agents, ApiController controller)
        {
            // With no agents there is no next link, which tells a client that paging has ended.
            if (agents.Count == 0)
            {
                return Results.Create(Array.Empty<AgentDetail>());
            }

            // The next cursor is one past the largest Id on this page, whatever order the agents
            // arrive in; for Ids 7, 12 and 9 it is 13. The query then has to return agents from
            // that Id upward for pages not to overlap.
            var next = agents.Max(id => id.Id) + 1;
            // Count and Listening are carried over from the incoming query so the next page uses
            // the same filters; when the query is null they are left out of the link.
            var nextUrl = controller.Url.Link("v1.0_Agents", new
            {
                query?.Count,
                next,
                query?.Listening
            });

            // The next link is added whenever the page is not empty, even if it was the last page,
            // so a client only stops after receiving an empty page.
            return Results.Create(agents.Select(i => ToModel(i, controller)).ToArray(), new()
            {
                { "next", new Link(nextUrl) }
            });
        }

        /// <summary>
        /// Builds the links.
        /// </summary>
        /// <param name="controller">The controller.</param>
        /// <param name="id">The identifier.</param>
        /// <returns></returns>
        private static Links BuildLinks(ApiController controller, string id)
        {
            // All five links use the agent id as a string in the same route parameter, so each
            // route must accept that string form.
            var self = new Link(controller.Url.Link("v1.0_AgentsId", new
            {
                id 
            }));

            var status = new Link(controller.Url.Link("v1.0_Agents_IdStatus", new
            {
                id
            }));

            var checkin = new Link(controller.Url.Link("v1.0_AgentTasks_Checkin", new
            {
                id
            }));
            
            var tasks = new Link(controller.Url.Link("v1.0_AgentTasks_Tasks", new
            {
                id
            }));
            
            var queuedTasks = new Link(controller.Url.Link("v1.0_AgentTasks_QueuedTask", new
            {
                id
            }));

            // The link keys are what clients look up in the response; renaming one breaks those
            // clients even though the routes still resolve.
            return new()
            {
                { "self", self },
                { "status", status },
                { "checkin", checkin },
                { "tasks", tasks },
                { "queuedTasks", queuedTasks }
            };
        }
    }
}
