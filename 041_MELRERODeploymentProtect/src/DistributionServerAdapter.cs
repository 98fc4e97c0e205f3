/*
 * Builds the distribution-server settings for a patch deployment template, or returns null when
 * the template does not use distribution servers or no servers are configured. The server model is
 * loaded for the service user. Each server becomes a parameter with its client URI and, when it
 * has client credentials, the decrypted credential. Parameters are keyed by server Id so the
 * template's default relay and each IP range's primary and secondary server can be found by Id.
 * When IP-range selection is on and ranges exist, the configuration also carries client-range
 * bindings and the full server list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Threading;
using System.Threading.Tasks;
using MELRERO.BusinessObjects.Security;
using MELRERO.Core.Messaging;
using MELRERO.Core.Security;
using MELRERO.Data;
using MELRERO.Data.Protect.Deployments;
using MELRERO.Data.Protect.DistributionServers;
using MELRERO.Data.Services.Credentials;
using MELRERO.Deployment.Packaging;
using MELRERO.Deployment.Protect.Properties;
using MELRERO.Services.Interfaces.Console.Messaging;

namespace MELRERO.Deployment.Protect
{
    internal static class DistributionServerAdapter
    {
        internal static async Task<DistributionServerConfiguration> CreateDistributionServerParametersAsync(
            PatchDeployTemplate deployTemplateDetail,
            IEventAggregator eventAggregator,
            CancellationToken cancellationToken)
        {
            if (!deployTemplateDetail.UseDistributionServers)
            {
                return null;
            }

            // The model is loaded before any server work, so a template that opts in but has no
            // servers in the model still yields null.
            DistributionServerModel dsModel =
                await SelectDistributionServerModelWithCredentialsAsync(cancellationToken).ConfigureAwait(false);

            if (dsModel == null || !dsModel.Servers.Any())
            {
                return null;
            }

            // Keyed by server Id; Dictionary.Add throws if two servers in the model share an Id.
            var foundDistServerDictionary = new Dictionary<int, DistributionServerParameter>();
            foreach (MELRERO.Data.Protect.DistributionServers.DistributionServer dsConfig in dsModel.Servers)
            {
                DistributionServerParameter dar =
                    await CreateDistributionServerParamAsync(dsConfig, eventAggregator, cancellationToken).ConfigureAwait(false);
                foundDistServerDictionary.Add( dar.Id, dar );
            }

            // Chosen before the IP-range branch because both returned configurations carry it.
            DistributionServerParameter specificDistributionServer =
                GetSpecificDistributionServer( deployTemplateDetail, foundDistServerDictionary );

            // Determine Relay Server Configuration
            if (deployTemplateDetail.UseDistributionServerByIPRange && dsModel.IPRanges.Count > 0)
            {
                // Each binding maps an address range to server names, not Ids. An Id missing from
                // the dictionary makes the indexer throw KeyNotFoundException. A range without a
                // secondary server gets a null secondary name.
                var ranges = new List<DistributionServerClientBinding>( dsModel.IPRanges.Count );

                foreach(IPRange ipRange in dsModel.IPRanges)
                {
                    MELRERO.Core.Net.IPRange range = MELRERO.Core.Net.IPRange.CreateRange(ipRange.LowerBound, ipRange.UpperBound);

                    ranges.Add( new DistributionServerClientBinding(range, foundDistServerDictionary[ipRange.PrimaryServerId].Name,
                            ipRange.SecondaryServerId.HasValue ? foundDistServerDictionary[ipRange.SecondaryServerId.Value].Name : null)
                    );
                }

                // Stagger minutes are passed only when RSStaggerStarts is set, otherwise null. For
                // example, StaggerStartupMinutes of 10 with RSStaggerStarts false passes null.
                return new DistributionServerConfiguration(deployTemplateDetail.RelayErrorRetry,
                    deployTemplateDetail.RSStaggerStarts ? deployTemplateDetail.StaggerStartupMinutes : null,
                    deployTemplateDetail.UseVendorSite,
                    ranges,
                    foundDistServerDictionary.Values.ToArray(),
                    specificDistributionServer);
            }

            // Without IP-range selection, only the retry, stagger, vendor-site and specific-server
            // settings are passed.
            return new DistributionServerConfiguration(deployTemplateDetail.RelayErrorRetry,
                    deployTemplateDetail.RSStaggerStarts ? deployTemplateDetail.StaggerStartupMinutes : null,
                    deployTemplateDetail.UseVendorSite,
                    specificDistributionServer
                );
        }

        /// <summary>
        /// Converts one server into a parameter. Its URI is ClientAddress with the port replaced by
        /// HttpPort, where a missing HttpPort becomes 0. File URIs keep their address unchanged.
        /// </summary>
        private static async Task<DistributionServerParameter> CreateDistributionServerParamAsync( MELRERO.Data.Protect.DistributionServers.DistributionServer server, IEventAggregator eventAggregator, CancellationToken cancellationToken)
        {
            var uri = new UriBuilder(server.ClientAddress);
            if (uri.Scheme != Uri.UriSchemeFile)
            {
                uri.Port = server.HttpPort.GetValueOrDefault();
            }

            // Credentials are looked up only for servers flagged with client credentials; the rest
            // carry a null credential.
            if (!server.HasClientCredentials)
            {
                return new DistributionServerParameter(server.Id, server.Name, uri.Uri, null);
            }

            return new DistributionServerParameter(server.Id, server.Name, uri.Uri, await FindAndDecryptClientCredentialsAsync(server, eventAggregator, cancellationToken).ConfigureAwait(false));
        }

        /// <summary>
        /// Looks up the enveloped credential stored for the service user under the
        /// distribution-server-client usage and this server's Id, and decrypts it with the service
        /// user's certificates. Returns null when no credential is stored, or when decryption
        /// throws CryptographicException. In that case the error is traced and, if a reporter is
        /// given, a failed-read console message naming the server and credential is published.
        /// </summary>
        private static async Task<Credential> FindAndDecryptClientCredentialsAsync(MELRERO.Data.Protect.DistributionServers.DistributionServer distributionServer, IEventAggregator errorReporter, CancellationToken cancellationToken)
        {
            ICredentialFacade credentialFacade = CredentialFacade.Create();

            CredentialUser serviceUser = credentialFacade.UserCertificateManagerAdapter.GetForService();

            var key = CredentialUsageKey.Create(serviceUser, UserCredentialUsageType.DistributionServerClient, distributionServer.Id);

            EnvelopedCmsUserCredential credential = await credentialFacade.FindAsync(key, cancellationToken).ConfigureAwait(false);

            if (credential == null)
            {
                Trace.Out().Verbose(
                    "No credentials usages found for distribution server {0}'s client.", distributionServer.Name);

                return null;
            }

            try
            {
                return credential.ToCredential(credentialFacade.UserCertificateManagerAdapter, serviceUser);
            }
            catch (CryptographicException ex)
            {
                Trace.Out().Error(ex);

                errorReporter?.Publish( new ConsoleServiceMessage(ServiceOperation.FailedRead, string.Format(System.Globalization.CultureInfo.CurrentCulture,
                       Resources.DistributionServerCredentialNotSharedWithService_2,
                       distributionServer.Name,
                       credential.Name)));
            }

            // ReSharper disable once RedundantJumpStatement
            return null;
        }

        /// <summary>
        /// Returns the parameter for DefaultRelayId only when both distribution-server flags are
        /// set and an Id is present, otherwise null. An Id not among the loaded servers makes the
        /// indexer throw KeyNotFoundException.
        /// </summary>
        private static DistributionServerParameter GetSpecificDistributionServer(
            PatchDeployTemplate deployTemplateDetail, IReadOnlyDictionary<int, DistributionServerParameter> dictionary)
        {
            if (deployTemplateDetail.UseDistributionServers && deployTemplateDetail.UseSpecificDistributionServer )
            {
                if (deployTemplateDetail.DefaultRelayId.HasValue)
                {
                    return dictionary[(int) deployTemplateDetail.DefaultRelayId];
                }
            }
            return null;
        }

        /// <summary>
        /// Queries the repository with the service user from a certificate-manager context, so the
        /// returned model includes that user's credential data.
        /// </summary>
        private static Task<DistributionServerModel> SelectDistributionServerModelWithCredentialsAsync( CancellationToken cancellationToken)
        {
            var repository = RepositoryFactory.Current.CreateInstance<IDistributionServerRepository>();

            // Needed to hack up so we could use the UserContext
            ICredentialUserContext userContext = UserCertificateManagerAdapter.Create();
            return repository.FindModelAsync(userContext.GetForService(), cancellationToken);
        }
    }
}
