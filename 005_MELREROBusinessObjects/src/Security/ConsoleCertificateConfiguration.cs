namespace MELRERO.BusinessObjects.Security
{
    using Trace = MELRERO.BusinessObjects.Trace;
    using System;
    using System.Collections.Generic;
    using System.Configuration;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using System.Net;
    using System.Net.Sockets;
    using System.Reflection;
    using System.Security.Cryptography.X509Certificates;
    using System.Threading;
    using System.Threading.Tasks;
    using System.Transactions;
    using System.Xml;
    using MELRERO.BusinessObjects.Configuration;
    using MELRERO.CA;
    using MELRERO.Core;
    using MELRERO.Core.Configuration;
    using MELRERO.Core.Security.Cryptography;
    using MELRERO.Data;
    using MELRERO.Data.Configuration;
    using MELRERO.Data.DbAccessLayer;
    using MELRERO.Data.Protect.Policies;
    using MELRERO.Data.Services;
    using MELRERO.Data.Services.Credentials;
    using MELRERO.ServiceModel.Configuration;

    /// <summary>
    /// Provides functionality to manage the Console Certificate for a Console Engine instance.
    /// </summary>
    public static class ConsoleCertificateConfiguration
    {
        /// <summary>
        /// The file name used for console certificate response backups.
        /// </summary>
        private const string ConsoleCertificateResponseFileName = "ConsoleCertificate.rsp";

        /// <summary>
        /// Accepts a Console Certificate response and commits the credential and credential access entities to their associated repositories.
        /// </summary>
        /// <param name="newConsoleCertificaiteBuffer">
        /// The Console Certificate response data buffer.
        /// </param>
        /// <param name="cancellationToken">
        /// The <see cref="CancellationToken"/> used for processing.
        /// </param>
        /// <returns>
        /// The <see cref="Task"/>.
        /// </returns>
        public static async Task AcceptConsoleCertificateAsync(byte[] newConsoleCertificaiteBuffer, CancellationToken cancellationToken)
        {
            var certManagerAdapter = UserCertificateManagerAdapter.Create();

            // The old service user must be captured before the new certificate is accepted,
            // because afterwards GetForService resolves to the new certificate.
            var originalServiceUser = certManagerAdapter.GetForService();
            // Serializable isolation stops other writers from changing the credentials between the
            // read and the rewrite.
            using (var tx = TransactionFactory.CreateCommittableTransaction(IsolationLevel.Serializable))
            using (var connection = new Connection(DatabaseConfiguration.ConnectionString))
            {
                await connection.OpenAsync(tx, cancellationToken).ConfigureAwait(false);

                var credentialRepository = RepositoryFactory.Current.CreateInstance<IUserCredentialRepository>(connection);
                // Credentials are decrypted with the old certificate before it is replaced,
                // because they can no longer be decrypted once the new one is in effect.
                var credentials = await credentialRepository.FindAsync(originalServiceUser, cancellationToken).ConfigureAwait(false);

                // build envelopes for new service user
                var cmsUserBuilders = (from credential in credentials
                                       select SafeCreateDecryptedBuilder(credential, originalServiceUser, certManagerAdapter))
                                      .Where(builder => builder != null)
                                                .ToArray();

                var credentialUsageRepository = RepositoryFactory.Current.CreateInstance<IUserCredentialUsageRepository>(connection);
                var credentialUsages = await credentialUsageRepository.FindAsync(
                                           credentials.Select(cred => (originalServiceUser, cred)).ToArray(),
                                           cancellationToken).ConfigureAwait(false);

                // New certificate is effective after this call
                ConsoleCertificateManager.AcceptConsoleCertificateResponse(newConsoleCertificaiteBuffer);

                // get cert for new user
                var newServiceUser = certManagerAdapter.GetForService();

                // update
                await SafeUpdateReencryptedCredentialsAsync(
                    cmsUserBuilders,
                    credentialUsages,
                    newServiceUser,
                    credentialRepository,
                    credentialUsageRepository).ConfigureAwait(false);

                // we get here so all credentials after failing, so commit the TX
                await tx.CommitAsync().ConfigureAwait(false);
            }
        }

        public static Task ReissueAsync(
            IReadOnlyCollection<string> dnsNames,
            IReadOnlyCollection<IPAddress> ipAddresses,
            bool useExistingKeys,
            CancellationToken cancellationToken)
        {
            return ReissueAsync(dnsNames, ipAddresses, useExistingKeys, null, cancellationToken);
        }

        /// <summary>
        /// Update the current <see cref="STEnvironment"/> with the new console certificate.
        /// </summary>
        /// <remarks>
        /// Both the application configuration and the STEnvironment.config file will be updated.
        /// This implementation should only be used from local elevated processes, it can cause deadlocks if called
        /// from a remote process.
        /// </remarks>
        public static void UpdateEnvironment()
        {
            try
            {
                // update app.config
                STConfigurationManager.SaveConfiguration();
            }
            catch (ConfigurationErrorsException exception)
            {
                // Wrapped configuration exceptions are an application error and recognized by shutdown manager so don't exit early
                Trace.Out().Error(exception);
            }

            // update the external configuration file...
            var path = Path.Combine(GetApplicationPath(), "STEnvironment.config");
            // A null XmlResolver stops external entities from being resolved while the config is
            // loaded.
            var config = new XmlDocument { XmlResolver = null };
            using (var reader = XmlReader.Create(path, new XmlReaderSettings { XmlResolver = null }))
            {
                config.Load(reader);
            }

            var node = config.SelectSingleNode("environment");
            if (node?.Attributes?["consoleCertificateSerialNumber"] == null)
            {
                throw new InvalidOperationException(Properties.Resources.ErrorBadConfig);
            }

            // A missing environment node or serial number attribute throws before the file is
            // written, so the file is never partly updated.
            node.Attributes["consoleCertificateSerialNumber"].Value = ConsoleCertificateManager.FindConsoleCertificateSerialNumber();

            config.Save(path);

            // update the Http.sys endpoint
            var endPoint = new IPEndPoint(IPAddress.Any, STEnvironment.ConsoleServicesPort);
            using (var httpApi = new HttpApiConfig())
            {
                // The existing SSL settings are read first so that only the certificate hash
                // changes when the binding is deleted and recreated.
                var sslConfig = httpApi.GetSslConfiguration(endPoint);
                httpApi.DeleteSslConfiguration(endPoint);
                sslConfig.SetSslHash(ConsoleCertificateManager.FindConsoleCertificateHash());
                httpApi.SetSslConfiguration(endPoint, sslConfig);
            }
        }

        internal static async Task ReissueAsync(
            IReadOnlyCollection<string> dnsNames,
            IReadOnlyCollection<IPAddress> ipAddresses,
            bool useExistingKeys,
            X509Certificate2 issuingCertificate,
            CancellationToken cancellationToken)
        {
            Argument.NotNull(dnsNames, nameof(dnsNames));
            Argument.NotNull(ipAddresses, nameof(ipAddresses));

            // Only a locally issued console certificate can be reissued here.
            if (!ConsoleCertificateManager.IsConsoleIssuedLocally())
            {
                throw new InvalidOperationException(Properties.Resources.ErrorReissueNotSupported);
            }

            var reissueRequest = ConsoleCertificateManager.CreateConsoleCertificateReissueRequest(STEnvironment.ConsoleId.ToString(), dnsNames, ipAddresses, useExistingKeys);

            var responseBuffer =
                issuingCertificate == null
                    ? CertificateAuthority.IssueConsoleCertificate(reissueRequest)
                    : CertificateAuthority.IssueConsoleCertificate(reissueRequest, issuingCertificate);

            // backup response to secondary location if later steps fail
            var requestFilePath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), ConsoleCertificateResponseFileName);
            // The response is saved before acceptance so it is still on disk if acceptance fails;
            // the error message points the user to this path.
            File.WriteAllBytes(requestFilePath, responseBuffer);

            try
            {
                // accept the certificate
                await AcceptConsoleCertificateAsync(responseBuffer, cancellationToken).ConfigureAwait(false);
            }
            catch (Exception exception)
            {
                // give the user more information about what happened
                throw new InvalidOperationException(
                    string.Format(CultureInfo.CurrentCulture, Properties.Resources.ErrorReissueconsoleCertificate_1, requestFilePath),
                    exception);
            }

            // update the environment
            UpdateEnvironment();

            // The backup is deleted only after acceptance and the environment update have
            // succeeded; a failure to delete is logged and does not fail the reissue.
            try
            {
                // remove the backup reissue response file.
                File.Delete(requestFilePath);
            }
            catch (IOException)
            {
                Trace.Out().Warning("Unable to delete certificate re-issue request backup file '{0}'.", requestFilePath);
            }

            // The policy version is updated last, after the new certificate is in place.
            await RepositoryFactory.Current.CreateInstance<IPolicyRepository>().UpdateVersionAsync(cancellationToken).ConfigureAwait(false);
        }

        /// <summary>
        /// Get the full path to the application.
        /// </summary>
        /// <returns>
        /// The <see cref="string"/> representing the full path to the run-time executable.
        /// </returns>
        private static string GetApplicationPath()
        {
            // CodeBase is a file URI, so LocalPath turns it into a file system path. The entry
            // assembly is null in some hosts, so this assembly is used instead.
            return Path.GetDirectoryName(new Uri((Assembly.GetEntryAssembly() ?? typeof(ConsoleCertificateConfiguration).Assembly).CodeBase).LocalPath);
        }

        /// <summary>
        /// Safely create a <see cref="EnvelopedCmsUserCredentialBuilder"/> from the supplied
        /// <see cref="UserCredential"/>, <see cref="CredentialUser"/> and <see cref="IUserCertificateManagerAdapter"/>.
        /// </summary>
        /// <param name="userCredential">
        /// The <see cref="UserCredential"/>.
        /// </param>
        /// <param name="credentialUser">
        /// The original <see cref="CredentialUser"/>.
        /// </param>
        /// <param name="userCertificateManagerAdapter">
        /// The <see cref="IUserCertificateManagerAdapter"/>.
        /// </param>
        /// <returns>
        /// The <see cref="EnvelopedCmsUserCredentialBuilder"/>. If the instance could not be created then <c>null</c> is returned.
        /// </returns>
        private static IEnvelopedCmsUserCredentialBuilder SafeCreateDecryptedBuilder(
            UserCredential userCredential,
            CredentialUser credentialUser,
            IUserCertificateManagerAdapter userCertificateManagerAdapter)
        {
            try
            {
                var envelope = userCredential.EnvelopedCmsUserCredential;
                var credential = envelope.ToCredential(credentialUser);
                var builder = new EnvelopedCmsUserCredentialBuilder(userCertificateManagerAdapter);
                // The old user is removed from the allowed users, so the rebuilt envelope is no
                // longer readable with the old certificate.
                return builder.From(envelope)
                              .RemoveAllowedUser(credentialUser)
                              .SetCredential(credential.UserName, credential.Password);
            }
            catch (Exception exception) when (!exception.IsCritical())
            {
                Trace.Out().Error(exception, "Error while decrypting credential {0} or it's usages.", userCredential.Name);
                return null;
            }
        }

        /// <summary>
        /// Safely updates all supplied <see cref="IEnvelopedCmsUserCredentialBuilder"/> instances for the new <see cref="CredentialUser"/> as the allowed user.
        /// </summary>
        /// <param name="cmsUserBuilders">
        /// The <see cref="IEnvelopedCmsUserCredentialBuilder"/> instances.
        /// </param>
        /// <param name="oldCredentialUsages">
        /// The previous set of <see cref="UserCredentialUsage"/> entities.
        /// </param>
        /// <param name="newServiceUser">
        /// The new service <see cref="CredentialUser"/>.
        /// </param>
        /// <param name="credentialRepository">
        /// The <see cref="IUserCredentialRepository"/>.
        /// </param>
        /// <param name="credentialUsageRepository">
        /// The <see cref="IUserCredentialUsageRepository"/>.
        /// </param>
        /// <returns>
        /// The <see cref="Task"/>.
        /// </returns>
        private static async Task SafeUpdateReencryptedCredentialsAsync(
            IEnvelopedCmsUserCredentialBuilder[] cmsUserBuilders,
            IReadOnlyCollection<UserCredentialUsage> oldCredentialUsages,
            CredentialUser newServiceUser,
            IUserCredentialRepository credentialRepository,
            IUserCredentialUsageRepository credentialUsageRepository)
        {
            var newEnvelopes = (from builder in cmsUserBuilders
                                select SafeBuildNewEnvelopedCmsCredential(builder, newServiceUser))
                                .Where(credential => credential != null)
                                .ToArray();

            // group usages by credential..
            var usagesByCredentialId = oldCredentialUsages.GroupBy(usage => usage.CredentialId).ToDictionary(grouping => grouping.Key);

            foreach (var newCredential in newEnvelopes)
            {
                try
                {
                    await credentialRepository.AddOrUpdateAsync(new UserCredential(newCredential), CancellationToken.None).ConfigureAwait(false);
                    // The indexer throws KeyNotFoundException when a credential has no usages; the
                    // catch below logs it, after the credential itself has already been saved.
                    var newUsages = usagesByCredentialId[newCredential.Uid]
                                    .Select(oldUsage => UserCredentialUsage.Create(
                                                oldUsage.CredentialId,
                                                newServiceUser.SubjectKeyIdentifier,
                                                oldUsage.UsageType,
                                                oldUsage.EntityId))
                                    .ToArray();
                    await credentialUsageRepository.AddOrReplaceAsync(newUsages, CancellationToken.None).ConfigureAwait(false);
                }
                catch (Exception exception) when (!exception.IsCritical())
                {
                    Trace.Out().Error(exception, "Error while updating credential {0} or it's usages.", newCredential.Name);
                }
            }

            // All old usages are removed, including those of credentials that failed, so failures
            // lose their usages for the old user.
            var credentialUsageKeys = (from usage in oldCredentialUsages select CredentialUsageKey.Create(usage)).ToArray();
              await credentialUsageRepository.RemoveAsync(credentialUsageKeys, CancellationToken.None).ConfigureAwait(false);
        }

        /// <summary>
        /// Safely call the supplied <see cref="EnvelopedCmsUserCredentialBuilder"/> to add the new service user and return the new <see cref="EnvelopedCmsUserCredential"/>.
        /// </summary>
        /// <param name="builder">
        /// The source <see cref="EnvelopedCmsUserCredentialBuilder"/>.
        /// </param>
        /// <param name="newServiceUser">
        /// The new service <see cref="CredentialUser"/>.
        /// </param>
        /// <returns>
        /// The <see cref="EnvelopedCmsUserCredential"/>. If any errors are encountered <c>null</c> will be returned.
        /// </returns>
        private static EnvelopedCmsUserCredential SafeBuildNewEnvelopedCmsCredential(
            IEnvelopedCmsUserCredentialBuilder builder,
            CredentialUser newServiceUser)
        {
            try
            {
                return builder.AddAllowedUsers(newServiceUser).Build();
            }
            catch (Exception exception) when (!exception.IsCritical())
            {
                Trace.Out().Error(exception, "Error while updating credential {0} or it's usages.", builder.Name);
                return null;
            }
        }
    }
}
