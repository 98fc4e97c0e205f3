/*
 * Carries the nonzero native result of a failed mount as ErrorCode and keeps that code across
 * serialization.
 */
using System;
using System.Runtime.Serialization;
using MELRERO.Core;

namespace MELRERO.Virtual.Interop
{
    [Serializable]
    public sealed class VirtualMachineMountException : Exception
    {
        private readonly int _errorCode;

        /// <summary>
        /// No message is passed, so Message is the default Exception text.
        /// </summary>
        public VirtualMachineMountException(int errorCode)
        {
            _errorCode = errorCode;
        }

        /// <summary>
        /// Runs during deserialization and reads back the code that GetObjectData stored under the
        /// same field name.
        /// </summary>
        private VirtualMachineMountException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            _errorCode = info.GetInt32(nameof(_errorCode));
        }

        public int ErrorCode
        {
            get { return _errorCode; }
        }

        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            Argument.NotNull(info, nameof(info));

            info.AddValue(nameof(_errorCode), _errorCode);

            base.GetObjectData(info, context);
        }
    }
}
