/*
 * Wraps an HttpClient that calls a cloud agent-management synchronization service for one console,
 * and adds an OpenID access token to every request. CreateAsync first gets a token through
 * AutoOpenIDHandler.CreateAsync and builds the client around that handler only if this succeeds; a
 * null handler yields a null client. Each Find or Update method builds a URL from the endpoint and
 * the console id, sends JSON or an empty body, and throws HttpRequestException on a non-success
 * status. Methods that return data then deserialize the reply body. The handler renews the token
 * when it nears expiry or after a 401, and then retries that request once.
 */
using System;
using System.Net;
using System.Net.Http;
using System.Net.Http.Formatting;
using System.Threading;
using System.Threading.Tasks;
using MELRERO.AgentManagement.v30.Models;
using MELRERO.BusinessObjects.Security;
using MELRERO.Core;
using MELRERO.Core.Net.Http;
using MELRERO.Host;
using MELRERO.Net.Http.OpenId;

namespace MELRERO.Services.Agent.Protect
{
    internal sealed class CloudSynchronizationClient
        : IDisposable
    {
        #region Data

        /// <summary>
        /// Its ToString is placed directly before "/v3.0/agentmanagement/..." in every request URL,
        /// so a base that ends in a slash yields a double slash in the path.
        /// </summary>
        readonly Uri _endpoint;
        /// <summary>
        /// This field is not readonly, because Dispose sets it to null after releasing it.
        /// </summary>
        HttpClient _client;

        #endregion
        #region Construction

        /// <summary>
        /// Private, so CreateAsync is the only way in, which means a client never exists without a
        /// handler that already holds a token.
        /// </summary>
        CloudSynchronizationClient(Uri endpoint, AutoOpenIDHandler handler)
        {
            _endpoint = endpoint;

            _client = new HttpClient(handler);

            try
            {
                _client.AddUserAgent();
            }
            catch (Exception)
            {
                // Disposing the client also disposes the handler passed to HttpClient(handler),
                // because that overload owns its handler. A failed AddUserAgent therefore leaks
                // neither object before the exception is rethrown.
                _client.Dispose();

                throw;
            }
        }

        #endregion
        #region Public methods

        /// <summary>
        /// The null check makes repeated calls harmless. After the first call, _client is null, so
        /// the request methods must not be used again.
        /// </summary>
        public void Dispose()
        {
            if (_client != null)
            {
                _client.Dispose();
                _client = null;
            }
        }

        #endregion
        #region Internal static methods

        /// <summary>
        /// Returns null instead of throwing when the token service reports InvalidClient during
        /// creation, so callers must check for null. Other token errors arrive as
        /// HttpRequestException.
        /// </summary>
        internal static async Task<CloudSynchronizationClient> CreateAsync(Uri sts, Uri endpoint, ConsoleCredential credentials, CancellationToken cancellationToken)
        {
            var handler = await AutoOpenIDHandler.CreateAsync(sts, credentials, cancellationToken).ConfigureAwait(false);
            if (handler == null)
            {
                return null;
            }

            return new CloudSynchronizationClient(endpoint, handler);
        }

        #endregion
        #region Internal methods

        internal async Task<AgentAttachment[]> FindAgentAttachmentsAsync(Guid consoleId, Guid[] acknowledged, CancellationToken cancellationToken)
        {
            // string.Format renders the Guid in its default hyphenated form, giving
            // {endpoint}/v3.0/agentmanagement/synchronization/{consoleId}/agentattachments.
            var requestUri = new Uri(string.Format("{0}/v3.0/agentmanagement/synchronization/{1}/agentattachments", _endpoint, consoleId));

            // The acknowledged ids go as the JSON array body. EnsureSuccessStatusCode throws
            // before the body is read, and the using block disposes the response either way.
            using (var response = await _client.PostAsJsonAsync(requestUri, acknowledged, cancellationToken).ConfigureAwait(false))
            {
                response.EnsureSuccessStatusCode();

                return await response.Content.ReadAsAsync<AgentAttachment[]>(cancellationToken).ConfigureAwait(false);
            }
        }

        internal async Task<AgentStatus[]> FindAgentStatusesAsync(Guid consoleId, CancellationToken cancellationToken)
        {
            var requestUri = new Uri(string.Format("{0}/v3.0/agentmanagement/synchronization/{1}/agentstatuses", _endpoint, consoleId));

            // Null content sends a POST with no body. This is the only Find method that takes no
            // acknowledged ids.
            using (var response = await _client.PostAsync(requestUri, null, cancellationToken).ConfigureAwait(false))
            {
                response.EnsureSuccessStatusCode();

                return await response.Content.ReadAsAsync<AgentStatus[]>(cancellationToken).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// ProvisionalRegistrationSynchronize calls this in a loop and passes the ids it handled in
        /// the previous batch.
        /// </summary>
        internal async Task<ProvisionalRegistration[]> FindProvisionalRegistrationsAsync(Guid consoleId, Guid[] acknowledged, CancellationToken cancellationToken)
        {
            var requestUri = new Uri(string.Format("{0}/v3.0/agentmanagement/synchronization/{1}/provisionalregistrations", _endpoint, consoleId));

            using (var response = await _client.PostAsJsonAsync(requestUri, acknowledged, cancellationToken).ConfigureAwait(false))
            {
                response.EnsureSuccessStatusCode();

                return await response.Content.ReadAsAsync<ProvisionalRegistration[]>(cancellationToken).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Unlike the other Find methods, the reply is a single ResultRefsResult object, not an
        /// array.
        /// </summary>
        internal async Task<ResultRefsResult> FindResultsAsync(Guid consoleId, Guid[] acknowledged, CancellationToken cancellationToken)
        {
            var requestUri = new Uri(string.Format("{0}/v3.0/agentmanagement/synchronization/{1}/results", _endpoint, consoleId));

            using (var response = await _client.PostAsJsonAsync(requestUri, acknowledged, cancellationToken).ConfigureAwait(false))
            {
                response.EnsureSuccessStatusCode();

                return await response.Content.ReadAsAsync<ResultRefsResult>(cancellationToken).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Uses PUT to the ".../agentpolicies/ids" path, while UpdateAgentPoliciesAsync uses POST
        /// to ".../agentpolicies"; no reply body is read.
        /// </summary>
        internal async Task UpdateActiveAgentPolicyIdsAsync(Guid consoleId, Guid[] agentPolicyIds, CancellationToken cancellationToken)
        {
            var requestUri = new Uri(string.Format("{0}/v3.0/agentmanagement/synchronization/{1}/agentpolicies/ids", _endpoint, consoleId));

            using (var response = await _client.PutAsJsonAsync(requestUri, agentPolicyIds, cancellationToken).ConfigureAwait(false))
            {
                response.EnsureSuccessStatusCode();
            }
        }

        internal async Task UpdateAgentConfigurationsAsync(Guid consoleId, AgentConfiguration[] agentConfigurations, CancellationToken cancellationToken)
        {
            var requestUri = new Uri(string.Format("{0}/v3.0/agentmanagement/synchronization/{1}/agentconfigurations", _endpoint, consoleId));

            using (var response = await _client.PostAsJsonAsync(requestUri, agentConfigurations, cancellationToken).ConfigureAwait(false))
            {
                response.EnsureSuccessStatusCode();
            }
        }

        internal async Task UpdateAgentPoliciesAsync(Guid consoleId, AgentPolicy[] agentPolicies, CancellationToken cancellationToken)
        {
            var requestUri = new Uri(string.Format("{0}/v3.0/agentmanagement/synchronization/{1}/agentpolicies", _endpoint, consoleId));

            using (var response = await _client.PostAsJsonAsync(requestUri, agentPolicies, cancellationToken).ConfigureAwait(false))
            {
                response.EnsureSuccessStatusCode();
            }
        }

        /// <summary>
        /// Targets the console's own synchronization URL with no suffix. It is the only Update
        /// method that reads a reply, a list of service endpoints.
        /// </summary>
        internal async Task<ServiceEndpoint[]> UpdateConsoleAsync(Guid consoleId, CloudSynchronizationConsoleInfo info, CancellationToken cancellationToken)
        {
            var requestUri = new Uri(string.Format("{0}/v3.0/agentmanagement/synchronization/{1}", _endpoint, consoleId));

            using (var response = await _client.PutAsJsonAsync(requestUri, info, cancellationToken).ConfigureAwait(false))
            {
                response.EnsureSuccessStatusCode();

                return await response.Content.ReadAsAsync<ServiceEndpoint[]>(cancellationToken).ConfigureAwait(false);
            }
        }

        #endregion
        #region Auto OpenID handler class

        /// <summary>
        /// Sits on a new HttpClientHandler and puts the current token on each outgoing request. Its
        /// only mutable state is _token, which is replaced after each renewal.
        /// </summary>
        sealed class AutoOpenIDHandler
            : DelegatingHandler
        {
            #region Data

            readonly ConsoleCredential _credentials;
            readonly Uri _sts;
            /// <summary>
            /// Never null once constructed, because CreateAsync refuses to build the handler
            /// without a token.
            /// </summary>
            AccessTokenHolder _token;

            #endregion
            #region Construction

            AutoOpenIDHandler(Uri sts, ConsoleCredential credentials, AccessTokenHolder token)
                : base(new HttpClientHandler())
            {
                _sts = sts;
                _credentials = credentials;
                _token = token;
            }

            #endregion
            #region Base overrides

            /// <summary>
            /// Renews the token first if its adjusted expiry has passed, then sends. On a 401 it
            /// disposes that response, fetches a new token, re-stamps the same request and sends it
            /// once more. It returns the second response whatever its status, so a second 401 goes
            /// back to the caller.
            /// </summary>
            protected override async Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
            {
                Argument.NotNull(request, "request");

                if (_token.IsExpiring())
                {
                    Trace.Out().Information("Requesting a new access token due to expiration " +
                        " at '{0}'.", _token.ExpiresAt);

                    var token = await RequestTokenAsync(_sts, _credentials, true, cancellationToken)
                        .ConfigureAwait(false);
                    _token = token;
                }

                // Builds the header from the token's own type and value, for example type "Bearer"
                // gives "Bearer <token>".
                request.Headers.Authorization = new System.Net.Http.Headers.AuthenticationHeaderValue(_token.TokenType, _token.Token);

                var response = await base.SendAsync(request, cancellationToken)
                    .ConfigureAwait(false);
                // If renewal or resending throws, the catch disposes the first response; on the
                // 401 path it was already disposed, and disposing it twice is harmless.
                try
                {
                    if (response.StatusCode != HttpStatusCode.Unauthorized)
                    {
                        return response;
                    }

                    // Released before the retry so the first response's connection and content are
                    // not held while a token is fetched.
                    response.Dispose();

                    Trace.Out().Information("Requesting a new access token due to unauthorized response.");

                    var token = await RequestTokenAsync(_sts, _credentials, true, cancellationToken)
                        .ConfigureAwait(false);
                    _token = token;

                    request.Headers.Authorization = new System.Net.Http.Headers.AuthenticationHeaderValue(_token.TokenType, _token.Token);

                    return await base.SendAsync(request, cancellationToken)
                        .ConfigureAwait(false);
                }
                catch (Exception)
                {
                    response.Dispose();

                    throw;
                }
            }

            #endregion
            #region Internal static methods

            /// <summary>
            /// Passes false, so rejected credentials give a null handler, and in turn a null client
            /// from CloudSynchronizationClient.CreateAsync, instead of an exception.
            /// </summary>
            internal static async Task<AutoOpenIDHandler> CreateAsync(Uri sts, ConsoleCredential credentials, CancellationToken cancellationToken)
            {
                var token = await RequestTokenAsync(sts, credentials, false, cancellationToken)
                    .ConfigureAwait(false);
                if (token == null)
                {
                    return null;
                }

                return new AutoOpenIDHandler(sts, credentials, token);
            }

            #endregion
            #region Private static methods

            /// <summary>
            /// Requests a token from the sts with the literal "agent_management" and the
            /// credential's user name and password, and wraps it in an AccessTokenHolder to fix its
            /// expiry time.
            /// </summary>
            static async Task<AccessTokenHolder> RequestTokenAsync(Uri sts, ConsoleCredential credentials, bool throwOnInvalidClient, CancellationToken cancellationToken)
            {
                try
                {
                    var accessToken = await OpenIdClient.RequestAsync(sts, "agent_management", credentials.UserName, credentials.Password, cancellationToken)
                        .ConfigureAwait(false);

                    return new AccessTokenHolder(accessToken);
                }
                catch (AccessTokenException ex)
                {
                    // The one case that returns null: InvalidClient when the caller asked not to
                    // throw.
                    if (ex.Error == AccessTokenError.InvalidClient &&
                        !throwOnInvalidClient)
                    {
                        return null;
                    }

                    // Turns every other token failure into HttpRequestException, so callers of the
                    // client catch one exception type for token and transport errors; the original
                    // is kept as the inner exception.
                    throw new HttpRequestException(ex.Message, ex);
                }
            }

            #endregion
        }

        #endregion
        #region Access token holder class

        /// <summary>
        /// Pairs a token with an absolute UTC expiry fixed at construction, so checks need no
        /// arithmetic.
        /// </summary>
        sealed class AccessTokenHolder
        {
            #region Data

            readonly AccessToken _accessToken;
            readonly DateTime _expiresAt;

            #endregion

            #region Construction

            internal AccessTokenHolder(AccessToken accessToken)
            {
                _accessToken = accessToken;
                // Moves expiry 10 seconds earlier than the server's lifetime, counted from when
                // the holder is built. For example, ExpiresIn of 3600 s at 12:00:00 UTC gives
                // 12:59:50, so renewal starts before the token lapses mid-request.
                _expiresAt = DateTime.UtcNow + accessToken.ExpiresIn - TimeSpan.FromSeconds(10);
            }

            #endregion

            #region Internal properties

            internal DateTime ExpiresAt
            {
                get { return _expiresAt; }
            }
            internal string Token
            {
                get { return _accessToken.Token; }
            }
            internal string TokenType
            {
                get { return _accessToken.TokenType; }
            }

            #endregion

            #region Internal methods

            /// <summary>
            /// Returns true from _expiresAt onward. It compares against UtcNow to match the UTC
            /// base used in the constructor.
            /// </summary>
            internal bool IsExpiring()
            {
                return DateTime.UtcNow >= _expiresAt;
            }

            #endregion
        }

        #endregion
    }
}
