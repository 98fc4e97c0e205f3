using System;
using System.Globalization;
using System.Threading.Tasks;
using MELRERO.Agent.Client.Api.Models;
using MELRERO.Agent.Common;
using MELRERO.Core;
using MELRERO.Net.Http.OpenId;

namespace MELRERO.Agent.Client
{
    /// <summary>
    ///     Represents the status of an agent.
    /// </summary>
    public sealed class AgentStatus
    {
        /// <summary>
        /// Credentials are kept so that every call requests a fresh access token. No token is
        /// cached between calls.
        /// </summary>
        private readonly string _password;
        private readonly Uri _stsAddress;
        private readonly string _userName;

        /// <summary>
        ///     Initializes a new instance of the <see cref="AgentStatus" /> class.
        /// </summary>
        /// <param name="stsAddress">The base <see cref="Uri">address</see> for the STS endpoint.</param>
        /// <param name="userName">The <see cref="string">username</see> for the authentication.</param>
        /// <param name="password">The <see cref="string">password</see> for the authentication.</param>
        public AgentStatus(Uri stsAddress, string userName, string password)
        {
            // Only null is rejected; empty strings pass and are sent to the token service as
            // given.
            Argument.NotNull(stsAddress, nameof(stsAddress));
            Argument.NotNull(userName, nameof(userName));
            Argument.NotNull(password, nameof(password));
            _stsAddress = stsAddress;
            _userName = userName;
            _password = password;
        }

        /// <summary>
        ///     Attempts to asynchronously find the status of the <see cref="AgentEndpoint">agent</see>.
        /// </summary>
        /// <param name="endpoint">The <see cref="AgentEndpoint">endpoint</see> for the agent.</param>
        /// <param name="cancellationToken">
        ///     The <see cref="System.Threading.CancellationToken">token</see> used to cooperatively request
        ///     cancellation of the operation.
        /// </param>
        /// <returns>
        ///     An awaitable <see cref="Task">task</see> that represents the operation and its result.
        /// </returns>
        public async Task<AgentStateTmp> FindAgentStatusAsync(AgentEndpoint endpoint, System.Threading.CancellationToken cancellationToken)
        {
            Argument.NotNull(endpoint, nameof(endpoint));
            // A new token is fetched for each request, scoped to the one agent named by the
            // endpoint.
            var access = await CreateAccessTokenAsync(_stsAddress, _userName, _password, endpoint.AgentId, cancellationToken).ConfigureAwait(false);
            AgentStateModel model;
            // The client lives only as long as one request and is disposed before the model is
            // mapped.
            using (var client = CreateClient(endpoint, access))
            {
                model = await client.FindAgentStatusAsync(cancellationToken).ConfigureAwait(false);
            }

            // A null model would throw here. A success response with an empty body is enough to
            // cause that.
            return model.ToEntity();
        }

        /// <summary>
        ///     Attempts to asynchronously find the state of the RaltaVia package.
        /// </summary>
        /// <param name="endpoint">
        ///     The <see cref="AgentEndpoint">endpoint</see> for the agent.
        /// </param>
        /// <param name="packageId">
        ///     The <see cref="string">ID</see> for the package to retrieve the status for.
        /// </param>
        /// <param name="cancellationToken">
        ///     The <see cref="System.Threading.CancellationToken">token</see> used to cooperatively request
        ///     cancellation of the operation.
        /// </param>
        /// <returns>
        ///     An awaitable <see cref="Task{TResult}">task</see> that represents the operation and its result.
        /// </returns>
        public async Task<PackageState> FindPackageStatusAsync(AgentEndpoint endpoint, string packageId, System.Threading.CancellationToken cancellationToken)
        {
            Argument.NotNull(endpoint, nameof(endpoint));
            // Unlike the credentials, an empty packageId is rejected, because it would form an
            // incomplete route.
            Argument.NotNullOrEmpty(packageId, nameof(packageId));
            var access = await CreateAccessTokenAsync(_stsAddress, _userName, _password, endpoint.AgentId, cancellationToken).ConfigureAwait(false);
            PackageStateModel model;
            using (var client = CreateClient(endpoint, access))
            {
                model = await client.FindPackageStatusAsync(packageId, cancellationToken).ConfigureAwait(false);
            }

            return model.ToEntity();
        }

        internal static Task<AccessToken> CreateAccessTokenAsync(Uri stsAddress, string userName, string password, AgentIdentity agentId, System.Threading.CancellationToken cancellationToken)
        {
            // The scope has the form "agent.{agentId}", so a token serves only the agent it was
            // requested for. The text comes from AgentIdentity.ToString.
            var scope = string.Format(CultureInfo.InvariantCulture, "agent.{0}", agentId);
            return OpenIdClient.RequestAsync(stsAddress, scope, userName, password, cancellationToken);
        }

        internal static AgentClient CreateClient(AgentEndpoint endpoint, AccessToken token)
        {
            var builder = new UriBuilder(Uri.UriSchemeHttps, endpoint.Host, endpoint.Port, "stagent");
            return new AgentClient(builder.Uri, token);
        }
    }
}
