/*
 * Pairs a ResultStatusCode with a message. The code-only constructor stores an empty string. The
 * two-argument constructor passes its message through Argument.NotNullOrEmpty, so an empty
 * ResourceMessage marks a status built from a code alone.
 */
using MELRERO.Core;

namespace MELRERO.Virtual.Vim
{
    public sealed class ResultStatus
    {
        private readonly ResultStatusCode _statusCode;
        private readonly string _statusResourceMessage;

        public ResultStatus(ResultStatusCode statusCode)
        {
            _statusCode = statusCode;
            _statusResourceMessage = string.Empty;
        }

        public ResultStatus(ResultStatusCode status, string resourceMessage)
        {
            Argument.NotNullOrEmpty(resourceMessage, "resourceMessage");

            _statusCode = status;
            _statusResourceMessage = resourceMessage;
        }

        public string ResourceMessage
        {
            get { return _statusResourceMessage; }
        }

        public ResultStatusCode Status
        {
            get { return _statusCode; }
        }
    }
}
