using System;
using System.Runtime.Serialization;

using MELRERO.BusinessObjects;
using MELRERO.Core;


namespace MELRERO.ReportEngine
{
    /// <summary>
    /// Serializable, with the error code saved and restored under the "_errorCode" key, so the code
    /// survives crossing a serialization boundary.
    /// </summary>
    [Serializable]
    public class ReportException : Exception
    {
        /// <summary>
        /// Stays at the enum's default value when one of the public constructors is used, because
        /// only the internal constructors set it.
        /// </summary>
        private readonly ErrorCode _errorCode;

        public ReportException()
        {
        }

        /// <param name="message"></param>
        public ReportException(string message)
            : base(message)
        {
        }

        /// <param name="errorCode"></param>
        /// <param name="message"></param>
        internal ReportException(ErrorCode errorCode, string message) : base(message)
        {
            this._errorCode = errorCode;
        }

        /// <param name="message"></param>
        /// <param name="inner"></param>
        public ReportException(string message, Exception inner)
            : base(message, inner)
        {
        }

        /// <param name="errorCode"></param>
        /// <param name="message"></param>
        /// <param name="inner"></param>
        internal ReportException(ErrorCode errorCode, string message, Exception inner) : base(message, inner)
        {
            this._errorCode = errorCode;
        }

        /// <param name="info"></param>
        /// <param name="context"></param>
        protected ReportException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            // Has to use the same key and type that GetObjectData writes, or deserializing will
            // fail.
            _errorCode = (ErrorCode) info.GetValue("_errorCode", typeof(ErrorCode));
        }

        public ErrorCode ErrorCode
        {
            get { return _errorCode; }
        }

        /// <param name="info">The <see cref="T:System.Runtime.Serialization.SerializationInfo"></see> that holds the serialized object data about the exception being thrown.</param><param name="context">The <see cref="T:System.Runtime.Serialization.StreamingContext"></see> that contains contextual information about the source or destination.</param>
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // parameter checks
            info.NotNull("info");

            // Adds the error code before the base data; if a field is added, this method and the
            // serialization constructor must both be updated.
            info.AddValue("_errorCode", _errorCode, typeof(ErrorCode));
            base.GetObjectData(info, context);
        }
    }
}
