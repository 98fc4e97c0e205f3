/*
 * Gives callers a public layer over the activation key service. Each public method checks its
 * arguments, makes sure an access token is held, opens a fresh AgentActivationKeyClient for that
 * one call, and converts the service models into the public types. HttpRequestException from the
 * client is wrapped in CloudClientException with the shared resource message. Other exceptions
 * pass through, including the client's own CloudClientException and CloudClientNotFoundException.
 * The token is fetched on the first call and kept in _token for every later call on the same
 * instance.
 */
using MELRERO.Agent.Common;
using MELRERO.BusinessObjects.Configuration;
using MELRERO.Cloud.Client.Properties;
using MELRERO.Core;
using MELRERO.Core.Security;
using MELRERO.Net.Http.OpenId;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace MELRERO.Cloud.Client
{
	public sealed class AgentRegistrar
	{
		private readonly Credential _credential;
		private readonly Uri _keyService;
		/// <summary>
		/// Null until the first successful EnsureTokenAsync, and never cleared afterwards.
		/// </summary>
		private AccessToken _token;

		public AgentRegistrar(Uri keyService, Credential credential)
		{
			Argument.NotNull(keyService, nameof(keyService));
			Argument.NotNull(credential, nameof(credential));

			_keyService = keyService;
			_credential = credential;
		}

		/// <summary>
		/// Uses an expiration length of 45 days from the moment the key is created.
		/// </summary>
		public Task<String> CreateActivationKeyAsync(Int32 activationCount, Guid policyId, Guid consoleId, IReadOnlyDictionary<String, String> additionalProperties, CancellationToken cancellationToken)
		{
			return CreateActivationKeyAsync(activationCount, policyId, consoleId, TimeSpan.FromDays(45), additionalProperties, cancellationToken);
		}

		public async Task<String> CreateActivationKeyAsync(Int32 activationCount, Guid policyId, Guid consoleId, TimeSpan expirationLength, IReadOnlyDictionary<String, String> additionalProperties, CancellationToken cancellationToken)
		{
			Argument.Positive(activationCount, nameof(activationCount));
			Argument.NotEmpty(policyId, nameof(policyId));
			Argument.NotEmpty(consoleId, nameof(consoleId));
			Argument.NotNull(additionalProperties, nameof(additionalProperties));

			// Both bounds come from one UtcNow reading, so with the default length NotOnOrAfter is
			// exactly 45 days after NotBefore.
			DateTime notBefore = DateTime.UtcNow;
			DateTime notOnOrAfter = notBefore + expirationLength;

			var request = new AgentManagement.v30.Models.CreateActivationKeyRequest
			{
				ActivationCount = activationCount,
				ConsoleId = consoleId,
				NotBefore = notBefore,
				NotOnOrAfter = notOnOrAfter,
				PolicyId = policyId,
				CreatedBy = _credential.UserName,
				AdditionalProperties = additionalProperties
			};

			try
			{
			    // The client is disposed as soon as the call returns or throws, so each operation
			    // uses its own HttpClient.
			    using (var client = await CreateClientAsync(cancellationToken).ConfigureAwait(false))
			    {
			        return await client.CreateAsync(request, cancellationToken).ConfigureAwait(false);
			    }
			}
			catch (HttpRequestException exception)
			{
				throw new CloudClientException(Resources.AkctivationKeyClientFailed, exception);
			}
		}

		public async Task<ActivationKeyDetail> FindActivationKeyInfoAsync(String activationKey, CancellationToken cancellationToken)
		{
			Argument.NotEmpty(activationKey, nameof(activationKey));

			AgentManagement.v30.Models.ActivationKeyInfo activationKeyInfo;
			try
			{
			    using (var client = await CreateClientAsync(cancellationToken).ConfigureAwait(false))
			    {
			        activationKeyInfo = await client.FindAsync(activationKey, cancellationToken).ConfigureAwait(false);
			    }
			}
			catch (HttpRequestException exception)
			{
                throw new CloudClientException(Resources.AkctivationKeyClientFailed, exception);
            }

			// A null info means the service answered 404, and it becomes a null result.
			// Version.Parse runs outside the try, so a malformed console version throws its own
			// exception rather than CloudClientException. Missing additional properties become an
			// empty dictionary.
			return null == activationKeyInfo ? null : new ActivationKeyDetail(
				activationKeyInfo.InitialActivationCount,
				activationKeyInfo.ActivationCountRemaining,
				activationKeyInfo.Console.Id,
				activationKeyInfo.Console.Name,
				Version.Parse(activationKeyInfo.Console.Version),
				activationKeyInfo.CreatedBy,
				activationKeyInfo.NotBefore,
				activationKeyInfo.NotOnOrAfter,
				activationKeyInfo.Policy.Id,
				activationKeyInfo.Policy.Name,
				activationKeyInfo.AdditionalProperties ?? new Dictionary<String, String>());
		}

		public async Task<IReadOnlyList<ActivationKey>> FindActivationKeysAsync(CancellationToken cancellationToken)
		{
			AgentManagement.v30.Models.ActivationKeyInfo[] infos;
			try
			{
			    using (var client = await CreateClientAsync(cancellationToken).ConfigureAwait(false))
			    {
			        // The widest possible DateTime range and validOnly false give the broadest set
			        // this query can ask for.
			        infos = await client.FindAsync(DateTime.MinValue, DateTime.MaxValue, false, cancellationToken).ConfigureAwait(false);
			    }
			}
			catch (HttpRequestException exception)
			{
                throw new CloudClientException(Resources.AkctivationKeyClientFailed, exception);
            }

			// Each info is paired with its key string. The result is copied into an array, so the
			// projection runs once here and not on each enumeration by the caller.
			return infos.Select(key => new ActivationKey(key.ActivationKey, new ActivationKeyDetail(
				key.InitialActivationCount,
				key.ActivationCountRemaining,
				key.Console.Id,
				key.Console.Name,
				Version.Parse(key.Console.Version),
				key.CreatedBy,
				key.NotBefore,
				key.NotOnOrAfter,
				key.Policy.Id,
				key.Policy.Name,
				key.AdditionalProperties ?? new Dictionary<String, String>()))).ToArray();
		}

		public async Task<IReadOnlyList<ConsoleInformation>> FindAvailableConsolesAsync(CancellationToken cancellationToken)
		{
			AgentManagement.v30.Models.ConsoleInfo[] consoles;
			try
			{
			    using (var client = await CreateClientAsync(cancellationToken).ConfigureAwait(false))
			    {
			        consoles = await client.FindConsolesAsync(cancellationToken).ConfigureAwait(false);
			    }
			}
			catch (HttpRequestException exception)
			{
                throw new CloudClientException(Resources.AkctivationKeyClientFailed, exception);
            }

			// The console model carries no last-synchronized time, so that argument is passed as
			// null.
			return consoles
				.Select(console => new ConsoleInformation(new ConsoleIdentity(console.Id), console.Name, Version.Parse(console.Version), console.CompanyId, default(DateTime?)))
				.ToArray();
		}

		public async Task<IReadOnlyList<PolicySelection>> FindAvailablePoliciesAsync(Guid consoleId, CancellationToken cancellationToken)
		{
			Argument.NotEmpty(consoleId, nameof(consoleId));

			AgentManagement.v30.Models.PolicyInfo[] policies;
			try
			{
			    using (var client = await CreateClientAsync(cancellationToken).ConfigureAwait(false))
			    {
			        policies = await client.FindPoliciesAsync(consoleId, cancellationToken).ConfigureAwait(false);
			    }
			}
			catch (HttpRequestException exception)
			{
                throw new CloudClientException(Resources.AkctivationKeyClientFailed, exception);
            }

			return policies
				.Select(policy => new PolicySelection(policy.Id, policy.Name))
				.ToArray();
		}

		public async Task InvalidateActivationKeyAsync(String activationKey, CancellationToken cancellationToken)
		{
			Argument.NotNullOrEmpty(activationKey, nameof(activationKey));
			try
			{
			    using (var client = await CreateClientAsync(cancellationToken).ConfigureAwait(false))
			    {
			        // A key the service reports as missing surfaces as
			        // CloudClientNotFoundException from the client, which this catch does not
			        // intercept.
			        await client.InvalidateAsync(activationKey, cancellationToken).ConfigureAwait(false);
			    }
			}
			catch (HttpRequestException exception)
			{
                throw new CloudClientException(Resources.AkctivationKeyClientFailed, exception);
            }
		}

		private async Task<AgentActivationKeyClient> CreateClientAsync(CancellationToken cancellationToken)
		{
			// The token must be in place before the client is built, because the constructor
			// copies it into the Authorization header.
			await EnsureTokenAsync(cancellationToken).ConfigureAwait(continueOnCapturedContext: false);
			return new AgentActivationKeyClient(_keyService, _token);
		}

		private async Task EnsureTokenAsync(CancellationToken cancellationToken)
		{
			// Once a token is held, it is reused as is for the rest of the instance's life.
			if (null != _token)
			{
				return;
			}

			// The cloud support settings supply the token service address, and they are loaded
			// only when no token is cached yet.
			var settings = STEnvironment.LoadCloudSupportSettingsAsync(cancellationToken).ConfigureAwait(continueOnCapturedContext: false);

			// The user name is sent in the form produced by SiteExtensions.CreateUser and its Uri,
			// together with the password and the fixed text cloud_enrollment. The token is stored
			// only after the request completes, so a failed request leaves _token null and the
			// next call tries again.
			var token = await OpenIdClient.RequestAsync((await settings).ConsoleCloudSynchronizationStsUri, "cloud_enrollment", SiteExtensions.CreateUser(_credential.UserName).Uri.ToString(), _credential.Password, cancellationToken).ConfigureAwait(continueOnCapturedContext: false);
			_token = token;
		}
	}
}
