/*
 * Queues the body of an agent's result upload after checking that the route's console and agent
 * ids match the caller's token. The body is streamed into IResultServiceStore under the identities
 * taken from the token. The call reports 202 Accepted, meaning the result was queued. The route is
 * agentsupport/results/{consoleId}/{agentId}, without the v3.0 segment found in the other
 * prefixes.
 */
using MELRERO.Agent.Common;
using MELRERO.AgentSupport.Api.Properties;
using MELRERO.AgentSupport.Token;
using MELRERO.Core;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Security.Principal;
using System.Threading;
using System.Threading.Tasks;

namespace MELRERO.AgentSupport.Api
{
    public sealed class ResultsProtocolProvider
    {
        public const string PostResultRoute = "{consoleId}/{agentId}";
        public const string ResultsRoutePrefix = "agentsupport/results";
        private readonly IResultServiceStore _store;

        public ResultsProtocolProvider(IResultServiceStore store)
        {
            Argument.NotNull(store, nameof(store));

            _store = store;
        }

        public async Task<HttpStatusCode> PostResultAsync(IPrincipal caller, string consoleId, string agentId, HttpRequestMessage request, CancellationToken cancellationToken)
        {
            Argument.NotNull(caller, nameof(caller));
            Argument.NotNullOrEmpty(consoleId, nameof(consoleId));
            Argument.NotNullOrEmpty(agentId, nameof(agentId));
            Argument.NotNull(request, nameof(request));

            // A direct cast, so a caller that is not a ClaimsPrincipal throws InvalidCastException
            // instead of failing the claims check.
            var claimsPrincipal = (System.Security.Claims.ClaimsPrincipal)caller;
            var agentTokenInfo = claimsPrincipal.ExtractAgentCallIdentity();

            // Both ids must match the token: a token for agent A posting to .../{consoleId}/B
            // throws AgentClaimsException, which becomes 403. The agent is compared first, and
            // only when it matches is consoleId parsed, where non-GUID text throws
            // FormatException.
            if (!new AgentIdentity(agentId).Equals(agentTokenInfo.AgentIdentity)
                || !new ConsoleIdentity(System.Guid.Parse(consoleId)).Equals(agentTokenInfo.ConsoleIdentity))
            {
                throw new AgentClaimsException(Resources.InvalidToken);
            }

            // The stream is disposed when the using block ends, so the store must have finished
            // reading it by the time EnqueueResultAsync completes.
            using (Stream stream = await request.Content.ReadAsStreamAsync().ConfigureAwait(true))
            {
                await _store.EnqueueResultAsync(agentTokenInfo.AgentIdentity, agentTokenInfo.ConsoleIdentity, stream, cancellationToken).ConfigureAwait(true);
            }

            var result = HttpStatusCode.Accepted;

            return result;
        }
    }
}
