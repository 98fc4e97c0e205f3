/*
 * Wraps one HttpClient for the activation key service. Each request method builds a URI under the
 * endpoint's v3.0/agentmanagement/activationkeys path, sends it with the Authorization header set
 * at construction, and reads the JSON body into the model type. A few status codes are mapped
 * before the general check: 400 on create becomes CloudClientException, 404 on single-key lookup
 * becomes null, and 404 on delete becomes CloudClientNotFoundException. Any other failure status
 * throws HttpRequestException from EnsureSuccessStatusCode. AgentRegistrar creates one instance
 * per operation and disposes it with a using block.
 */
using MELRERO.AgentManagement.v30.Models;
using MELRERO.Core.Net.Http;
using MELRERO.Net.Http.OpenId;
using System;
using System.Globalization;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading;
using System.Threading.Tasks;

namespace MELRERO.Cloud.Client
{
	internal sealed class AgentActivationKeyClient : IDisposable
	{
		private readonly Uri _endpoint;
		/// <summary>
		/// Not readonly because Dispose sets it to null, so a second Dispose does nothing.
		/// </summary>
		private HttpClient _client;

		/// <summary>
		/// The token's TokenType becomes the header scheme and its Token the parameter, for every
		/// request this client sends.
		/// </summary>
		internal AgentActivationKeyClient(Uri endpoint, AccessToken token)
		{
			_endpoint = endpoint;
			_client = new HttpClient();
			// If adding the user agent or the header throws, the new HttpClient is disposed before
			// rethrowing, because the caller never receives an instance it could dispose.
			try
			{
				_client.AddUserAgent();
				_client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue(token.TokenType, token.Token);
			}
			catch (Exception)
			{
				_client.Dispose();
				throw;
			}
		}

		public void Dispose()
		{
			if (_client != null)
			{
				_client.Dispose();
				_client = null;
			}
		}

		internal async Task<String> CreateAsync(CreateActivationKeyRequest request, CancellationToken cancellationToken)
		{
			Uri requestUri = new Uri(String.Format("{0}/v3.0/agentmanagement/activationkeys", _endpoint));
			using (HttpResponseMessage response = await _client.PostAsJsonAsync(requestUri, request, cancellationToken).ConfigureAwait(continueOnCapturedContext: false))
			{
				if (response.StatusCode == HttpStatusCode.BadRequest)
				{
					// The server indicated the settings are invalid, this could be due to a help desk
					// entering an activation count that is larger than what the client's license allows
					// or providing more seats than what the client has purchased
					Exception exception = new CloudClientException(response.ReasonPhrase);
					throw exception;
				}

				// Any other non-success status throws HttpRequestException, which AgentRegistrar
				// wraps. The 400 case above is a CloudClientException and passes through that
				// catch unwrapped.
				response.EnsureSuccessStatusCode();
				// On success the body is read as a single string, which AgentRegistrar returns as
				// the new key.
				return await response.Content.ReadAsAsync<String>(cancellationToken).ConfigureAwait(continueOnCapturedContext: false);
			}
		}

		internal async Task<ActivationKeyInfo> FindAsync(String id, CancellationToken cancellationToken)
		{
			Uri requestUri = new Uri(String.Format("{0}/v3.0/agentmanagement/activationkeys/{1}", _endpoint, id));
			using (HttpResponseMessage response = await _client.GetAsync(requestUri, cancellationToken).ConfigureAwait(continueOnCapturedContext: false))
			{
				if (response.StatusCode == HttpStatusCode.NotFound)
				{
					// The server indicated the key does not exist
					return null;
				}

				response.EnsureSuccessStatusCode();
				return await response.Content.ReadAsAsync<ActivationKeyInfo>(cancellationToken).ConfigureAwait(continueOnCapturedContext: false);
			}
		}

		internal async Task<ActivationKeyInfo[]> FindAsync(DateTime notBeforeRangeStart, DateTime notBeforeRangeEnd, Boolean validOnly, CancellationToken cancellationToken)
		{
			// The dates are formatted in the invariant round-trip format and escaped, so the query
			// text does not depend on the machine's culture settings.
			Uri requestUri = new Uri(String.Format("{0}/v3.0/agentmanagement/activationkeys?notBeforeRangeStart={1}&notBeforeRangeEnd={2}&validOnly={3}", _endpoint, Uri.EscapeDataString(notBeforeRangeStart.ToString("o", CultureInfo.InvariantCulture)), Uri.EscapeDataString(notBeforeRangeEnd.ToString("o", CultureInfo.InvariantCulture)), validOnly));
			// For example, DateTime.MinValue formats as 0001-01-01T00:00:00.0000000 and its colons
			// are escaped to %3A, and a validOnly of false is written by Boolean.ToString as
			// False.
			using (HttpResponseMessage response = await _client.GetAsync(requestUri, cancellationToken).ConfigureAwait(continueOnCapturedContext: false))
			{
				response.EnsureSuccessStatusCode();
				return await response.Content.ReadAsAsync<ActivationKeyInfo[]>(cancellationToken).ConfigureAwait(continueOnCapturedContext: false);
			}
		}

		internal async Task<ConsoleInfo[]> FindConsolesAsync(CancellationToken cancellationToken)
		{
			Uri requestUri = new Uri(String.Format("{0}/v3.0/agentmanagement/activationkeys/consoles", _endpoint));
			using (HttpResponseMessage response = await _client.GetAsync(requestUri, cancellationToken).ConfigureAwait(continueOnCapturedContext: false))
			{
				response.EnsureSuccessStatusCode();
				return await response.Content.ReadAsAsync<ConsoleInfo[]>(cancellationToken).ConfigureAwait(continueOnCapturedContext: false);
			}
		}

		internal async Task<PolicyInfo[]> FindPoliciesAsync(Guid consoleId, CancellationToken cancellationToken)
		{
			// The console id is written in Guid's default hyphenated form, and the response lists
			// that console's policies.
			Uri requestUri = new Uri(String.Format("{0}/v3.0/agentmanagement/activationkeys/consoles/{1}", _endpoint, consoleId));
			using (HttpResponseMessage response = await _client.GetAsync(requestUri, cancellationToken).ConfigureAwait(continueOnCapturedContext: false))
			{
				response.EnsureSuccessStatusCode();
				return await response.Content.ReadAsAsync<PolicyInfo[]>(cancellationToken).ConfigureAwait(continueOnCapturedContext: false);
			}
		}

		internal async Task InvalidateAsync(String id, CancellationToken cancellationToken)
		{
			Uri requestUri = new Uri(String.Format("{0}/v3.0/agentmanagement/activationkeys/{1}", _endpoint, id));
			using (HttpResponseMessage response = await _client.DeleteAsync(requestUri, cancellationToken).ConfigureAwait(continueOnCapturedContext: false))
			{
				if (response.IsSuccessStatusCode) return;
				// A 404 becomes CloudClientNotFoundException, which AgentRegistrar does not catch,
				// so callers can tell a missing key from other HTTP failures. The remaining
				// statuses throw HttpRequestException.
				if (response.StatusCode == HttpStatusCode.NotFound)
				{
					throw new CloudClientNotFoundException(response.ReasonPhrase);
				}
				response.EnsureSuccessStatusCode();
			}
		}
	}
}
