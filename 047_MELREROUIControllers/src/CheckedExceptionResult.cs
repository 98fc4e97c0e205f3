using MELRERO.Core;

namespace MELRERO.UI.Controllers
{
    /// <summary>
    /// Defines values returned by <see cref="RecoverableExceptionChecker"/>about a recoverable exception.
    /// </summary>
    public sealed class CheckedExceptionResult
    {
        private readonly System.Exception _exception;
        private readonly bool _recoverable;
        private readonly string _userViewableErrorMessage;

        /// <summary>
        /// The exception is required, so Exception is never null; the message may be empty.
        /// </summary>
        private CheckedExceptionResult(bool recoverable, string userViewableErrorMessage, System.Exception exception)
        {
            Argument.NotNull(exception, "exception");

            _recoverable = recoverable;
            _userViewableErrorMessage = userViewableErrorMessage;
            _exception = exception;
        }

        internal System.Exception Exception
        {
            get { return _exception; }
        }

        /// <summary>
        /// Gets a value indicating whether there is a message for user.
        /// </summary>
        public bool HasUserMessage
        {
            // HasUserMessage is false for both a null and an empty message.
            get { return !string.IsNullOrEmpty(_userViewableErrorMessage); }
        }

        /// <summary>
        /// Gets a value indicating whether the exception is recoverable.
        /// </summary>
        public bool Recoverable
        {
            get { return _recoverable; }
        }

        /// <summary>
        /// Gets error message for user if HasUserMessage is true; empty string otherwise.
        /// </summary>
        public string UserViewableErrorMessage
        {
            get { return _userViewableErrorMessage; }
        }

        internal static CheckedExceptionResult Create(bool recoverable, string userViewableErrorMessage, System.Exception ex)
        {
            return new CheckedExceptionResult(recoverable, userViewableErrorMessage, ex);
        }
    }
}
