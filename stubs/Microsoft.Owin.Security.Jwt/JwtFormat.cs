// Stand-in for Microsoft.Owin.Security.Jwt (Katana's JWT token format), which no package registry
// serves because Owin is not served. A small working format over System.IdentityModel.Tokens.Jwt:
// a token is accepted when it validates against the TokenValidationParameters (signature, issuer,
// audience, lifetime); its claims become the ticket's identity.
using System;
using System.IdentityModel.Tokens.Jwt;
using System.Security.Claims;
using Microsoft.IdentityModel.Tokens;

namespace Microsoft.Owin.Security.Jwt
{
    /// <summary>Stand-in: reads JWT bearer tokens into authentication tickets.</summary>
    public class JwtFormat : ISecureDataFormat<AuthenticationTicket>
    {
        private readonly TokenValidationParameters _validationParameters;

        public JwtFormat(TokenValidationParameters validationParameters)
        {
            if (validationParameters == null)
            {
                throw new ArgumentNullException("validationParameters");
            }
            _validationParameters = validationParameters;
        }

        /// <summary>Issuing tokens is the token service's job, not this format's.</summary>
        public string Protect(AuthenticationTicket data)
        {
            throw new NotSupportedException();
        }

        /// <summary>The ticket of a valid token, or null.</summary>
        public AuthenticationTicket Unprotect(string protectedText)
        {
            if (string.IsNullOrWhiteSpace(protectedText))
            {
                return null;
            }
            try
            {
                var handler = new JwtSecurityTokenHandler();
                SecurityToken token;
                var principal = handler.ValidateToken(protectedText, _validationParameters, out token);
                var identity = principal.Identity as ClaimsIdentity;
                return identity == null ? null : new AuthenticationTicket(identity, new AuthenticationProperties());
            }
            catch (ArgumentException)
            {
                return null;
            }
            catch (SecurityTokenException)
            {
                return null;
            }
        }
    }
}
