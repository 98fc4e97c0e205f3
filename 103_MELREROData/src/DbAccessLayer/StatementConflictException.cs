using System;
using System.Runtime.Serialization;

namespace MELRERO.Data.DbAccessLayer
{
    /// <summary>
    /// Raised when a statement conflicts with a foreign key, check or reference constraint (SQL error 547), e.g. a row that is still in use.
    /// </summary>
    [Serializable]
    public class StatementConflictException : DbAccessLayerException
    {
        public StatementConflictException()
        {
        }

        public StatementConflictException(string message)
            : base(message)
        {
        }

        public StatementConflictException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        protected StatementConflictException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
