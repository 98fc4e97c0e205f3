/*
 * Registers this console again with the cloud service and replaces the stored cloud support
 * settings with values from the answer. Nothing happens unless the saved settings show remote sync
 * enrollment and a CloudSync credential exists for the current user certificate. Most registration
 * failures are logged and leave the stored settings untouched. An unauthorized-company response
 * instead saves a blank CloudSupportSettings in place of the old one.
 */
namespace MELRERO.Backup.Protect
{
    using System;
    using System.Threading;
    using System.Threading.Tasks;
    using MELRERO.Agent.Common;
    using MELRERO.BusinessObjects.Configuration;
    using MELRERO.Cloud.Client;
    using MELRERO.CA;
    using MELRERO.BusinessObjects.Security;
    using MELRERO.Data;
    using MELRERO.Data.Protect.Console;
    using MELRERO.Data.Services.Configuration;
    using MELRERO.Data.Services.Credentials;
    using MELRERO.Net.Http.OpenId;

    internal static class CloudEnrollment
    {
        internal static async Task RefreshAsync(
            CancellationToken cancellationToken)
        {
            Trace.Out().Information("Starting refresh of cloud enrollment.");

            var cloudSupportSettings = await STEnvironment.LoadCloudSupportSettingsAsync(cancellationToken).ConfigureAwait(continueOnCapturedContext: false);
            // Settings are loaded first, so a console that was never enrolled is left alone
            // without touching credentials or the network.
            if (!cloudSupportSettings.RemoteSyncEnrolled)
            {
                Trace.Out().Information("Cloud sync is not configured, cloud enrollment will not be refreshed.");
                return;
            }

            cancellationToken.ThrowIfCancellationRequested();

            var credentialFacade = CredentialFacade.Create();
            // The credential is keyed by the current user certificate and the CloudSync usage
            // type, so it is found only for the user whose certificate is current.
            var credentialUsageKey = CredentialUsageKey.Create(credentialFacade.UserCertificateManagerAdapter.GetCurrent(), UserCredentialUsageType.CloudSync);
            var credential = await credentialFacade.FindAsync(credentialUsageKey, cancellationToken).ConfigureAwait(continueOnCapturedContext: false);
            if (credential == null)
            {
                Trace.Out().Warning("Cloud sync credentials do not exist, cloud enrollment will not be refreshed.");
                return;
            }

            cancellationToken.ThrowIfCancellationRequested();

            var consoleIdentityRepository = RepositoryFactory.Current.CreateInstance<IConsoleIdentityRepository>();
            var consoleIdentity = await consoleIdentityRepository.FindAsync(STEnvironment.ConsoleId, cancellationToken).ConfigureAwait(continueOnCapturedContext: false);

            var activation = STEnvironment.Activation;
            // The client is built from the activation's user account STS and console registration
            // URIs together with the stored credential.
            var cloudEnrollment = new Cloud.Client.CloudEnrollment(activation.UserAccountStsUri, activation.ConsoleRegistrationUri, credential.ToCredential());
            ConsoleRegistration consoleRegistration;
            try
            {
                consoleRegistration = await cloudEnrollment.RegisterConsoleAsync(consoleIdentity, STEnvironment.ProductVersion, cancellationToken).ConfigureAwait(continueOnCapturedContext: false);
            }
            catch (AccessTokenException e)
            {
                Trace.Out().Warning("Cloud enrollment refresh failed: {0}", e);
                return;
            }
            catch (UnauthorizedCompanyException e)
            {
                Trace.Out().Warning("Cloud enrollment refresh failed: {0}", e);
                // Unlike the other failures, this one falls through with a null registration, so
                // the code below saves settings with none of the registration values set and
                // RemoteSyncEnrolled not set to true.
                consoleRegistration = null;
            }
            catch (CloudClientException e)
            {
                Trace.Out().Warning("Cloud enrollment refresh failed: {0}", e);
                return;
            }
            catch (TimeoutException e)
            {
                Trace.Out().Warning("Cloud enrollment refresh failed: {0}", e);
                return;
            }

            // A new object replaces the loaded settings entirely, so values that are not copied
            // from the registration are not carried over.
            cloudSupportSettings = new CloudSupportSettings();
            if (consoleRegistration != null)
            {
                cloudSupportSettings.DelegateCompanyId = consoleRegistration.CompanyId;

                cloudSupportSettings.AgentResultsUri = consoleRegistration.AgentResultsUri;
                cloudSupportSettings.AgentResultsStsUri = consoleRegistration.AgentResultsStsUri;
                cloudSupportSettings.AgentSupportUri = consoleRegistration.AgentSupportUri;
                cloudSupportSettings.AgentSupportStsUri = consoleRegistration.AgentSupportStsUri;

                // The subject key identifier comes from the local console certificate, not from
                // the registration response.
                cloudSupportSettings.CloudAuthenticationSubjectKeyIdentifier = ConsoleCertificateManager.FindConsoleCertificateSubjectKeyIdentifier();

                cloudSupportSettings.ConsoleCloudSynchronizationUri = consoleRegistration.ConsoleCloudSynchronizationUri;
                cloudSupportSettings.ConsoleCloudSynchronizationStsUri = consoleRegistration.ConsoleCloudSynchronizationStsUri;

                cloudSupportSettings.RemoteSyncEnrolled = true;
            }

            await STEnvironment.SaveCloudSupportSettingsAsync(cloudSupportSettings, cancellationToken).ConfigureAwait(continueOnCapturedContext: false);

            Trace.Out().Information("Finished refresh of cloud enrollment.");
        }
    }
}
