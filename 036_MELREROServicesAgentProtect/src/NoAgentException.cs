using System;
using System.Runtime.Serialization;

namespace MELRERO.Agent.Common
{
    /// <summary>
    /// Thrown by the agent service store when the agent named by a request is not registered.
    /// </summary>
    [Serializable]
    public sealed class NoAgentException : ServiceStoreException
    {
        public NoAgentException()
        {
        }

        public NoAgentException(string message)
            : base(message)
        {
        }

        public NoAgentException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        private NoAgentException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
