using System;
using System.Runtime.Serialization;

namespace MELRERO.Data.SchemaInstaller
{
    /// <summary>
    /// Represents the exception that is thrown when the installer is unable to lock the database.
    /// </summary>
    [Serializable]
    public sealed class DbLockFailedException : SchemaInstallerException
    {
        /// <summary>
        /// Initializes an instance of the DbLockFailedException type
        /// </summary>
        /// <param name="message">The error message</param>
        /// <param name="innerException">The underlying exception</param>
        public DbLockFailedException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        /// <summary>
        /// Initializes an instance of the DbLockFailedException type
        /// </summary>
        /// <param name="info">Object holding the serializable information and data for the exception</param>
        /// <param name="context">Resource for the stream that the exception serialized</param>
        private DbLockFailedException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
