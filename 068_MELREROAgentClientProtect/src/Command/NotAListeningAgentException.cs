using System;
using System.Runtime.Serialization;

namespace MELRERO.Agent.Client.Protect.Command
{
    /// <summary>
    /// Defines the exception which is thrown when a message is sent to an agent and no connection can be built to the agent.
    /// </summary>
    /// <remarks>
    /// There are four possible exception types thrown when a message is sent to an agent on an endpoint, this class is
    /// just a wrapper for the EndpointNotFoundException, so that agent specific exceptions are throw by the code.
    /// </remarks>
    [Serializable]
    public sealed class NotAListeningAgentException : AgentCommandException
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="NotAListeningAgentException"/> class.
        /// </summary>
        public NotAListeningAgentException()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="NotAListeningAgentException"/> class.
        /// </summary>
        /// <param name="message">The message that describes the error.</param>
        /// <param name="managedMachineId">The managed machine id as registered with the server.</param>
        internal NotAListeningAgentException(string message, int managedMachineId)
            : base(message, managedMachineId)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="NotAListeningAgentException"/> class.
        /// </summary>
        /// <param name="message">The message that describes the error.</param>
        /// <param name="innerException">The inner exception which is the cause of this exception.</param>
        /// <param name="managedMachineId">The managed machine id as registered with the server.</param>
        public NotAListeningAgentException(string message, Exception innerException, int managedMachineId)
            : base(message, innerException, managedMachineId)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="NotAListeningAgentException"/> class.
        /// </summary>
        /// <param name="message">The message that describes the error.</param>
        public NotAListeningAgentException(string message) 
            : base(message)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="NotAListeningAgentException"/> class.
        /// </summary>
        /// <param name="message">The message that describes the error.</param>
        /// <param name="innerException">The inner exception which is the cause of this exception.</param>
        public NotAListeningAgentException(string message, Exception innerException) 
            : base(message, innerException)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="NotAListeningAgentException"/> class from someone's deserialization code.
        /// </summary>
        /// <param name="info">The SerializationInfo that holds the serialized object data about the exception being thrown.</param>
        /// <param name="context">The StreamingContext that contains contextual information about the source or destination.</param>
        private NotAListeningAgentException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
