using System.Collections.Generic;
using System.Security.Claims;
using MELRERO.Core;

 
namespace MELRERO.AgentSupport.OpenIdServer
{
    /// <summary>
    /// Information about the OpenId Connect client
    /// </summary>
    public sealed class Client
    {
        private readonly string _id;
        private readonly IReadOnlyCollection<Claim> _claims;

        /// <summary>
        /// Initialize class instance
        /// </summary>
        /// <param name="id">Client ID</param>
        /// <param name="claims">Client claims</param>
        /// <exception cref="ArgumentException"><paramref name="id"/> is <see langword="null"/>, empty, or consists entirely of whitespace</exception>
        /// <exception cref="ArgumentNullException"><paramref name="claims"/> is <see langword="null"/></exception>
        public Client(string id, IReadOnlyCollection<Claim> claims)
        {
            // A client without an ID cannot be stamped into the token's client_id claim, so
            // construction fails early.
            Argument.NotNullOrEmpty(id, nameof(id));
            // Claims may be empty but not null; they are copied into every issued token.
            Argument.NotNull(claims, nameof(claims));

            _id = id;
            _claims = claims;
        }

        /// <summary>
        /// Client ID
        /// </summary>
        public string Id
        {
            get { return _id; }
        }

        /// <summary>
        /// Client claims
        /// </summary>
        public IReadOnlyCollection<Claim> Claims
        {
            get { return _claims; }
        }
    }
}
