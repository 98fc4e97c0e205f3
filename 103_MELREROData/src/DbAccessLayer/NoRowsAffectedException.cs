using System;
using System.Runtime.Serialization;

namespace MELRERO.Data.DbAccessLayer
{
    /// <summary>
    /// Raised when a statement that must change a row (an insert, update or delete run with its row count checked) changed none: the row is gone or its version no longer matches.
    /// </summary>
    [Serializable]
    public class NoRowsAffectedException : DbAccessLayerException
    {
        public NoRowsAffectedException()
        {
        }

        public NoRowsAffectedException(string message)
            : base(message)
        {
        }

        public NoRowsAffectedException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        protected NoRowsAffectedException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
