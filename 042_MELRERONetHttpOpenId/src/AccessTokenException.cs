using MELRERO.Core;
using System;
using System.Diagnostics;
using System.Runtime.Serialization;
using System.Security.Permissions;

namespace MELRERO.Net.Http.OpenId
{
    /// <summary>
    /// Defines the error that occured while requesting an access token
    /// </summary>
    [Serializable, DebuggerDisplay("Message:{Message}"), DebuggerStepThrough, DebuggerNonUserCode]
    public sealed class AccessTokenException : Exception
    {
        private readonly string _additionalInfo;
        private readonly AccessTokenError _error;

        /// <summary>
        /// Initializes a new instance of the <see cref="AccessTokenException" /> class.
        /// </summary>
        public AccessTokenException() : this(AccessTokenError.Unknown, null, null, (Exception)null) { }
        /// <summary>
        /// Initializes a new instance of the <see cref="AccessTokenException" /> class.
        /// </summary>
        /// <param name="description">The error description.</param>
        public AccessTokenException(string description) : this(AccessTokenError.Unknown, description, null, (Exception)null) { }
        /// <summary>
        /// Initializes a new instance of the <see cref="AccessTokenException" /> class.
        /// </summary>
        /// <param name="description">The error description.</param>
        /// <param name="innerException">The inner exception.</param>
        public AccessTokenException(string description, Exception innerException) : this(AccessTokenError.Unknown, description, null, innerException) { }
        /// <summary>
        /// Initializes a new instance of the <see cref="AccessTokenException" /> class.
        /// </summary>
        /// <param name="error">The error.</param>
        /// <param name="description">The error description.</param>
        /// <param name="additionalInfo">The error uri.</param>
        public AccessTokenException(AccessTokenError error, string description, string additionalInfo) : this(error, description, additionalInfo, null)
        {
            this._error = error;
            this._additionalInfo = additionalInfo;
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="AccessTokenException" /> class.
        /// </summary>
        /// <param name="error">The error.</param>
        /// <param name="description">The error description.</param>
        /// <param name="additionalInfo">The error uri.</param>
        /// <param name="innerException">The inner exception.</param>
        public AccessTokenException(AccessTokenError error, string description, string additionalInfo, Exception innerException) : base(description ?? error.ToString(), innerException)
        {
            // The base message falls back to the enum name, so Description is never null; for
            // example (InvalidGrant, null, null) gives the message "InvalidGrant".
            this._error = error;
            this._additionalInfo = additionalInfo;
        }

        /// <summary>
        /// Gets the error uri.
        /// </summary>
        public string AdditionalInfo { get { return _additionalInfo; } }
        /// <summary>
        /// Gets the error description.
        /// </summary>
        public string Description { get { return this.Message; } }
        /// <summary>
        /// Gets the error.
        /// </summary>
        public AccessTokenError Error { get { return _error; } }
        /// <summary>
        /// When overridden in a derived class, sets the <see cref="T:System.Runtime.Serialization.SerializationInfo" /> with information about the exception.
        /// </summary>
        /// <param name="info">The <see cref="T:System.Runtime.Serialization.SerializationInfo" /> that holds the serialized object data about the exception being thrown.</param>
        /// <param name="context">The <see cref="T:System.Runtime.Serialization.StreamingContext" /> that contains contextual information about the source or destination.</param>
        /// <exception cref="ArgumentNullException"><paramref name="info" /> is <see langword="null" />.</exception>
        [SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.SerializationFormatter)]
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            Argument.NotNull(info, "info");
            base.GetObjectData(info, context);
            // These key names must match the ones read in the deserialization constructor, or
            // stored exceptions will fail to load.
            info.AddValue("_additionalInfo", this._additionalInfo);
            // Stored as its number, so changing the numeric values of AccessTokenError changes
            // what old serialized data means.
            info.AddValue("_error", (int)this._error);
        }
        /// <summary>
        /// Maps the service's error code to the enum. Matching is exact and case-sensitive; null,
        /// empty or unrecognized codes give Unknown.
        /// </summary>
        internal static AccessTokenError MapAccessTokenError(string error)
        {
            switch (error)
            {
                case "invalid_request"          : return AccessTokenError.InvalidRequest;
                case "invalid_client"           : return AccessTokenError.InvalidClient;
                case "invalid_grant"            : return AccessTokenError.InvalidGrant;
                case "invalid_scope"            : return AccessTokenError.InvalidScope;
                case "unauthorized_client"      : return AccessTokenError.UnauthorizedClient;
                case "unsupported_grant_type"   : return AccessTokenError.UnsupportedGrantType;
                default                         : return AccessTokenError.Unknown;
            }
        }
        /// <summary>
        /// Needed to rebuild the exception from the data written by GetObjectData.
        /// </summary>
        private AccessTokenException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
            this._additionalInfo = info.GetString("_additionalInfo");
            // The number is cast back without a range check, so a value outside the enum is kept
            // as it is.
            this._error = (AccessTokenError)info.GetInt32("_error");
        }
    }
}
