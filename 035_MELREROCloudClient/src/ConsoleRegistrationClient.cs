/*
 * Wraps one HttpClient for the console registration service under v3.0/agentmanagement/consoles.
 * It lists consoles with GET, registers with a JSON POST and unregisters with DELETE, all with the
 * Authorization header set at construction. CloudEnrollment creates one per operation and disposes
 * it with a using block.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Net;

using MELRERO.AgentManagement.v30.Models;
using MELRERO.Core.Net.Http;
using MELRERO.Net.Http.OpenId;

namespace MELRERO.Cloud.Client
{
	internal sealed class ConsoleRegistrationClient : IDisposable
	{
		private readonly Uri _endpoint;
		private HttpClient _client;

		internal ConsoleRegistrationClient(Uri endpoint, AccessToken token)
		{
			_endpoint = endpoint;
			_client = new HttpClient();
			// If the user agent or header setup throws, the HttpClient is disposed before
			// rethrowing, since no instance reaches the caller.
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
			// Setting the field to null makes a repeated Dispose do nothing.
			if (_client != null)
			{
				_client.Dispose();
				_client = null;
			}
		}

		internal async Task<RegisteredConsole[]> FindRegisteredConsolesAsync(CancellationToken cancellationToken)
		{
			Uri requestUri = new Uri(String.Format("{0}/v3.0/agentmanagement/consoles", _endpoint));

			using (HttpResponseMessage response = await _client.GetAsync(requestUri, cancellationToken).ConfigureAwait(continueOnCapturedContext: false))
			{
				response.EnsureSuccessStatusCode();

				return await response.Content.ReadAsAsync<RegisteredConsole[]>(cancellationToken).ConfigureAwait(continueOnCapturedContext: false);
			}
		}

		internal async Task<RegisterConsoleResult> RegisterConsoleAsync(RegisterConsoleRequest request, CancellationToken cancellationToken)
		{
			Uri requestUri = new Uri(String.Format("{0}/v3.0/agentmanagement/consoles", _endpoint));

			using (HttpResponseMessage response = await _client.PostAsJsonAsync(requestUri, request, cancellationToken).ConfigureAwait(continueOnCapturedContext: false))
			{
				// A 409 is reported as null instead of an exception, and CloudEnrollment turns
				// that null into UnauthorizedCompanyException.
				if (response.StatusCode == HttpStatusCode.Conflict)
				{
					// The server indicated the MachineSynchronizationId already exists, a new console installation must be made for registration
					return null;
				}

				// Any other failure status throws HttpRequestException, which CloudEnrollment
				// wraps in CloudClientException.
				response.EnsureSuccessStatusCode();

				return await response.Content.ReadAsAsync<RegisterConsoleResult>(cancellationToken).ConfigureAwait(continueOnCapturedContext: false);
			}
		}

		internal async Task<Boolean> UnregisterConsoleAsync(Guid consoleId, CancellationToken cancellationToken)
		{
			Uri requestUri = new Uri(String.Format("{0}/v3.0/agentmanagement/consoles/{1}", _endpoint, consoleId));

			using (HttpResponseMessage response = await _client.DeleteAsync(requestUri, cancellationToken).ConfigureAwait(continueOnCapturedContext: false))
			{
				if (response.StatusCode == HttpStatusCode.NotFound)
				{
					// The server indicated the console was not registered
					return false;
				}

				response.EnsureSuccessStatusCode();
			}

			// Reached only after a success status, since EnsureSuccessStatusCode throws for every
			// other status except the 404 handled above.
			return true;
		}
	}
}
