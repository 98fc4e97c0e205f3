using System;
using System.Diagnostics;

namespace MELRERO.Net.Http.OpenId
{
    /// <summary>
    /// Defines the information contains in an access token
    /// </summary>
    [DebuggerDisplay("Token:{Token}"), DebuggerStepThrough, DebuggerNonUserCode]
    public sealed class AccessToken
    {
        /// <summary>
        /// A duration counted from when the reply was received, not an expiry time; callers must
        /// add it to their own clock.
        /// </summary>
        private readonly TimeSpan _expiresIn;
        private readonly string _token;
        private readonly string _tokenType;

        /// <summary>
        /// Only created by OpenIdClient after parsing a successful reply.
        /// </summary>
        internal AccessToken(string token, string tokenType, TimeSpan expiresIn)
        {
            _token = token;
            _tokenType = tokenType;
            _expiresIn = expiresIn;
        }

        /// <summary>
        /// Gets the duration of the token
        /// </summary>
        public TimeSpan ExpiresIn { get { return _expiresIn; } }
        /// <summary>
        /// Gets the access token
        /// </summary>
        public string Token { get { return _token; } }
        /// <summary>
        /// Gets the type of the token
        /// </summary>
        public string TokenType { get { return _tokenType; } }
    }
}
