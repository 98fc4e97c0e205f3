using System;
using System.Runtime.Serialization;
using System.Security.Permissions;

namespace MELRERO.Data.SchemaInstaller
{
    /// <summary>
    /// The base exception type for all schema installation exceptions.
    /// </summary>
    [Serializable]
    public class SchemaInstallerException : Exception
    {
        /// <summary>
        /// Initializes a new instance of the SchemaInstallerException class.
        /// </summary>
        public SchemaInstallerException()
        {
        }

        /// <summary>
        /// Initializes a new instance of a SchemaInstallerException class with a specified error message.
        /// </summary>
        /// <param name="message">The message that describes the error.</param>
        public SchemaInstallerException(string message): base(message)
        {
        }

        /// <summary>
        /// Initializes a new instance of a SchemaInstallerException class with a specified error message
        /// and a reference to the inner exception that is the cause of this exception.
        /// </summary>
        /// <param name="message">The error message that explains the reason for the exception.</param>
        /// <param name="innerException">The exception that is the cause of the current exception, 
        /// or null if no inner exception is specified.</param>
        public SchemaInstallerException(string message, Exception innerException): base(message, innerException)
        {
        }

        /// <summary>
        /// Initializes a new instance of the SchemaInstallerException class 
        /// with serialized data.
        /// </summary>
        /// <param name="info">The object that holds the serialized object data.</param>
        /// <param name="context">The contextual information about the source or destination.</param>
        protected SchemaInstallerException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}
