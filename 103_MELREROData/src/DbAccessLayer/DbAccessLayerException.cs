using System;
using System.Runtime.Serialization;

namespace MELRERO.Data.DbAccessLayer
{
    /// <summary>
    /// The base of every error the data access layer raises; a failed SQL statement is translated into it or into one of its more specific kinds (see SqlErrorTranslator).
    /// </summary>
    [Serializable]
    public class DbAccessLayerException : Exception
    {
        public DbAccessLayerException()
        {
        }

        public DbAccessLayerException(string message)
            : base(message)
        {
        }

        public DbAccessLayerException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        protected DbAccessLayerException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
