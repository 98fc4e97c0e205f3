using System;

namespace Common.Deployment.ExceptionHandlers
{
    /// <summary>
    /// An exception to be thrown when an invalid zip structure is detected
    /// </summary>
    /// <permissions>
    /// Everybody:
    ///     Everybody can access this class.
    /// </permissions>
    internal sealed class InvalidZipStructureException : System.Exception
    {
        #region Constructors

        /// <summary>
        /// This constructor initializes the exception with a message it displays.
        /// </summary>
        /// <param name="message">The message displayed.</param>
        /// <param name="innerException"> A referencew to an internal exception.</param>
        public InvalidZipStructureException(string message, Exception innerException)
            : base(message, innerException)
        { }

        #endregion
    }
}
