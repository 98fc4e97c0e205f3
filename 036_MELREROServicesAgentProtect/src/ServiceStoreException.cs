using System;
using System.Runtime.Serialization;

namespace MELRERO.Agent.Common
{
    /// <summary>
    /// Thrown by the agent service stores when a request cannot be served (database error, policy not found,
    /// wrong passphrase, ...). The message is meant for the agent or console that made the request.
    /// </summary>
    [Serializable]
    public class ServiceStoreException : Exception
    {
        public ServiceStoreException()
        {
        }

        public ServiceStoreException(string message)
            : base(message)
        {
        }

        public ServiceStoreException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        protected ServiceStoreException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
