/*
 * Exception thrown when the activation key service answers 404 to an invalidation request, and
 * AgentRegistrar lets it pass unwrapped.
 */
using System;
using System.Runtime.Serialization;

namespace MELRERO.Cloud.Client
{
    [Serializable]
    public sealed class CloudClientNotFoundException : Exception
    {
        public CloudClientNotFoundException()
        {
        }

        public CloudClientNotFoundException(String message)
            : base(message)
        {
        }

        public CloudClientNotFoundException(String message, Exception inner)
            : base(message, inner)
        {
        }

        /// <summary>
        /// Serialization constructor, used when a serialized instance is rebuilt.
        /// </summary>
        CloudClientNotFoundException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
