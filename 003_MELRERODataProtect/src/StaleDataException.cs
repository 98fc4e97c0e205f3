/*
 * Sealed, serializable exception with the usual four constructors and no extra state, so callers
 * can tell it apart only by its type.
 */
using System;
using System.Runtime.Serialization;

namespace MELRERO.Data.Protect
{
    [Serializable]
    public sealed class StaleDataException : Exception
    {
        public StaleDataException()
            : base()
        {
        }

        public StaleDataException(String message)
            : base(message)
        {
        }

        public StaleDataException(String message, Exception innerException)
            : base(message, innerException)
        {
        }

        /// <summary>
        /// Rebuilds the base Exception state when a serialized instance is read back.
        /// </summary>
        private StaleDataException(SerializationInfo serializationInfo, StreamingContext context)
            : base(serializationInfo, context)
        {
        }
    }
}
