namespace MELRERO.UI.Controllers.Credentials {
    using System;
    using System.Collections.Concurrent;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Runtime.CompilerServices;
    using System.Security;
    using System.Security.Cryptography;
    using System.Security.Cryptography.X509Certificates;
    using System.Security.Principal;
    using System.Threading;
    using System.Threading.Tasks;
    using MELRERO.BusinessObjects;
    using MELRERO.BusinessObjects.Security;
    using MELRERO.CA;
    using MELRERO.Core;
    using MELRERO.Core.Security;
    using MELRERO.Core.Security.Cryptography;
    using MELRERO.Core.Win32;
    using MELRERO.Data;
    using MELRERO.Data.Services.Credentials;
    using MELRERO.Deployment.Scheduling;
    using MELRERO.Licensing.Protect;
    using MELRERO.Security.Legacy;
    using MELRERO.Telemetry.Protect;
    using MELRERO.UI.Controllers.Properties;
    using Trace = MELRERO.UI.Controllers.Trace;

    /// <summary>
    /// Controller procedures related to credential management.
    /// </summary>
    public sealed class CredentialController : ICredentialController {
        /// <summary>
        /// Creates an instance of this controller.
        /// </summary>
        public static ICredentialController Create() => new CredentialController(CredentialFacade.Create());

        /// <summary>
        /// Adds or replaces a user credential usage for the current user.
        /// </summary>
        /// <param name="credential">The credential to add.</param>
        /// <param name="user">The user for whom to add the credential.</param>
        /// <param name="usageType">The usage type of the credential.</param>
        /// <param name="entityIds">The entities to which the credential applies.</param>
        /// <param name="cancellationToken">A token to monitor for cancellation requests.</param>
        public Task AddOrReplaceUsageAsync(EnvelopedCmsUserCredential credential, CredentialUser user, UserCredentialUsageType usageType, IReadOnlyCollection<int> entityIds, CancellationToken cancellationToken) {
            Argument.NotNull(credential, nameof(credential));
            Argument.NotNull(user, nameof(user));

            return ThreadingExtensions.RunOnDefaultAsync(async () => {
                await this._credentialFacade.AddOrReplaceUsagesAsync(credential, user, usageType, entityIds, cancellationToken).ConfigureAwait(false);
                // Telemetry is recorded only after the facade call completes, so a failed add
                // sends no event.
                UserCredentialAccessType userCredentialAccessType = credential.ToAccessType(user);
                TelemetryForUsageAdded(usageType, userCredentialAccessType);
            }, cancellationToken);
        }

        /// <summary>
        /// Adds or replaces a user credential usage for the current user.
        /// </summary>
        /// <param name="usage">The credential usage to add.</param>
        /// <param name="accessType">The access type for the specified usage.</param>
        /// <param name="cancellationToken">A token to monitor for cancellation requests.</param>
        public Task AddOrReplaceUsageAsync(UserCredentialUsage usage, UserCredentialAccessType accessType, CancellationToken cancellationToken) {
            Argument.NotNull(usage, nameof(usage));

            return ThreadingExtensions.RunOnDefaultAsync(async () => {
                await this._credentialFacade.AddOrReplaceUsagesAsync(new[] { usage }, cancellationToken).ConfigureAwait(false);
                TelemetryForUsageAdded(usage.UsageType, accessType);
            }, cancellationToken);
        }

        /// <summary>
        /// Adds or updates the given enveloped cms user credential.
        /// </summary>
        /// <param name="newEnvelopedCmsUserCredential">New enveloped cms user credential object to add.</param>
        /// <param name="cancellationToken">A token to monitor for cancellation requests.</param>
        public Task AddOrUpdateAsync(EnvelopedCmsUserCredential newEnvelopedCmsUserCredential, CancellationToken cancellationToken) {
           return ThreadingExtensions.RunOnDefaultAsync(() => this._credentialFacade.AddOrUpdateAsync(newEnvelopedCmsUserCredential, cancellationToken), cancellationToken);
        }

        /// <summary>
        /// Adds a user credential usage for the current user.
        /// </summary>
        /// <param name="usage">The credential usage to add.</param>
        /// <param name="accessType">The access type for the specified usage.</param>
        /// <param name="cancellationToken">A token to monitor for cancellation requests.</param>
        public Task AddUsageAsync(UserCredentialUsage usage, UserCredentialAccessType accessType, CancellationToken cancellationToken) {
            Argument.NotNull(usage, nameof(usage));

            return ThreadingExtensions.RunOnDefaultAsync(async () => {
                await this._credentialFacade.AddUsageAsync(usage, cancellationToken).ConfigureAwait(false);
                TelemetryForUsageAdded(usage.UsageType, accessType);
            }, cancellationToken);
        }

        /// <summary>
        /// Assigns the current task scheduler credentials to use the specified user credential.
        /// </summary>
        /// <remarks>
        /// This task usage type is persisted for the service user.
        /// </remarks>
        /// <param name="credential">The user credential to assign as the task use credential.</param>
        /// <param name="cancellationToken">A token to monitor for cancellation requests.</param>
        public Task AssignAsConsoleSchedulerCredentialsAsync(EnvelopedCmsUserCredentialItem credential, CancellationToken cancellationToken) {
            Argument.NotNull(credential, nameof(credential));

            return ThreadingExtensions.RunOnDefaultAsync(async () => {
                CredentialUser serviceCredentialUser = this.UserCertificateManagerAdapter.GetForService();
                // The same SID is used as entity id when looking this usage up and validating it,
                // so both sides must keep using GetUserSid.
                byte[] currentUserSid = EnvironmentExtensions.GetUserSid().ToBinaryForm();
                UserCredentialUsage usage = UserCredentialUsage.Create(credential.UniqueId, serviceCredentialUser.SubjectKeyIdentifier, UserCredentialUsageType.ConsoleScheduler, currentUserSid);
                await this._credentialFacade.AddOrReplaceUsagesAsync(new[] { usage }, cancellationToken).ConfigureAwait(false);
                TelemetryForUsageAdded(UserCredentialUsageType.ConsoleScheduler, credential.UserCredential.ToAccessType(serviceCredentialUser));
            }, cancellationToken);
        }

        /// <summary>
        /// Assigns a credential as the default.
        /// </summary>
        /// <param name="newDefault">The credential to be set as the new default.</param>
        /// <param name="cancellationToken">A token to monitor for cancellation requests.</param>
        public Task AssignAsDefaultCredentialsAsync(EnvelopedCmsUserCredential newDefault, CancellationToken cancellationToken) {
            Argument.NotNull(newDefault, nameof(newDefault));

            return ThreadingExtensions.RunOnDefaultAsync(async () => {
                    // The old default usage is removed first so the add cannot collide with the
                    // existing Default key; if the add then fails, the user is left with no
                    // default.
                    await this.RemoveDefaultCredentialUsageAsync(cancellationToken).ConfigureAwait(false);
                    CredentialUser currentUserKeyIdentifier = this.UserCertificateManagerAdapter.GetCurrent();
                    await this.AddUsageAsync(
                              UserCredentialUsage.Create(newDefault.Uid, currentUserKeyIdentifier.SubjectKeyIdentifier, UserCredentialUsageType.UserDefault, UserCredentialUsageType.UserDefault), newDefault.ToAccessType(currentUserKeyIdentifier), cancellationToken).ConfigureAwait(false);
                }, cancellationToken);
        }

        /// <summary>
        /// Creates a new credential used for LEA checks.
        /// </summary>
        /// <param name="newCredential">The user credential to assign as the default task use credential.</param>
        /// <param name="cancellationToken">A token to monitor for cancellation requests.</param>
        public Task AssignAsLeaCredentialsAsync(EnvelopedCmsUserCredential newCredential, CancellationToken cancellationToken) {
            Argument.NotNull(newCredential, nameof(newCredential));

            // Unlike the other assign methods, this runs on the calling thread and records
            // telemetry before the usage is stored, so the event is sent even if storing fails.
            CredentialUser serviceCredentialUser = this.UserCertificateManagerAdapter.GetForService();
            UserCredentialUsage usage = UserCredentialUsage.Create(newCredential.Uid, serviceCredentialUser.SubjectKeyIdentifier, UserCredentialUsageType.LeaLicense, ProtectLeaClient.LeaCredentialUsageEntityId);

            TelemetryForUsageAdded(UserCredentialUsageType.LeaLicense, newCredential.ToAccessType(serviceCredentialUser));

            return ThreadingExtensions.RunOnDefaultAsync(() => this._credentialFacade.AddOrReplaceUsagesAsync(new[] { usage }, cancellationToken), cancellationToken);
        }

        /// <summary>
        /// Changes many credential usages to use a different credential.
        /// </summary>
        /// <param name="selected">The usages to change.</param>
        /// <param name="newCredential">New credential to use for the current user.</param>
        /// <param name="cancellationToken">A token to monitor for cancellation requests.</param>
        public Task ChangeUsagesAsync(IReadOnlyCollection<CredentialUsageItem> selected, EnvelopedCmsUserCredentialItem newCredential, CancellationToken cancellationToken) {
            Argument.NotNull(selected, nameof(selected));

            // At most 8 usages are changed at once.
            return ThreadingExtensions.LimitRunAsync(selected.Select(s => s.Usage).Select<UserCredentialUsage, Func<Task>>(usage => () => this.ChangeUsageInternalAsync(usage, newCredential, cancellationToken)).ToArray(), 8, cancellationToken);
        }

        /// <summary>
        /// Copies usages to a specified target user.
        /// </summary>
        /// <param name="usagesToCopy">Usages to copy.</param>
        /// <param name="targetUser">User that the given usages will be copied to.</param>
        /// <param name="overwrite">Value indicating if same targeted user should have its usage overwritten.</param>
        /// <param name="cancellationToken">A token to monitor for cancellation requests.</param>
        public async Task<IReadOnlyList<UserCredentialUsage>> CopyUsagesAsync(IReadOnlyList<UserCredentialUsage> usagesToCopy, CredentialUser targetUser, bool overwrite, CancellationToken cancellationToken) {
            Argument.NotNull(usagesToCopy, nameof(usagesToCopy));
            Argument.NotNull(targetUser, nameof(targetUser));

            try {
                return await this._credentialFacade.CopyUsagesAsync(usagesToCopy, targetUser, overwrite, cancellationToken).ConfigureAwait(false);
            } catch (DataIntegrityException ex) {
                Trace.Out().Error(ex);
                return null;
            }
        }

        /// <summary>
        /// Invokes additional actions before validating user credentials.
        /// </summary>
        /// <param name="actionBeforeValidation">Action to run before starting validation.</param>
        /// <param name="promptForRecertification">Prompt for recertification callback to run before validation if the user credential certificate is invalid.</param>
        /// <param name="cancellationToken">A token to monitor for cancellation requests.</param>
        public async Task<IReadOnlyList<EnvelopedCmsUserCredentialItem>> CorrectAndSelectInvalidCredentialsAsync(Action actionBeforeValidation, Func<bool> promptForRecertification, CancellationToken cancellationToken) {
            // checks for valid certificate private key for an SCP supporting CNG cert private keys
            if (!this.IsValidPrivateKey()) {
                // The adapter is recreated only when the callback returns true; a null callback
                // counts as no.
                var adapter = this.UserCertificateManagerAdapter;
                if (promptForRecertification?.Invoke() == true) {
                    adapter.RecreateCurrentUserCertificate();
                }
            }

            IReadOnlyList<EnvelopedCmsUserCredential> invalidPreUpgradeCreds = await this.FindInvalidPreUpgradeCredentialsAsync(cancellationToken).ConfigureAwait(false);
            IReadOnlyList<EnvelopedCmsUserCredential> invalidPostUpgradeCreds = await this.FindInvalidCredentialsForCurrentUserAsync(cancellationToken).ConfigureAwait(false);
            IReadOnlyList<EnvelopedCmsUserCredential> invalidServiceCreds = await this.FindInvalidServiceCredentialsAsync(cancellationToken).ConfigureAwait(false);

            // With nothing invalid, actionBeforeValidation is never invoked and an empty list is
            // returned.
            if (invalidPostUpgradeCreds.Count == 0 && invalidServiceCreds.Count == 0 && invalidPreUpgradeCreds.Count == 0) {
                return Array.Empty<EnvelopedCmsUserCredentialItem>();
            }

            // Runs only when at least one repair is going to happen, after all three searches
            // finish.
            actionBeforeValidation?.Invoke();

            // A concurrent bag because the repair tasks run in parallel and each may add an item.
            var needsCorrecting = new ConcurrentBag<EnvelopedCmsUserCredential>();
            // Pre-upgrade repairs take precedence: when any invalid pre-upgrade credential exists,
            // invalid post-upgrade credentials are not repaired in this pass at all.
            var tasks = invalidPreUpgradeCreds.Count > 0
                ? invalidPreUpgradeCreds.Select(cred => this.CheckAndCorrectPreUpgradeUserCredentialAsync(needsCorrecting, cred, cancellationToken)).ToArray<Task>()
                : invalidPostUpgradeCreds.Select(cred => this.CheckAndCorrectUserCredentialAsync(needsCorrecting, cred, cancellationToken)).ToArray<Task>();
            var serviceCredTasks = invalidServiceCreds.Select(cred => this.CheckAndCorrectServiceCredentialAsync(cred, cancellationToken)).ToArray<Task>();

            // User and service repairs have already been started together; the awaits only set the
            // order in which their failures surface.
            await Task.WhenAll(tasks).ConfigureAwait(false);
            await Task.WhenAll(serviceCredTasks).ConfigureAwait(false);

            // Items are built with an empty default id and ordered by name with the logical
            // comparer, so none is marked as default.
            return this.CreateEnvelopedCmsUserCredentialItems(needsCorrecting.ToArray());
        }

        /// <summary>
        /// Ensures that the current user has a user certificate setup to use credentials.
        /// </summary>
        /// <remarks>This method creates a certificate if one does not exist.</remarks>
        public void EnsureUserCertificateExists() => this.UserCertificateManagerAdapter.EnsureCurrentUserCertificateExists();

        /// <summary>
        /// Gets user credentials for the specified ids.
        /// </summary>
        /// <remarks>Does not throw an exception if the credential with the specified id is not found.</remarks>
        /// <param name="credentialIds">List of user credential ids to search for.</param>
        /// <param name="cancellationToken">A token to monitor for cancellation requests.</param>
        public Task<IReadOnlyList<EnvelopedCmsUserCredential>> FindAsync(IReadOnlyCollection<Guid> credentialIds, CancellationToken cancellationToken) =>
            ThreadingExtensions.RunOnDefaultAsync(() => this._credentialFacade.FindAsync(credentialIds, cancellationToken), cancellationToken);

        /// <summary>
        /// Gets a credential with the specified uid if it exists.
        /// </summary>
        /// <remarks>Does not throw an exception if the credential with the specified id is not found.</remarks>
        /// <param name="credentialId">Id of the credential to search for.</param>
        /// <param name="cancellationToken">A token to monitor for cancellation requests.</param>
        public Task<EnvelopedCmsUserCredential> FindAsync(Guid credentialId, CancellationToken cancellationToken) =>
            ThreadingExtensions.RunOnDefaultAsync(() => this._credentialFacade.FindAsync(credentialId, cancellationToken), cancellationToken);

        /// <summary>
        /// Gets list of credentials for the specified user.
        /// </summary>
        /// <param name="user">User whose credentials will be searched for.</param>
        /// <param name="cancellationToken">A token to monitor for cancellation requests.</param>
        public Task<IReadOnlyList<EnvelopedCmsUserCredential>> FindAsync(CredentialUser user, CancellationToken cancellationToken) =>
            ThreadingExtensions.RunOnDefaultAsync(() => this._credentialFacade.FindAsync(user, cancellationToken), cancellationToken);

        /// <summary>
        /// Finds a credential for the specified user and credential type.
        /// </summary>
        /// <remarks>The EntityId must be unique for each usage type along with the user SKI.</remarks>
        /// <param name="usageKey">Credential usage key used to search.</param>
        /// <param name="cancellationToken">A token to monitor for cancellation requests.</param>
        public Task<EnvelopedCmsUserCredential> FindAsync(CredentialUsageKey usageKey, CancellationToken cancellationToken) =>
            ThreadingExtensions.RunOnDefaultAsync(() => this._credentialFacade.FindAsync(usageKey, cancellationToken), cancellationToken);

        /// <summary>
        /// Finds credentials used as the task scheduler credential for the current user.
        /// </summary>
        /// <param name="cancellationToken">A token to monitor for cancellation requests.</param>
        /// <param name="filePath">Automatically calculated. Do not use.</param>
        /// <param name="lineNumber">Automatically calculated. Do not use.</param>
        public Task<EnvelopedCmsUserCredential> FindConsoleSchedulerCredentialAsync(CancellationToken cancellationToken, [CallerFilePath] string filePath = null, [CallerLineNumber] int lineNumber = 0) =>
            ThreadingExtensions.RunOnDefaultAsync(async () => {
                CredentialUser serviceUser = this.UserCertificateManagerAdapter.GetForService();
                // The scheduler usage is stored under the service user's key with the Windows SID
                // of the interactive user as entity id, so each console user has a separate
                // scheduler credential.
                CredentialUsageKey usageKey = CredentialUsageKey.Create(serviceUser, UserCredentialUsageType.ConsoleScheduler, EnvironmentExtensions.GetUserSid());
                var credential = await this._credentialFacade.FindAsync(usageKey, cancellationToken).ConfigureAwait(false);
                if (credential == null) {
                    return null;
                }

                // A credential the service user can still open is returned as is. One it cannot
                // open is treated as unusable: its scheduler usage is removed and null is
                // returned, so the next call finds nothing.
                if (credential.AccessGrantedTo(serviceUser)) {
                    return credential;
                }

                // filePath and lineNumber are filled by the compiler attributes and only serve to
                // tell which caller triggered the removal in the trace.
                Trace.Out().Verbose("Found valid scheduler credential ({0}:{1})", Path.GetFileName(filePath), lineNumber);
                await this._credentialFacade.RemoveUsageAsync(usageKey, cancellationToken).ConfigureAwait(false);
                return null;
            }, cancellationToken);

        /// <summary>
        /// Gets the user credential model for the specified user.
        /// </summary>
        /// <param name="user">User for which to find the credential model.</param>
        /// <param name="isServiceCredentialOnlyDisplay">Value indicating if view model should only contain service credentials.</param>
        /// <param name="cancellationToken">A token to monitor for cancellation requests.</param>
        public Task<UserCredentialState> FindCredentialModelAsync(CredentialUser user, bool isServiceCredentialOnlyDisplay, CancellationToken cancellationToken) => ThreadingExtensions.RunOnDefaultAsync(() => this.FindCredentialModelInternalAsync(user, isServiceCredentialOnlyDisplay, cancellationToken), cancellationToken);

        /// <summary>
        /// Gets the user credential model for the current user.
        /// </summary>
        /// <param name="credentialUser">User credential, used to find user for which to find credential model.</param>
        /// <param name="cancellationToken">A token to monitor for cancellation requests.</param>
        public async Task<UserCredentialState> FindCurrentUserCredentialModelAsync(CredentialUser credentialUser, CancellationToken cancellationToken) {
            IReadOnlyList<EnvelopedCmsUserCredential> userCredentials = await this.FindAsync(credentialUser, cancellationToken).ConfigureAwait(false);
            EnvelopedCmsUserCredential defaultCred = await this.FindDefaultCredentialAsync(cancellationToken).ConfigureAwait(false);
            // Guid.Empty stands for "no default", so no item is marked as default when none is
            // set.
            Guid defaultCredentialId = defaultCred?.Uid ?? Guid.Empty;
            return new UserCredentialState(userCredentials.Select(credential => EnvelopedCmsUserCredentialItem.Build(credential, defaultCredentialId, this)).OrderBy(c => c.Name, LogicalStringComparer.Default).ToArray(), defaultCred);
        }

        /// <summary>
        /// Finds the user credential set as the default.
        /// </summary>
        /// <param name="cancellationToken">A token to monitor for cancellation requests.</param>
        public Task<EnvelopedCmsUserCredential> FindDefaultCredentialAsync(CancellationToken cancellationToken) => ThreadingExtensions.RunOnDefaultAsync(() => this._credentialFacade.FindAsync(CredentialUsageKey.Create(this._credentialFacade.UserCertificateManagerAdapter.GetCurrent(), UserCredentialUsageType.UserDefault, UserCredentialUsageType.UserDefault), cancellationToken), cancellationToken);

        /// <summary>
        /// Finds the user credential currently be used for license checks.
        /// </summary>
        /// <param name="cancellationToken">A token to monitor for cancellation requests.</param>
        public Task<EnvelopedCmsUserCredential> FindLeaCredentialAsync(CancellationToken cancellationToken) {
            CredentialUsageKey usageKey = CredentialUsageKey.Create(this.UserCertificateManagerAdapter.GetForService(), UserCredentialUsageType.LeaLicense, ProtectLeaClient.LeaCredentialUsageEntityId);
            return ThreadingExtensions.RunOnDefaultAsync(() => this._credentialFacade.FindAsync(usageKey, cancellationToken), cancellationToken);
        }

        /// <summary>
        /// Finds the credential by machine Id
        /// </summary>
        /// <param name="managedMachineId">The machine identifier for which the credential was created. May be negative.</param>
        /// <param name="cancellationToken">A token to monitor for cancellation requests.</param>
        public Task<EnvelopedCmsUserCredential> FindMachineCredentialAsync(int managedMachineId, CancellationToken cancellationToken) => ThreadingExtensions.RunOnDefaultAsync(async () => {
            CredentialUser currentUser = this.UserCertificateManagerAdapter.GetCurrent();
            var result = await this._credentialFacade.FindAsync(CredentialUsageKey.Create(currentUser, UserCredentialUsageType.Machine, managedMachineId), cancellationToken).ConfigureAwait(false);
            if (result == null) {
                return null;
            }
            // Found usages whose credential the current user cannot open are reported as missing.
            return result.AccessGrantedTo(currentUser) ? result : null;
        }  , cancellationToken);

        /// <summary>
        /// Finds the proxy credential for the current user.
        /// </summary>
        /// <param name="cancellationToken">A token to monitor for cancellation requests.</param>
        public Task<EnvelopedCmsUserCredential> FindProxyCredentialAsync(CancellationToken cancellationToken) =>
            ThreadingExtensions.RunOnDefaultAsync(() => this._credentialFacade.FindAsync(CredentialUsageKey.Create(
                    this._credentialFacade.UserCertificateManagerAdapter.GetCurrent(),
                    UserCredentialUsageType.Proxy, UserCredentialUsageType.Proxy), cancellationToken), cancellationToken);

        /// <summary>
        /// Finds credential usage for specified usage and entity.
        /// </summary>
        /// <param name="usageType">The UserCredentialUsageType.</param>
        /// <param name="entityId">The service specific entity id.</param>
        /// <param name="cancellationToken">A token to monitor for cancellation requests.</param>
        public Task<EnvelopedCmsUserCredential> FindServiceUserCredentialByUsageAsync(UserCredentialUsageType usageType, UserCredentialUsageType entityId, CancellationToken cancellationToken) {
            return ThreadingExtensions.RunOnDefaultAsync(() => {
                CredentialUsageKey usageKey = CredentialUsageKey.Create(this.UserCertificateManagerAdapter.GetForService(), usageType, entityId);
                return this._credentialFacade.FindAsync(usageKey, cancellationToken);
            }, cancellationToken);
        }

        /// <summary>
        /// Gets the list of credential share items for the current user.
        /// </summary>
        /// <param name="allowedUsers">List of allowed users.</param>
        /// <param name="cancellationToken">A token to monitor for cancellation requests.</param>
        public Task<IReadOnlyList<CredentialShareItem>> FindSharesAsync(IReadOnlyList<CredentialUser> allowedUsers, CancellationToken cancellationToken) {
            return ThreadingExtensions.RunOnDefaultAsync(() => FindSharesInternal(allowedUsers), cancellationToken);

            IReadOnlyList<CredentialShareItem> FindSharesInternal(IReadOnlyList<CredentialUser> allowedUsersInternal) {
                // A null allowedUsers list throws here, on the worker thread, rather than at the
                // call.
                var allowedUsersHashSet = allowedUsersInternal.ToHashSet();

                using var certManager = UserCertificateManager.CreateReadOnly();

                IReadOnlyList<X509Certificate2> certs = certManager.FindAll();
                IEnumerable<CredentialUserAdapter> allShares = certs.Select(CredentialUserAdapter.Build);
                CredentialUser currentUser = this.UserCertificateManagerAdapter.GetCurrent();
                // The current user is left out of the share list. Each remaining certificate
                // holder is marked as allowed only when present in allowedUsers, which relies on
                // CredentialUser equality.
                CredentialShareItem[] sharesToReturn = allShares.Where(share => share.User != currentUser).Select(share => new CredentialShareItem(share, allowedUsersHashSet.Contains(share.User))).ToArray();

                // The certificates are disposed only after the items are built from them, since
                // Select is lazy until ToArray. If building throws, they are not disposed.
                foreach (X509Certificate2 cert in certs) {
                    cert?.Dispose();
                }

                return sharesToReturn;
            }
        }

                /// <summary>
                /// Finds user credential usages for the specified user credential.
                /// </summary>
        /// <param name="userCredential">User credential for which to get the usages.</param>
        /// <param name="cancellationToken">A token to monitor for cancellation requests.</param>
        public Task<IReadOnlyList<UserCredentialUsage>> FindUsagesAsync(EnvelopedCmsUserCredential userCredential, CancellationToken cancellationToken) => ThreadingExtensions.RunOnDefaultAsync(() => this._credentialFacade.FindUsagesAsync(userCredential, cancellationToken), cancellationToken);

        /// <summary>
        /// Gets usages for user credential for the specified credential owners and users.
        /// </summary>
        /// <param name="filters">List of credential user and user credential filters.</param>
        /// <param name="cancellationToken">A token to monitor for cancellation requests.</param>
        public Task<IReadOnlyList<UserCredentialUsage>> FindUsagesAsync(IReadOnlyCollection<ValueTuple<CredentialUser, EnvelopedCmsUserCredential>> filters, CancellationToken cancellationToken) {
            return ThreadingExtensions.RunOnDefaultAsync(() => this._credentialFacade.FindUsagesAsync(filters, cancellationToken), cancellationToken);
        }

        /// <summary>
        /// Checks if the task scheduler credentials are still valid.
        /// </summary>
        /// <param name="cancellationToken">A token to monitor for cancellation requests.</param>
        public Task<CredentialValidity> IsConsoleSchedulerCredentialStillValidAsync(CancellationToken cancellationToken) {
            return ThreadingExtensions.RunOnDefaultAsync(async () => {
                SecurityIdentifier sid = EnvironmentExtensions.GetUserSid();
                CredentialUser serviceUser = this.UserCertificateManagerAdapter.GetForService();
                CredentialUsageKey usageKey = CredentialUsageKey.Create(serviceUser, UserCredentialUsageType.ConsoleScheduler, sid);
                EnvelopedCmsUserCredential credential = await this._credentialFacade.FindAsync(usageKey, cancellationToken).ConfigureAwait(false);

                // Undefined means no scheduler usage exists; Invalid covers both lost access for
                // the service user and a failed logon test.
                if (credential == null) {
                    return CredentialValidity.Undefined;
                }

                if (!credential.AccessGrantedTo(serviceUser)) {
                    return CredentialValidity.Invalid;
                }

                // Decrypts with the service user's certificate and tries a real local logon with
                // the stored password.
                TestCredentialResult result = this.TestCredentialsOnLocalMachine(credential, serviceUser.SubjectKeyIdentifier);
                return result == TestCredentialResult.ValidCredential ? CredentialValidity.Valid : CredentialValidity.Invalid;
            }, cancellationToken);
        }

        /// <summary>
        /// Propagates a credential usage to multiple users.
        /// </summary>
        /// <param name="credentialItem">User credential to propagate.</param>
        /// <param name="shareUsers">List of users to which to propagate the user credential usages.</param>
        /// <param name="overwriteExisting">Value indicating whether existing credentials with same credential usage key should be overwritten.</param>
        /// <param name="cancellationToken">A token to monitor for cancellation requests.</param>
        public Task PropagateUsagesAsync(EnvelopedCmsUserCredentialItem credentialItem, IReadOnlyList<CredentialUser> shareUsers, bool overwriteExisting, CancellationToken cancellationToken) {
            Argument.NotNull(credentialItem, nameof(credentialItem));
            // An empty user list is rejected up front instead of doing nothing.
            Argument.NotNullOrEmpty(shareUsers, nameof(shareUsers));

            return ThreadingExtensions.RunOnDefaultAsync(async () => {
                // Users are processed one after another; a failure on one user stops the rest, and
                // usages already propagated stay in place.
                foreach (CredentialUser shareUser in shareUsers) {
                    var userCredentialUsages = await this._credentialFacade.PropagateUsagesAsync(credentialItem.UserCredential, shareUser, overwriteExisting, cancellationToken).ConfigureAwait(false);

                    foreach (UserCredentialUsage usage in userCredentialUsages) {
                        // One telemetry event is sent per propagated usage, always counted as an
                        // allowed user.
                        TelemetryForUsageAdded(usage.UsageType, UserCredentialAccessType.AllowedUser);
                    }
                }
            }, cancellationToken);
        }
        /// <summary>
        /// Removes specified user credentials.
        /// </summary>
        /// <param name="credentials">List of user credentials to remove.</param>
        /// <param name="cancellationToken">A token to monitor for cancellation requests.</param>
        public Task RemoveAsync(IReadOnlyCollection<EnvelopedCmsUserCredential> credentials, CancellationToken cancellationToken) => ThreadingExtensions.RunOnDefaultAsync(() => this._credentialFacade.RemoveAsync(credentials.Select(credential => credential.Uid).ToArray(), cancellationToken), cancellationToken);

        /// <summary>
        /// Removes the current user usage.
        /// </summary>
        /// <param name="usageType">Usage type to remove for the current user.</param>
        /// <param name="cancellationToken">A token to monitor for cancellation requests.</param>
        public Task RemoveCredentialUsageAsync(UserCredentialUsageType usageType, CancellationToken cancellationToken) =>
            ThreadingExtensions.RunOnDefaultAsync(() => this._credentialFacade.RemoveUsageAsync(
                CredentialUsageKey.Create(this._credentialFacade.UserCertificateManagerAdapter.GetCurrent(), usageType, (int)usageType), cancellationToken), cancellationToken);

        /// <summary>
        /// Removes the default credential usage for the current user.
        /// </summary>
        /// <param name="cancellationToken">A token to monitor for cancellation requests.</param>
        public Task RemoveDefaultCredentialUsageAsync(CancellationToken cancellationToken) => ThreadingExtensions.RunOnDefaultAsync(() => this._credentialFacade.RemoveUsageAsync(CredentialUsageKey.Create(this._credentialFacade.UserCertificateManagerAdapter.GetCurrent(), UserCredentialUsageType.UserDefault, UserCredentialUsageType.UserDefault), cancellationToken), cancellationToken);

        /// <summary>
        /// Removes the LEA credential usage.
        /// </summary>
        /// <param name="cancellationToken">A token to monitor for cancellation requests.</param>
        public Task RemoveLeaCredentialUsageAsync(CancellationToken cancellationToken) {
            return ThreadingExtensions.RunOnDefaultAsync(() => {
                var usageKey = CredentialUsageKey.Create(this.UserCertificateManagerAdapter.GetForService(), UserCredentialUsageType.LeaLicense, ProtectLeaClient.LeaCredentialUsageEntityId);
                return this._credentialFacade.RemoveUsageAsync(usageKey, cancellationToken);
            }, cancellationToken);
        }

        /// <summary>
        /// Removes a service user credential usage.
        /// </summary>
        /// <param name="usage">Credential usage to remove.</param>
        /// <param name="cancellationToken">A token to monitor for cancellation requests.</param>
        public Task RemoveServiceUserUsageAsync(UserCredentialUsage usage, CancellationToken cancellationToken) {
            return ThreadingExtensions.RunOnDefaultAsync(() => this._credentialFacade.RemoveUsageAsync(this.UserCertificateManagerAdapter.GetForService(), usage, cancellationToken), cancellationToken);
        }

        /// <summary>
        /// Removes a service user usage.
        /// </summary>
        /// <param name="usageKey">Credential usage key to remove.</param>
        /// <param name="cancellationToken">A token to monitor for cancellation requests.</param>
        public Task RemoveServiceUserUsageAsync(CredentialUsageKey usageKey, CancellationToken cancellationToken) {
            return ThreadingExtensions.RunOnDefaultAsync(() => this._credentialFacade.RemoveUsageAsync(usageKey, cancellationToken), cancellationToken);
        }

        /// <summary>
        /// Delete a usage for the current user.
        /// </summary>
        /// <param name="usageKey">Credential usage key to remove.</param>
        /// <param name="cancellationToken">A token to monitor for cancellation requests.</param>
        public Task RemoveUsageAsync(CredentialUsageKey usageKey, CancellationToken cancellationToken) {
            return ThreadingExtensions.RunOnDefaultAsync(() => this._credentialFacade.RemoveUsageAsync(usageKey, cancellationToken), cancellationToken);
        }

        /// <summary>
        /// Removes a credential usage for the given user.
        /// </summary>
        /// <param name="credentialUser">CredentialUser for which to remove the credential usage.</param>
        /// <param name="usageType">The usage type of the credential being removed.</param>
        /// <param name="entityId">The user entity to which the credential is being removed.</param>
        /// <param name="cancellationToken">A token to monitor for cancellation requests.</param>
        public Task RemoveUsageAsync(CredentialUser credentialUser, UserCredentialUsageType usageType, Guid entityId, CancellationToken cancellationToken) =>
            ThreadingExtensions.RunOnDefaultAsync(() => this._credentialFacade.RemoveUsageAsync(CredentialUsageKey.Create(credentialUser, usageType, entityId), cancellationToken), cancellationToken);

        /// <summary>
        /// Removes usages for the given user and type.
        /// </summary>
        /// <param name="credentialUser">CredentialUser for which to remove the credential usage.</param>
        /// <param name="usageType">The usage type of the credential being removed.</param>
        /// <param name="entityIds">List of entity ids to remove usage for.</param>
        /// <param name="cancellationToken">A token to monitor for cancellation requests.</param>
        public Task RemoveUsagesAsync(CredentialUser credentialUser, UserCredentialUsageType usageType, IReadOnlyCollection<int> entityIds, CancellationToken cancellationToken) =>
            ThreadingExtensions.RunOnDefaultAsync(() => this._credentialFacade.RemoveUsagesAsync(credentialUser, usageType, entityIds, cancellationToken), cancellationToken);

        /// <summary>
        /// Takes ownership of the given user credential for the current user.
        /// </summary>
        /// <remarks>This operation must be performed on a STA thread.</remarks>
        /// <param name="takeOwnershipOf">User credential to take the ownership of.</param>
        /// <param name="cancellationToken">A token to monitor for cancellation requests.</param>
        public Task TakeOwnershipAsync(EnvelopedCmsUserCredentialItem takeOwnershipOf, CancellationToken cancellationToken) {
            Argument.NotNull(takeOwnershipOf, nameof(takeOwnershipOf));

            return ThreadingExtensions.RunOnDefaultAsync(() => this._credentialFacade.TakeOwnershipAsync(takeOwnershipOf.UserCredential, cancellationToken), cancellationToken);
        }

        /// <summary>
        /// Tests whether credentials can be decrypted on the local computer.
        /// </summary>
        /// <param name="credential">Credentials to test.</param>
        public TestCredentialResult TestCredentialsOnLocalMachine(EnvelopedCmsUserCredential credential) {
            return this.TestCredentialsOnLocalMachine(credential, this.UserCertificateManagerAdapter.GetCurrent().SubjectKeyIdentifier);
        }

        /// <summary>
        /// Upgrade credentials to the lastest version.
        /// </summary>
        public Task UpgradeCredentialsAsync(CancellationToken cancellationToken) =>
            Migrator.MigrateCredentialsForCurrentUserAsync(cancellationToken);

        /// <summary>
        /// Tests whether the usages with the specified usage type and entity ids exist for the current user.
        /// </summary>
        /// <param name="credentialUser">Credential user.</param>
        /// <param name="usageType">Credential usage type.</param>
        /// <param name="entityIds">List of entity ids to remove usage for.</param>
        /// <param name="cancellationToken">A token to monitor for cancellation requests.</param>
        public async Task<bool> UsagesExistAsync(CredentialUser credentialUser, UserCredentialUsageType usageType, IReadOnlyCollection<int> entityIds, CancellationToken cancellationToken) {
            IReadOnlyList<UserCredentialUsage> usages = await ThreadingExtensions.RunOnDefaultAsync(() => this._credentialFacade.FindUsagesAsync(credentialUser, usageType, entityIds, cancellationToken), cancellationToken).ConfigureAwait(false);

            // True only when the stored entity ids match the requested ids exactly as sets.
            // Duplicates in the request are ignored, and an extra stored id also yields false.
            return entityIds.ToHashSet().SetEquals(usages.Select(usage => usage.EntityId).Cast<int>().ToHashSet());
        }

        /// <summary>
        /// Gets the UserCertificateManagerAdapter.
        /// </summary>
        public IUserCertificateManagerAdapter UserCertificateManagerAdapter => this._credentialFacade.UserCertificateManagerAdapter;

        /// <summary>
        /// Builds a view model with the specified models.
        /// </summary>
        /// <param name="accessibleUserCredentials">List of accessible user credentials.</param>
        /// <param name="serviceCredentials">List of service owned credentials.</param>
        /// <param name="isServiceCredentialOnlyDisplay">Value indicating if view model should only contain service credentials.</param>
        /// <param name="defaultCredentialId">Id of the credential uniquely identifying the default user credential.</param>
        private List<EnvelopedCmsUserCredentialItem> BuildViewModel(IReadOnlyList<EnvelopedCmsUserCredential> accessibleUserCredentials, IReadOnlyList<EnvelopedCmsUserCredential> serviceCredentials, bool isServiceCredentialOnlyDisplay, Guid defaultCredentialId) {
            List<EnvelopedCmsUserCredentialItem> credentials = this.CreateEnvelopedCmsUserCredentialItems(isServiceCredentialOnlyDisplay, accessibleUserCredentials, defaultCredentialId);

            // Service credentials the current user is already allowed on are skipped, because they
            // are already in the accessible list and would otherwise appear twice.
            if (serviceCredentials != null) {
                string currentUserSki = this._credentialFacade.UserCertificateManagerAdapter.GetCurrent().SubjectKeyIdentifier;

                credentials.AddRange(from sc in serviceCredentials
                                     where !sc.AllowedUserSubjectKeyIdentifiers.Contains(currentUserSki)
                                     select new EnvelopedCmsUserCredentialItem(sc, this._credentialFacade.UserCertificateManagerAdapter));
            }

            return credentials;
        }

        /// <summary>
        /// The old usage is removed before the replacement is added. A null newCredential therefore
        /// only removes the usage, and a failed add leaves it removed.
        /// </summary>
        private async Task ChangeUsageInternalAsync(UserCredentialUsage usage, EnvelopedCmsUserCredentialItem newCredential, CancellationToken cancellationToken) {
            CredentialUser currentUser = this.UserCertificateManagerAdapter.GetCurrent();
            await this._credentialFacade.RemoveUsageAsync(currentUser, usage, cancellationToken).ConfigureAwait(false);

            if (newCredential != null) {
                // The replacement keeps the original usage type and entity id and is always keyed
                // to the current user, whoever owned the original usage.
                await this._credentialFacade.AddUsageAsync(UserCredentialUsage.Create(newCredential.UserCredential.Uid, currentUser.SubjectKeyIdentifier, usage.UsageType, usage.EntityId), cancellationToken).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Replaces the stored secret of a credential that could not be read with a placeholder
        /// password and a user name taken from the UnableToDecrypt resource, so the item stays
        /// listed but its original user name and secret are overwritten.
        /// </summary>
        private async Task CheckAndCorrectPreUpgradeUserCredentialAsync(ConcurrentBag<EnvelopedCmsUserCredential> credsInNeedOfCorrecting, EnvelopedCmsUserCredential credential, CancellationToken cancellationToken) {
            using SecureString securePassword = SecureStringExtensions.FromClearTextCharArray("dummyPassword".ToCharArray());

            var updatedCredential = new EnvelopedCmsUserCredentialBuilder(this.UserCertificateManagerAdapter)
                                        .From(credential)
                                        .SetCredential(Resources.UnableToDecrypt, securePassword.ToSecureData()).Build();
            await this.AddOrUpdateAsync(updatedCredential, cancellationToken).ConfigureAwait(false);

            credsInNeedOfCorrecting.Add(updatedCredential);
        }

        /// <summary>
        /// Drops allowed users whose certificates no longer exist and re-adds the service user; the
        /// secret itself is not reset, so service credentials are never returned for correction.
        /// </summary>
        private async Task CheckAndCorrectServiceCredentialAsync(EnvelopedCmsUserCredential credential, CancellationToken cancellationToken) {
            CredentialUser[] invalidUsers = this.FindInvalidUsers(credential).ToArray();
            EnvelopedCmsUserCredential updatedCredential = new EnvelopedCmsUserCredentialBuilder(this.UserCertificateManagerAdapter).From(credential).RemoveAllowedUser(invalidUsers).AddAllowedUsers(new[] { this.UserCertificateManagerAdapter.GetForService() }).Build();
            await this.AddOrUpdateAsync(updatedCredential, cancellationToken).ConfigureAwait(false);
        }

        /// <summary>
        /// Credentials the current user can already open are left alone; otherwise unknown allowed
        /// users are dropped, the current user is added and the secret is reset to a placeholder
        /// while the user name is kept.
        /// </summary>
        private async Task CheckAndCorrectUserCredentialAsync(ConcurrentBag<EnvelopedCmsUserCredential> credsInNeedOfCorrecting, EnvelopedCmsUserCredential credential, CancellationToken cancellationToken) {
            // if user has valid credential checkmark is set
            if (credential.AccessGrantedTo(this.UserCertificateManagerAdapter.GetCurrent())) {
                return;
            }

            using SecureString securePassword = SecureStringExtensions.FromClearTextCharArray("dummyPassword".ToCharArray());
            CredentialUser[] invalidUsers = this.FindInvalidUsers(credential).ToArray();
            EnvelopedCmsUserCredential updatedCredential = new EnvelopedCmsUserCredentialBuilder(this.UserCertificateManagerAdapter).From(credential)
                                                                .RemoveAllowedUser(invalidUsers)
                                                                .AddAllowedUsers(new[] { this.UserCertificateManagerAdapter.GetCurrent() })
                                                                .SetCredential(credential.UserName, securePassword.ToSecureData())
                                                                .Build();
         
            await this.AddOrUpdateAsync(updatedCredential, cancellationToken).ConfigureAwait(false);

            credsInNeedOfCorrecting.Add(updatedCredential);
        }

        private List<EnvelopedCmsUserCredentialItem> CreateEnvelopedCmsUserCredentialItems(bool isServiceCredentialOnlyDisplay, IReadOnlyList<EnvelopedCmsUserCredential> userCredentials, Guid defaultCredentialId) {
            string serviceCredentialSki = this.UserCertificateManagerAdapter.GetForService().SubjectKeyIdentifier;
            // When showing service credentials only, keeps those whose allowed users include the
            // service user's key identifier.
            IEnumerable<EnvelopedCmsUserCredential> serviceUserCredentials = isServiceCredentialOnlyDisplay ? userCredentials.Where(c => c.AllowedUserSubjectKeyIdentifiers.Contains(serviceCredentialSki)) : userCredentials;
            return serviceUserCredentials.Select(c => EnvelopedCmsUserCredentialItem.Build(c, defaultCredentialId, this)).ToList();
        }

        private IReadOnlyList<EnvelopedCmsUserCredentialItem> CreateEnvelopedCmsUserCredentialItems(IReadOnlyList<EnvelopedCmsUserCredential> userCredentials) {
            return this.CreateEnvelopedCmsUserCredentialItems(isServiceCredentialOnlyDisplay: false, userCredentials, defaultCredentialId: Guid.Empty)
                       .OrderBy(c => c.Name, LogicalStringComparer.Default).ToArray();
        }

        private async Task<UserCredentialState> FindCredentialModelInternalAsync(CredentialUser user, bool isServiceCredentialOnlyDisplay, CancellationToken cancellationToken) {
            Task<IReadOnlyList<EnvelopedCmsUserCredential>> accessibleUserCredentialsTask = this.FindAsync(user, cancellationToken);
            // The default lookup is not cancellable, unlike the other two queries, so a cancelled
            // request still waits for it to finish.
            Task<EnvelopedCmsUserCredential> defaultCredentialTask = this.FindDefaultCredentialAsync(CancellationToken.None);
            Task<IReadOnlyList<EnvelopedCmsUserCredential>> serviceCredentialsTask = this.FindServiceCredentialsAsync(cancellationToken);

            // The three queries run concurrently; Result below is read only after WhenAll, so it
            // cannot block.
            await Task.WhenAll(accessibleUserCredentialsTask, defaultCredentialTask, serviceCredentialsTask).ConfigureAwait(false);

            IReadOnlyList<EnvelopedCmsUserCredential> serviceCredentials = serviceCredentialsTask.Result;
            EnvelopedCmsUserCredential defaultCred = defaultCredentialTask.Result;
            Guid defaultCredentialId = defaultCred?.Uid ?? Guid.Empty;

            return new UserCredentialState(this.BuildViewModel(accessibleUserCredentialsTask.Result, serviceCredentials, isServiceCredentialOnlyDisplay, defaultCredentialId).OrderBy(c => c.Name, LogicalStringComparer.Default).ToArray(), defaultCred);
        }

        private Task<IReadOnlyList<EnvelopedCmsUserCredential>> FindInvalidCredentialsForCurrentUserAsync(CancellationToken cancellationToken) => this._credentialFacade.FindInvalidAsync(CredentialOwnerContext.GetCurrent(), this.UserCertificateManagerAdapter.GetCurrent(), cancellationToken);

        private Task<IReadOnlyList<EnvelopedCmsUserCredential>> FindInvalidPreUpgradeCredentialsAsync(CancellationToken cancellationToken) => this._credentialFacade.FindInvalidPreUpgradeAsync(this.UserCertificateManagerAdapter.GetCurrent(), cancellationToken);

        private Task<IReadOnlyList<EnvelopedCmsUserCredential>> FindInvalidServiceCredentialsAsync(CancellationToken cancellationToken) => this._credentialFacade.FindInvalidServiceAsync(cancellationToken);

        private IReadOnlyList<CredentialUser> FindInvalidUsers(EnvelopedCmsUserCredential credential) {
            var invalidUsers = new List<CredentialUser>();
            IReadOnlyList<X509Certificate2> certificates = this.UserCertificateManagerAdapter.FindAll();
            string[] certSkis = certificates.Select(cert => cert.GetSubjectKeyIdentifier()).ToArray();
            string serviceUserSki = this.UserCertificateManagerAdapter.GetForService().SubjectKeyIdentifier;

            // Any allowed key identifier without a matching certificate in the store counts as
            // invalid, except the service user's, which is kept even without a certificate.
            foreach (string allowedUserSki in credential.AllowedUserSubjectKeyIdentifiers) {
                // do not consider service credential as a valid target user
                
                if (!certSkis.Contains(allowedUserSki) && allowedUserSki != serviceUserSki) {
                    invalidUsers.Add(new CredentialUser(allowedUserSki));
                }

            }

            // The certificates are disposed here because only their key identifiers are needed.
            foreach (X509Certificate2 value in certificates) {
                value?.Dispose();
            }

            return invalidUsers;
        }

        private Task<IReadOnlyList<EnvelopedCmsUserCredential>> FindServiceCredentialsAsync(CancellationToken cancellationToken) {
            return ThreadingExtensions.RunOnDefaultAsync(() => this._credentialFacade.FindAsync(this.UserCertificateManagerAdapter.GetForService(), cancellationToken), cancellationToken);
        }

        /// <summary>
        /// A missing certificate, a null key, a key that is not RSACng or a key that cannot be
        /// read all count as invalid.
        /// </summary>
        private bool IsValidPrivateKey() {
            try {
                using X509Certificate2 currentUserCert = this.UserCertificateManagerAdapter.FindForCurrentUser();
                using RSA rsaKey = currentUserCert?.GetRSAPrivateKey();
                RSACng key = rsaKey as RSACng;
                
                if (key == null) {
                    return false;
                }
            } catch (CryptographicException ex) {
                // private key can't be collected from a user cert
                Trace.Out().Error(ex, "Invalid user credential private key state detected.");
                return false;
            }

            return true;
        }

        /// <summary>
        /// Event properties carry only the enum names of the usage and accessor type.
        /// </summary>
        private static void TelemetryForUsageAdded(UserCredentialUsageType usageType, UserCredentialAccessType userType) {
            var eventProperties = new Dictionary<string, string> {
                {"credentialUsageAccessor", userType.ToString()},
                {"credentialType", usageType.ToString()}
            };

            TelemetryTracker.AddEvent("action.userCredential.usageAdded", eventProperties);
        }

        /// <summary>
        /// A malformed account name is reported as InvalidCredential before any decryption is
        /// tried; a decryption failure gives the same result, while a rejected logon gives
        /// InvalidPassword.
        /// </summary>
        private TestCredentialResult TestCredentialsOnLocalMachine(EnvelopedCmsUserCredential credential, string subjectKeyIdentifier) {
            Argument.NotNull(credential, nameof(credential));

            if (!WindowsAccount.IsValidAccountFormat(credential.Credential.UserName)) {
                Trace.Out().Warning("Invalid Windows Account format for credential with uid '{0}'.", credential.Uid);
                return TestCredentialResult.InvalidCredential;
            }

            WindowsAccount account = WindowsAccount.Parse(credential.Credential.UserName);
			
            try {
                using X509Certificate2 cert = this.UserCertificateManagerAdapter.Find(subjectKeyIdentifier);
                MELRERO.Core.Security.Credential serviceCredential = EncryptedCredentialAdapter.DecryptToCredential(credential, cert);
                // The decrypted password is passed to the scheduler logon test as a byte array.
                if (STScheduler.TestLocalCredentials(account.UserName, account.Domain, serviceCredential.Password.ToByteArray()) == false) {
                    return TestCredentialResult.InvalidCredential;
                }

                return TestCredentialResult.ValidCredential;
            } catch (CryptographicException ex) {
                Trace.Out().Warning("Failed to decrypt credential with uid '{0}': {1}.", credential.Uid, ex);
                return TestCredentialResult.InvalidCredential;
            }
        }

                private CredentialController(ICredentialFacade credentialFacade) {
                    this._credentialFacade = credentialFacade;
                }


        private readonly ICredentialFacade
            _credentialFacade;
    }
}
