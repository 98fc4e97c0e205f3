using System;
using System.Runtime.Serialization;

using MELRERO.Core;

namespace MELRERO.Agent.Client.Protect.Command
{
    /// <summary>
    /// Defines an <see cref="Exception"/> to be thrown when a MELRERO.Agent.Client.Protect.Command  operation fails.
    /// </summary>
    [Serializable]
    public class AgentCommandException : Exception
    {
        #region Fields
        /// <summary>
        /// The id is 0 when a constructor without a machine id is used.
        /// </summary>
        private readonly int _managedMachineId;
        #endregion

        #region AgentCommandException
        /// <summary>
        /// Initializes a new instance of the <see cref="AgentCommandException"/> class.
        /// </summary>
        public AgentCommandException()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="AgentCommandException"/> class.
        /// </summary>
        /// <param name="message">The message that describes the error.</param>
        /// <param name="managedMachineId">The managed machine id as registered with the server.</param>
        internal AgentCommandException(string message, int managedMachineId)
            : base(message)
        {
            _managedMachineId = managedMachineId;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="AgentCommandException"/> class.
        /// </summary>
        /// <param name="message">The message that describes the error.</param>
        /// <param name="innerException">The inner exception which is the cause of this exception.</param>
        /// <param name="managedMachineId">The managed machine id as registered with the server.</param>
        internal AgentCommandException(string message, Exception innerException, int managedMachineId)
            : base(message, innerException)
        {
            _managedMachineId = managedMachineId;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="AgentCommandException"/> class.
        /// </summary>
        /// <param name="message">The message that describes the error.</param>
        public AgentCommandException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="AgentCommandException"/> class.
        /// </summary>
        /// <param name="message">The message that describes the error.</param>
        /// <param name="innerException">The inner exception which is the cause of this exception.</param>
        public AgentCommandException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="AgentCommandException"/> class from someone's deserialization code.
        /// </summary>
        /// <param name="info">The SerializationInfo that holds the serialized object data about the exception being thrown.</param>
        /// <param name="context">The StreamingContext that contains contextual information about the source or destination.</param>
        protected AgentCommandException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            // The key string has to match the one written in GetObjectData, or deserialization
            // fails.
            _managedMachineId = info.GetInt32("_managedMachineId");
        }
        #endregion
        #region Properties
        /// <summary>
        /// Gets the managed machine's id that this exception occurred against.
        /// </summary>
        public int ManagedMachineId
        {
            get { return _managedMachineId; }
        }
        #endregion

        /// <summary>
        /// When invoked in managed code, returns information about the present exception.
        /// </summary>
        /// <param name="info">The SerializationInfo that holds the serialized exception data.</param>
        /// <param name="context">The StreamingContext that contains information about the source or destination.</param>
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            Argument.NotNull(info, nameof(info));
            // The base data is written first and the machine id is then added under the same key
            // the serialization constructor reads.
            base.GetObjectData(info, context);
            info.AddValue("_managedMachineId", _managedMachineId);
        }
    }
}
