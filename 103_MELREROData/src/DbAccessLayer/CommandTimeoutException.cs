/*
 * Exception type for a command that ran past its timeout. It derives from DbAccessLayerException,
 * so a catch for that base also catches it.
 */
using System;
using System.Runtime.Serialization;

namespace MELRERO.Data.DbAccessLayer
{
    /// <summary>
    /// Raised when a command ran longer than its timeout (SQL error -2).
    /// </summary>
    [Serializable]
    public class CommandTimeoutException : DbAccessLayerException
    {
        public CommandTimeoutException()
        {
        }

        public CommandTimeoutException(string message)
            : base(message)
        {
        }

        public CommandTimeoutException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        /// <summary>
        /// Serialization constructor, needed so a [Serializable] exception can be rebuilt from
        /// SerializationInfo.
        /// </summary>
        protected CommandTimeoutException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
