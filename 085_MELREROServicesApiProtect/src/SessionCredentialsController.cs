using System;
using System.Net;
using System.Net.Http;
using System.Security.Principal;
using System.Web.Http;
using MELRERO.Core.Security;
using MELRERO.Services.Api.Protect.Models;
using MELRERO.Services.Api.Protect.Properties;

namespace MELRERO.Services.Api.Protect
{
    /// <summary>
    /// Provides access to manage password related operations.
    /// </summary>
    [RoutePrefix("v1.0/sessioncredentials")]
    [WindowsBuiltInRoleAuthorize(System.Security.Principal.WindowsBuiltInRole.Administrator)]
    public sealed class SessionCredentialsController : ApiController
    {
        /// <summary>
        /// Adds the specified hashed password to the agent.
        /// </summary>
        /// <param name="password">Password information to add.</param>
        /// <returns></returns>
        /// <response code="201">
        /// The Created (201) status code indicates that hashed password to has been
        /// successfully added to the agent.
        /// </response>
        /// <response code="400">
        /// The Bad Request (400) status code indicates that the request could not be
        /// understood by the server due to malformed syntax. The client SHOULD NOT repeat
        /// the request without modifications.
        /// </response>
        /// <response code="401">
        /// The Unauthorized (401) status code indicates that the request has not been
        /// applied because it lacks valid authentication credentials for the requested
        /// resource.
        /// </response>
        /// <response code="409">
        /// The Conflict (409) status code indicates that the request could not be completed
        /// due to a conflict with the current state of the target resource. This code is
        /// used in situations where the user might be able to resolve the conflict and
        /// resubmit the request. The response body SHOULD include enough information for
        /// the user to recognize the source of the conflict.
        /// </response>
        /// <remarks>This endpoint supports POST method.</remarks>
        [HttpPost]
        [Route(Name = RouteName)]
        public IHttpActionResult Add(Password password)
        {
            // A missing body binds to null and is reported before model validation runs.
            if (password == null)
            {
                return BadRequest(Resources.NoInputWasProvided); // 400
            }

            if (!ModelState.IsValid)
            {
                return BadRequest(ModelState); // 400
            }

            // Passwords protected with local DPAPI are rejected before any decryption is tried.
            if (password.ProtectionMode == ProtectionMode.LocalDPApi)
            {
                return BadRequest(Resources.LocalDPApiNotSupported); // 400
            }

            try
            {
                var identity = (WindowsIdentity)User.Identity;
                // The password is decrypted under the run-as identity, whose keys must match the
                // protection used.
                using (var runAs = RunAsContext.Create(identity, Request.IsLocal(), null))
                {
                    var decrPassword = WindowsIdentity.RunImpersonated(runAs.RunAsIdentity.AccessToken,
                        delegate { return CredentialsController.DecryptPassword(password); });
                    // Stored under the caller's SID, not the run-as identity, so later requests
                    // from the same caller pick it up.
                    return RunAsContext.AddNetworkCredentials(identity, decrPassword) ?
                        CreatedAtRoute(RouteName, null, new ValueResult<bool>(true)) : // 201
                        (IHttpActionResult)Conflict(); // 409
                }
            }
            catch (Exception ex) when (ex is ArgumentException || ex is System.Security.Cryptography.CryptographicException)
            {
                Trace.Out().Error(ex);
                return BadRequest(ex.Message); // 400
            }
            catch (Exception ex)
            {
                Trace.Out().Error(ex);
                throw;
            }
        }

        /// <summary>
        /// Removes atached hashed password from the agent.
        /// </summary>
        /// <returns></returns>
        /// <response code="204">
        /// The No Content (204) status code indicates that the server has successfully
        /// fulfilled the request and that there is no additional content to return in the
        /// response payload body.
        /// </response>
        /// <response code="401">
        /// The Unauthorized (401) status code indicates that the request has not been
        /// applied because it lacks valid authentication credentials for the requested
        /// resource.
        /// </response>
        /// <response code="404">
        /// The Not Found (404) status code indicates that the origin server did not find
        /// a current representation for the resource or is not willing to disclose that
        /// one exists.
        /// </response>
        /// <remarks>This endpoint supports DELETE method.</remarks>
        [HttpDelete]
        [Route]
        public IHttpActionResult Remove()
        {
            try
            {
                // Returns 404 when the caller has no stored password.
                return RunAsContext.RemoveNetworkCredentials((WindowsIdentity)User.Identity) ?
                    StatusCode(HttpStatusCode.NoContent) : // 204
                    (IHttpActionResult)NotFound(); // 404
            }
            catch (Exception ex)
            {
                Trace.Out().Error(ex);
                throw;
            }
        }

        private const string RouteName = "v1.0_SessionCredentials";
    }
}
