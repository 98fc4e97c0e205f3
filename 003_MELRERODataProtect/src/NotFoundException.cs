using System;
using System.Runtime.Serialization;

namespace MELRERO.Data.Protect
{
    /// <summary>
    /// Thrown when the entity an operation names is not (or no longer) stored in the database.
    /// </summary>
    [Serializable]
    public sealed class NotFoundException : Exception
    {
        public NotFoundException()
            : base()
        {
        }

        public NotFoundException(String message)
            : base(message)
        {
        }

        public NotFoundException(String message, Exception innerException)
            : base(message, innerException)
        {
        }

        /// <summary>
        /// Needed so the exception can be rebuilt when serialized across a boundary; without it
        /// deserialization fails.
        /// </summary>
        private NotFoundException(SerializationInfo serializationInfo, StreamingContext context)
            : base(serializationInfo, context)
        {
        }
    }
}
