using System;
using System.Runtime.Serialization;

namespace MELRERO.Net.Ssh
{
    /// <summary>
    /// Represents the type of exceptions thrown when an error occurs with ssh facility.
    /// </summary>
    [Serializable]
    public class SshException : Exception
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="MELRERO.Net.Ssh.SshException"/> class.
        /// </summary>
        public SshException()
        { }

        /// <summary>
        /// Initializes a new instance of the <see cref="MELRERO.Net.Ssh.SshException"/> class with the specified error message.
        /// </summary>
        /// <param name="message">The error message that explains the reason for the exception.</param>
        public SshException(string message) : base(message)
        { }

        /// <summary>
        /// Initializes a new instance of the <see cref="MELRERO.Net.Ssh.SshException"/> class with the specified error message and an inner exception.
        /// </summary>
        /// <param name="message">The error message that explains the reason for the exception.</param>
        /// <param name="innerException">The exception that is the cause of the current exception, or a null reference if no inner exception is specified.</param>
        public SshException(string message, Exception innerException) : base(message, innerException)
        { }

        /// <summary>
        /// Initializes a new instance of the <see cref="MELRERO.Net.Ssh.SshException"/> class with serialized data.
        /// </summary>
        /// <param name="info">The <see cref="System.Runtime.Serialization.SerializationInfo"/> that holds the serialized object data about the exception being thrown.</param>
        /// <param name="context">The <see cref="System.Runtime.Serialization.StreamingContext"/> that contains contextual information about the source or destination.</param>
        protected SshException(SerializationInfo info, StreamingContext context) : base(info, context)
        { }
    }
}
