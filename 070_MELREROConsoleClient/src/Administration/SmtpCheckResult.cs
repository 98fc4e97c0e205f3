using System.Net;

namespace MELRERO.Console.Client.Administration
{
    /// <summary>
    /// Represents the result of testing an SMTP configuration on the server.
    /// </summary>
    public sealed class SmtpCheckResult
    {
        private readonly string _error;
        private readonly string _failedRecipient;
        private readonly WebExceptionStatus _status;

        /// <summary>
        /// The values are fixed at construction, and only code in this assembly can create a
        /// result.
        /// </summary>
        internal SmtpCheckResult(string error, string failedRecipient, WebExceptionStatus status)
        {
            _error = error;
            _failedRecipient = failedRecipient;
            _status = status;
        }

        /// <summary>
        /// Gets the error message from the recipient.
        /// </summary>
        public string Error
        {
            get { return _error; }
        }

        /// <summary>
        /// Gets the email address of the recipient of the test message.
        /// </summary>
        public string FailedRecipient
        {
            // The address is the recipient the test message failed for. Its value on success
            // depends on the caller that builds the result.
            get { return _failedRecipient; }
        }

        /// <summary>
        /// Gets the status of the SMTP check.
        /// </summary>
        public WebExceptionStatus Status
        {
            get { return _status; }
        }
    }
}
