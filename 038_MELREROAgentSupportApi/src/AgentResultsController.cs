/*
 * Accepts result uploads from an authenticated agent at a console-and-agent route and answers with
 * the status code chosen by ResultsProtocolProvider. The raw request is passed down so the
 * provider can stream the body itself rather than having Web API bind it. If the token doesn't
 * match the route ids, the local Forbidden helper returns 403. Argument and store errors become
 * 400, and anything else is logged and rethrown.
 */
using MELRERO.Agent.Common;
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
    [RoutePrefix(ResultsProtocolProvider.ResultsRoutePrefix)]
    public sealed class AgentResultsController : ApiController
    {
        private readonly ResultsProtocolProvider _protocolProvider;

        public AgentResultsController(ResultsProtocolProvider protocolProvider)
        {
            Argument.NotNull(protocolProvider, nameof(protocolProvider));
            _protocolProvider = protocolProvider;
        }

        [HttpPost]
        [Route(ResultsProtocolProvider.PostResultRoute)]
        public async System.Threading.Tasks.Task<IHttpActionResult> PostResultAsync(string consoleId, string agentId, CancellationToken cancellationToken)
        {
            try
            {
                // User is the principal set by authentication. The provider compares its claims
                // with the consoleId and agentId taken from the route, and success yields 202 with
                // no body.
                var response = await _protocolProvider.PostResultAsync(User, consoleId, agentId, Request, cancellationToken).ConfigureAwait(true);
                return StatusCode(response);
            }
            catch (MELRERO.AgentSupport.Token.AgentClaimsException e)
            {
                Trace.Out().Error(e, "Failed to post results for the agent '{0}@{1}'.", agentId, consoleId);
                return Forbidden(e.Message);
            }
            catch (ArgumentException e)
            {
                Trace.Out().Error(e, "Failed to post results for the agent '{0}@{1}'.", agentId, consoleId);
                return BadRequest(e.Message);
            }
            catch (ServiceStoreException e)
            {
                Trace.Out().Error(e, "Failed to post results for the agent '{0}@{1}'.", agentId, consoleId);
                return Content(HttpStatusCode.BadRequest, ErrorBuilder.Serialize(e));
            }
            catch (Exception e)
            {
                Trace.Out().Error(e, "Failed to post results for the agent '{0}@{1}'.", agentId, consoleId);
                throw;
            }
        }

        /// <summary>
        /// Builds a 403 whose body is Web API's standard error object carrying the message.
        /// </summary>
        private IHttpActionResult Forbidden(string message)
        {
            var error = Request.CreateErrorResponse(HttpStatusCode.Forbidden, message);
            // Ties the response message's disposal to the end of the request.
            Request.RegisterForDispose(error);
            return ResponseMessage(error);
        }
    }
}
