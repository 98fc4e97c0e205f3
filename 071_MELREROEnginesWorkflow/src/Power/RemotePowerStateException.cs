namespace MELRERO.Engines.Workflow.Power
{
    using System;
    using System.Runtime.Serialization;

    /// <summary>
    /// The exception that is thrown when a power state request cannot be processed.
    /// </summary>
    [Serializable]
    public sealed class RemotePowerStateException : Exception
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="RemotePowerStateException"/> class.
        /// </summary>
        public RemotePowerStateException()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="RemotePowerStateException"/> class.
        /// </summary>
        /// <param name="message">The error message that explains the reason for the exception.</param>
        public RemotePowerStateException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="RemotePowerStateException"/> class.
        /// </summary>
        /// <param name="message">The error message that explains the reason for the exception.</param>
        /// <param name="innerException">The exception that is the cause of the current exception, or a null reference if no inner exception is specified.</param>
        public RemotePowerStateException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="RemotePowerStateException"/> class.
        /// </summary>
        /// <param name="info">The SerializationInfo that holds the serialized object data about the exception being thrown.</param>
        /// <param name="context">The StreamingContext that contains contextual information about the source or destination.</param>
        private RemotePowerStateException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        #endregion
    }
}
