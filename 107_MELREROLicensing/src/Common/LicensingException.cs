/*
 * Licensing failures that carry an ErrorNumber, which travels with the exception through
 * serialization. Constructors without a number use Unknown, and ConnectionException always uses
 * WebTimedOut.
 */
using System;
using System.Runtime.Serialization;

namespace MELRERO.Licensing.Common
{
    /// <summary>A licensing operation failed; <see cref="ErrorNumber"/> says why.</summary>
    [Serializable]
    public class LicensingException : Exception
    {
        public LicensingException() : this(ErrorNumber.Unknown, "The licensing operation failed.") { }

        public LicensingException(string message) : this(ErrorNumber.Unknown, message) { }

        public LicensingException(string message, Exception innerException) : this(ErrorNumber.Unknown, message, innerException) { }

        public LicensingException(ErrorNumber errorNumber, string message) : base(message)
        {
            ErrorNumber = errorNumber;
        }

        public LicensingException(ErrorNumber errorNumber, string message, Exception innerException) : base(message, innerException)
        {
            ErrorNumber = errorNumber;
        }

        protected LicensingException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
            // Reads back the integer that GetObjectData wrote under the same name; both must use
            // this key and the int form, or rebuilding the exception fails.
            ErrorNumber = (ErrorNumber)info.GetInt32(nameof(ErrorNumber));
        }

        public ErrorNumber ErrorNumber { get; }

        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            // Stored as an int so the enum round-trips alongside the base exception data.
            info.AddValue(nameof(ErrorNumber), (int)ErrorNumber);
        }
    }

    /// <summary>The activation service could not be reached.</summary>
    [Serializable]
    public class ConnectionException : LicensingException
    {
        /// <summary>
        /// Every connection failure is reported as WebTimedOut, whatever the inner exception is.
        /// </summary>
        public ConnectionException(string message) : base(ErrorNumber.WebTimedOut, message) { }

        public ConnectionException(string message, Exception innerException) : base(ErrorNumber.WebTimedOut, message, innerException) { }

        protected ConnectionException(SerializationInfo info, StreamingContext context) : base(info, context) { }
    }
}
