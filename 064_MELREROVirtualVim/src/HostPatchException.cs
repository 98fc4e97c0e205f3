/*
 * Exception thrown by the host patch operations; it passes an error code, server name, message and
 * optional inner exception to the VimClientException base.
 */
namespace MELRERO.Virtual.Vim
{
    using System;

    /// <summary>
    ///     Indicates an error occurred while patching a host.
    /// </summary>
    [Serializable]
    public sealed class HostPatchException : VimClientException
    {
        #region Constructors

        /// <inheritdoc />
        public HostPatchException(int errorCode, string serverName, string message)
            : base(errorCode, serverName, message)
        {
        }

        /// <inheritdoc />
        public HostPatchException(int errorCode, string serverName, string message, Exception inner)
            : base(errorCode, serverName, message, inner)
        {
        }

        /// <summary>
        /// Deserialization constructor for this [Serializable] exception; it hands the serialized
        /// state to the base so an instance can be rebuilt.
        /// </summary>
        private HostPatchException(System.Runtime.Serialization.SerializationInfo info,
            System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
        }

        #endregion
    }
}
