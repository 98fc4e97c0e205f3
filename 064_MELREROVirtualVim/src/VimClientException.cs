/*
 * An exception carrying a numeric error code and, optionally, a server name. The two-argument
 * constructor leaves ServerName null, while the others require a non-empty name. GetObjectData
 * writes both fields under the constant keys and the serialization constructor reads them back, so
 * the key constants must match on both sides.
 */
using System;
using System.Runtime.Serialization;
using MELRERO.Core;

namespace MELRERO.Virtual.Vim
{
    [Serializable]
    public class VimClientException : Exception
    {
        private const string ErrorCodeName = "_errorCode";
        private const string ServerNameName = "_serverName";

        private readonly int _errorCode;
        private readonly string _serverName;

        public VimClientException(int errorCode, string message)
            : base(message)
        {
            _errorCode = errorCode;
        }

        public VimClientException(int errorCode, string serverName, string message)
            : base(message)
        {
            Argument.NotNullOrEmpty(serverName, "serverName");
            _errorCode = errorCode;
            _serverName = serverName;
        }

        public VimClientException(int errorCode, string serverName, string message, Exception innerException)
            : base(message, innerException)
        {
            Argument.NotNullOrEmpty(serverName, "serverName");
            _errorCode = errorCode;
            _serverName = serverName;
        }

        protected VimClientException(SerializationInfo serializationInfo, StreamingContext streamingContext)
            : base(serializationInfo, streamingContext)
        {
            // A null server name, as stored by the two-argument constructor, comes back as null.
            _errorCode = serializationInfo.GetInt32(ErrorCodeName);
            _serverName = serializationInfo.GetString(ServerNameName);
        }

        public int ErrorCode
        {
            get { return _errorCode; }
        }

        public string ServerName
        {
            get { return _serverName; }
        }

        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            Argument.NotNull(info, "info");

            info.AddValue(ErrorCodeName, _errorCode);
            info.AddValue(ServerNameName, _serverName);

            // The base call adds the Exception's own fields, such as the message and inner
            // exception, to the same info.
            base.GetObjectData(info, context);
        }
    }
}
