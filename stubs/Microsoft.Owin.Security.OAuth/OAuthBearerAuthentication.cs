// Stand-in for Microsoft.Owin.Security.OAuth (Katana's bearer-token authentication), which no
// package registry serves because Owin is not served. A small working middleware: a request
// carrying "Authorization: Bearer <token>" whose token the AccessTokenFormat accepts gets the
// ticket's identity as its user (server.User); any other request passes on unchanged.
using System;
using System.Collections.Generic;
using System.Security.Claims;
using System.Threading.Tasks;
using Microsoft.Owin;
using Microsoft.Owin.Security;
using Microsoft.Owin.Security.OAuth;

namespace Microsoft.Owin.Security.OAuth
{
    /// <summary>Stand-in: how bearer tokens are read.</summary>
    public class OAuthBearerAuthenticationOptions
    {
        public OAuthBearerAuthenticationOptions()
        {
            AuthenticationType = "Bearer";
            AuthenticationMode = AuthenticationMode.Active;
        }

        public string AuthenticationType { get; set; }

        public AuthenticationMode AuthenticationMode { get; set; }

        public ISecureDataFormat<AuthenticationTicket> AccessTokenFormat { get; set; }
    }

    /// <summary>Stand-in: the middleware that authenticates bearer tokens.</summary>
    public class OAuthBearerAuthenticationMiddleware : OwinMiddleware
    {
        private readonly OAuthBearerAuthenticationOptions _options;

        public OAuthBearerAuthenticationMiddleware(OwinMiddleware next, OAuthBearerAuthenticationOptions options) : base(next)
        {
            if (options == null)
            {
                throw new ArgumentNullException("options");
            }
            if (options.AccessTokenFormat == null)
            {
                throw new ArgumentException("An AccessTokenFormat is required.", "options");
            }
            _options = options;
        }

        public override Task Invoke(IOwinContext context)
        {
            string[] values;
            var headers = context.Request.Headers;
            if (headers != null && headers.TryGetValue("Authorization", out values))
            {
                foreach (var value in values)
                {
                    if (value != null && value.StartsWith("Bearer ", StringComparison.OrdinalIgnoreCase))
                    {
                        var ticket = _options.AccessTokenFormat.Unprotect(value.Substring(7).Trim());
                        if (ticket != null && ticket.Identity != null && _options.AuthenticationMode == AuthenticationMode.Active)
                        {
                            context.Request.User = new ClaimsPrincipal(ticket.Identity);
                        }
                        break;
                    }
                }
            }
            return Next.Invoke(context);
        }
    }
}

namespace Owin
{
    /// <summary>Stand-in: UseOAuthBearerAuthentication.</summary>
    public static class OAuthBearerAuthenticationExtensions
    {
        public static IAppBuilder UseOAuthBearerAuthentication(this IAppBuilder app, OAuthBearerAuthenticationOptions options)
        {
            if (app == null)
            {
                throw new ArgumentNullException("app");
            }
            return app.Use(typeof(OAuthBearerAuthenticationMiddleware), options);
        }
    }
}
