using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using MELRERO.Agent.Client.Api.Models;
using MELRERO.Core;
using MELRERO.Net;
using MELRERO.Net.Http.OpenId;

namespace MELRERO.Agent.Client
{
    /// <summary>
    ///     Represents the tasks of an agent.
    /// </summary>
    public sealed class AgentTasks
    {
        /// <summary>
        /// Each call gets a fresh token from these credentials through
        /// AgentStatus.CreateAccessTokenAsync.
        /// </summary>
        private readonly string _password;
        private readonly Uri _stsAddress;
        private readonly string _userName;

        /// <summary>
        ///     Initializes a new instance of the <see cref="AgentTasks" /> class.
        /// </summary>
        /// <param name="stsAddress">The base <see cref="Uri">address</see> for the STS endpoint.</param>
        /// <param name="userName">The <see cref="string">username</see> for the authentication.</param>
        /// <param name="password">The <see cref="string">password</see> for the authentication.</param>
        public AgentTasks(Uri stsAddress, string userName, string password)
        {
            Argument.NotNull(stsAddress, nameof(stsAddress));
            Argument.NotNull(userName, nameof(userName));
            Argument.NotNull(password, nameof(password));
            _stsAddress = stsAddress;
            _userName = userName;
            _password = password;
        }

        /// <summary>
        ///     Attempts to asynchronously cancel a task.
        /// </summary>
        /// <param name="endpoint">The <see cref="AgentEndpoint">endpoint</see> for the agent.</param>
        /// <param name="taskId">
        ///     The <see cref="Guid">ID</see> of the task to cancel.
        /// </param>
        /// <param name="cancellationToken">
        ///     The <see cref="System.Threading.CancellationToken">token</see> used to cooperatively request
        ///     cancellation of the operation.
        /// </param>
        /// <returns>
        ///     An awaitable <see cref="Task">task</see> that represents the operation and its result.
        /// </returns>
        public async Task CancelTaskAsync(AgentEndpoint endpoint, Guid taskId, System.Threading.CancellationToken cancellationToken)
        {
            Argument.NotNull(endpoint, nameof(endpoint));

            // Token retrieval and client creation are shared with AgentStatus, so the scope and
            // URI rules are the same here.
            var access = await AgentStatus.CreateAccessTokenAsync(_stsAddress, _userName, _password, endpoint.AgentId, cancellationToken).ConfigureAwait(false);
            using (var client = AgentStatus.CreateClient(endpoint, access))
            {
                await client.CancelTaskAsync(taskId, cancellationToken).ConfigureAwait(false);
            }
        }

        /// <summary>
        ///     Attempts to asynchronously find the status of a task.
        /// </summary>
        /// <param name="endpoint">The <see cref="AgentEndpoint">endpoint</see> for the agent.</param>
        /// <param name="taskId">
        ///     The <see cref="Guid">ID</see> of the task to retrieve.
        /// </param>
        /// <param name="cancellationToken">
        ///     The <see cref="System.Threading.CancellationToken">token</see> used to cooperatively request
        ///     cancellation of the operation.
        /// </param>
        /// <returns>
        ///     An awaitable <see cref="Task">task</see> that represents the operation and its result.
        /// </returns>
        public async Task<AgentTaskState> FindTaskStatusAsync(AgentEndpoint endpoint, Guid taskId, System.Threading.CancellationToken cancellationToken)
        {
            Argument.NotNull(endpoint, nameof(endpoint));
            var access = await AgentStatus.CreateAccessTokenAsync(_stsAddress, _userName, _password, endpoint.AgentId, cancellationToken).ConfigureAwait(false);
            TaskStateModel model;
            using (var client = AgentStatus.CreateClient(endpoint, access))
            {
                model = await client.FindTaskStatusAsync(taskId, cancellationToken).ConfigureAwait(false);
            }

            return model.ToEntity();
        }

        /// <summary>
        ///     Attempts to asynchronously find the status of the existing tasks.
        /// </summary>
        /// <param name="endpoint">The <see cref="AgentEndpoint">endpoint</see> for the agent.</param>
        /// <param name="engineId">
        ///     The <see cref="Guid">ID</see> of the engine.
        /// </param>
        /// <param name="operationId">
        ///     The <see cref="Guid">ID</see> of the operation.
        /// </param>
        /// <param name="cancellationToken">
        ///     The <see cref="System.Threading.CancellationToken">token</see> used to cooperatively request
        ///     cancellation of the operation.
        /// </param>
        /// <returns>
        ///     An awaitable <see cref="Task">task</see> that represents the operation and its result.
        /// </returns>
        public async Task<IReadOnlyList<AgentTaskIdentifier>> FindTaskStatusesAsync(AgentEndpoint endpoint, Guid engineId, Guid operationId, System.Threading.CancellationToken cancellationToken)
        {
            Argument.NotNull(endpoint, nameof(endpoint));
            var access = await AgentStatus.CreateAccessTokenAsync(_stsAddress, _userName, _password, endpoint.AgentId, cancellationToken).ConfigureAwait(false);
            TaskStateListModel model;
            using (var client = AgentStatus.CreateClient(endpoint, access))
            {
                // Both filters are always given here, and the agent receives both of them.
                model = await client.FindTasksAsync(engineId, operationId, cancellationToken).ConfigureAwait(false);
            }

            return model.ToAgentTaskIdentifiers();
        }

        /// <summary>
        ///     Attempts to asynchronously find the status of the existing tasks.
        /// </summary>
        /// <param name="endpoint">The <see cref="AgentEndpoint">endpoint</see> for the agent.</param>
        /// <param name="cancellationToken">
        ///     The <see cref="System.Threading.CancellationToken">token</see> used to cooperatively request
        ///     cancellation of the operation.
        /// </param>
        /// <returns>
        ///     An awaitable <see cref="Task">task</see> that represents the operation and its result.
        /// </returns>
        public async Task<IReadOnlyList<AgentTaskIdentifier>> FindTaskStatusesAsync(AgentEndpoint endpoint, System.Threading.CancellationToken cancellationToken)
        {
            Argument.NotNull(endpoint, nameof(endpoint));
            var access = await AgentStatus.CreateAccessTokenAsync(_stsAddress, _userName, _password, endpoint.AgentId, cancellationToken).ConfigureAwait(false);
            TaskStateListModel model;
            using (var client = AgentStatus.CreateClient(endpoint, access))
            {
                // Without filters, the agent returns every task it holds.
                model = await client.FindTasksAsync(engineId: null, operationId: null, cancellationToken: cancellationToken).ConfigureAwait(false);
            }

            return model.ToAgentTaskIdentifiers();
        }

        /// <summary>
        ///     Attempts to asynchronously queue a task for execution.
        /// </summary>
        /// <param name="endpoint">The <see cref="AgentEndpoint">endpoint</see> for the agent.</param>
        /// <param name="agentTask">
        ///     The <see cref="AgentTask">task</see> to be queued.
        /// </param>
        /// <param name="cancellationToken">
        ///     The <see cref="System.Threading.CancellationToken">token</see> used to cooperatively request
        ///     cancellation of the operation.
        /// </param>
        /// <returns>
        ///     An awaitable <see cref="Task">task</see> that represents the operation and its result.
        /// </returns>
        public async Task<AgentTaskIdentifier> QueueTaskAsync(AgentEndpoint endpoint, AgentTask agentTask, System.Threading.CancellationToken cancellationToken)
        {
            Argument.NotNull(endpoint, nameof(endpoint));
            Argument.NotNull(agentTask, nameof(agentTask));
            var access = await AgentStatus.CreateAccessTokenAsync(_stsAddress, _userName, _password, endpoint.AgentId, cancellationToken).ConfigureAwait(false);
            Uri retval;
            using (var client = AgentStatus.CreateClient(endpoint, access))
            {
                // Exactly one of ParameterId and ParameterData is non-null. The null one is left
                // out of the JSON.
                retval = await client.QueueTaskAsync(new AgentTaskRequest() { EngineId = agentTask.EngineId, OperationId = agentTask.OperationId, ParameterId = agentTask.ParameterId, ParameterData = agentTask.GetParameterData() }, cancellationToken).ConfigureAwait(false);
            }

            // When no Location header is returned, the task was queued but no identifier can be
            // given back.
            if (retval == null)
            {
                return null;
            }

            // PathAndQuery is used so that the scheme and host never affect the slash search.
            var last = retval.PathAndQuery.LastIndexOf('/');
            if (last < 0)
            {
                return null;
            }

            // A '?' after the last '/' ends the ID. For "/stagent/v3.0/tasks/{id}?x=1", the text
            // between them is taken.
            var nextIndex = retval.PathAndQuery.LastIndexOf('?');
            // Guid.Parse throws FormatException when the last segment is not a GUID.
            var id = Guid.Parse(nextIndex > last ? retval.PathAndQuery.Substring(last + 1, nextIndex - last - 1) : retval.PathAndQuery.Substring(last + 1));
            return new AgentTaskIdentifier(id, retval);
        }
    }
}
