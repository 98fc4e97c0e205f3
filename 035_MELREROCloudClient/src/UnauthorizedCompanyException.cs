using System;
using System.Runtime.Serialization;

namespace MELRERO.Cloud.Client
{
    /// <summary>
    /// Raised when the cloud refuses to register the console for the company (the service answers
    /// 409: this console's synchronization id is already registered), so a new console
    /// installation must be made before it can register.
    /// </summary>
    [Serializable]
    public sealed class UnauthorizedCompanyException : Exception
    {
        public UnauthorizedCompanyException()
        {
        }

        public UnauthorizedCompanyException(String message)
            : base(message)
        {
        }

        public UnauthorizedCompanyException(String message, Exception inner)
            : base(message, inner)
        {
        }

        UnauthorizedCompanyException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
