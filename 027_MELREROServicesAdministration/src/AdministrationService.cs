using MELRERO.CA;
using MELRERO.Licensing.Protect;
using MELRERO.Services.Administration.Maintenance;
using MELRERO.Services.Interfaces.Console.Administration;
using MELRERO.Services.Interfaces.Console.Administration.Logging;
using MELRERO.Services.Interfaces.Console.Administration.Maintenance;
using MELRERO.Services.Interfaces.Console.Scheduler;
using System;
using System.Security.Cryptography.X509Certificates;
using System.ServiceModel;
using System.Threading.Tasks;

namespace MELRERO.Services.Administration
{
    /// <summary>
    /// Represents a WCF service implementation for administration.
    /// </summary>
    [ServiceBehavior(Namespace = "http://schemas.vendor.example/Services/Protect/Administration",
        InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Multiple)]
    public sealed class AdministrationService : IAdministration, ICheckAccess, IDatabaseMaintenance, IInterConsoleAuthentication, IOperationLogReader, IVirtualSnapshotMaintenance
    {
        /// <summary>
        /// Starts reaction to a signal that catalog data changed.
        /// </summary>
        /// <returns><see cref="Task"/> representing the asynchronous operation.</returns>
        public Task StartCatalogDataChangedAsync()
        {
            // Any exception is logged here and rethrown synchronously, so a caller sees the
            // failure when it calls the method, not when it awaits the returned task.
            try
            {
                AdministrationServiceComponent.PublishCatalogDataChangedMessage();

                return Task.CompletedTask;
            }
            catch (Exception ex)
            {
                Trace.Out().Error(ex);
                throw;
            }
        }

        /// <summary>
        /// Starts reaction to a signal that configuration has been changed and/or logically installed.
        /// </summary>
        /// <returns><see cref="Task"/> representing the asynchronous operation.</returns>
        public async Task StartConfigurationChangedAsync()
        {
            try
            {
                // The inner try/finally makes sure the configuration-changed message is published
                // even when the licensing refresh or proxy setup throws. The outer catch still
                // logs and rethrows that failure after the message has gone out.
                try
                {
                    Licensing.Protect.Licensing.Refresh();
                    await BusinessObjects.FileDownload.ProxyConfiguration.SafeConfigureAsync(System.Threading.CancellationToken.None).ConfigureAwait(true);
                }
                finally
                {
                    AdministrationServiceComponent.PublishConfigurationChangedMessage();
                }
            }
            catch (Exception ex)
            {
                Trace.Out().Error(ex);
                throw;
            }
        }

        /// <summary>
        /// Gets a response indicating whether or not the specified path is accessible.
        /// </summary>
        /// <param name="path"></param>
        /// <param name="credential"></param>
        /// <returns>A response indicating whether or not the specified path is accessible</returns>
        public Task<string> CheckPathAccessAsync(string path, ServiceCredential credential)
        {
            try
            {
                Core.Argument.NotNullOrEmpty(path, nameof(path));

                System.Security.Principal.WindowsImpersonationContext impersonation;
                // With no credential, the check runs under the service's own identity. With one,
                // the enveloped password is unwrapped with the service certificate, and the thread
                // impersonates that user for the attribute read only.
                if (credential != null)
                {
                    using (var certificate = UserCertificateManager.FindForService())
                    {
                        using (var windowsIdentity = Core.Win32.NetworkCredentials.GetWindowsIdentityForUser(credential.UserName, Security.PasswordAdapter.ToSecureData(credential.EnvelopedCmsPassword, certificate)))
                        {
                            // The impersonation context outlives the WindowsIdentity, which is
                            // disposed when the inner using ends. The context is undone only by
                            // the using block further down.
                            impersonation = windowsIdentity.Impersonate();
                        }
                    }
                }
                else
                {
                    impersonation = null;
                }

                try
                {
                    // A using on a null reference is allowed, so the path without a credential
                    // needs no separate branch. Disposing the context reverts the impersonation
                    // before any catch below runs.
                    using (impersonation)
                    {
                        // This call is used only as a reachability probe; the attributes
                        // themselves are ignored. A missing path, a malformed path or a denied
                        // path each raises one of the exceptions caught below.
                        System.IO.File.GetAttributes(path);
                    }
                }
                catch (ArgumentException ex)
                {
                    // Expected access failures come back as the exception message instead of a
                    // fault. An empty string means the path was reachable.
                    return Task.FromResult(ex.Message);
                }
                catch (NotSupportedException ex)
                {
                    return Task.FromResult(ex.Message);
                }
                catch (System.IO.IOException ex)
                {
                    return Task.FromResult(ex.Message);
                }
                catch (UnauthorizedAccessException ex)
                {
                    return Task.FromResult(ex.Message);
                }

                return Task.FromResult(string.Empty);
            }
            catch (Exception ex)
            {
                Trace.Out().Error(ex);
                throw;
            }
        }

        /// <summary>
        /// Asynchronously gets the response for whether the SMTP server can be accessed.
        /// </summary>
        /// <param name="request"></param>
        /// <returns>A response indicating whether or not the SMTP server can be accessed</returns>
        public async Task<CheckSmtpAccessResponse> CheckSmtpAccessAsync(CheckSmtpAccessRequest request)
        {
            try
            {
                Core.Argument.NotNull(request, nameof(request));

                using (var message = new System.Net.Mail.MailMessage())
                {
                    message.From = new System.Net.Mail.MailAddress(request.Sender);
                    message.To.Add(request.Recipient);

                    message.Subject = request.Subject;
                    message.Body = request.Body;

                    using (var client = new System.Net.Mail.SmtpClient(request.Host, request.Port))
                    {
                        client.EnableSsl = request.EnableSsl;

                        // Only when Authenticated is true does a Credential matter. If it is true
                        // with no Credential, the client falls back to the service account's
                        // default credentials.
                        if (request.Authenticated)
                        {
                            if (request.Credential != null)
                            {
                                Core.Security.SecureData secureData;
                                using (var certificate = UserCertificateManager.FindForService())
                                {
                                    secureData = Security.PasswordAdapter.ToSecureData(request.Credential.EnvelopedCmsPassword, certificate);
                                }

                                // The NetworkCredential is built from the SecureString, and that
                                // string is disposed as soon as the using ends. The credential is
                                // only used later, at SendMailAsync.
                                using (var secureString = Core.Security.SecureStringExtensions.FromSecureData(secureData))
                                {
                                    client.Credentials = new System.Net.NetworkCredential(request.Credential.UserName, secureString);
                                }
                            }
                            else
                            {
                                client.UseDefaultCredentials = true;
                            }
                        }

                        // A real mail is sent to the given recipient as the test. Reaching the end
                        // without an exception means the server accepted it, and the method
                        // returns a response with no error set.
                        await client.SendMailAsync(message).ConfigureAwait(true);
                    }
                }
            }
            catch (System.Net.Mail.SmtpFailedRecipientException ex)
            {
                Trace.Out().Warning(ex.ToString());

                return new CheckSmtpAccessResponse
                {
                    Error = ex.Message,
                    FailedRecipient = ex.FailedRecipient,
                };
            }
            catch (System.Net.Mail.SmtpException ex)
            {
                Trace.Out().Warning(ex.ToString());

                var response = new CheckSmtpAccessResponse();

                // A WebException inside usually means a transport problem such as DNS or a refused
                // connection, so its own status is passed back. Other SMTP errors are mapped to
                // ProtocolError. A server demanding STARTTLS is mapped to SecureChannelFailure so
                // the caller can tell that SSL is needed.
                if (ex.InnerException is System.Net.WebException exception)
                {
                    response.Status = exception.Status;
                    response.Error = exception.Message;
                }
                else
                {
                    response.Error = ex.Message;
                    response.Status = ex.StatusCode == System.Net.Mail.SmtpStatusCode.MustIssueStartTlsFirst
                        ? System.Net.WebExceptionStatus.SecureChannelFailure
                        : System.Net.WebExceptionStatus.ProtocolError;
                }

                return response;
            }
            catch (System.Security.Authentication.AuthenticationException ex)
            {
                Trace.Out().Warning(ex.ToString());

                return new CheckSmtpAccessResponse
                {
                    Error = ex.Message,
                    Status = System.Net.WebExceptionStatus.SecureChannelFailure,
                };
            }
            catch (Exception ex)
            {
                Trace.Out().Error(ex);
                throw;
            }

            return new CheckSmtpAccessResponse();
        }

        /// <summary>
        /// Asynchronously gets the database maintenance options.
        /// </summary>
        /// <returns>A <see cref="Task{DatabaseMaintenanceFindOptionsResponse}"/> representing the asynchronous operation.</returns>
        public async Task<DatabaseMaintenanceFindOptionsResponse> FindOptionsAsync()
        {
            try
            {
                var settings = await Database.GetMaintenanceSettingsAsync().ConfigureAwait(true);
                return new DatabaseMaintenanceFindOptionsResponse(settings);
            }
            catch (Exception ex)
            {
                Trace.Out().Error(ex);
                throw;
            }
        }

        /// <summary>
        /// Runs a ACConfig maintenance task immediately.
        /// </summary>
        /// <returns>A <see cref="System.Threading.Tasks.Task"/> representing the completion of the operation.</returns>
        public Task RunACEventNowAsync()
        {
            try
            {
                Database.RunACEventNow();

                return Task.CompletedTask;
            }
            catch (Exception ex)
            {
                Trace.Out().Error(ex);
                throw;
            }
        }

        /// <summary>
        /// Runs the maintenance task immediately.
        /// </summary>
        /// <returns>A <see cref="System.Threading.Tasks.Task"/> representing the completion of the operation.</returns>
        public Task RunNowAsync()
        {
            try
            {
                Database.RunNow();

                return Task.CompletedTask;
            }
            catch (Exception ex)
            {
                Trace.Out().Error(ex);
                throw;
            }
        }

        /// <summary>
        /// Asynchronously updates the database maintenance options.
        /// </summary>
        /// <param name="request"></param>
        /// <returns><see cref="System.Threading.Tasks.Task"/> representing the completion of the operation.</returns>
        public async Task UpdateOptionsAsync(DatabaseMaintenanceUpdateOptionsRequest request)
        {
            try
            {
                Core.Argument.NotNull(request, nameof(request));

                var settings = request.ToSettings(BusinessObjects.Configuration.STEnvironment.ConsoleId);
                await Database.UpdateMaintenanceSettingsAsync(settings).ConfigureAwait(true);
            }
            catch (Exception ex)
            {
                Trace.Out().Error(ex);
                throw;
            }
        }

        /// <summary>
        /// Gets the trust of the service.
        /// </summary>
        /// <returns>A response containing the trust of the service.</returns>
        public async Task<FindTrustResponse> FindTrustAsync()
        {
            try
            {
                // The console certificate is only handed out when this console has roll-up
                // receiving enabled. Otherwise the caller gets a client fault.
                if (!await IsRollupReceiveAllowedAsync().ConfigureAwait(true))
                {
                    throw new FaultException<string>("Access denied. Roll-up is not enabled.", "Unauthorized", new FaultCode("Client"));
                }

                using (var certificate = ConsoleCertificateManager.FindConsoleCertificate())
                {
                    return new FindTrustResponse { Certificate = certificate.RawData };
                }
            }
            catch (Exception ex)
            {
                Trace.Out().Error(ex);
                throw;
            }
        }

        /// <summary>
        /// Asynchronously updates the trust of the service.
        /// </summary>
        /// <param name="request"></param>
        /// <returns>A response containing the updated trust of the service.</returns>
        public Task<UpdateTrustResponse> UpdateTrustAsync(UpdateTrustRequest request)
        {
            try
            {
                Core.Argument.NotNull(request, nameof(request));

                using (var targetCertificate = ConsoleCertificateManager.FindConsoleCertificateByThumbprint(request.Thumbprint))
                {
                    if (targetCertificate == null)
                    {
                        throw new System.ServiceModel.Web.WebFaultException<string>("No certificates match the request", System.Net.HttpStatusCode.Unauthorized);
                    }

                    byte[] newCertificate;
                    using (var localCertificate = ConsoleCertificateManager.FindConsoleCertificate())
                    {
                        // If the requested certificate is already the current console certificate,
                        // no new certificate is returned and nothing is signed.
                        newCertificate = Equals(targetCertificate, localCertificate) ? null : localCertificate.RawData;
                    }

                    byte[] signature = null;
                    using (var privateKey = targetCertificate.GetRSAPrivateKey())
                    {
                        Guid uid;
                        try
                        {
                            // The challenge must decrypt, using the private key of the named
                            // certificate, to exactly 16 bytes for a Guid. Echoing that Guid
                            // proves this console holds the key. A decryption failure or a
                            // wrong length both become the same 401.
                            byte[] plainChallenge = privateKey.Decrypt(request.Challenge, System.Security.Cryptography.RSAEncryptionPadding.Pkcs1);
                            if (plainChallenge.Length != 16)
                            {
                                throw new System.Security.Cryptography.CryptographicException("Invalid challenge length.");
                            }

                            uid = new Guid(plainChallenge);
                            if (newCertificate != null)
                            {
                                // The new certificate is signed with the old key, so the caller
                                // can chain trust from the certificate it already knows. The hash
                                // follows the old certificate's signature algorithm and falls back
                                // to SHA1 when that OID has no RSA mapping.
                                System.Security.Cryptography.HashAlgorithmName hashAlgorithmName = Core.Security.Cryptography.HashAlgorithmNameExtensions.FromCompatibleRsaOid(targetCertificate.SignatureAlgorithm.Value) ?? System.Security.Cryptography.HashAlgorithmName.SHA1;
                                signature = Core.Security.Cryptography.X509Certificate2Extensions.SignData(targetCertificate,
                                    newCertificate,
                                    hashAlgorithmName);
                            }

                        }
                        catch (System.Security.Cryptography.CryptographicException ex)
                        {
                            // The cryptographic error is logged here in full, while the caller
                            // only receives a generic 401 message. The outer catch logs it a
                            // second time as the WebFaultException.
                            Trace.Out().Error(ex);
                            throw new System.ServiceModel.Web.WebFaultException<string>("Unable to decrypt the registration challenge request", System.Net.HttpStatusCode.Unauthorized);
                        }

                        return Task.FromResult(new UpdateTrustResponse
                        {
                            NewCertificate = newCertificate,
                            ResponseUid = uid,
                            Signature = signature
                        });
                    }
                }
            }
            catch (Exception ex)
            {
                Trace.Out().Error(ex);
                throw;
            }
        }

        /// <summary>
        /// Finds operation logs based on the specified filters.
        /// </summary>
        /// <param name="request"></param>
        /// <returns>A task that represents the asynchronous find operation. The task result contains operation logs matching the specified filters.</returns>
        public async Task<OperationLogReaderFindResponse> FindAsync(OperationLogReaderFindRequest request)
        {
            try
            {
                Core.Argument.NotNull(request, nameof(request));

                var repository = Data.RepositoryFactory.Current.CreateInstance<Data.Services.Logging.IOperationLogRepository>();
                var operationLogs = await repository.FindAsync(request.ToOperationLogFilters(), System.Threading.CancellationToken.None)
                    .ConfigureAwait(true);

                return new OperationLogReaderFindResponse(operationLogs);
            }
            catch (Exception ex)
            {
                Trace.Out().Error(ex);
                throw;
            }
        }

        /// <summary>
        /// Asynchronously adds new or updates existing snapshot maintenance tasks.
        /// </summary>
        /// <param name="request"></param>
        /// <returns>String containing the update results returned from the service.</returns>
        public Task<UpdateResponse> AddOrUpdateAsync(SnapshotMaintenanceUpdateRequest request)
        {
            try
            {
                Core.Argument.NotNull(request, nameof(request));

                return Task.FromResult(new UpdateResponse { Results = SnapshotMaintenanceService.AddOrUpdate(request.Tasks) });
            }
            catch (Exception ex)
            {
                Trace.Out().Error(ex);
                throw;
            }
        }

        /// <summary>
        /// Asynchronously gets the list of virtual snapshot maintenance tasks.
        /// </summary>
        /// <returns>Collection of virtual snapshot maintenance tasks defined for this console.</returns>
        public Task<SnapshotMaintenanceFindResponse> FindAsync()
        {
            // This overload takes no arguments, which keeps it apart from the FindAsync overload
            // for operation logs. Both exist because the class implements IOperationLogReader and
            // IVirtualSnapshotMaintenance.
            try
            {
                return Task.FromResult(new SnapshotMaintenanceFindResponse { Tasks = SnapshotMaintenanceService.Find() });
            }
            catch (Exception ex)
            {
                Trace.Out().Error(ex);
                throw;
            }
        }

        /// <summary>
        /// Asynchronously removes the specified tasks from virtual snapshot maintenance.
        /// </summary>
        /// <param name="request"></param>
        /// <returns>String containing the remove results returned from the service.</returns>
        public Task<UpdateResponse> RemoveAsync(RemoveRequest request)
        {
            try
            {
                Core.Argument.NotNull(request, nameof(request));

                return Task.FromResult(new UpdateResponse
                {
                    Results = SnapshotMaintenanceService.Remove(request.TaskIds)
                });
            }
            catch (Exception ex)
            {
                Trace.Out().Error(ex);
                throw;
            }
        }

        /// <summary>
        /// Runs the specified maintenance tasks immediately.
        /// </summary>
        /// <param name="request"></param>
        /// <returns>String containing the run results returned from the service.</returns>
        public Task<UpdateResponse> RunNowAsync(RunNowRequest request)
        {
            try
            {
                Core.Argument.NotNull(request, nameof(request));

                return Task.FromResult(new UpdateResponse
                {
                    Results = SnapshotMaintenanceService.RunNow(request.TaskIds)
                });
            }
            catch (Exception ex)
            {
                Trace.Out().Error(ex);
                throw;
            }
        }

        /// <summary>
        /// Determines whether this console is allowed to receive roll-up data.
        /// </summary>
        /// <returns><c>true</c> if receiving roll-up data is enabled; otherwise <c>false</c>.</returns>
        private static async Task<bool> IsRollupReceiveAllowedAsync()
        {
            var settings = await Data.RepositoryFactory.Current
                .CreateInstance<Data.Services.Configuration.IServiceConfigurationRepository>()
                .FindEnvironmentSettingsAsync(BusinessObjects.Configuration.STEnvironment.ConsoleId, System.Threading.CancellationToken.None)
                .ConfigureAwait(false);

            // Missing environment settings count as not allowed.
            return settings != null && settings.DataRollupSettings.ReceiveEnabled;
        }
    }
}
