using System;
using MELRERO.Core;

namespace MELRERO.Agent.Client
{
    /// <summary>
    ///     Represents an execution task queued on the agent.
    /// </summary>
    public sealed class AgentTask
    {
        /// <summary>
        /// Exactly one of _parameterData and _parameterId is set, depending on which constructor
        /// was used. The other one stays null.
        /// </summary>
        private readonly Guid _engineId;
        private readonly Guid _operationId;
        private readonly byte[] _parameterData;
        private readonly string _parameterId;

        /// <summary>
        ///     Initializes a new instance of the <see cref="AgentTask" /> class.
        /// </summary>
        /// <param name="engineId">
        ///     The <see cref="Guid">ID</see> of the engine to execute.
        /// </param>
        /// <param name="operationId">
        ///     The ID of the operation to execute.
        /// </param>
        /// <param name="parameterData">
        ///     The <see cref="byte[]">parameters</see> to the task.
        /// </param>
        public AgentTask(Guid engineId, Guid operationId, byte[] parameterData)
        {
            // An empty array is rejected as well as null, so tasks built from data always carry at
            // least one byte.
            Argument.NotNullOrEmpty(parameterData, nameof(parameterData));
            _engineId = engineId;
            _operationId = operationId;
            _parameterData = parameterData;
        }

        /// <summary>
        ///     Initializes a new instance of the <see cref="AgentTask" /> class.
        /// </summary>
        /// <param name="engineId">
        ///     The <see cref="Guid">ID</see> of the engine to execute.
        /// </param>
        /// <param name="operationId">
        ///     The ID of the operation to execute.
        /// </param>
        /// <param name="parameterId">
        ///     The <see cref="string">ID</see> to the task.
        /// </param>
        public AgentTask(Guid engineId, Guid operationId, string parameterId)
        {
            // An empty ID is rejected, so exactly one parameter form is always present.
            Argument.NotNullOrEmpty(parameterId, nameof(parameterId));
            _engineId = engineId;
            _operationId = operationId;
            _parameterId = parameterId;
        }

        /// <summary>
        ///     Gets the <see cref="Guid">ID</see> of the engine to execute.
        /// </summary>
        public Guid EngineId => _engineId;

        /// <summary>
        ///     Gets the <see cref="Guid">ID</see> of the operation to execute.
        /// </summary>
        public Guid OperationId => _operationId;

        /// <summary>
        ///     Gets the ID of the parameter.
        /// </summary>
        public string ParameterId => _parameterId;

        /// <summary>
        ///     Gets the <see cref="byte">byte array</see> to be passed as the task parameters.
        /// </summary>
        public byte[] GetParameterData() => _parameterData;
    }
}
