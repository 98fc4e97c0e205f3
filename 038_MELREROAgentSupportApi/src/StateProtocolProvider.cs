/*
 * Backs the three state endpoints. Each method checks its arguments, confirms that the route's
 * console and agent ids belong to the caller's token, then converts the API model to a service
 * entity and calls StateService. It is the token identity, not the route text, that reaches the
 * service: it goes into ToEntity, and for certificate issue also as a separate argument. A
 * mismatch raises AgentClaimsException, which the controller returns as 403. Results are mapped
 * back to API models, except for certificate update, which returns nothing.
 */
using MELRERO.Agent.Common;
using MELRERO.AgentSupport.Api.Models;
using MELRERO.AgentSupport.Api.Properties;
using MELRERO.AgentSupport.State;
using MELRERO.AgentSupport.Token;
using MELRERO.Core;
using System;
using System.Security.Principal;
using System.Threading;
using System.Threading.Tasks;

namespace MELRERO.AgentSupport.Api
{
    public sealed class StateProtocolProvider
    {
        public const string RequestAgentCertificateRoute = "{consoleId}/{agentId}/certificate/request";
        public const string StateRoutePrefix = "v3.0/agentsupport/state";
        public const string SynchronizeAgentRoute = "{consoleId}/{agentId}/synchronize";
        public const string UpdateAgentCertificateRoute = "{consoleId}/{agentId}/certificate/update";
        /// <summary>
        /// Shared by all three methods, and the provider keeps no other state.
        /// </summary>
        private readonly StateService _service;

        public StateProtocolProvider(StateService stateService)
        {
            Argument.NotNull(stateService, nameof(stateService));

            _service = stateService;
        }

        public async Task<AgentRecertificationResult> RequestAgentCertificateAsync(IPrincipal caller, string consoleId, string agentId, AgentRecertificationRequest request, CancellationToken cancellationToken)
        {
            Argument.NotNull(caller, nameof(caller));
            Argument.NotNullOrEmpty(consoleId, nameof(consoleId));
            Argument.NotNullOrEmpty(agentId, nameof(agentId));
            Argument.NotNull(request, nameof(request));

            // A direct cast, so a caller that is not a ClaimsPrincipal throws
            // InvalidCastException.
            var claimsPrincipal = (System.Security.Claims.ClaimsPrincipal)caller;
            var agentTokenInfo = claimsPrincipal.ExtractAgentCallIdentity();

            // The agent id is compared first, and consoleId is parsed as a GUID only when the
            // agent matches. A non-GUID consoleId therefore raises FormatException only for the
            // matching agent.
            if (!new AgentIdentity(agentId).Equals(agentTokenInfo.AgentIdentity)
                || !new ConsoleIdentity(Guid.Parse(consoleId)).Equals(agentTokenInfo.ConsoleIdentity))
            {
                throw new AgentClaimsException(Resources.InvalidToken);
            }

            // agentTokenInfo is passed both as the caller's identity and into the entity built
            // from the request.
            var result = await _service.IssueCertificateAsync(
                agentTokenInfo,
                request.ToEntity(agentTokenInfo),
                cancellationToken).ConfigureAwait(true);

            var model = result.ToModel();

            return model;
        }

        public async Task<AgentSynchronizeResult> SynchronizeAgentAsync(IPrincipal caller, string consoleId, string agentId, AgentSynchronizeRequest request, CancellationToken cancellationToken)
        {
            Argument.NotNull(caller, nameof(caller));
            Argument.NotNullOrEmpty(consoleId, nameof(consoleId));
            Argument.NotNullOrEmpty(agentId, nameof(agentId));
            Argument.NotNull(request, nameof(request));

            var claimsPrincipal = (System.Security.Claims.ClaimsPrincipal)caller;
            var agentTokenInfo = claimsPrincipal.ExtractAgentCallIdentity();

            // The same ownership check as in RequestAgentCertificateAsync, and it must pass before
            // the request is converted.
            if (!new AgentIdentity(agentId).Equals(agentTokenInfo.AgentIdentity)
                || !new ConsoleIdentity(Guid.Parse(consoleId)).Equals(agentTokenInfo.ConsoleIdentity))
            {
                throw new AgentClaimsException(Resources.InvalidToken);
            }

            var result = await _service.SynchronizeAsync(request.ToEntity(agentTokenInfo), cancellationToken).ConfigureAwait(true);
            return result.ToModel();
        }

        public async Task UpdateAgentCertificateAsync(IPrincipal caller, string consoleId, string agentId, UpdateAgentCertificateRequest request, CancellationToken cancellationToken)
        {
            Argument.NotNull(caller, nameof(caller));
            Argument.NotNullOrEmpty(consoleId, nameof(consoleId));
            Argument.NotNullOrEmpty(agentId, nameof(agentId));
            Argument.NotNull(request, nameof(request));

            var claimsPrincipal = (System.Security.Claims.ClaimsPrincipal)caller;
            var agentTokenInfo = claimsPrincipal.ExtractAgentCallIdentity();

            if (!new AgentIdentity(agentId).Equals(agentTokenInfo.AgentIdentity)
                || !new ConsoleIdentity(Guid.Parse(consoleId)).Equals(agentTokenInfo.ConsoleIdentity))
            {
                throw new AgentClaimsException(Resources.InvalidToken);
            }

            // The entity built from the request is disposable and is released once the update
            // finishes, whether it succeeds or throws.
            using (var serviceRequest = request.ToEntity(agentTokenInfo))
            {
                await _service.UpdateCertificateAsync(serviceRequest, cancellationToken).ConfigureAwait(true);
            }
        }
    }
}
