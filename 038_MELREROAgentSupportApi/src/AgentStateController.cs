/*
 * Serves the per-agent state calls (certificate request, synchronization and certificate update)
 * for authenticated agents, each routed under a console id and an agent id. Every action forwards
 * the authenticated User, the route ids and the bound body to StateProtocolProvider, which checks
 * that the ids match the caller's token before it reaches the state service. Outcomes map the same
 * way in each action: a claims mismatch becomes 403, an ArgumentException becomes 400 with its
 * message, a ServiceStoreException becomes 400 with the ErrorBuilder body, and anything else is
 * logged and rethrown. Certificate request and synchronize return the provider's model with 200,
 * while certificate update returns an empty 200.
 */
using MELRERO.Agent.Common;
using MELRERO.AgentSupport.Api.Models;
using MELRERO.AgentSupport.State;
using MELRERO.AgentSupport.Token;
using MELRERO.Core;
using MELRERO.Core.Diagnostics;
using System;
using System.Net;
using System.Net.Http;
using System.Threading;
using System.Web.Http;

namespace MELRERO.AgentSupport.Api
{
    [Authorize]
    [RoutePrefix(StateProtocolProvider.StateRoutePrefix)]
    public sealed class AgentStateController : ApiController
    {
        /// <summary>
        /// Built per controller by the resolver. The provider holds only its service, so no request
        /// state is kept between calls.
        /// </summary>
        private readonly StateProtocolProvider _protocolProvider;

        public AgentStateController(StateProtocolProvider protocolProvider)
        {
            Argument.NotNull(protocolProvider, nameof(protocolProvider));
            _protocolProvider = protocolProvider;
        }

        /// <summary>
        /// POST to v3.0/agentsupport/state/{consoleId}/{agentId}/certificate/request, and consoleId
        /// must be GUID text for the provider's check.
        /// </summary>
        [HttpPost]
        [Route(StateProtocolProvider.RequestAgentCertificateRoute)]
        public async System.Threading.Tasks.Task<IHttpActionResult> RequestAgentCertificateAsync(string consoleId, string agentId, [FromBody] AgentRecertificationRequest request, CancellationToken cancellationToken)
        {
            try
            {
                var response = await _protocolProvider.RequestAgentCertificateAsync(User, consoleId, agentId, request, cancellationToken).ConfigureAwait(true);
                return Ok(response);
            }
            catch (AgentClaimsException e)
            {
                Trace.Out().Error(e, "Failed to request re-certification for the agent '{0}@{1}'.", agentId, consoleId);
                return Forbidden(e.Message);
            }
            catch (ArgumentException e)
            {
                Trace.Out().Error(e, "Failed to request re-certification for the agent '{0}@{1}'.", agentId, consoleId);
                return BadRequest(e.Message);
            }
            catch (ServiceStoreException e)
            {
                Trace.Out().Error(e, "Failed to request re-certification for the agent '{0}@{1}'.", agentId, consoleId);
                // Store failures carry their exception type name in the body, while argument
                // errors above carry only the message.
                return Content(HttpStatusCode.BadRequest, ErrorBuilder.Serialize(e));
            }
            catch (Exception e)
            {
                Trace.Out().Error(e, "Failed to request re-certification for the agent '{0}@{1}'.", agentId, consoleId);
                // A consoleId that is not GUID text makes Guid.Parse in the provider throw
                // FormatException. None of the handlers above catch that type, so it is logged and
                // rethrown here.
                throw;
            }
        }

        /// <summary>
        /// POST to .../{consoleId}/{agentId}/synchronize, with the body bound from the request
        /// content.
        /// </summary>
        [HttpPost]
        [Route(StateProtocolProvider.SynchronizeAgentRoute)]
        public async System.Threading.Tasks.Task<IHttpActionResult> SynchronizeAgentAsync(string consoleId, string agentId, [FromBody] AgentSynchronizeRequest request, CancellationToken cancellationToken)
        {
            try
            {
                var response = await _protocolProvider.SynchronizeAgentAsync(User, consoleId, agentId, request, cancellationToken).ConfigureAwait(true);
                return Ok(response);
            }
            catch (AgentClaimsException e)
            {
                Trace.Out().Error(e, "Failed to synchronize the agent '{0}@{1}'.", agentId, consoleId);
                return Forbidden(e.Message);
            }
            catch (ArgumentException e)
            {
                Trace.Out().Error(e, "Failed to synchronize the agent '{0}@{1}'.", agentId, consoleId);
                return BadRequest(e.Message);
            }
            catch (ServiceStoreException e)
            {
                Trace.Out().Error(e, "Failed to synchronize the agent '{0}@{1}'.", agentId, consoleId);
                return Content(HttpStatusCode.BadRequest, ErrorBuilder.Serialize(e));
            }
            catch (Exception e)
            {
                Trace.Out().Error(e, "Failed to synchronize the agent '{0}@{1}'.", agentId, consoleId);
                throw;
            }
        }

        /// <summary>
        /// A PUT rather than a POST, and the provider returns nothing, so success is an empty 200.
        /// </summary>
        [HttpPut]
        [Route(StateProtocolProvider.UpdateAgentCertificateRoute)]
        public async System.Threading.Tasks.Task<IHttpActionResult> UpdateAgentCertificateAsync(string consoleId, string agentId, [FromBody] UpdateAgentCertificateRequest request, CancellationToken cancellationToken)
        {
            try
            {
                await _protocolProvider.UpdateAgentCertificateAsync(User, consoleId, agentId, request, cancellationToken).ConfigureAwait(true);
                return Ok();
            }
            catch (AgentClaimsException e)
            {
                Trace.Out().Error(e, "Failed to update the certificate for the agent '{0}@{1}'.", agentId, consoleId);
                return Forbidden(e.Message);
            }
            catch (ArgumentException e)
            {
                Trace.Out().Error(e, "Failed to update the certificate for the agent '{0}@{1}'.", agentId, consoleId);
                return BadRequest(e.Message);
            }
            catch (ServiceStoreException e)
            {
                Trace.Out().Error(e, "Failed to update the certificate for the agent '{0}@{1}'.", agentId, consoleId);
                return Content(HttpStatusCode.BadRequest, ErrorBuilder.Serialize(e));
            }
            catch (Exception e)
            {
                Trace.Out().Error(e, "Failed to update the certificate for the agent '{0}@{1}'.", agentId, consoleId);
                throw;
            }
        }

        /// <summary>
        /// Same 403 builder as in AgentResultsController, and the response is disposed together
        /// with the request.
        /// </summary>
        private IHttpActionResult Forbidden(string message)
        {
            var error = Request.CreateErrorResponse(HttpStatusCode.Forbidden, message);
            Request.RegisterForDispose(error);
            return ResponseMessage(error);
        }
    }
}
