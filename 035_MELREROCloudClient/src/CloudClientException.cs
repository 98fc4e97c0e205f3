/*
 * Exception this library throws for failed cloud service calls, often with the underlying HTTP
 * error as its inner exception.
 */
using System;
using System.Runtime.Serialization;

namespace MELRERO.Cloud.Client
{
    [Serializable]
    public sealed class CloudClientException : Exception
    {
        public CloudClientException()
        {
        }

        public CloudClientException(String message)
            : base(message)
        {
        }

        public CloudClientException(String message, Exception inner)
            : base(message, inner)
        {
        }

        /// <summary>
        /// Serialization constructor, used when a serialized instance is rebuilt.
        /// </summary>
        CloudClientException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
