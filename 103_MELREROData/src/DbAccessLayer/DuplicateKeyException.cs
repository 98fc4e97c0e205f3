using System;
using System.Runtime.Serialization;

namespace MELRERO.Data.DbAccessLayer
{
    /// <summary>
    /// Raised when a statement violates a unique index (SQL error 2601) or a unique constraint (SQL error 2627).
    /// </summary>
    [Serializable]
    public class DuplicateKeyException : DbAccessLayerException
    {
        public DuplicateKeyException()
        {
        }

        public DuplicateKeyException(string message)
            : base(message)
        {
        }

        public DuplicateKeyException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        protected DuplicateKeyException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
