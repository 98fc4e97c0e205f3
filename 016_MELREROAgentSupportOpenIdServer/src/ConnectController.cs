using System;
using System.Collections.Generic;
using System.Globalization;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Security.Claims;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Web.Http;
using Microsoft.IdentityModel.Tokens;
using Newtonsoft.Json;
using MELRERO.Core;
using MELRERO.Engines;
using System.IdentityModel.Tokens.Jwt;

 
namespace MELRERO.AgentSupport.OpenIdServer
{
    /// <summary>
    /// OpenId Connect service interface implementation
    /// </summary>
    [RoutePrefix("connect")]
    public sealed class ConnectController : ApiController
    {
        private readonly OpenIdConfiguration _config;
        private readonly IClientValidator _validator;

        /// <summary>
        /// Initializes the controller instance
        /// </summary>
        /// <param name="configuration">Information about the OpenId Connect service</param>
        /// <param name="validator">OpenId Connect client validation service</param>
        public ConnectController(OpenIdConfiguration configuration, IClientValidator validator)
        {
            _config = configuration;
            _validator = validator;
        }

        /// <summary>
        /// Issues JSON Web Token (JWT) for solving problems of authentication and authorization.
        /// </summary>
        /// <param name="cancellationToken">Current operation cancellation token</param>
        /// <returns>Standard answer of service "Http"</returns>
        [HttpPost]
        [Route("token")]
        public async Task<IHttpActionResult> IssueTokenAsync(CancellationToken cancellationToken)
        {
            try
            {
                if (Request.Headers.Authorization is null || Request.Headers.Authorization.Scheme != "Basic")
                {
                    return Unauthorized(new AuthenticationHeaderValue("Basic"));
                }
                var parameter = Request.Headers.Authorization.Parameter;
                var cred = Encoding.UTF8.GetString(Convert.FromBase64String(parameter));
                var creds = cred.Split(':');
                if (creds.Length != 2)
                {
                    HttpResponseMessage responseFmt = Request.CreateResponse(HttpStatusCode.BadRequest, new Error
                    {
                        error = "invalid_client",
                        error_description = "Invalid authorization header"
                    }, Request.GetConfiguration().Formatters.JsonFormatter);
                    return ResponseMessage(responseFmt);
                }
                var form = await Request.Content.ReadAsFormDataAsync(cancellationToken).ConfigureAwait(true);
                var grantType = form["grant_type"];
                if (grantType != "client_credentials")
                {
                    HttpResponseMessage responseFmt = Request.CreateResponse(HttpStatusCode.BadRequest, new Error
                    {
                        error = "invalid_grant",
                        error_description = grantType is null ? "Missing grant type" : string.Format(CultureInfo.CurrentCulture, "Invalid grant type '{0}'", grantType)
                    }, Request.GetConfiguration().Formatters.JsonFormatter);
                    return ResponseMessage(responseFmt);
                }
                var scope = form["scope"];
                if (scope is null)
                {
                    HttpResponseMessage responseFmt = Request.CreateResponse(HttpStatusCode.BadRequest, new Error
                    {
                        error = "invalid_scope",
                        error_description = "Missing scope"
                    }, Request.GetConfiguration().Formatters.JsonFormatter);
                    return ResponseMessage(responseFmt);
                }
                var site = new Site(new Uri(Uri.UnescapeDataString(creds[0])));
                var password = Uri.UnescapeDataString(creds[1]);
                var validationResult = await _validator.ValidateAsync(site, password, scope, cancellationToken).ConfigureAwait(true);
                if (validationResult.Status != ClientValidationStatus.NoError)
                {
                    Error error = validationResult.Status != ClientValidationStatus.InvalidCredentials ? new Error
                    {
                        error = "invalid_scope",
                        error_description = string.Format(CultureInfo.CurrentCulture, "Invalid scope '{0}'", scope)
                    } : new Error
                    {
                        error = "invalid_client",
                        error_description = "Invalid user name or bad password"
                    };

                    HttpResponseMessage responseFmt = Request.CreateResponse(HttpStatusCode.BadRequest, error, Request.GetConfiguration().Formatters.JsonFormatter);
                    return ResponseMessage(responseFmt);
                }
                var claims = new List<Claim>(validationResult.Client.Claims)
                {
                    new Claim("client_id", validationResult.Client.Id),
                    new Claim("scope", scope)
                };
                var nowUtc = DateTime.UtcNow;
                var token = new JwtSecurityToken(_config.Issuer, _config.Audience, claims, nowUtc - _config.AllowedClockSkew, nowUtc + _config.AccessTokenLifetime, _config.SigningCredentials);
                var tokenHandler = new JwtSecurityTokenHandler();
                var tokenString = tokenHandler.WriteToken(token);
                Token result = new Token
                {
                    access_token = tokenString,
                    expires_in = (int)_config.AccessTokenLifetime.TotalSeconds,
                    token_type = "Bearer",
                };
                HttpResponseMessage response = Request.CreateResponse(HttpStatusCode.OK, result, Request.GetConfiguration().Formatters.JsonFormatter);
                return ResponseMessage(response);
            }
            catch (Exception ex)
            {
                MELRERO.AgentSupport.OpenIdServer.Trace.Out().Error(ex);
                throw;
            }
        }

        /// <summary>
        /// Information about the service response error
        /// </summary>
        [JsonObject]
        [System.CodeDom.Compiler.GeneratedCode("Manual, to avoid code analysis", "0.1")]
        private sealed class Error
        {
            [JsonProperty("error")]
            internal string error { get; set; }

            [JsonProperty("error_description")]
            internal string error_description { get; set; }
        }

        /// <summary>
        /// Information about the service response access token
        /// </summary>
        [JsonObject]
        [System.CodeDom.Compiler.GeneratedCode("Manual, to avoid code analysis", "0.1")]
        private sealed class Token
        {
            [JsonProperty("access_token")]
            internal string access_token { get; set; }

            [JsonProperty("expires_in")]
            internal int expires_in { get; set; }

            [JsonProperty("token_type")]
            internal string token_type { get; set; }
        }
    }
}
