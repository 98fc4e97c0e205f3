/*
 * Exposes HTTP endpoints, restricted to Windows administrators, that act on a single agent's task
 * queue: request a check-in, list the tasks it can run, queue a task, and read or cancel queued
 * tasks. Each action first loads the agent record from the database through
 * AgentsController.FindInternalAsync. Most actions then require a listening port on a supported
 * platform and build an AgentEndpoint from the DNS name (or machine name), that port and the agent
 * id. They call the agent through AgentControlManager. Policy lookups go through
 * PoliciesController.FindPolicyInternalAsync. BuildTaskRequest and GenerateAgentPolicyTaskModels
 * map policy tasks and the built-in update and retry-count operations to requests and list models.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Threading;
using System.Threading.Tasks;
using System.Web.Http;
using MELRERO.Agent.Client;
using MELRERO.Agent.Common;
using MELRERO.Core;
using MELRERO.Core.Diagnostics;
using MELRERO.Data.Protect.Policies;
using MELRERO.Data.Services.Agents;
using MELRERO.Data.Configuration;
using MELRERO.Services.Api.Protect.Models;
using MELRERO.Services.Api.Protect.Models.Agent;
using DataAgents = MELRERO.Data.Services.Agents;
using MELRERO.Services.Api.Protect.Properties;
using MELRERO.Agent.Client.Protect;
using MELRERO.Engines.Policy;
using MELRERO.Engines;

namespace MELRERO.Services.Api.Protect.Agent
{
    using Policy = MELRERO.Data.Protect.Policies.Policy;
    using DatabaseConfiguration = MELRERO.Data.Configuration.DatabaseConfiguration;
    /// <summary>
    /// Provides methods for checking in, executing, and getting the status of tasks on an agent with a listener.
    /// </summary>
    [RoutePrefix("v1.0/agenttasks")]
    [WindowsBuiltInRoleAuthorize(System.Security.Principal.WindowsBuiltInRole.Administrator)]
    public sealed class AgentTasksController : ApiController
    {
        #region Members

        /// <summary>
        /// Route names given to the Route attributes below; the DELETE action shares the
        /// queued-task template with the named GET but has no name of its own.
        /// </summary>
        internal const string CheckinRouteName = "v1.0_AgentTasks_Checkin";
        internal const string QueuedTaskIdRouteName = "v1.0_AgentTasks_QueuedTask_Id";
        internal const string QueuedTaskRouteName = "v1.0_AgentTasks_QueuedTask";
        internal const string TaskIdRouteName = "v1.0_AgentTasks_Tasks_Id";
        internal const string TasksRouteName = "v1.0_AgentTasks_Tasks";

        /// <summary>
        /// Read once per controller instance from configuration and passed to every database lookup
        /// in this class.
        /// </summary>
        private readonly string _connectionString = DatabaseConfiguration.ConnectionString;

        #endregion

        #region API Methods

        /// <summary>
        /// Cancels a task on the agent, specified by agent ID and queued task ID,
        /// with a workstation/server/host identifier.
        /// </summary>
        /// <param name="id">Workstation/server/host identifier</param>
        /// <param name="queuedTaskId">Queued task identifier</param>
        /// <param name="cancellationToken">A token used to signal cancellation of the asynchronous operation</param>
        /// <returns>Returns <see cref="NoContentResult"/> if task cancels successfully; otherwise, an appropriate action result
        /// </returns>
        [HttpDelete]
        [Route("{id}/queuedTask/{queuedTaskId}")]
        public async Task<IHttpActionResult> CancelTaskAsync(string id, Guid queuedTaskId, CancellationToken cancellationToken)
        {
            // The id is parsed here in its own try so that a malformed identifier becomes a 400
            // with the parser's message, since the later catch only handles non-ArgumentException
            // failures.
            AgentIdentity agentId;
            try
            {
                agentId = new AgentIdentity(id);
            }
            catch (ArgumentException ex)
            {
                return BadRequest(ex.Message);
            }
            DataAgents.Agent agent = await AgentsController.FindInternalAsync(agentId, _connectionString, cancellationToken).ConfigureAwait(true);
            // Cancellation needs a direct connection to the agent, so a missing record, an agent
            // with no listening port, and a platform without listener support are all answered
            // with the same "not listening" 400.
            if (agent == null || !agent.ListeningPort.HasValue || !DataAgents.Agent.SupportsListeningAgents(agent.Platform.OSType))
            {
                return BadRequest(Resources.AgentNotListening);
            }
            try
            {
                var agentControlManager = new AgentControlManager();
                // The DNS name is preferred; the machine name is used only when the DNS name is
                // null.
                var endpoint = new AgentEndpoint((agent.DnsName ?? agent.MachineName), agent.ListeningPort.Value, agent.AgentId);
                await agentControlManager.CancelTaskAsync(endpoint, queuedTaskId, cancellationToken).ConfigureAwait(true);
            }
            catch (Exception ex)
            {
                // Critical exceptions are rethrown at once, before the message check and logging.
                if (ex.IsCritical()) throw;
                // A failure whose message is exactly this text is mapped to 409 Conflict, treating
                // it as a task that already ran; any other message is logged and rethrown.
                if (ex.Message == "Response status code does not indicate success: 500 (Internal Error).")
                    return this.Conflict("Task has already executed.");
                Trace.Out().Error(ex);
                throw;
            }
            // Success returns 204 with no body.
            return StatusCode(HttpStatusCode.NoContent);
        }

        /// <summary>
        /// Requests that an agent checkin, specified by a workstation/server/host identifier.
        /// </summary>
        /// <param name="id">Workstation/server/host identifier</param>
        /// <param name="cancellationToken">A token used to signal cancellation of the asynchronous operation</param>
        /// <returns>Returns OkResult; otherwise, an appropriate action result.</returns>
        [HttpPost]
        [Route("{id}/checkin", Name = CheckinRouteName)]
        public async Task<IHttpActionResult> CheckInAsync(string id, CancellationToken cancellationToken)
        {
            try
            {
                // AgentIdentity parsing failures surface as ArgumentException and reach the catch
                // below as a 400, like any other ArgumentException raised inside this block.
                DataAgents.Agent agent = await AgentsController.FindInternalAsync(new AgentIdentity(id), _connectionString, cancellationToken).ConfigureAwait(true);
                // Unlike the other actions, check-in does not require a listening port or platform
                // support; only an unknown agent returns 404.
                if (agent == null)
                    return NotFound();
                var agentCommands = new AgentCommands(new[] { agent }, 1);
                // The command runs against a one-element agent array, so exactly one result is
                // expected back.
                IReadOnlyList<AgentCommandResult> results = await agentCommands.ExecuteCheckInCommandAsync().ConfigureAwait(true);
                // Any count other than one is treated as an internal error and ends up logged and
                // rethrown by the general catch.
                if (results.Count != 1)
                    throw new InvalidOperationException(Resources.AgentCheckInReturnedMultipleResults);
                // A per-agent failure is carried inside the result rather than thrown, so it is
                // reported as a 400 with that exception's message.
                if (results[0].Exception != null)
                    return BadRequest(results[0].Exception.Message);
                return Ok();
            }
            catch (ArgumentException ex)
            {
                return BadRequest(ex.Message);
            }
            catch (Exception ex)
            {
                // Non-argument failures are logged and rethrown, leaving the response to the Web
                // API pipeline.
                TraceInfo trace = Trace.Out();
                trace.Error(ex);
                throw;
            }
        }

        /// <summary>
        /// Executes a task on an agent, specified by a workstation/server/host identifier and a task ID
        /// to return the <see cref="ExecutedTask"/> of the executed task.
        /// </summary>
        /// <param name="id">Workstation/server/host identifier</param>
        /// <param name="taskId">Task identifier</param>
        /// <param name="cancellationToken">A token used to signal cancellation of the asynchronous operation</param>
        /// <returns>Returns the <see cref="ExecutedTask"/> of the executed task; otherwise, an appropriate action</returns>
        [HttpPost]
        [Route("{id}/tasks/{taskId}", Name = TaskIdRouteName)]
        public async Task<IHttpActionResult> ExecuteTaskAsync(string id, Guid taskId, CancellationToken cancellationToken)
        {
            // Rejects a null or empty agent identifier before any database or agent call.
            if (string.IsNullOrEmpty(id) || string.IsNullOrEmpty(taskId.ToString()))
            {
                return BadRequest(Resources.InvalidIdInput_1);
            }
            try
            {
                DataAgents.Agent agent = await AgentsController.FindInternalAsync(new AgentIdentity(id), _connectionString, cancellationToken).ConfigureAwait(true);
                // An agent that cannot be reached directly is reported as 404 here, whereas
                // CancelTaskAsync and FindAllTaskStatusesAsync use a 400 for the same condition.
                if ((agent == null || !agent.ListeningPort.HasValue || !DataAgents.Agent.SupportsListeningAgents(agent.Platform.OSType)))
                {
                    return NotFound();
                }
                var listeningPort = agent.ListeningPort.Value;
                var agentControlManager = new AgentControlManager();
                AgentStateTmp existingState;
                try
                {
                    var endpoint = new AgentEndpoint((agent.DnsName ?? agent.MachineName), listeningPort, agent.AgentId);
                    // The live agent status is fetched first because its running policy, not the
                    // policy stored in the database, decides which tasks can be queued.
                    existingState = await agentControlManager.FindAgentStatusAsync(endpoint, cancellationToken).ConfigureAwait(true);
                }
                catch (Exception ex)
                {
                    // Critical exceptions skip logging here; others are logged and rethrown, then
                    // pass through the outer catch.
                    if (ex.IsCritical()) throw;
                    TraceInfo trace = Trace.Out();
                    trace.Error(ex);
                    throw;
                }
                // Resolves the policy the agent reports as running; a policy id unknown to the
                // database yields a 400 naming that PolicyId.
                Policy policy = await PoliciesController.FindPolicyInternalAsync(_connectionString, existingState.RunningPolicy.PolicyId, cancellationToken).ConfigureAwait(true);
                if (policy == null)
                    return BadRequest(string.Format(System.Globalization.CultureInfo.CurrentCulture, Resources.NotFound_2, "PolicyId", existingState.RunningPolicy.PolicyId));
                // Returns null when the id matches neither a task in the policy nor a built-in
                // operation, which becomes a 400 naming the taskId.
                AgentTask task = BuildTaskRequest(taskId, policy);
                if (task == null)
                    return BadRequest(string.Format(System.Globalization.CultureInfo.CurrentCulture, Resources.NotFound_2, "taskId", taskId));
                // A second endpoint with the same host, port and agent id is built for the queue
                // call.
                var endpoint2 = new AgentEndpoint((agent.DnsName ?? agent.MachineName), listeningPort, agent.AgentId);
                AgentTaskIdentifier queuedTask = await agentControlManager.QueueTaskAsync(endpoint2, task, cancellationToken).ConfigureAwait(true);
                // A null queue result is reported as the agent not having checked in.
                if (queuedTask == null)
                    return BadRequest(Resources.AgentNotCheckedIn);
                // The response model is built from the caller's id and the agent-assigned queued
                // task id, with this controller supplying URL generation.
                return Ok(ExecutedTask.ToModel(id, queuedTask.Id, this));
            }
            catch (ArgumentException ex)
            {
                return BadRequest(ex.Message);
            }
            catch (Exception ex)
            {
                TraceInfo trace = Trace.Out();
                trace.Error(ex);
                throw;
            }
        }

        /// <summary>
        /// Lists all queued tasks on the agent specified by a workstation/server/host identifier
        /// to return a <see cref="Results{ExecutedTask}"/> object of the status of all tasks on the agent.
        /// </summary>
        /// <param name="id">Workstation/server/host identifier</param>
        /// <param name="cancellationToken">A token used to signal cancellation of the asynchronous operation</param>
        /// <returns>Returns a <see cref="Results{ExecutedTask}"/> object of the status of all tasks on the agent.
        /// If unsuccessful returns an appropriate action result</returns>
        [HttpGet]
        [Route("{id}/queuedTask", Name = QueuedTaskRouteName)]
        public async Task<IHttpActionResult> FindAllTaskStatusesAsync(string id, CancellationToken cancellationToken)
        {
            try
            {
                DataAgents.Agent agent = await AgentsController.FindInternalAsync(new AgentIdentity(id), _connectionString, cancellationToken).ConfigureAwait(true);
                // Listing queued tasks needs the agent's listener, so unreachable or unsupported
                // agents get a 400 rather than 404.
                if(agent == null || !agent.ListeningPort.HasValue || !DataAgents.Agent.SupportsListeningAgents(agent.Platform.OSType))
                {
                    return BadRequest(Resources.AgentNotListening);
                }

                var agentControlManager = new AgentControlManager();
                var endpoint = new AgentEndpoint((agent.DnsName ?? agent.MachineName), agent.ListeningPort.Value, agent.AgentId);
                // The task identifiers come straight from the agent, not from the database.
                IReadOnlyList<AgentTaskIdentifier> tasks = await agentControlManager.FindTaskStatusesAsync(endpoint, cancellationToken).ConfigureAwait(true);
                // Wraps the identifiers in a Results collection, each entry tied back to the
                // caller's agent id.
                return Ok(ExecutedTask.ToResults(tasks, id, this));
            }
            catch (ArgumentException ex)
            {
                return BadRequest(ex.Message);
            }
            catch (Exception ex)
            {
                TraceInfo trace = Trace.Out();
                trace.Error(ex);
                throw;
            }
        }

        /// <summary>
        /// Lists all available tasks (commands) an agent supports specified by a workstation/server/host identifier
        /// to return a <see cref="Results{AgentPolicyTask}"/> object of the available tasks (commands).
        /// </summary>
        /// <param name="id">Workstation/server/host identifier</param>
        /// <returns>Returns a <see cref="Results{AgentPolicyTask}"/> object of the available tasks (commands).
        /// If unsuccessful returns an appropriate action result</returns>
        [HttpGet]
        [Route("{id}/tasks", Name = TasksRouteName)]
        public async Task<IHttpActionResult> FindAvailableCommandsAsync(string id, CancellationToken cancellationToken)
        {
            try
            {
                // Null or empty ids throw ArgumentException here, which the catch below turns into
                // a 400.
                MELRERO.Core.Argument.NotNullOrEmpty(id, "id");
                DataAgents.Agent agent = await AgentsController.FindInternalAsync(new AgentIdentity(id), _connectionString, cancellationToken).ConfigureAwait(true);
                if (agent == null)
                    return NotFound();
                // The available commands come from the policy stored on the agent record, so an
                // agent that has never reported a policy gets a 400 instead of an empty list.
                if (!agent.ReportedPolicyId.HasValue)
                {
                    return BadRequest(Resources.AgentNotCheckedIn);
                }
                Policy policy = await PoliciesController.FindPolicyInternalAsync(_connectionString, agent.ReportedPolicyId.Value, cancellationToken).ConfigureAwait(true);
                if (policy == null)
                    return BadRequest(string.Format(System.Globalization.CultureInfo.CurrentCulture, Resources.NotFound_2, "PolicyId", agent.ReportedPolicyId));
                // Platform is read with a null-conditional, so an agent without platform data
                // still gets the built-in update entries but no policy tasks.
                return Ok(AgentPolicyTask.ToResults(GenerateAgentPolicyTaskModels(id, agent.Platform?.OSType, policy)));
            }
            catch (ArgumentException ex)
            {
                return BadRequest(ex.Message);
            }
            catch (Exception ex)
            {
                Trace.Out().Error(ex);
                throw;
            }
        }

        /// <summary>
        /// Gets the task specified by the agent with a workstation/server/host identifier and queued task ID.
        /// </summary>
        /// <param name="id">Workstation/server/host identifier</param>
        /// <param name="queuedTaskId">Queued task identifier</param>
        /// <param name="cancellationToken">A token used to signal cancellation of the asynchronous operation</param>
        /// <returns>Returns <see cref="QueuedTask"/> object of the specified queued task of the agent; otherwise, an appropriate action result
        /// </returns>
        [HttpGet]
        [Route("{id}/queuedTask/{queuedTaskId}", Name = QueuedTaskIdRouteName)]
        public async Task<IHttpActionResult> FindTaskStatusAsync(string id, Guid queuedTaskId, CancellationToken cancellationToken)
        {
            try
            {
                DataAgents.Agent agent = await AgentsController.FindInternalAsync(new AgentIdentity(id), _connectionString, cancellationToken).ConfigureAwait(true);
                // Any agent that cannot be reached on a listening port is reported as 404.
                if (agent == null || !agent.ListeningPort.HasValue || !DataAgents.Agent.SupportsListeningAgents(agent.Platform.OSType))
                {
                    return NotFound();
                }
                var agentControlManager = new AgentControlManager();
                var endpoint = new AgentEndpoint((agent.DnsName ?? agent.MachineName), agent.ListeningPort.Value, agent.AgentId);
                // Queries the agent for one task's state; the database is used only to locate the
                // agent.
                AgentTaskState state = await agentControlManager.FindTaskStatusAsync(endpoint, queuedTaskId, cancellationToken).ConfigureAwait(true);
                // The model pairs the agent's reported state with the ids from the request, not
                // ids echoed back by the agent.
                return Ok(QueuedTask.ToModel(id, queuedTaskId, state, this));
            }
            catch (ArgumentException ex)
            {
                return BadRequest(ex.Message);
            }
            catch (Exception ex)
            {
                TraceInfo trace = Trace.Out();
                trace.Error(ex);
                throw;
            }
        }


        #endregion

        #region Private Methods

        /// <summary>
        /// Maps a task id to a request the agent can execute. Policy tasks are looked up first, so
        /// a policy task whose id equals a built-in operation id is built from the policy, not as
        /// the built-in.
        /// </summary>
        private static AgentTask BuildTaskRequest(Guid taskId, Policy policy)
        {
            // Looks up the id among the given policy's tasks; a null result means the id may still
            // be one of the four built-in operations.
            PolicyTask task = policy.GetTask(taskId);
            if (task == null)
            {
                // Built-in operations are matched by their fixed ids regardless of the agent's
                // platform, so either clear-retry-count request can be built for any agent.
                if (taskId == MELRERO.Engines.Policy.AgentEngineId.UpdateBinariesArgument)
                {
                    return AgentCommands.BuildUpdateBinariesTaskRequest();
                }
                else if (taskId == MELRERO.Engines.Policy.AgentEngineId.UpdatePatchDataArgument)
                {
                    return AgentCommands.BuildUpdatePatchDataTaskRequest();
                }
                else if (taskId == MELRERO.Engines.Policy.AgentEngineId.WindowsPatchResetRetryCountsOperation)
                {
                    return AgentCommands.BuildWindowsClearRetryCountTaskRequest();
                }
                else if (taskId == MELRERO.Engines.Policy.AgentEngineId.LinuxPatchResetRetryCountsOpId)
                {
                    return AgentCommands.BuildLinuxClearRetryCountTaskRequest();
                }

                // Neither a policy task nor a known built-in, so the caller reports the id as not
                // found.
                return null;
            }
            else if (task is PowerTask)
            {
                // Each known task type is turned into its matching request using only the task's
                // Name; other settings on the task are not passed to the request.
                return AgentCommands.BuildPowerTaskRequest(((PowerTask)task).Name);
            }
            else if (task is AssetTask)
            {
                return AgentCommands.BuildAssetTaskRequest(((AssetTask)task).Name);
            }
            else if (task is PatchTask)
            {
                return AgentCommands.BuildWindowsPatchTaskRequest(((PatchTask)task).Name);
            }
            else if (task is LinuxPatchTask)
            {
                return AgentCommands.BuildLinuxPatchTaskRequest(((LinuxPatchTask)task).Name);
            }

            // A policy task of any other type also yields null and is treated as not found.
            return null;
        }

        /// <summary>
        /// Builds the list shown by FindAvailableCommandsAsync: two built-in update entries always,
        /// then a platform-specific clear-retry entry and filtered policy tasks.
        /// </summary>
        private IReadOnlyList<AgentPolicyTask> GenerateAgentPolicyTaskModels(string id, OSType? platform, Policy policy)
        {
            // The built-ins are given taskType 0 and appear first in this fixed order for every
            // platform.
            var models = new List<AgentPolicyTask>
            {
                AgentPolicyTask.ToModel(AgentEngineId.UpdateBinariesArgument,
                    "Update Binaries",
                    taskType: 0,
                    id: id,
                    urlHelper: this),
                AgentPolicyTask.ToModel(AgentEngineId.UpdatePatchDataArgument,
                    "Update Patch Data",
                    taskType: 0,
                    id: id,
                    urlHelper: this)
            };

            // For Windows, a policy with Power, Asset, Patch and LinuxPatch tasks gives 2
            // built-ins + 1 clear-retry + 3 policy tasks = 6 entries, since only LinuxPatch tasks
            // are dropped.
            if (platform == OSType.Windows)
            {
                models.Add(AgentPolicyTask.ToModel(AgentEngineId.WindowsPatchResetRetryCountsOperation,
                    "Clear Retry Counts",
                    taskType: 0,
                    id: id,
                    urlHelper: this));
                // Policy tasks keep their own ids, names and types, so their ids can be passed
                // back to ExecuteTaskAsync.
                models.AddRange(policy.Tasks.Where(task => task.TaskType != PolicyTaskType.LinuxPatch).Select(task => AgentPolicyTask.ToModel(task.Id,
                    task.Name,
                    task.TaskType,
                    id,
                    this)));
            }
            else if (platform == OSType.Linux)
            {
            // Linux gets its own clear-retry operation id, distinct from the Windows one, under
            // the same display name.
            models.Add(AgentPolicyTask.ToModel(AgentEngineId.LinuxPatchResetRetryCountsOpId,
                    "Clear Retry Counts",
                    taskType: 0,
                    id: id,
                    urlHelper: this));
                // For Linux, Windows patch and asset tasks are excluded; with the same four-task
                // policy the list holds 2 + 1 + 2 = 5 entries.
                models.AddRange(policy.Tasks.Where(task => task.TaskType != PolicyTaskType.Patch && task.TaskType != PolicyTaskType.Asset).Select(task => AgentPolicyTask.ToModel(task.Id,
                    task.Name,
                    task.TaskType,
                    id,
                    this)));
            }
            
            // A platform that is neither Windows nor Linux, or is null, returns only the two
            // update entries.
            return models;
        }

        #endregion
    }
}
