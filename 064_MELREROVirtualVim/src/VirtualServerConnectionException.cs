using System;
using System.Runtime.Serialization;
using System.Security.Permissions;

namespace MELRERO.Virtual.Vim
{
        /// <seealso cref="ST.Virtual.Vim.VimClientException" />
        [Serializable]
        public sealed class VirtualServerConnectionException : VimClientException
        {
                /// <summary>
                ///   Initializes a new instance of the <see cref="VirtualServerConnectionException" />
                ///   class with a specified error message.
                /// </summary>
                /// <param name="errorCode">The numeric code that identifies the error.</param>
                /// <param name="serverName">Name of the virtual server.</param>
                /// <param name="message">A message that describes the error.</param>
                public VirtualServerConnectionException(int errorCode, string serverName, string message)
                        : base(errorCode, serverName, message)
                {
                }

                /// <summary>
                ///   Initializes a new instance of the <see cref="VirtualServerConnectionException" />
                ///   class with a specified error message, server name and reference to the inner exception that is
                ///   the
                ///   cause of this exception.
                /// </summary>
                /// <param name="errorCode">The numeric code that identifies the error.</param>
                /// <param name="serverName">Name of the virtual server.</param>
                /// <param name="message">A message that describes the error.</param>
                /// <param name="innerException">
                ///   The exception that is the cause of the current exception.
                ///   If the innerException parameter is not a null reference, the current exception is
                ///   raised
                ///   in a catch block that handles the inner exception.
                /// </param>
                public VirtualServerConnectionException(int errorCode, string serverName, string message,
                                                        Exception innerException)
                        : base(errorCode, serverName, message, innerException)
                {
                }

                /// <summary>
                /// Required for the runtime to rebuild the exception when it is deserialized, for
                /// example when it crosses an application domain. It stays private because the
                /// class is sealed.
                /// </summary>
                private VirtualServerConnectionException(SerializationInfo serializationInfo,
                                                         StreamingContext streamingContext)
                        : base(serializationInfo, streamingContext)
                {
                }
        }
}
