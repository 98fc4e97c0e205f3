using System;
using MELRERO.Core;

namespace MELRERO.Agent.Client
{
    /// <summary>
    ///     Represents a queued <see cref="AgentTaskState">task</see> on the agent.
    /// </summary>
    public sealed class AgentTaskState
    {
        /// <summary>
        /// When non-null, this links to an output argument the task produced. Only its presence is
        /// exposed, through HasArgument.
        /// </summary>
        private readonly Uri _argumentUri;
        private readonly bool _canCancel;
        private readonly string _commandLine;
        private readonly DateTime? _endTime;
        private readonly Guid _engineId;
        private readonly AgentTaskIdentifier _identifier;
        private readonly Guid _operationId;
        private readonly DateTime _startTime;

        /// <summary>
        /// The constructor is internal because task states come only from the model mapping.
        /// </summary>
        internal AgentTaskState(AgentTaskIdentifier identifier, Guid engineId, Guid operationId, DateTime startTime, bool canCancel, DateTime? endTime, string commandLine, Uri argumentLink)
        {
            _identifier = identifier;
            _engineId = engineId;
            _operationId = operationId;
            _startTime = startTime;
            _canCancel = canCancel;
            _endTime = endTime;
            _commandLine = commandLine;
            _argumentUri = argumentLink;
        }

        /// <summary>
        ///     Gets a value indicating whether this task can be cancelled.
        /// </summary>
        public bool CanCancel => _canCancel;

        /// <summary>
        ///     Gets the actual command line for execution of this task.
        /// </summary>
        public string CommandLine => _commandLine;

        /// <summary>
        ///     Gets the time that this task ended, or null if the task hasn't completed or ended.
        /// </summary>
        public DateTime? EndTime => _endTime;

        /// <summary>
        ///     Gets the ID of the <see cref="Guid">engine</see> being executed.
        /// </summary>
        public Guid EngineId => _engineId;

        /// <summary>
        ///     Gets a value indicating whether this <see cref="AgentTaskState">task</see> has resulted in
        ///     an output argument.
        /// </summary>
        public bool HasArgument => _argumentUri != null;

        /// <summary>
        ///     Gets the <see cref="AgentTaskIdentifier">identifier</see> for this task.
        /// </summary>
        public AgentTaskIdentifier Identifier => _identifier;

        /// <summary>
        ///     Gets the ID of the operation to execute.
        /// </summary>
        public Guid OperationId => _operationId;

        /// <summary>
        ///     Gets the time that this task started.
        /// </summary>
        public DateTime StartTime => _startTime;
    }
}
