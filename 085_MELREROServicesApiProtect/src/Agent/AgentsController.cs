/*
 * Handles the v1.0/agents Web API routes, guarded by an authorization attribute naming the Windows
 * built-in Administrator role. The routes look up stored agents, assign policies, uninstall
 * agents, read live status from listening agents and queue new deployments. Each lookup or write
 * opens its own repository connection from the connection string captured per controller instance,
 * and writes run inside a committable transaction. Policy assignment and uninstall share one
 * follow-up: when the agent has a listening port, its OS type supports listening agents and the
 * caller asked for it, a single check-in is sent and its result decides between success and 400.
 * Deployments are registered with OperationsMonitor before they start, so the deployment GET route
 * can look them up by id.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using System.Web.Http;
using MELRERO.Agent.Client;
using MELRERO.Agent.Client.Protect;
using MELRERO.Agent.Common;
using MELRERO.BusinessObjects.Configuration;
using MELRERO.Data;
using MELRERO.Data.Configuration;
using MELRERO.Data.Protect.Policies;
using MELRERO.Data.Services.Agents;
using MELRERO.Deployment.Protect;
using MELRERO.Services.Api.Protect.Models;
using MELRERO.Services.Api.Protect.Models.Agent;
using MELRERO.Services.Api.Protect.Properties;
using AgentIdentity = MELRERO.Agent.Common.AgentIdentity;

namespace MELRERO.Services.Api.Protect.Agent
{
    using DatabaseConfiguration = MELRERO.Data.Configuration.DatabaseConfiguration;
    /// <summary>
    /// Exposes Agent related resources
    /// </summary>
    [RoutePrefix("v1.0/agents"), WindowsBuiltInRoleAuthorize(System.Security.Principal.WindowsBuiltInRole.Administrator)]
    public sealed class AgentsController : ApiController
    {
        /// <summary>
        /// "v1.0_AgentsDeployment_Id"
        /// </summary>
        internal const string DeploymentIdRouteName = "v1.0_AgentsDeployment_Id";

        /// <summary>
        /// "v1.0_AgentsDeployment"
        /// </summary>
        internal const string DeploymentRouteName = "v1.0_AgentsDeployment";

        /// <summary>
        /// v1.0_AgentsId
        /// </summary>
        internal const string IdRouteName = "v1.0_AgentsId";

        /// <summary>
        /// "v1.0_Agents_IdStatus"
        /// </summary>
        internal const string IdStatusRouteName = "v1.0_Agents_IdStatus";

        /// <summary>
        /// "v1.0_AgentsPolicy"
        /// </summary>
        internal const string PolicyRouteName = "v1.0_AgentsPolicy";

        /// <summary>
        /// v1.0_Agents
        /// </summary>
        internal const string RouteName = "v1.0_Agents";
        
        /// <summary>
        /// PUT request for the specified agent with the specified policy Id to assign to it.
        /// </summary>
        /// <param name="id">Formatted id for the Agent.</param>
        /// <param name="agentPolicyIdInput"></param>
        /// <param name="cancellationToken">The cancellation token</param>
        /// <returns>A new policy.</returns>
        [HttpPut, Route("{id}/policy", Name = PolicyRouteName)]
        public async Task<IHttpActionResult> AssignPolicyAsync([FromUri] string id, [FromBody] AgentPolicyIdInput agentPolicyIdInput, CancellationToken cancellationToken)
        {
            // Validation errors are reported first; a body that failed to bind to a value is
            // handled separately just below.
            if (ModelState.IsValid == false)
            {
                // Return 400
                return this.BadRequest(this.ModelState);
            }

            if (agentPolicyIdInput == null)
            {
                // Return 400
                return this.BadRequest(Resources.NoInputWasProvided);
            }

            try
            {
                // If the id cannot be parsed and the constructor throws ArgumentException, the
                // outer catch turns it into a 400 carrying the exception message.
                var agentIdentity = new AgentIdentity(id);

                // The static lookup is shared with other actions, so the instance connection
                // string is passed in explicitly; a null result means no stored agent matches the
                // identity.
                var agent = await FindInternalAsync(agentIdentity, this._connectionString, cancellationToken).ConfigureAwait(true);
                if (agent == null)
                {
                    return this.NotFound();
                }

                // A missing policy is an error in the request body, so it yields 400, while 404
                // stays reserved for the agent named in the route.
                var policy = await PoliciesController.FindPolicyInternalAsync(this._connectionString, agentPolicyIdInput.PolicyId, cancellationToken).ConfigureAwait(true);
                if (policy == null)
                {
                    return this.BadRequest(string.Format(CultureInfo.CurrentCulture, Resources.NotFound_2, nameof(agentPolicyIdInput.PolicyId), agentPolicyIdInput.PolicyId));
                }

                // The assignment is committed before any check-in is attempted, so a later
                // check-in failure returns 400 while the new policy remains stored.
                await this.AssignPolicyInternalAsync(agent, agentPolicyIdInput.PolicyId, cancellationToken).ConfigureAwait(true);

                // Check-in is skipped unless all three hold; for example an agent with a listening
                // port whose request has CheckIn false gets 200 with the policy id and is never
                // contacted.
                if (agent.ListeningPort == null || Data.Services.Agents.Agent.SupportsListeningAgents(agent.Platform.OSType) == false || agentPolicyIdInput.CheckIn == false)
                {
                    // Return
                    return this.Ok(agentPolicyIdInput.PolicyId);
                }

                // A one-element agent array is passed, so exactly one result is expected back; no
                // cancellation token is handed to the command.
                var commandResults = await new AgentCommands(new[] { agent }, 1).ExecuteCheckInCommandAsync().ConfigureAwait(true);
                // An empty result list is reported as the agent not listening.
                if (commandResults.Count == 0)
                {
                    // Return
                    return this.BadRequest(Resources.AgentNotListening);
                }

                // More than one result for a single agent is treated as an error instead of
                // picking one.
                if (commandResults.Count > 1)
                {
                    // Return
                    return this.BadRequest(Resources.AgentCheckInReturnedMultipleResults);
                }

                // A per-agent failure is carried in the result rather than thrown, so its message
                // is returned as a 400.
                if (commandResults[0].Exception != null)
                {
                    // Return
                    return this.BadRequest(commandResults[0].Exception.Message);
                }
                
                // Return
                return this.Ok(agentPolicyIdInput.PolicyId);
            }
            catch (ArgumentException ex)
            {
                // Return 400
                return this.BadRequest(ex.Message);
            }
            catch (Exception ex)
            {
                // Anything not mapped to 400 is traced and rethrown with its original stack,
                // leaving the response to the Web API pipeline.
                Trace.Out().Error(ex);
                throw;
            }
        }

        /// <summary>
        /// GET a deployment by id.
        /// </summary>
        /// <param name="id">The <paramref name="id">id</paramref> of the deployment whose status should be returned</param>
        /// <param name="cancellationToken"></param>
        /// <returns>The AgentDeploymentManager's status for the deployment with the specified <paramref name="id">id</paramref>.</returns>
	    [HttpGet, Route("deployment/{id}", Name = DeploymentIdRouteName)]
	    public async Task<IHttpActionResult> FindAsync(Guid id, CancellationToken cancellationToken)
        {
            try
            {
                // The `as` cast yields null both for unknown ids and for ids belonging to other
                // operation types, so both cases give 404.
                var deploymentManager = (await ApiServiceComponent.GetService<OperationsMonitor>().FindAsync(id, cancellationToken).ConfigureAwait(true)) as AgentDeploymentManager;
                if (deploymentManager == null)
                {
                    return this.NotFound();
                }

                // The status is built asynchronously from the manager's current state, so repeated
                // GETs can show progress of a deployment still running.
                var status = await deploymentManager.ToAgentDeploymentOperationStatusAsync(this, cancellationToken).ConfigureAwait(true);
		        return this.Ok(status);
            }
            catch (Exception ex)
            {
                Trace.Out().Error(ex);
                throw;
            }
	    }

	    /// <summary>
        /// GET a collection of agents.
        /// </summary>
        /// <param name="query">The <see cref="T:ST.Services.Api.Protect.Models.Agent.AgentQueryInput"/>.</param>
        /// <param name="cancellationToken"></param>
        /// <returns>Returns a collection of agents.</returns>
        [HttpGet, Route(Name = RouteName)]
        public async Task<IHttpActionResult> FindAsync([FromUri] AgentQueryInput query, CancellationToken cancellationToken)
        {
            // Binding or validation errors in the query string are returned as 400 before any
            // database access.
            if (ModelState.IsValid == false)
            {
                return BadRequest(ModelState);
            }

            try
            {
                // With no query string the parameter can be null, so a default query object
                // supplies the paging and filter values for the lookup.
                var qry = query ?? new AgentQueryInput();
                // This resolves to the private paged overload, not the static identity lookup.
                var agents = await FindInternalAsync(qry, cancellationToken).ConfigureAwait(true);

                return Ok(AgentDetail.ToResults(query, agents, this));
            }
            catch (Exception ex)
            {
                Trace.Out().Error(ex);
                throw;
            }
        }

        /// <summary>
        /// Gets the <see cref="T:ST.Services.Api.Protect.Models.Agent.AgentDetail">Agent</see> with the specified identifier.
        /// </summary>
        /// <param name="id">The identifier.</param>
        /// <param name="cancellationToken"></param>
        /// <returns>The <see cref="T:ST.Services.Api.Protect.Models.Agent.AgentDetail">Agent</see>.</returns>
        [HttpGet, Route("{id}", Name = IdRouteName)]
        public async Task<IHttpActionResult> FindAsync(string id, CancellationToken cancellationToken)
        {
            try
            {
                // Parsing sits in its own try so that only a malformed id becomes a 400 here;
                // ArgumentExceptions from later steps reach the outer catch and are rethrown.
                AgentIdentity agentIdentity;
                try
                {
                    agentIdentity = new AgentIdentity(id);
                }
                catch (ArgumentException ex)
                {
                    return this.BadRequest(ex.Message);
                }

                var agent = await FindInternalAsync(agentIdentity, this._connectionString, cancellationToken).ConfigureAwait(true);
                if (agent == null)
                {
                    return this.NotFound();
                }

                return this.Ok(AgentDetail.ToModel(agent, this));
            }
            catch (Exception ex)
            {
                Trace.Out().Error(ex);
                throw;
            }
        }
        
        /// <summary>
        /// GET the status of the listening agent with the specified id <paramref name="id">id</paramref>
        /// </summary>
        /// <param name="id">Formatted id for the Agent.</param>
        /// <param name="cancellationToken"></param>
        /// <returns>The ListeningAgentStatus object containing information about the listening agent on the controller</returns>
        [HttpGet, Route("{id}/status", Name = IdStatusRouteName)]
        public async Task<IHttpActionResult> GetListeningAgentStatus(string id, CancellationToken cancellationToken)
        {
            try
            {
                AgentIdentity agentIdentity;
                try
                {
                    agentIdentity = new AgentIdentity(id);
                }
                catch (ArgumentException ex)
                {
                    return this.BadRequest(ex.Message);
                }

                var agent = await FindInternalAsync(agentIdentity, this._connectionString, cancellationToken).ConfigureAwait(true);
                // The null-conditional covers both a missing agent and an agent without a
                // listening port; either gives 404.
                if (agent?.ListeningPort == null)
                {
                    return this.NotFound();
                }

                // Null was ruled out above, so this yields the real port number.
                var listeningPort = agent.ListeningPort.GetValueOrDefault();

                // The agent is contacted over the network, so the reported state is live rather
                // than read from the repository.
                var agentCommandManager = new AgentControlManager();

                // The endpoint host prefers the DNS name and falls back to the machine name when
                // it is null.
                var listeningAgentEndpoint = new AgentEndpoint(agent.DnsName ?? agent.MachineName, listeningPort, agent.AgentId);
                var state = await agentCommandManager.FindAgentStatusAsync(listeningAgentEndpoint, cancellationToken).ConfigureAwait(true);

                return this.Ok(ListeningAgentStatus.ToModel(agent, state, this));
            }
            catch (Exception ex)
            {
                Trace.Out().Error(ex);
                throw;
            }
        }

        /// <summary>
        /// POST a single agent
        /// </summary>
        /// <param name="agentInput">The <see cref="T:ST.Services.Api.Protect.Models.Agent.AgentInput"/>.</param>
        /// <param name="cancellationToken"></param>
        /// <returns>Returns an action result pointing to the new agent.</returns>
        [HttpPost, Route("deployment", Name = DeploymentRouteName)]
        public async Task<IHttpActionResult> QueueAsync([FromBody] AgentInput agentInput, CancellationToken cancellationToken)
        {
            // Unlike the policy assignment action, a null body is checked here before model state.
            if (agentInput == null)
            {
                return BadRequest(Resources.NoInputWasProvided);
            }

            if (ModelState.IsValid == false)
            {
                return BadRequest(ModelState);
            }

            // Whether the request came from the local machine decides both the credential rule
            // below and how the deployment is started.
            var isLocal = this.Request.IsLocal();
            // Default credentials are accepted only for local calls; a remote request with
            // RunAsDefault set gets 400.
            if (isLocal == false && agentInput.RunAsDefault)
            {
                return BadRequest(Resources.CannotUseDefaultCredsForRemoteCall);
            }

            // The policy is verified outside the try block, so a failure here is neither traced
            // nor mapped to 400 by the handlers below.
            var policy = await PoliciesController.FindPolicyInternalAsync(this._connectionString, agentInput.PolicyId, cancellationToken).ConfigureAwait(true);
            if (policy == null)
            {
                return BadRequest(string.Format(CultureInfo.CurrentCulture, Resources.NotFound_2, nameof(agentInput.PolicyId), agentInput.PolicyId));
            }

            try
            {
                // User.Identity is cast directly to WindowsIdentity; a cast failure is none of the
                // filtered exception types and falls through to the final rethrowing catch.
                var operationState = await StartAsync(agentInput, (System.Security.Principal.WindowsIdentity)User.Identity, isLocal, cancellationToken).ConfigureAwait(true);

                // Both links are keyed by the operation id: one targets a route named for
                // operations and credentials, the other the deployment status GET above.
                var credentialsLocation = Url.Link("v1.0_Operations_Id_CredentialId", new { id = operationState.Id });
                var deploymentLocation = Url.Link(DeploymentIdRouteName, new { id = operationState.Id });

                // 202 Accepted is returned because the deployment keeps running after the
                // response; clients poll the deployment link.
                return this.Accepted(credentialsLocation, deploymentLocation);
            }
            catch (System.ComponentModel.Win32Exception ex)
            {
                Trace.Out().Error(ex);
                // A Win32Exception is reported to the client only as a bad run-as user name or
                // password; the details go to the trace.
                return BadRequest(Resources.BadRunAsUserNameOrPassword);
            }
            catch (Exception ex) when (ex is System.IO.FileNotFoundException || ex is InvalidOperationException || ex is ArgumentException)
            {
                // These exception types are treated as caller errors and their message is returned
                // as 400 after tracing.
                Trace.Out().Error(ex);
                return BadRequest(ex.Message);
            }
            catch (Exception ex)
            {
                Trace.Out().Error(ex);
                throw;
            }
        }

        /// <summary>
        /// Uninstalls the specified <paramref name="id"/>.
        /// </summary>
        /// <param name="id">The <paramref name="id"/> to uninstall</param>
        /// <param name="cancellationToken"></param>
        /// <returns>
        /// An empty result
        /// </returns>
        [HttpDelete, Route("{id}")]
        public Task<IHttpActionResult> UnInstallAsync(string id, CancellationToken cancellationToken)
        {
            // Plain DELETE delegates with checkIn set to true, so a check-in is attempted by
            // default.
            return UnInstallAsync(id, true, cancellationToken);
        }

        /// <summary>
        /// Uninstalls the specified <paramref name="id"/> and optionally checks-in the registered policy.
        /// Guids will not unregister the local agent.
        /// Note, agents are not reinstalled - they are uninstalled. 
        /// </summary>
        /// <param name="id">The <paramref name="id"/> to uninstall</param>
        /// <param name="checkIn">`True` to checkin the registered policy.</param>
        /// <param name="cancellationToken"></param>
        /// <returns>
        /// An empty result
        /// </returns>
        [HttpDelete, Route("{id}")]
        public async Task<IHttpActionResult> UnInstallAsync(string id, [FromUri] bool checkIn, CancellationToken cancellationToken)
        {
            try
            {
                AgentIdentity agentIdentity;
                try
                {
                    agentIdentity = new AgentIdentity(id);
                }
                catch (ArgumentException ex)
                {
                    return this.BadRequest(ex.Message);
                }

                // A null result means no stored agent matches the parsed identity, answered with
                // 404.
                var agent = await FindInternalAsync(agentIdentity, this._connectionString, cancellationToken).ConfigureAwait(true);
                if (agent == null)
                {
                    return this.NotFound();
                }

                // The uninstall is committed before the optional check-in, so a failed check-in
                // still leaves the agent uninstalled.
                await UninstallInternalAsync(agent, cancellationToken).ConfigureAwait(true);
                // Same three conditions as in policy assignment; when any fails the response is
                // 204 without contacting the agent.
                if (agent.ListeningPort == null || Data.Services.Agents.Agent.SupportsListeningAgents(agent.Platform.OSType) == false || checkIn == false)
                {
                    return this.StatusCode(System.Net.HttpStatusCode.NoContent);
                }
                
                // The check-in goes to the single agent just uninstalled, and its result list is
                // checked the same way as in policy assignment.
                var commandResults = await new AgentCommands(new[] { agent }, 1).ExecuteCheckInCommandAsync().ConfigureAwait(true);
                if (commandResults.Count == 0)
                {
                    return this.BadRequest(Resources.AgentNotListening);
                }

                if (commandResults.Count > 1)
                {
                    return this.BadRequest(Resources.AgentCheckInReturnedMultipleResults);
                }

                if (commandResults[0].Exception != null)
                {
                    return this.BadRequest(commandResults[0].Exception.Message);
                }
                
                return this.StatusCode(System.Net.HttpStatusCode.NoContent);
            }
            catch (ArgumentException ex)
            {
                // An ArgumentException from the lookup, the uninstall or the check-in is returned
                // as 400 without being traced.
                return this.BadRequest(ex.Message);
            }
            catch (Exception ex)
            {
                Trace.Out().Error(ex);
                throw;
            }
        }

        /// <summary>
        /// Opens and disposes a fresh connection per call, so it needs no controller instance;
        /// callers treat a null result as not found.
        /// </summary>
        internal static async Task<Data.Services.Agents.Agent> FindInternalAsync(AgentIdentity id, string connectionString, CancellationToken cancellationToken)
        {
            using (var conn = RepositoryFactory.Current.CreateConnection(connectionString))
            {
                // Helpers use ConfigureAwait(false) because they touch no request state, while the
                // actions keep the context with ConfigureAwait(true).
                await conn.OpenAsync(cancellationToken).ConfigureAwait(false);

                var repo = RepositoryFactory.Current.CreateInstance<IAgentRepository>(conn);
                return await repo.FindAsync(id, cancellationToken).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Read from DatabaseConfiguration each time a controller instance is constructed, then
        /// shared by every repository call in this controller.
        /// </summary>
        private readonly string _connectionString = DatabaseConfiguration.ConnectionString;

        /// <summary>
        /// The connection is opened enlisted in the transaction, and CommitAsync is reached only if
        /// the repository assignment completes without throwing.
        /// </summary>
        private async Task AssignPolicyInternalAsync(Data.Services.Agents.Agent agent, Guid assignedPolicy, CancellationToken cancellationToken)
        {
            using (var tx = TransactionFactory.CreateCommittableTransaction())
            {
                using (var conn = RepositoryFactory.Current.CreateConnection(this._connectionString))
                {
                    await conn.OpenAsync(tx, cancellationToken).ConfigureAwait(false);

                    var repo = RepositoryFactory.Current.CreateInstance<IAgentRepository>(conn);
                    await repo.AssignPolicyAsync(agent, assignedPolicy, cancellationToken).ConfigureAwait(false);
                    await tx.CommitAsync().ConfigureAwait(false);
                }
            }
        }

        /// <summary>
        /// Runs one paged query with count, start offset, listening filter, current console id and
        /// name filter taken from the query object.
        /// </summary>
        private async Task<IReadOnlyList<Data.Services.Agents.Agent>> FindInternalAsync(AgentQueryInput agentQueryInput, CancellationToken cancellationToken)
        {
            IReadOnlyList<Data.Services.Agents.Agent> internalResult;

            using (var conn = RepositoryFactory.Current.CreateConnection(this._connectionString))
            {
                await conn.OpenAsync(cancellationToken).ConfigureAwait(false);

                var repo = RepositoryFactory.Current.CreateInstance<IAgentRepository>(conn);
                internalResult = await repo.FindAsync(agentQueryInput.Count, agentQueryInput.Start, agentQueryInput.Listening, STEnvironment.ConsoleId, agentQueryInput.Name, cancellationToken).ConfigureAwait(false);
            }

            // The repository result is copied into an array after the connection has been
            // disposed.
            return internalResult.ToArray();
        }

        /// <summary>
        /// The manager is created with the caller's Windows identity and registered under its Id
        /// before Start, so the deployment route can find it as soon as the response returns.
        /// </summary>
        private static async Task<AgentDeploymentManager> StartAsync(AgentInput agentInput, System.Security.Principal.WindowsIdentity windowsIdentity, bool isLocal, CancellationToken cancellationToken)
        {
            var state = new AgentDeploymentManager(windowsIdentity);

            await ApiServiceComponent.GetService<OperationsMonitor>().QueuedAsync(state.Id, state, cancellationToken).ConfigureAwait(false);

            // Start is called without awaiting, so the deployment continues after this method
            // returns the manager.
            state.Start(agentInput, isLocal);
            return state;
        }

        /// <summary>
        /// Same transaction pattern as policy assignment: the uninstall is committed only if the
        /// repository call completes without throwing.
        /// </summary>
        private async Task UninstallInternalAsync(Data.Services.Agents.Agent agent, CancellationToken cancellationToken)
        {
            using (var tx = TransactionFactory.CreateCommittableTransaction())
            {
                using (var conn = RepositoryFactory.Current.CreateConnection(this._connectionString))
                {
                    await conn.OpenAsync(tx, cancellationToken).ConfigureAwait(false);

                    var repo = RepositoryFactory.Current.CreateInstance<IAgentRepository>(conn);
                    await repo.UninstallAsync(agent, cancellationToken).ConfigureAwait(false);
                    await tx.CommitAsync().ConfigureAwait(false);
                }
            }
        }
    }
}
