using System;
using System.ComponentModel;
using System.Runtime.Serialization;
using MELRERO.Core;


namespace MELRERO.Console.Client
{
    /// <summary>
    ///     An exception thrown by <see cref="MELRERO.Console.Client"/> when an unexpected problem has occured.
    /// </summary>
    [Serializable]
    public sealed class ConsoleClientException : STBaseException
    {
        /// <summary>
        ///     Constructs a new instance of <see cref="ConsoleClientException"/> from a message.
        /// </summary>
        /// <param name="message">The message detailing the exception condition.</param>
        public ConsoleClientException([Localizable(true)]string message)
            : base(message, null)
        { }

        /// <summary>
        ///     Constructs a new instance of <see cref="ConsoleClientException"/> from a message and an inner exception to be held.
        /// </summary>
        /// <param name="message">The message detailing the exception condition.</param>
        /// <param name="innerException">The exception that caused the current exception.</param>
        public ConsoleClientException([Localizable(true)]string message, Exception innerException)
            : base(message, innerException)
        { }

        /// <summary>
        ///     Initializes a new instance of the <see cref="ConsoleClientException"/> class with serialized data.
        /// </summary>
        /// <param name="info">The object that holds the serialized object data.</param>
        /// <param name="context">The contextual information about the source or destination.</param>
        private ConsoleClientException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        { }
    }
}
