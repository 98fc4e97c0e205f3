using System;

namespace MELRERO.Agent.Client.Api.Models
{
    /// <summary>
    ///     Represents a request for an agent to execute a task.
    /// </summary>
    public sealed class AgentTaskRequest
    {
        /// <summary>
        /// This is serialized by PostAsync with camelCase names, and null members are left out.
        /// </summary>
        private Guid _engineId;
        private Guid _operationId;
        /// <summary>
        /// A byte[] is written by Json.NET as a base64 string.
        /// </summary>
        private byte[] _parameterData;
        private string _parameterId;

        /// <summary>
        ///     Gets or sets the <see cref="Guid">ID</see> of the engine to be used.
        /// </summary>
        public Guid EngineId
        {
            get
            {
                return _engineId;
            }

            set
            {
                _engineId = value;
            }
        }

        /// <summary>
        ///     Gets or sets the <see cref="Guid">ID</see> of the operation to be executed.
        /// </summary>
        public Guid OperationId
        {
            get
            {
                return _operationId;
            }

            set
            {
                _operationId = value;
            }
        }

        /// <summary>
        ///     Gets or sets the <see cref="byte">byte array</see> to be passed as the task parameters.
        /// </summary>
        public byte[] ParameterData
        {
            get
            {
                return _parameterData;
            }

            set
            {
                _parameterData = value;
            }
        }

        /// <summary>
        ///     Gets or sets the <see cref="string">ID</see> of the parameter.
        /// </summary>
        public string ParameterId
        {
            get
            {
                return _parameterId;
            }

            set
            {
                _parameterId = value;
            }
        }
    }
}
