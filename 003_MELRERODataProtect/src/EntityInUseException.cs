/*
 * Sealed, serializable exception with the usual four constructors and no extra state, so callers
 * can tell it apart only by its type.
 */
using System;
using System.Runtime.Serialization;

namespace MELRERO.Data.Protect
{
    [Serializable]
    public sealed class EntityInUseException : Exception
    {
        public EntityInUseException()
            : base()
        {
        }

        public EntityInUseException(String message)
            : base(message)
        {
        }

        public EntityInUseException(String message, Exception innerException)
            : base(message, innerException)
        {
        }

        /// <summary>
        /// Rebuilds the base Exception state when a serialized instance is read back.
        /// </summary>
        private EntityInUseException(SerializationInfo serializationInfo, StreamingContext context)
            : base(serializationInfo, context)
        {
        }
    }
}
