/*
 * An exception that carries a numeric error code for VixOperations failures, thrown by sysprep
 * steps; the code shows up in Message and survives binary serialization.
 */
using System;
using System.Globalization;
using MELRERO.Core;

namespace MELRERO.Services.VirtualDeployment
{
    [Serializable]
    public sealed class VixException : Exception
    {
        private readonly int _errorCode;

        public VixException(int errorCode, String message)
            : base(message)
        {
            _errorCode = errorCode;
        }

        /// <inheritdoc />
        private VixException(System.Runtime.Serialization.SerializationInfo info,
            System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
            // Reads the code under the same "_errorCode" key that GetObjectData writes; the two
            // names must match, or deserialization fails.
            _errorCode = info.GetInt32("_errorCode");
        }

        public int ErrorCode
        {
            get { return _errorCode; }
        }

        /// <inheritdoc />
        public override String Message
        {
            get
            {
                // Example: error code 3 with message "x" gives "Error 3, additional info: x".
                return String.Format(CultureInfo.CurrentCulture, "Error {0}, additional info: {1}", _errorCode, base.Message);
            }
        }

        /// <inheritdoc />
        public override void GetObjectData(System.Runtime.Serialization.SerializationInfo info,
            System.Runtime.Serialization.StreamingContext context)
        {
            Argument.NotNull(info, "info");
            info.AddValue("_errorCode", _errorCode);
            base.GetObjectData(info, context);
        }
    }
}
