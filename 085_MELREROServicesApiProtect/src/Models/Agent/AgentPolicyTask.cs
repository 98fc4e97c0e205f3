using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Web.Http;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using MELRERO.Core.Messaging;
using MELRERO.Data.Protect.Policies;

namespace MELRERO.Services.Api.Protect.Models.Agent
{
    /// <summary>
    /// Represents an instance of a task to be executed by an agent associated with a scan task.
    /// </summary>
    public sealed class AgentPolicyTask
    {
        private readonly string _agentId;
        private readonly Links _links;
        private readonly Guid? _taskId;
        private readonly string _taskName;
        private readonly PolicyTaskType _taskType;

        /// <summary>
        /// taskId is nullable here, while ToModel always passes a value, so only other internal
        /// callers can create a task without an ID.
        /// </summary>
        internal AgentPolicyTask(Guid? taskId, string taskName, PolicyTaskType taskType, string agentId, Links links)
        {
            _taskId = taskId;
        _taskName = taskName;
        _taskType = taskType;
        _agentId = agentId;

            _links = links;
        }

        /// <summary>
        /// Gets the ID of the managed machine that has pending policy task.
        /// </summary>
        public string AgentId => _agentId;

        /// <summary>
        /// Gets the collection of links to this resource.
        /// </summary>
        public Links Links => _links;

        /// <summary>
        /// Gets the task ID
        /// </summary>
        public Guid? TaskId => _taskId;

        /// <summary>
        /// Gets the friendly name of the task.
        /// </summary>
        public string TaskName => _taskName;

        /// <summary>
        /// Gets the type of the policy task. The policy task is the policy task that will be executed by the agent on the
        /// next check to the agent.
        /// </summary>
        [JsonConverter(typeof(StringEnumConverter))]
        public PolicyTaskType TaskType => _taskType;

        /// <summary>
        /// The self link is built before construction and needs both the agent ID and the task ID
        /// in the route.
        /// </summary>
        internal static AgentPolicyTask ToModel(Guid taskId, string taskName, PolicyTaskType taskType, string id, ApiController urlHelper)
        {
            Links links = BuildLinks(urlHelper, taskId, id);
            return new AgentPolicyTask(taskId, taskName, taskType, id, links);
        }

        /// <summary>
        /// Passes the list through unchanged, with no next link, so agent policy task results are
        /// never paged.
        /// </summary>
        internal static Results<AgentPolicyTask> ToResults(IReadOnlyList<AgentPolicyTask> tasks)
        {
            return Results.Create(tasks);
        }

        private static Links BuildLinks(ApiController controller, Guid taskId, string id)
        {
            var selfLink = new Link(controller.Url.Link("v1.0_AgentTasks_Tasks_Id", new { agentId = id, taskId }));
            return new Links { { "self", selfLink } };
        }
    }
}
