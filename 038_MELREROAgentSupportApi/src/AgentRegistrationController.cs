/*
 * Exposes the two cookie-based registration calls over Web API and turns their outcomes into HTTP
 * results. Each action hands its bound input to RegistrationProtocolProvider and returns the
 * result as 200 OK. Failures are logged with the agent id and mapped by exception type: an
 * ArgumentException becomes 400 with its message, a ServiceStoreException becomes 400 with the
 * ErrorBuilder body, and any other exception is rethrown to the Web API pipeline.
 */
using MELRERO.Agent.Common;
using MELRERO.AgentSupport.Api.Models;
using MELRERO.AgentSupport.Registration;
using MELRERO.Core;
using MELRERO.Core.Diagnostics;
using System;
using System.Net;
using System.Threading;
using System.Web.Http;

namespace MELRERO.AgentSupport.Api
{
    /// <summary>
    /// Every action needs an authenticated caller unless it opts out, and both actions in this
    /// class opt out with AllowAnonymous.
    /// </summary>
    [Authorize]
    [RoutePrefix(RegistrationProtocolProvider.RegistrationRoutePrefix)]
    public sealed class AgentRegistrationController : ApiController
    {
        /// <summary>
        /// Set once by the constructor, and the resolver builds a new provider for each controller
        /// instance.
        /// </summary>
        private readonly RegistrationProtocolProvider _protocolProvider;

        public AgentRegistrationController(RegistrationProtocolProvider protocolProvider)
        {
            Argument.NotNull(protocolProvider, nameof(protocolProvider));
            _protocolProvider = protocolProvider;
        }

        /// <summary>
        /// Reachable without authentication despite the class-level Authorize. The query carries an
        /// authorization cookie instead, and the provider rejects a null one.
        /// </summary>
        [AllowAnonymous]
        [HttpGet]
        [Route(RegistrationProtocolProvider.FindPoliciesByCookieRoute)]
        public async System.Threading.Tasks.Task<IHttpActionResult> FindPoliciesByCookie([FromUri] FindPoliciesQuery query, CancellationToken cancellationToken)
        {
            try
            {
                var response = await _protocolProvider.FindPoliciesByCookieAsync(query, cancellationToken).ConfigureAwait(true);
                return Ok(response);
            }
            catch (ArgumentException e)
            {
                // query can be null when nothing was bound, so the id is read with ?. to keep the
                // logging call from throwing inside the handler.
                Trace.Out().Error(e, "Failed to find policies for the agent '{0}'.", query?.AgentId);
                return BadRequest(e.Message);
            }
            catch (ServiceStoreException e)
            {
                Trace.Out().Error(e, "Failed to find policies for the agent '{0}'.", query?.AgentId);
                // Unlike the plain message above, the body is the ErrorBuilder dictionary holding
                // the message and the exception type name.
                return Content(HttpStatusCode.BadRequest, ErrorBuilder.Serialize(e));
            }
            catch (Exception e)
            {
                Trace.Out().Error(e, "Failed to find policies for the agent '{0}'.", query?.AgentId);
                // A bare throw keeps the original stack trace, and Web API then builds its own
                // error response.
                throw;
            }
        }

        /// <summary>
        /// Also anonymous. The provider converts the body to a service entity and maps the service
        /// result back to an API model.
        /// </summary>
        [AllowAnonymous]
        [HttpPost]
        [Route(RegistrationProtocolProvider.RegisterAgentWithCookieRoute)]
        public async System.Threading.Tasks.Task<IHttpActionResult> RegisterAgentWithCookieAsync([FromBody] RegisterAgentRequest request, CancellationToken cancellationToken)
        {
            try
            {
                var response = await _protocolProvider.RegisterAgentWithCookieAsync(request, cancellationToken).ConfigureAwait(true);
                return Ok(response);
            }
            catch (ArgumentException e)
            {
                Trace.Out().Error(e, "Failed to register with cookie the agent '{0}'.", request?.AgentId);
                return BadRequest(e.Message);
            }
            catch (ServiceStoreException e)
            {
                Trace.Out().Error(e, "Failed to register with cookie the agent '{0}'.", request?.AgentId);
                return Content(HttpStatusCode.BadRequest, ErrorBuilder.Serialize(e));
            }
            catch (Exception e)
            {
                Trace.Out().Error(e, "Failed to register with cookie the agent '{0}'.", request?.AgentId);
                throw;
            }
        }
    }
}
