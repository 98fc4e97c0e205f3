namespace MELRERO.Backup.Protect
{
    using System;
    using System.Runtime.Serialization;

    /// <summary>
    /// The exception used to communicate backup and restore operation errors.
    /// </summary>
    [Serializable]
    public sealed class BackupException : Exception
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="BackupException" /> class.
        /// </summary>
        public BackupException()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="BackupException" /> class with a specified
        /// error message.
        /// </summary>
        /// <param name="message">The error message.</param>
        public BackupException(
            string message)
            : base(message)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="BackupException" /> class with a specified
        /// error message and a reference to the inner exception.
        /// </summary>
        /// <param name="message">The error message.</param>
        /// <param name="inner">The inner exception that caused the error.</param>
        public BackupException(
            string message,
            Exception inner)
            : base(message, inner)
        {
        }

        /// <summary>
        /// Serialization constructor required by the Serializable pattern, so the exception can
        /// cross serialization boundaries. It is private because the class is sealed.
        /// </summary>
        private BackupException(
            SerializationInfo info,
            StreamingContext context)
            : base(info, context)
        {
        }
    }
}
