using System.Threading;
using System.Threading.Tasks;
using MELRERO.BusinessObjects.Configuration;
using MELRERO.BusinessObjects.Security;
using MELRERO.Core.Net;

namespace MELRERO.BusinessObjects.FileDownload
{
    /// <summary>Helper class responsible for configuring the global proxy.</summary>
    public static class ProxyConfiguration
    {
        /// <summary>Configures the proxy.</summary>
        /// <param name="proxyCredentials">The proxy credentials.</param>
        public static void Configure(ProxyCredentials proxyCredentials)
        {
            ProxyCredentials.InitGlobalProxy(proxyCredentials);
        }

        /// <summary>Configures the proxy asynchronous.</summary>
        /// <param name="cancellationToken">A <see cref="CancellationToken" />.</param>
        /// <returns>An asynchronous result that yields a Task.</returns>
        public static async Task ConfigureAsync(CancellationToken cancellationToken)
        {
            // When no proxy is configured, null is passed to clear any global proxy set earlier.
            bool usesProxy = (await STEnvironment.LoadEnvironmentSettingsAsync(cancellationToken).ConfigureAwait(false)).ConsoleSettings.UsesProxy;
            if (!usesProxy)
            {
                ProxyCredentials.InitGlobalProxy(null);
                return;
            }

            // The usage key is built from the current user's certificate together with the HTTP
            // proxy usage type.
            var usageKey = MELRERO.Data.Services.Credentials.CredentialUsageKey.Create(
                UserCertificateManagerAdapter.Create().GetCurrent(),
                MELRERO.Data.Services.Credentials.UserCredentialUsageType.HttpProxy,
                MELRERO.Data.Services.Credentials.UserCredentialUsageType.HttpProxy);
            var credential = await CredentialFacade.Create().FindAsync(usageKey, cancellationToken).ConfigureAwait(false);
            // A user with no stored credential gets ProxyCredentials.Empty, not null. The proxy is
            // still set up, just without credentials.
            ProxyCredentials.InitGlobalProxy(credential == null ? ProxyCredentials.Empty : new ProxyCredentials(credential.ToCredential()));
        }

        /// <summary>
        /// Configures the proxy but does not throw if it's not possible to access the user's credential (e.g. can't decrypt).
        /// </summary>
        /// <param name="cancellationToken">A <see cref="CancellationToken" />.</param>
        /// <returns>An asynchronous result that yields a Task.</returns>
        public static async Task SafeConfigureAsync(CancellationToken cancellationToken)
        {
            bool usesProxy = (await STEnvironment.LoadEnvironmentSettingsAsync(cancellationToken).ConfigureAwait(false)).ConsoleSettings.UsesProxy;
            if (!usesProxy)
            {
                ProxyCredentials.InitGlobalProxy(null);
                return;
            }

            ICredentialFacade credentialFacade = CredentialFacade.Create();
            var usageKey = MELRERO.Data.Services.Credentials.CredentialUsageKey.Create(
                credentialFacade.UserCertificateManagerAdapter.GetCurrent(),
                MELRERO.Data.Services.Credentials.UserCredentialUsageType.HttpProxy);
            // SafeFindAsync is used in place of FindAsync so that an unreadable credential does
            // not stop the proxy from being configured.
            var credential = await credentialFacade.SafeFindAsync(usageKey, cancellationToken).ConfigureAwait(false);
            // A null result falls back to ProxyCredentials.Empty, the same as when no credential
            // is stored.
            ProxyCredentials.InitGlobalProxy(credential == null ? ProxyCredentials.Empty : new ProxyCredentials(credential));
        }
    }
}
