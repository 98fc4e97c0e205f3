using System;
using System.Runtime.Serialization;

namespace MELRERO.Data.DbAccessLayer
{
    /// <summary>
    /// Raised when the server chose the transaction as a deadlock victim (SQL error 1205); the transaction may be run again.
    /// </summary>
    [Serializable]
    public class TransactionDeadlockException : DbAccessLayerException
    {
        public TransactionDeadlockException()
        {
        }

        public TransactionDeadlockException(string message)
            : base(message)
        {
        }

        public TransactionDeadlockException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        protected TransactionDeadlockException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
