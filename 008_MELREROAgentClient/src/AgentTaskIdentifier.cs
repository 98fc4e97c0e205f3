using System;

namespace MELRERO.Agent.Client
{
    /// <summary>
    ///     Represents the unique identifier for a task on an agent.
    /// </summary>
    public sealed class AgentTaskIdentifier
    {
        /// <summary>
        /// Self is the absolute address of the task resource, taken from the Location header or
        /// from the task's "self" link.
        /// </summary>
        private readonly Uri _selfLink;
        private readonly Guid _taskId;

        /// <summary>
        /// The constructor is internal because identifiers come only from agent responses.
        /// </summary>
        internal AgentTaskIdentifier(Guid id, Uri selfLink)
        {
            _taskId = id;
            _selfLink = selfLink;
        }

        /// <summary>
        ///     Gets the <see cref="Guid">ID</see> of the task.
        /// </summary>
        public Guid Id => _taskId;

        /// <summary>
        ///     A <see cref="Uri">URI</see> that refers to the fully qualified address for the resource.
        /// </summary>
        internal Uri Self => _selfLink;
    }
}
