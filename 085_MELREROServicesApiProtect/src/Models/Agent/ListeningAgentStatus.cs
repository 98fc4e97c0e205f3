using System;
using System.Collections.Generic;
using System.Web.Http;
using MELRERO.Agent.Client;
using MELRERO.Agent.Common;
using MELRERO.Data.Services.Agents;

namespace MELRERO.Services.Api.Protect.Models.Agent
{
    /// <summary>
    /// Information about a listening agent
    /// </summary>
    public sealed class ListeningAgentStatus
    {
        /// <summary>
        /// The agent identifier
        /// </summary>
        private readonly string _agentId;

        /// <summary>
        /// The framework version
        /// </summary>
        private readonly Version _frameworkVersion;

        /// <summary>
        /// The installed packages
        /// </summary>
        private readonly IReadOnlyCollection<string> _installedPackages;

        /// <summary>
        /// The last check in
        /// </summary>
        private readonly DateTime? _lastCheckIn;

        /// <summary>
        /// The links
        /// </summary>
        private readonly Links _links;

        /// <summary>
        /// The machine name
        /// </summary>
        private readonly string _machineName;

        /// <summary>
        /// The reported on
        /// </summary>
        private readonly DateTime _reportedOn;

        /// <summary>
        /// The running policy identifier
        /// </summary>
        private readonly Guid? _runningPolicyId;

        /// <summary>
        /// The running policy version
        /// </summary>
        private readonly uint _runningPolicyVersion;

        /// <summary>
        /// Prevents a default instance of the <see cref="ListeningAgentStatus" /> class from being created.
        /// </summary>
        /// <param name="agentId">The agent identifier.</param>
        /// <param name="frameworkVersion">The framework version.</param>
        /// <param name="host">The host.</param>
        /// <param name="lastCheckIn">The last check in.</param>
        /// <param name="policyId">The policy identifier.</param>
        /// <param name="policyVersion">The policy version.</param>
        /// <param name="timeReportedOn">The time reported on.</param>
        /// <param name="installedPackages">The installed packages.</param>
        /// <param name="links">The links.</param>
        private ListeningAgentStatus(string agentId, Version frameworkVersion, string host, DateTime? lastCheckIn, Guid? policyId, uint policyVersion, DateTime timeReportedOn, IReadOnlyCollection<string>installedPackages, Links links)
        {
            _agentId = agentId;
            _frameworkVersion = frameworkVersion;
            _machineName = host;
            _lastCheckIn = lastCheckIn;
            _runningPolicyId = policyId;
            _runningPolicyVersion = policyVersion;
            _reportedOn = timeReportedOn;
            _installedPackages = installedPackages;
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
        /// Gets the framework version.
        /// </summary>
        /// <value>
        /// The framework version.
        /// </value>
        public Version FrameworkVersion => _frameworkVersion;

        /// <summary>
        /// Gets the installed packages.
        /// </summary>
        /// <value>
        /// The installed packages.
        /// </value>
        public IReadOnlyCollection<string> InstalledPackages => _installedPackages;

        /// <summary>
        /// Gets the last check in.
        /// </summary>
        /// <value>
        /// The last check in.
        /// </value>
        public DateTime? LastCheckIn => _lastCheckIn;

        /// <summary>
        /// Gets the links.
        /// </summary>
        /// <value>
        /// The links.
        /// </value>
        public Links Links => _links;

        /// <summary>
        /// Gets the name of the machine.
        /// </summary>
        /// <value>
        /// The name of the machine.
        /// </value>
        public string MachineName => _machineName;

        /// <summary>
        /// Gets the reported on.
        /// </summary>
        /// <value>
        /// The reported on.
        /// </value>
        public DateTime ReportedOn => _reportedOn;

        /// <summary>
        /// Gets the running policy identifier.
        /// </summary>
        /// <value>
        /// The running policy identifier.
        /// </value>
        public Guid? RunningPolicyId => _runningPolicyId;

        /// <summary>
        /// Gets the running policy version.
        /// </summary>
        /// <value>
        /// The running policy version.
        /// </value>
        [CLSCompliant(false)]
        public uint RunningPolicyVersion => _runningPolicyVersion;

        /// <summary>
        /// Converts to model.
        /// </summary>
        /// <param name="agent">The agent.</param>
        /// <param name="listeningStatus">The listening status.</param>
        /// <param name="controller">The controller.</param>
        /// <returns></returns>
        internal static ListeningAgentStatus ToModel(Data.Services.Agents.Agent agent, AgentStateTmp listeningStatus, ApiController controller)
        {
            // The host name prefers the DNS name and falls back to the machine name when the DNS
            // name is null.
            return new(agent.AgentId.ToString(), agent.FrameworkVersion, agent.DnsName ?? agent.MachineName, listeningStatus.LastCheckIn, listeningStatus.RunningPolicy.PolicyId, listeningStatus.RunningPolicy.Version, listeningStatus.ReportedOn, listeningStatus.InstalledPackages, BuildLinks(controller, agent.AgentId.ToString()));
        }

        /// <summary>
        /// Builds the links.
        /// </summary>
        /// <param name="controller">The controller.</param>
        /// <param name="id">The identifier.</param>
        /// <returns></returns>
        private static Links BuildLinks(ApiController controller, string id)
        {
            // The self link points to the agent's detail route, the same one AgentDetail uses, not
            // to a separate listening-status route.
            var self = new Link(controller.Url.Link("v1.0_AgentsId", new
            {
                id
            }));
         
            return new()
            {
                { "self", self }
            };
        }
    }
}
