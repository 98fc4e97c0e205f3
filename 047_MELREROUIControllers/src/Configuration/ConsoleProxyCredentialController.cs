/*
 * Decides whether outbound HTTP needs a proxy and, when it does, applies the stored proxy
 * configuration. ConfigureAsync(Uri) first sends a HEAD request with proxying turned off. If that
 * fails, it loads the stored proxy credential and retries the same location through the default
 * proxy; only when that succeeds does it apply the proxy configuration. Credential tests swap the
 * credentials on the shared default proxy and restore them in a finally block. A location counts
 * as reachable when a HEAD request returns headers without an HttpRequestException.
 */
using System;
using System.Globalization;
using System.Net;
using System.Net.Http;
using System.Security.Cryptography;
using System.Threading;
using System.Threading.Tasks;
using MELRERO.BusinessObjects;
using MELRERO.BusinessObjects.Configuration;
using MELRERO.BusinessObjects.Security;
using MELRERO.Core;
using MELRERO.Core.Net;
using MELRERO.Core.Net.Http;
using MELRERO.Data;
using MELRERO.Data.DbAccessLayer;
using MELRERO.Data.Services.Credentials;
using MELRERO.UI.Controllers.Credentials;


namespace MELRERO.UI.Controllers.Configuration
{
    public static class ConsoleProxyCredentialController
    {
        /// <summary>
        /// A CryptographicException raised while applying the stored configuration is logged and
        /// rethrown as a UserViewableException whose message includes the application name and the
        /// support contact text. Any other exception passes through unchanged.
        /// </summary>
        public static async Task ConfigureAsync(CancellationToken cancellationToken)
        {
            try
            {
                await BusinessObjects.FileDownload.ProxyConfiguration.ConfigureAsync(cancellationToken).ConfigureAwait(false);
            }
            catch (CryptographicException ex)
            {
                Trace.Error(ex);
                string contactCustomerSupportMessage = string.Format(CultureInfo.CurrentCulture, Properties.Resources.ContactCustomerSupport_2, Branding.Branded.ProductBrand, Branding.Branded.TechSupportUrl);
                throw new UserViewableException(string.Format(CultureInfo.CurrentCulture, Properties.Resources.CannotDecryptCredentialsExceptionMessage_3, PropertiesController.GetApplicationName(), Environment.NewLine, contactCustomerSupportMessage), true);
            }
        }

        /// <summary>
        /// Returns NotNeeded when direct access works, Configured when access through the proxy
        /// works and the configuration applies, ConfigurationFailed when applying throws a
        /// UserViewableException, and Misconfigured when neither direct nor proxied access works.
        /// </summary>
        public static async Task<ProxyConfigurationStatus> ConfigureAsync(Uri uri, CancellationToken cancellationToken)
        {
            Argument.NotNull(uri, nameof(uri));
            if (await ConnectedToInternetWithoutProxyAsync(uri, cancellationToken).ConfigureAwait(false))
            {
                Trace.Information("Connected to internet without proxy.");
                return ProxyConfigurationStatus.NotNeeded;
            }

            // This call sits outside the try, so its UserViewableException for a database
            // connection failure reaches the caller instead of becoming ConfigurationFailed.
            if (await TestInternetConnectionAsync(uri, cancellationToken).ConfigureAwait(false))
            {
                try
                {
                    Trace.Information("Applying proxy credentials if available.");
                    // Calls the parameterless overload; its UserViewableException wrapping a
                    // CryptographicException is caught just below.
                    await ConfigureAsync(cancellationToken).ConfigureAwait(false);
                    return ProxyConfigurationStatus.Configured;
                }
                catch (UserViewableException ex)
                {
                    Trace.Error(ex);
                    return ProxyConfigurationStatus.ConfigurationFailed;
                }
            }

            return ProxyConfigurationStatus.Misconfigured;
        }

        public static Task<bool> ConnectedToInternetAsync(ProxyCredentials proxyCredentials, CancellationToken cancellationToken)
        {
            Argument.NotNull(proxyCredentials, nameof(proxyCredentials));
            return ConnectedToInternetAsync(STEnvironment.ManifestUri, proxyCredentials, cancellationToken);
        }

        /// <summary>
        /// Tries up to two credential forms against the location and returns true on the first
        /// success: ToCrackedCredentials (or the default network credentials when the credentials
        /// are empty), then, for non-empty credentials only, ToUncrackedCredentials.
        /// </summary>
        public static async Task<bool> ConnectedToInternetAsync(Uri location, ProxyCredentials proxyCredentials, CancellationToken cancellationToken)
        {
            Argument.NotNull(location, nameof(location));
            Argument.NotNull(proxyCredentials, nameof(proxyCredentials));
            IWebProxy webProxy = WebRequest.DefaultWebProxy;
            // WebRequest.DefaultWebProxy is process-wide, so the original credentials are kept
            // here and put back in finally, even when a test throws.
            ICredentials originalCredentials = webProxy.Credentials;
            try
            {
                webProxy.Credentials = proxyCredentials.IsEmpty() ? CredentialCache.DefaultNetworkCredentials : proxyCredentials.ToCrackedCredentials();
                if (await IsHttpConnectionAvailableAsync(location, webProxy, cancellationToken).ConfigureAwait(false))
                {
                    return true;
                }

                // Empty credentials were already tried as the default network credentials, so
                // there is nothing else to try.
                if (proxyCredentials.IsEmpty() == false)
                {
                    webProxy.Credentials = proxyCredentials.ToUncrackedCredentials();
                    return await IsHttpConnectionAvailableAsync(location, webProxy, cancellationToken).ConfigureAwait(false);
                }

                return false;
            }
            finally
            {
                webProxy.Credentials = originalCredentials;
            }
        }

        public static Task<bool> ConnectedToInternetWithoutProxyAsync(CancellationToken cancellationToken)
        {
            return ConnectedToInternetWithoutProxyAsync(STEnvironment.ManifestUri, cancellationToken);
        }

        /// <summary>
        /// A null proxy makes the test bypass any proxy. A TaskCanceledException, which includes
        /// cancellation through the caller's token, is logged and yields false.
        /// HttpRequestException never reaches this method, because the helper already turns it into
        /// false.
        /// </summary>
        public static async Task<bool> ConnectedToInternetWithoutProxyAsync(Uri location, CancellationToken cancellationToken)
        {
            Argument.NotNull(location, nameof(location));
            bool isConnected = false;
            try
            {
                isConnected = await IsHttpConnectionAvailableAsync(location, null, cancellationToken).ConfigureAwait(false);
            }
            catch (TaskCanceledException ex)
            {
                Trace.Error(ex);
            }

            return isConnected;
        }

        /// <summary>
        /// Removes the proxy-setting credential usage first, then the service-user usage whose key
        /// is built from the service certificate, with ProxySetting given for both usage-type
        /// arguments.
        /// </summary>
        public static async Task RemoveProxyCredentialUsageAsync(CancellationToken cancellationToken)
        {
            ICredentialController controller = CredentialController.Create();
            await controller.RemoveCredentialUsageAsync(UserCredentialUsageType.ProxySetting, cancellationToken).ConfigureAwait(false);
            CredentialUsageKey usageKey = CredentialUsageKey.Create(controller.UserCertificateManagerAdapter.GetForService(), UserCredentialUsageType.ProxySetting, UserCredentialUsageType.ProxySetting);
            await controller.RemoveServiceUserUsageAsync(usageKey, cancellationToken).ConfigureAwait(false);
        }

        public static async Task<bool> TestInternetConnectionAsync(Uri location, CancellationToken cancellationToken)
        {
            Argument.NotNull(location, nameof(location));
            try
            {
                EnvelopedCmsUserCredential entityById = await CredentialController.Create().FindProxyCredentialAsync(cancellationToken).ConfigureAwait(false);
                // With no stored credential, ProxyCredentials.Empty makes the connection test use
                // the default network credentials.
                ProxyCredentials proxyCredentials = entityById == null ? ProxyCredentials.Empty : new ProxyCredentials(entityById.ToCredential());
                return await ConnectedToInternetAsync(location, proxyCredentials, cancellationToken).ConfigureAwait(false);
            }
            catch (ConnectionException e)
            {
                // A database ConnectionException from the credential lookup becomes a
                // UserViewableException, so proxy setup reports it as a database error.
                throw new UserViewableException(Properties.Resources.CannotConnectToDatabase, e);
            }
        }

        private static async Task<bool> IsHttpConnectionAvailableAsync(Uri location, IWebProxy proxy, CancellationToken cancellationToken)
        {
            // The handler is disposed by this outer using, which is why the HttpClient below is
            // built with disposeHandler set to false.
            using (HttpClientHandler handler = new HttpClientHandler() { CheckCertificateRevocationList = true} )
            {
                if (proxy != null)
                {
                    // PreAuthenticate and the proxy are set only when a proxy is given.
                    handler.PreAuthenticate = true;
                    handler.Proxy = proxy;
                }
                else
                {
                    // With no proxy, UseProxy is turned off so the request goes out directly, not
                    // through the system proxy.
                    handler.UseProxy = false;
                }
                using (var client = new HttpClient(handler, false))
                {
                    client.AddUserAgent();
                    using(HttpRequestMessage headMessage = new HttpRequestMessage {Method = HttpMethod.Head, RequestUri = location })
                    try
                    {
                        // HEAD with ResponseHeadersRead completes once headers arrive. The status
                        // code is never read, so any response counts as reachable.
                        using(var response = await client.SendAsync(headMessage, HttpCompletionOption.ResponseHeadersRead, cancellationToken).ConfigureAwait(false))
                        {
                        }

                        return true;
                    }
                    catch (HttpRequestException e)
                    {
                        // Only HttpRequestException becomes false here; a TaskCanceledException
                        // from a timeout or cancellation propagates to the caller.
                        Trace.Warning("Could not connect to '{0}': {1}", location, e);
                        return false;
                    }
                }
            }
        }
    }
}
