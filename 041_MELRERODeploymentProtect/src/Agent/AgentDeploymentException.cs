/*
 * An exception type that the agent deployment code throws and wraps for install-step failures;
 * every constructor only forwards its arguments to the base type.
 */
using System;
using System.Runtime.Serialization;
using MELRERO.Deployment.Distribution;

namespace MELRERO.Deployment.Protect.Agent
{
    /// <summary>
    /// Represents an exception for the agent install step.
    /// </summary>
    [Serializable]
    public sealed class AgentDeploymentException : DeploymentException
    {
        public AgentDeploymentException()
        { }

        public AgentDeploymentException(string message) : base(message)
        { }

        public AgentDeploymentException(string message, Exception innerException) : base(message, innerException)
        { }

        /// <summary>
        /// Deserialization constructor for this [Serializable] type; it is private because the
        /// class is sealed.
        /// </summary>
        private AgentDeploymentException(SerializationInfo info, StreamingContext context) : base(info, context)
        { }
    }
}
