using System;
using System.Linq;

namespace MELRERO.Agent.Client.Api.Models
{
    /// <summary>
    ///     Represents a response for a list of task status.
    /// </summary>
    public sealed class TaskStateListModel
    {
        /// <summary>
        /// This is filled by Json.NET; only Tasks is used in the mapping.
        /// </summary>
        private string _agentId;
        private Guid _id;
        private TaskIdAndLink[] _tasks;
        private DateTime _timestamp;

        /// <summary>
        ///     Gets or sets the ID of the agent.
        /// </summary>
        public string AgentId
        {
            get
            {
                return _agentId;
            }

            set
            {
                _agentId = value;
            }
        }

        /// <summary>
        ///     Gets or sets the ID of the console.
        /// </summary>
        public Guid Id
        {
            get
            {
                return _id;
            }

            set
            {
                _id = value;
            }
        }

        /// <summary>
        ///     Gets or sets the tasks.
        /// </summary>
        public TaskIdAndLink[] Tasks
        {
            get
            {
                return _tasks;
            }

            set
            {
                _tasks = value;
            }
        }

        /// <summary>
        ///     Gets or sets the timestamp for the resource.
        /// </summary>
        public DateTime Timestamp
        {
            get
            {
                return _timestamp;
            }

            set
            {
                _timestamp = value;
            }
        }

        internal AgentTaskIdentifier[] ToAgentTaskIdentifiers()
        {
            // A missing task list gives an empty array. Any single entry without a self link makes
            // this throw.
            return _tasks?.Select(i => i.ToAgentTaskIdentifier()).ToArray() ?? Array.Empty<AgentTaskIdentifier>();
        }
    }
}
