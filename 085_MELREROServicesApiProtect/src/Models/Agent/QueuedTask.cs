using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Web.Http;
using MELRERO.Agent.Client;

namespace MELRERO.Services.Api.Protect.Models.Agent
{
    /// <summary>
    /// Represents an instance of a tasked being executed by an agent associated with a scan task.
    /// </summary>
    public sealed class QueuedTask
    {
        private readonly string _agentId;
        private readonly Guid _executingTaskId;
        private readonly Links _links;
        private readonly AgentTaskState _taskStatus;

        private QueuedTask(string agentId, Guid executingTaskId, AgentTaskState taskStatus, Links links)
        {
             _agentId = agentId;
        _executingTaskId = executingTaskId;
        _taskStatus = taskStatus;

            _links = links;
        }

        /// <summary>
        /// Gets the ID of the managed machine that is executing tasks.
        /// </summary>
        public string AgentId => _agentId;

        /// <summary>
        /// Gets the executing task ID.
        /// </summary>
        public Guid ExecutingTaskId => _executingTaskId;

        /// <summary>
        /// Gets the links to this resource.
        /// </summary>
        public Links Links => _links;

        /// <summary>
        /// Gets the task status.
        /// </summary>
        public AgentTaskState TaskStatus => _taskStatus;

        /// <summary>
        /// Internal so that ExecutedTask can reuse the same queued-task route; executed and queued
        /// tasks therefore share a URL shape.
        /// </summary>
        internal static Links BuildLinks(string agentId, Guid queuedTaskId, ApiController controller)
        {
            var selfLink = new Link(controller.Url.Link("v1.0_AgentTasks_QueuedTask_Id", new { agentId, queuedTaskId }));
            return new Links { { "self", selfLink } };
        }

        internal static QueuedTask ToModel(string agentId, Guid queuedTaskId, AgentTaskState taskStatus, ApiController controller)
        {
            return new QueuedTask(agentId, queuedTaskId, taskStatus, BuildLinks(agentId, queuedTaskId, controller));
        }
    }

    /// <summary>
    /// Represents an instance of a task associated that has completed by an agent.
    /// </summary>
    public sealed class ExecutedTask
    {
        private readonly string _agentId;
        private readonly Guid _executingTaskId;
        private readonly Links _links;

        private ExecutedTask(string agentId, Guid executingTaskId, Links links)
        {
            _agentId = agentId;

            _links = links;
            _executingTaskId = executingTaskId;
        }

        /// <summary>
        /// Gets the ID of the managed machine that is executing tasks.
        /// </summary>
        public string AgentId => _agentId;

        /// <summary>
        /// Gets the executing task ID.
        /// </summary>
        public Guid ExecutingTaskId => _executingTaskId;

        /// <summary>
        /// Gets the links to this resource.
        /// </summary>
        public Links Links => _links;

        internal static ExecutedTask ToModel(string agentId, Guid executingTaskId, ApiController controller)
        {
            Links links = QueuedTask.BuildLinks(agentId, executingTaskId, controller);
            return new ExecutedTask(agentId, executingTaskId, links);
        }

        internal static Results<ExecutedTask> ToResults(IReadOnlyList<AgentTaskIdentifier> statuses, string agentId,  ApiController controller)
        {
            // An empty list returns empty results instead of running the transform.
            if (statuses.Count == 0)
            {
                return Results.Create(Array.Empty<ExecutedTask>());
            }

            // Every executed task belongs to the same agentId; only each identifier's Id is used.
            Func<AgentTaskIdentifier, ExecutedTask> transform = status =>
            {
                return ToModel(agentId, status.Id, controller);
            };
            ExecutedTask[] executed = statuses.Select(transform).ToArray();
            return Results.Create(executed);
        }
    }
}
