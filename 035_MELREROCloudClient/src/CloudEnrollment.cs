/*
 * Registers, lists and unregisters consoles with the cloud console registration service. Each
 * public method gets a token from the user account token service given at construction, opens a
 * fresh ConsoleRegistrationClient for the one call, and maps the service models to public types.
 * HttpRequestException and UnsupportedMediaTypeException from the call are wrapped in
 * CloudClientException with the enrollment message. Registration gathers the console certificate
 * chain, seat counts and a machine digest before any network call. It then turns the result's
 * endpoint list into a ConsoleRegistration.
 */
using MELRERO.Agent.Common;
using MELRERO.Cloud.Client.Properties;
using MELRERO.Core;
using MELRERO.Core.Collections.Generic;
using MELRERO.Core.Security;
using MELRERO.Licensing.Client;
using MELRERO.Licensing.Protect;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Security.Cryptography.X509Certificates;
using System.Threading;
using System.Threading.Tasks;

using MELRERO.Net.Http.OpenId;

namespace MELRERO.Cloud.Client
{
    public sealed class CloudEnrollment
    {
        private readonly Uri _consoleRegistrationService;
        private readonly Credential _credential;
        private readonly Uri _userAccountSts;
        /// <summary>
        /// Null until the first successful token request, then reused by every later call on this
        /// instance.
        /// </summary>
        private AccessToken _token;

        public CloudEnrollment(Uri userAccountSts, Uri consoleRegistrationService, Credential credential)
        {
            Argument.NotNull(userAccountSts, nameof(userAccountSts));
            Argument.NotNull(consoleRegistrationService, nameof(consoleRegistrationService));
            Argument.NotNull(credential, nameof(credential));

            _userAccountSts = userAccountSts;
            _consoleRegistrationService = consoleRegistrationService;
            _credential = credential;
        }

        public async Task<IReadOnlyList<RegisteredConsole>> FindRegisteredConsolesAsync(CancellationToken cancellationToken)
        {
            AgentManagement.v30.Models.RegisteredConsole[] registeredConsoles;
            try
            {
                using (var client = await CreateClientAsync(cancellationToken).ConfigureAwait(continueOnCapturedContext: false))
                {
                    registeredConsoles = await client.FindRegisteredConsolesAsync(cancellationToken).ConfigureAwait(continueOnCapturedContext: false);
                }
            }
            catch (Exception exception) when (exception is HttpRequestException ||
                                              exception is UnsupportedMediaTypeException)
            {
                throw new CloudClientException(Resources.EnrollmentClientFailed, exception);
            }

            // Version.Parse runs outside the try, so a malformed version throws its own exception.
            // The last-synchronized time is passed through from the service.
            return registeredConsoles.Select(console => new RegisteredConsole(new ConsoleInformation(new ConsoleIdentity(console.Information.Id), console.Information.Name, Version.Parse(console.Information.Version), console.Information.CompanyId, console.LastSynchronizedOn),
                console.CurrentStorageUsage,
                console.MaxStorageAllowed,
                console.ProvisionalAgents,
                console.RegisteredAgents)).ToArray();
        }

        public async Task<ConsoleRegistration> RegisterConsoleAsync(Data.Protect.Console.ConsoleIdentity consoleIdentity, Version consoleVersion, CancellationToken cancellationToken)
        {
            Argument.NotNull(consoleIdentity, nameof(consoleIdentity));
            Argument.NotNull(consoleVersion, nameof(consoleVersion));

            AgentManagement.v30.Models.RegisterConsoleRequest request;
            // The chain built from the console certificate is copied element by element, from the
            // certificate itself toward its root, into a collection exported as one PKCS#7 blob.
            // The chain and certificate are disposed when the block ends, after the exported bytes
            // are stored in the request.
            using (var chain = new X509Chain())
            using (X509Certificate2 consoleCertificate = CA.ConsoleCertificateManager.FindConsoleCertificate())
            {
                chain.Build(consoleCertificate);
                var certificateChain = new X509Certificate2Collection();
                foreach (X509ChainElement element in chain.ChainElements)
                {
                    certificateChain.Add(element.Certificate);
                }
                request = new AgentManagement.v30.Models.RegisterConsoleRequest
                {
                    Information = new AgentManagement.v30.Models.CloudSynchronizationConsoleInfo
                    {
                        AssetSeats = Licensing.Protect.Licensing.DeploymentMaximumSeats,
                        PatchSeats = Licensing.Protect.Licensing.DeploymentMaximumSeats,
                        CertificateChain = certificateChain.Export(X509ContentType.Pkcs7),
                        Console = new AgentManagement.v30.Models.ConsoleInfo
                        {
                            Id = consoleIdentity.Uid,
                            Name = consoleIdentity.Name,
                            Version = consoleVersion.ToString()
                        }
                    },
                    MachineDigest = MachineId.Calculate().GetMachineId()
                };
            }

            AgentManagement.v30.Models.RegisterConsoleResult result;
            try
            {
                // The token and client are created only after the request is built, so a
                // certificate failure happens before any network traffic.
                using (var client = await CreateClientAsync(cancellationToken).ConfigureAwait(continueOnCapturedContext: false))
                {
                    result = await client.RegisterConsoleAsync(request, cancellationToken).ConfigureAwait(continueOnCapturedContext: false);
                }
            }
            catch (Exception exception) when (exception is HttpRequestException ||
                                              exception is UnsupportedMediaTypeException)
            {
                throw new CloudClientException(Resources.EnrollmentClientFailed, exception);
            }

            // A null result is the client's mapping of a 409 Conflict response, and it is reported
            // here as UnauthorizedCompanyException.
            if (null == result)
            {
                throw new UnauthorizedCompanyException();
            }


            // ToDictionary throws if the service returns two endpoints with the same id. Ids the
            // service omitted are read with GetValueOrDefault instead of the indexer, so they do
            // not raise KeyNotFoundException.
            Dictionary<Guid, Uri> endpoints = result.ServiceEndpoints.ToDictionary(endpoint => endpoint.Id, endpoint => endpoint.Uri);

            return new ConsoleRegistration(result.CompanyId,
                                           endpoints.GetValueOrDefault(ServiceEndpointIds.AgentResultsSts),
                                           endpoints.GetValueOrDefault(ServiceEndpointIds.AgentResults),
                                           endpoints.GetValueOrDefault(ServiceEndpointIds.AgentSupportSts),
                                           endpoints.GetValueOrDefault(ServiceEndpointIds.AgentSupport),
                                           endpoints.GetValueOrDefault(ServiceEndpointIds.ConsoleCloudSynchronizationSts),
                                           endpoints.GetValueOrDefault(ServiceEndpointIds.ConsoleCloudSynchronization));
        }

        public async Task<Boolean> UnregisterConsoleAsync(Guid consoleId, CancellationToken cancellationToken)
        {
            Argument.NotEmpty(consoleId, nameof(consoleId));
            try
            {
                using (var client = await CreateClientAsync(cancellationToken).ConfigureAwait(continueOnCapturedContext: false))
                {
                    // Returns false when the service answers 404 for the console, and true when it
                    // accepts the delete.
                    return await client.UnregisterConsoleAsync(consoleId, cancellationToken).ConfigureAwait(continueOnCapturedContext: false);
                }
            }
            catch (Exception exception) when (exception is HttpRequestException ||
                                              exception is UnsupportedMediaTypeException)
            {
                throw new CloudClientException(Resources.EnrollmentClientFailed, exception);
            }
        }

        private async Task<ConsoleRegistrationClient> CreateClientAsync(CancellationToken cancellationToken)
        {
            await EnsureTokenAsync(cancellationToken).ConfigureAwait(continueOnCapturedContext: false);
            return new ConsoleRegistrationClient(_consoleRegistrationService, _token);
        }

        private async Task EnsureTokenAsync(CancellationToken cancellationToken)
        {
            // Unlike AgentRegistrar, the token service address is the one passed to the
            // constructor rather than one loaded from settings.
            if (null != _token)
            {
                return;
            }

            // The token is stored only after the request completes, so a failed request leaves
            // _token null and the next call asks again.
            var token = await OpenIdClient.RequestAsync(_userAccountSts, "cloud_enrollment", SiteExtensions.CreateUser(_credential.UserName).Uri.ToString(), _credential.Password, cancellationToken).ConfigureAwait(continueOnCapturedContext: false);
            _token = token;
        }
    }
}
