/*
 * Runs the console's startup checks on a background task before the main window appears. It
 * reports progress to the splash screen and routes every message or question through an
 * interaction proxy. Control flows through two stages. The first holds the checks that can end
 * startup: certificate, database access and roles, settings migration, credential setup, proxy
 * setup and licensing. The second covers database version and license expiry, core data file
 * recovery, the console service, stored and scheduler credentials, and a cloud sync warning.
 * Failures come back as flags or false results, and a true result means startup may continue.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraSplashScreen;
using DevExpress.XtraTreeList.Nodes;
using Microsoft.Win32;
using MELRERO.Branding;
using MELRERO.BusinessObjects;
using MELRERO.BusinessObjects.Configuration;
using MELRERO.BusinessObjects.FileDownload;
using MELRERO.CA;
using MELRERO.Core;
using MELRERO.Core.Diagnostics;
using MELRERO.Data;
using MELRERO.Data.DbAccessLayer;
using MELRERO.Data.Protect;
using MELRERO.Data.Protect.Properties;
using MELRERO.Engines.Policy.Capabilities;
using MELRERO.Licensing.Protect;
using MELRERO.Protect.Forms.Main;
using MELRERO.UI.BrandingResources;
using MELRERO.UI.Controllers;
using MELRERO.UI.Controllers.Configuration;
using MELRERO.UI.Controllers.Credentials;
using MELRERO.UI.Controllers.Machines;
using MELRERO.UI.Controllers.Scheduling;
using MELRERO.UI.UserControls;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Globalization;
using System.Security.Cryptography;
using System.Threading;
using System.Threading.Tasks;

namespace MELRERO.Protect.Forms
{
    /// <summary>
    /// Class that contains methods for checking the console state before its display.
    /// </summary>
    public static class ConsoleStateExaminer
    {
        /// <summary>
        /// Begins running pre-startup checks on the console. Via <see cref="IProgress{T}"/>, displays
        /// progress messages over the splash window. Returns true if the console startup should continue
        /// (i.e., the state was checked successfully).
        /// </summary>
        /// <param name="parentWindow">The parent window for any message boxes.</param>
        /// <param name="progress">An object to receive progress notifications.</param>
        /// <returns>See summary.</returns>
        /// <exception cref="ArgumentNullException">
        /// Either <paramref name="parentWindow"/> or <paramref name="progress"/> is null.
        /// </exception>
        public static Task<bool> StartSplashChecksAsync(Splash parentWindow, IProgress<ConsoleStateProgressMessage> progress)
        {
            // Both arguments are checked on the calling thread, so a null fails here before any
            // background work is queued.
            Argument.NotNull(parentWindow, nameof(parentWindow));
            Argument.NotNull(progress, nameof(progress));

            // The check chain is passed to RunOnDefaultAsync rather than awaited inline. The proxy
            // is built around the same progress object, so prompts and progress reports share one
            // channel to the splash window.
            return ThreadingExtensions.RunOnDefaultAsync(
                async () =>
                {
                    // Any exception from the chain is logged and swallowed, so the returned task
                    // completes with false instead of faulting, and callers need no catch of their
                    // own.
                    try
                    {
                        return await IsStateValidAsync(new SplashInteractionProxy(parentWindow, progress), progress).ConfigureAwait(false);
                    }
                    catch (Exception e)
                    {
                        Trace.Out().Error(e);
                    }

                    return false;
                });
        }

        /// <summary>
        /// If the cloud sync policy property is true and the console has agents that are policy synchronized to the console, displays a warning.
        /// </summary>
        /// <returns>An awaitable</returns>
        private static async Task CheckCloudSyncWarningsAsync(IConsoleStateInteraction interaction)
        {
            // The warning appears only when every gate passes in turn: the option is enabled, the
            // user can see cloud sync and manage agents, remote sync is not configured, and the
            // console has synchronized agents. Each early return skips the later asynchronous
            // queries.
            if (!MELRERO.UI.Controllers.Configuration.Protect.MultipleConsolePolicySyncWarning)
            {
                return;
            }

            if (!(PermittedViews.IsCloudSyncVisible && ClientPermissions.CanManageAgents))
            {
                return;
            }

            if (await EnvironmentSettingsController.IsRemoteSyncConfiguredAsync().ConfigureAwait(true))
            {
                return;
            }

            bool isSynchronized =
                await PolicyAssignmentController.DoesCurrentConsoleHaveSynchronizedAgentsAsync().ConfigureAwait(true);

            if (isSynchronized)
            {
                // No custom text is passed for this message type, unlike the service failure
                // message below.
                await interaction.DisplayNotificationMessageAsync(StateValidationMessageType.PolicySyncWarning, null).ConfigureAwait(true);
            }
        }

        /// <summary>
        /// Determines if the console service is running and prompts friendly error message otherwise.
        /// </summary>
        private static async Task<bool> CheckConsoleServiceRunningAsync(IConsoleStateInteraction interaction)
        {
            // The result is used twice: when false, the user is told how to start the service, and
            // the value is returned so IsStateValidAsync can skip every check that needs the
            // service.
            bool running = ConsoleServiceController.IsServiceRunning();

            if (!running)
            {
                // The resource takes two placeholders, filled in order with the service display
                // name and the application name.
                string message =
                    string.Format(
                        CultureInfo.CurrentCulture,
                        FormResources.ServiceErrorConsoleInstructions_2,
                        Branded.ConsoleServiceDisplayName,
                        PropertiesController.GetApplicationName());

                await interaction.DisplayNotificationMessageAsync(StateValidationMessageType.ServiceConnectionFailure, message).ConfigureAwait(true);
            }

            return running;
        }

        /// <summary>
        /// Checks if the certificate and password used in the schedule task are still valid.
        /// </summary>
        private static async Task CheckForInvalidConsoleSchedulerCredentialAsync(IConsoleStateInteraction interaction)
        {
            // Three validity values are handled. Valid returns at once, while NotDefined and
            // Recertify both set the flag and fall through to the scheduled job lookup. Any other
            // value leaves the flag false, and the method ends without prompting.
            CredentialValidity credentialValidity = await CredentialController.Create().IsConsoleSchedulerCredentialStillValidAsync(CancellationToken.None).ConfigureAwait(false);

            bool showCredentialUI = false;
            switch (credentialValidity)
            {
                case CredentialValidity.Valid:
                    Trace.Out().Verbose("Console scheduler credential is valid.");

                    return;
                case CredentialValidity.NotDefined:
                    showCredentialUI = true;

                    Trace.Out().Verbose("Console scheduler credential not defined. Checking for scheduled jobs.");
                    break;
                case CredentialValidity.Recertify:
                    showCredentialUI = true;

                    Trace.Out().Verbose("Console scheduler credential is now invalid. Checking for scheduled jobs.");
                    break;
            }

            // A missing or stale scheduler credential matters only if the current user owns
            // scheduled tasks; with none, the state is just logged and no prompt appears.
            if (showCredentialUI)
            {
                // If access denied, then no sense prompting to bad user
                if (
                    await
                        SchedulerController.DoesTheCurrentUserHaveScheduledTasksAsync(
                            StateEventAggregator.Default,
                            CancellationToken.None).ConfigureAwait(false))
                {
                    Trace.Out().Warning("Console scheduler cred needs updating. Prompting user to define one.");

                    await interaction.CheckConsoleSchedulerCredentialAsync().ConfigureAwait(false);
                }
                else
                {
                    Trace.Out().Verbose("Did not find any scheduled jobs.");
                }
            }
        }

        /// <summary>
        /// Lets the credential controller drop stale credentials and pick those needing
        /// replacement. The first callback reports a progress message and the second asks the user
        /// to confirm recertification, so the controller decides when each happens. Credentials it
        /// selects are handed to the interaction together with the same controller instance.
        /// </summary>
        private static async Task CheckForInvalidCredentialsAsync(IProgress<ConsoleStateProgressMessage> progress, IConsoleStateInteraction interaction)
        {
            ICredentialController credentialController = CredentialController.Create();

            // remove any stale credentials; prompt user for credential when necessary
            IReadOnlyList<EnvelopedCmsUserCredentialItem> selectedCreds =
                await
                    credentialController.CorrectAndSelectInvalidCredentialsAsync(
                        () => progress.Report(new ConsoleStateProgressMessage(FormResources.ValidatingCredentials)),
                        () => interaction.PromptForConfirmation(StateRecoveryPromptType.PromptUserRecertification, null),
                        CancellationToken.None).ConfigureAwait(true);

            // An empty selection means nothing needs replacing, so the interaction is not called
            // at all.
            if (selectedCreds.Count > 0)
            {
                interaction.ResetCredentials(selectedCreds, credentialController);
            }
        }

        /// <summary>
        /// Decides from a flags value whether startup may continue with the current console
        /// certificate, showing warnings along the way. Only two paths return false: no certificate
        /// found, or a non-locally issued certificate flagged expired but not expiring soon. For
        /// example, IsIssuedNonLocally plus IsExpired shows the expired message and returns false,
        /// while IsIssuedNonLocally plus IsExpiringSoon warns and returns true.
        /// </summary>
        private static bool ConsoleCertificateStateIsAcceptable(ConsoleCertificateStates consoleCertificateStates, IConsoleStateInteraction interaction)
        {
            // bypass state checks; local environment is broken and certificate doesn't exist
            if ((consoleCertificateStates & ConsoleCertificateStates.ConsoleNotFound) == ConsoleCertificateStates.ConsoleNotFound)
            {
                interaction.DisplayOkMessage(
                    PropertiesController.GetApplicationName(),
                    FormResources.NoConsoleCertWarning,
                    FormResources.LocalCertWarningSecondary,
                    TaskDialogIcon.Warning);

                Trace.Out().Warning("Console certificate not found.");
                return false;
            }

            // Each flag is read with a mask so combinations can be tested on their own. The
            // expired and expiring-soon flags are read regardless of issuer and are used in both
            // branches below.
            bool isIssuedNonLocally = (consoleCertificateStates & ConsoleCertificateStates.IsIssuedNonLocally) == ConsoleCertificateStates.IsIssuedNonLocally;
            bool nameMissingFromSubject = (consoleCertificateStates & ConsoleCertificateStates.NameMissingFromSubject) == ConsoleCertificateStates.NameMissingFromSubject;
            bool isNonLocalExpired = (consoleCertificateStates & ConsoleCertificateStates.IsExpired) == ConsoleCertificateStates.IsExpired;
            bool isNonLocalExpiringSoon = (consoleCertificateStates & ConsoleCertificateStates.IsExpiringSoon) == ConsoleCertificateStates.IsExpiringSoon;

            // For a locally issued certificate, expiry only writes a log warning and a missing
            // name only shows a message; every path in this branch returns true.
            if (!isIssuedNonLocally)
            {
                // 0 <cert states> == <local, valid>; we don't care about anything else in this case
                if (consoleCertificateStates == ConsoleCertificateStates.Unspecified)
                {
                    Trace.Out().Verbose("Console certificate is issued locally and valid.");
                    return true;
                }

                // otherwise warn about expired or missing name
                if (isNonLocalExpired || isNonLocalExpiringSoon)
                {
                    // The placeholder adds "almost " when the expiring-soon flag is set, so a
                    // value with both expiry flags is still logged as almost expired.
                    Trace.Out().Warning(
                        "Console certificate is issued locally and {0}expired.",
                        isNonLocalExpiringSoon ? "almost " : string.Empty);
                }

                if (nameMissingFromSubject)
                {
                    Trace.Out().Warning("Console certificate is issued locally and missing the console name. Informing user now.");
                    interaction.DisplayOkMessage(Branded.ProductNameBase, FormResources.MissingNameInCert, FormResources.LocalCertWarningSecondary, TaskDialogIcon.Warning);
                }

                return true;
            }

            // Exact equality means no flag besides the non-local one is set, which is the valid
            // externally issued case.
            if (consoleCertificateStates == ConsoleCertificateStates.IsIssuedNonLocally)
            {
                Trace.Out().Verbose("Console certificate is issued non-locally and valid.");
                return true;
            }

            // otherwise, CA-generated issues
            if (isNonLocalExpiringSoon)
            {
                Trace.Out().Warning("Console certificate is issued non-locally and almost expired. Informing user now.");
                string message = string.Format(CultureInfo.CurrentCulture, FormResources.NonLocalCertExpiring_1, Branded.ProductNameBase);
                interaction.DisplayOkMessage(Branded.ProductNameBase, message, string.Empty, TaskDialogIcon.Warning);

                return true;
            }

            if (isNonLocalExpired)
            {
                Trace.Out().Warning("Console certificate is issued non-locally and expired. Informing user now.");
                string message = string.Format(CultureInfo.CurrentCulture, FormResources.NonLocalCertExpired_1, Branded.ProductNameBase);
                interaction.DisplayOkMessage(Branded.ProductNameBase, message, string.Empty, TaskDialogIcon.Warning);

                return false;
            }

            // odd edge-case scenario: someone has issued credentials that don't have the proper UPN; inform the user but don't get stuck in a loop at startup
            if (nameMissingFromSubject)
            {
                Trace.Out().Warning("Console certificate is issued non-locally and missing the console name. Informing user now.");
                interaction.DisplayOkMessage(Branded.ProductNameBase, FormResources.MissingNameInCertThirdParty, FormResources.LocalCertWarningSecondary, TaskDialogIcon.Warning);

                return true;
            }

            // Any other mix of flags on a non-local certificate is accepted without a message.
            return true;
        }

        /// <summary>
        /// Asks whether to open the database configuration tool, and declining just returns. Either
        /// way the caller then reports ValidationFailed, so the console never continues past a
        /// database access error.
        /// </summary>
        private static void HandleDatabaseConnectionError(string databaseAccessErrorMessage, IConsoleStateInteraction interaction)
        {
            Trace.Out().Information("Stopping console startup: {0}", databaseAccessErrorMessage);

            if (!interaction.PromptForConfirmation(StateRecoveryPromptType.ConfirmLaunchDatabaseConfiguration, databaseAccessErrorMessage))
            {
                return;
            }

            // The tool is named by file name alone, with shell execution off and a normal window.
            System.Diagnostics.ProcessStartInfo processStartInfo = new System.Diagnostics.ProcessStartInfo("MELRERO.DatabaseConfiguration.exe");
            processStartInfo.UseShellExecute = false;
            processStartInfo.WindowStyle = System.Diagnostics.ProcessWindowStyle.Normal;
            using (System.Diagnostics.Process process = System.Diagnostics.Process.Start(processStartInfo))
            {
                // Process.Start can return null when no new process was started, and then there is
                // nothing to wait for. Otherwise WaitForExit blocks this background check until
                // the tool closes.
                if (process == null)
                {
                    return;
                }

                process.WaitForExit();
            }
        }

        /// <summary>
        /// Builds the message shown when core data files could not be recovered. The console's
        /// download source and the local data files directory go into the secondary text, and the
        /// licensing-aware notification shows it with extra proxy information. The caller then
        /// stops startup.
        /// </summary>
        private static async Task HandleFailedCoreFileRecoveryAsync(IConsoleStateInteraction interaction)
        {
            Trace.Out().Error("failed to recover core files on startup; exiting.");

            string source = await ViewExtensions.FindConsoleDownloadSourceAsync(CancellationToken.None).ConfigureAwait(false);

            string secondaryMessage =
                string.Format(
                    CultureInfo.CurrentCulture,
                    FormResources.FailedCoreFilesRecovery_2,
                    source,
                    STEnvironment.DataFilesDirectory);

            string extraInformation = FormResources.FailedCoreFilesProxyActivate;

            interaction.DisplayNotificationMessageWithLicensing(FormResources.CoreFiles, secondaryMessage, extraInformation);
        }

        /// <summary>
        /// The permission query runs through RunOnDefaultAsync, and the security role test runs
        /// only when that query returned an empty message. The role message therefore stays empty
        /// whenever database access fails, and the caller reports the access message first.
        /// </summary>
        private static async Task<(string DatabaseAccessErrorMessage, string NoAccessErrorMessage)> InitialDatabaseChecksAsync()
        {
            string databaseAccessErrorMessage = await ThreadingExtensions.RunOnDefaultAsync<string>(TestDatabaseAccessAsync).ConfigureAwait(false);

            string noAccessErrorMessage = string.Empty;
            if (string.IsNullOrEmpty(databaseAccessErrorMessage))
            {
                noAccessErrorMessage = TestSecurityRoleAccess();
            }

            return (databaseAccessErrorMessage, noAccessErrorMessage);
        }

        /// <summary>
        /// Combines every check into one result for StartSplashChecksAsync. The
        /// DownloadCredentialDecryptFailed flag is special. When it is set, the database version,
        /// license, and core file steps are skipped and control goes straight to the service check.
        /// There, if the service is running, credentials are revalidated and the user is told to
        /// restart before false is returned.
        /// </summary>
        private static async Task<bool> IsStateValidAsync(SplashInteractionProxy interaction, IProgress<ConsoleStateProgressMessage> progress)
        {
            Argument.NotNull(interaction, nameof(interaction));
            Argument.NotNull(progress, nameof(progress));

            ApplicationValidationErrors applicationValidationErrors = await RunChecksThatCauseApplicationExitAsync(interaction).ConfigureAwait(false);

            // For this failure, the user can still continue. ConsoleServiceController.IsServiceRunning() will determine this.
            bool downloadCredentialDecryptFailed = applicationValidationErrors.HasFlag(ApplicationValidationErrors.DownloadCredentialDecryptFailed);
            // When the decrypt flag is set, this whole block is skipped, including the
            // ValidationFailed exit, even if that flag is also present. For example, a missing
            // security role returns ValidationFailed plus DownloadCredentialDecryptFailed and so
            // reaches the service check instead of returning here.
            if (!applicationValidationErrors.HasFlag(ApplicationValidationErrors.DownloadCredentialDecryptFailed))
            {
                // For any other errors, exit immediately
                if (applicationValidationErrors.HasFlag(ApplicationValidationErrors.ValidationFailed))
                {
                    return false;
                }

                // validate db version and / or license expiration
                if (!await IsUserAllowedToAccessConsoleAsync(interaction).ConfigureAwait(false))
                {
                    return false;
                }

                // ensure core data files are present
                (bool success, bool decryptionFailed) =
                    await RecoverFilesIfNecessaryAsync(interaction).ConfigureAwait(false);

                // download credential, again, based on retreivability
                downloadCredentialDecryptFailed =
                    decryptionFailed || applicationValidationErrors.HasFlag(ApplicationValidationErrors.DownloadCredentialDecryptFailed);

                // if we failed to recover core files, it's a different problem
                if (!success && !downloadCredentialDecryptFailed)
                {
                    await HandleFailedCoreFileRecoveryAsync(interaction).ConfigureAwait(false);
                    return false;
                }
            }

            // This progress report asks the splash window to activate before the service check and
            // any prompts that follow it.
            progress.Report(new ConsoleStateProgressMessage(FormResources.StartingDots, shouldActivate: true));

            // any further checks require that the console service be up and running
            bool isServiceRunning = await CheckConsoleServiceRunningAsync(interaction).ConfigureAwait(false);
            // When the service is not running, the user has already been notified and the
            // remaining checks are skipped, and the method goes on to return true.
            if (isServiceRunning)
            {
                // remove any stale credentials; prompt user for credential when necessary
                await CheckForInvalidCredentialsAsync(progress, interaction).ConfigureAwait(false);

                // if local env broken throughout recovery process, tell the user to close and open the console again as the local env is in bad shape.
                if (downloadCredentialDecryptFailed)
                {
                    // This message comes only after the stale credential pass has run, and startup
                    // then stops so the user reopens the console.
                    interaction.DisplayOkMessage(
                        PropertiesController.GetApplicationName(),
                        string.Format(CultureInfo.CurrentCulture, FormResources.MustBeRestarted_1, PropertiesController.GetApplicationName()),
                        FormResources.RestartToUseRecoveredCredentials,
                        TaskDialogIcon.Information);

                    return false;
                }

                // check to see if credentials selected for scheduler are still valid
                await CheckForInvalidConsoleSchedulerCredentialAsync(interaction).ConfigureAwait(false);

                // also, check if we need to show our warning about syncing with Policy (when we move to hosted console)
                await CheckCloudSyncWarningsAsync(interaction).ConfigureAwait(false);
            }

            // everything that is required to run the console is in order
            return true;
        }

        /// <summary>
        /// A database version error blocks startup, while an expiring or expired license only shows
        /// a message. For example, an empty version message and a non-empty license message display
        /// the license notice and still return true.
        /// </summary>
        private static async Task<bool> IsUserAllowedToAccessConsoleAsync(IConsoleStateInteraction interaction)
        {
            // check for errors during db query
            string dbVersionErrorMessage = await ConsoleController.CheckDbVersionAndReturnErrorMessageAsync().ConfigureAwait(true);
            if (!string.IsNullOrEmpty(dbVersionErrorMessage))
            {
                await interaction.DisplayNotificationMessageAsync(StateValidationMessageType.ShowDatabaseVersionError, dbVersionErrorMessage).ConfigureAwait(true);

                return false;
            }

            (string LicenseExpiredMessage, Uri ExtraInformation) =
                ConsoleController.CheckExpiringOrExpiredLicenseTimeout(mentionRefreshNow: true);

            // check to see if license has expired and needs reactivation
            if (!string.IsNullOrEmpty(LicenseExpiredMessage))
            {
                await interaction.DisplayExpiredLicenseMessageAsync(LicenseExpiredMessage, ExtraInformation).ConfigureAwait(true);
            }

            return true;
        }

        /// <summary>
        /// Copies every non-null value from an old per-user options key into the current user
        /// configuration key. It then deletes the old product tree and removes its parent key if
        /// nothing else is left under it. When the old options key is absent, it returns without
        /// deleting anything. Because the old tree is removed after copying, later startups find no
        /// key and return at once.
        /// </summary>
        private static void MigrateUserSettings()
        {
            using (RegistryKey oldOptionsKey = Registry.CurrentUser.OpenSubKey("Software\\CYVIVIA\\Calvavex Protect\\Console\\Options"))
            {
                if (oldOptionsKey == null)
                {
                    return;
                }

                using (RegistryKey newOptionsKey = RegistryConfigurationSettings.ToKey(ConfigurationLevel.User, true, true))
                {
                    foreach (string valueName in oldOptionsKey.GetValueNames())
                    {
                        object value = oldOptionsKey.GetValue(valueName, null);
                        if (value != null)
                        {
                            // Values with the same name already present in the new key are
                            // overwritten by the old values.
                            newOptionsKey.SetValue(valueName, value);
                        }
                    }
                }
            }

            // Passing false means no exception is thrown if the tree is already gone.
            Registry.CurrentUser.DeleteSubKeyTree("Software\\CYVIVIA\\Calvavex Protect", false);

            using (RegistryKey vendorKey = Registry.CurrentUser.OpenSubKey("Software\\CYVIVIA"))
            {
                if (vendorKey == null)
                {
                    return;
                }

                // The parent key is kept when it still has any subkey or value, so other entries
                // stored under it survive.
                if (vendorKey.GetSubKeyNames().Length != 0 || vendorKey.GetValueNames().Length != 0)
                {
                    return;
                }
            }

            Registry.CurrentUser.DeleteSubKeyTree("Software\\CYVIVIA", false);
        }

        /// <summary>
        /// Picks between a manifest download and full data file recovery based on
        /// DetermineDataFilesRecoveryPrompt. Returns success plus a decryption flag, and only a
        /// CryptographicException sets that flag, with success false. Other exceptions propagate up
        /// to the catch in StartSplashChecksAsync.
        /// </summary>
        private static async Task<(bool Success, bool DecryptionFailed)> RecoverFilesIfNecessaryAsync(IConsoleStateInteraction interaction)
        {
            Trace.Out().Verbose("Loading download locations.");

            ConsoleDownloadLocations downloadLocations = await ConsoleOptionsController.LoadDownloadLocationsAsync(CancellationToken.None).ConfigureAwait(false);

            StateRecoveryPromptType promptType = DetermineDataFilesRecoveryPrompt();

            try
            {
                switch (promptType)
                {
                    case StateRecoveryPromptType.None:
                        Trace.Out().Information("Attempting to download the latest manifest.");

                        await LocalDataFilePresenter.DownloadManifestAsync(downloadLocations, CancellationToken.None).ConfigureAwait(false);

                        return (true, false);
                    case StateRecoveryPromptType.CoreFilesProblem:
                        Trace.Out().Information("Updating all manifest files.");

                        // Success here is whatever the interaction's recovery reports, so a false
                        // from it leads the caller to the failed core files message.
                        return (interaction.RecoverDataFiles(downloadLocations), false);
                    // Any other prompt type counts as success; DetermineDataFilesRecoveryPrompt
                    // returns only None or CoreFilesProblem.
                    default:
                        return (true, false);
                }
            }
            catch (CryptographicException e)
            {
                Trace.Out().Error(e);

                return (false, true);
            }
        }

        /// <summary>
        /// Runs the checks in order and returns at the first failure. Only the missing-role and
        /// proxy decryption failures add DownloadCredentialDecryptFailed, which IsStateValidAsync
        /// treats as a state it can continue from. None is returned only after a valid startup
        /// license is confirmed.
        /// </summary>
        private static async Task<ApplicationValidationErrors> RunChecksThatCauseApplicationExitAsync(IConsoleStateInteraction interaction)
        {
            // must have valid certificate; prompt to update if expired or invalid
            if (!ConsoleCertificateStateIsAcceptable(CA.ConsoleCertificateManager.DetermineConsoleCertificateState().States, interaction))
            {
                return ApplicationValidationErrors.ValidationFailed;
            }

            // must have access to database
            (string databaseAccessErrorMessage, string noAccessErrorMessage) = await InitialDatabaseChecksAsync().ConfigureAwait(false);

            // first check for request that the user prepare and update database
            if (!string.IsNullOrEmpty(databaseAccessErrorMessage))
            {
                HandleDatabaseConnectionError(databaseAccessErrorMessage, interaction);

                return ApplicationValidationErrors.ValidationFailed;
            }

            // then check for any message indicating a problem with admin rights
            if (!string.IsNullOrEmpty(noAccessErrorMessage))
            {
                interaction.DisplayOkMessage(PropertiesController.GetApplicationName(), FormResources.NoAccessGranted, string.Empty, TaskDialogIcon.Error);

                Trace.Out().Information("Stopping console startup: {0}", FormResources.NoAccessGranted);

                return ApplicationValidationErrors.ValidationFailed | ApplicationValidationErrors.DownloadCredentialDecryptFailed;
            }

            // move registry keys to their new home
            MigrateUserSettings();

            // make sure user -> machine config properties are ok
            UserPrompt.AssertValidConfiguration();

            // ensure user has necessary credentials for core features
            await SetUpCredentialsStateAsync(CancellationToken.None).ConfigureAwait(true);

            try
            {
                // A decryption failure while configuring the proxy is reported with the decrypt
                // flag, so the user is later told to restart rather than the console simply
                // closing.
                await ThreadingExtensions.RunOnDefaultAsync(() => ProxyConfiguration.ConfigureAsync(CancellationToken.None)).ConfigureAwait(true);
            }
            catch (CryptographicException e)
            {
                Trace.Out().Error(e);

                return ApplicationValidationErrors.ValidationFailed | ApplicationValidationErrors.DownloadCredentialDecryptFailed;
            }

            // verify that we have a license available for basic login
            while (true)
            {
                if (LicensingController.ShowInitialLicensePromptIfRequired())
                {
                    await ThreadingExtensions.RunOnDefaultAsync(() => ProxyConfiguration.ConfigureAsync(CancellationToken.None)).ConfigureAwait(true);
                }

                // verify valid licensed has been acquired
                if (!LicensingController.LicenseValidForStartup)
                {
                    if (interaction.PromptForConfirmation(StateRecoveryPromptType.ActivateAgain, string.Empty))
                    {
                        continue;
                    }

                    Trace.Out().Information("Closing console since there are no activation keys for startup.");

                    return ApplicationValidationErrors.ValidationFailed;
                }

                break;
            }

            return ApplicationValidationErrors.None;
        }

        /// <summary>
        /// The user certificate is ensured before the credential upgrade starts. The upgrade task
        /// is returned rather than awaited, so the caller's await is what waits for it.
        /// </summary>
        private static Task SetUpCredentialsStateAsync(CancellationToken cancellationToken)
        {
            ICredentialController credentialController = CredentialController.Create();

            // Create a user encryption cert if one does not exist. Will be used to encrypt passwords for the download groups.
            credentialController.EnsureUserCertificateExists();

            return credentialController.UpgradeCredentialsAsync(cancellationToken);
        }

        /// <summary>
        /// An empty string means the user has the required permissions, and any other value is a
        /// message for the user. Database exceptions first go through RecoverableExceptionChecker.
        /// Without a user message, the fallback is the exception message, two line breaks, then the
        /// inner exception's message, or nothing when there is no inner exception.
        /// </summary>
        private static async Task<string> TestDatabaseAccessAsync()
        {
            try
            {
                return await DbUserValidator.DoesCurrentUserHaveRequiredPermissionsAsync(CancellationToken.None).ConfigureAwait(false)
                    ? string.Empty
                    : FormResources.NoDbAccess;
            }
            catch (DbAccessLayerException e)
            {
                // Check errors for support for 1433 alternates
                CheckedExceptionResult result = RecoverableExceptionChecker.Check(e);

                return result.HasUserMessage
                    ? result.UserViewableErrorMessage
                    : string.Format(CultureInfo.CurrentCulture, "{0}{1}{1}{2}", e.Message, Environment.NewLine, e.InnerException?.Message);
            }
        }

        /// <summary>
        /// Same contract as TestDatabaseAccessAsync: empty when the user holds a security role,
        /// otherwise a user-facing message built the same way from database exceptions.
        /// </summary>
        private static string TestSecurityRoleAccess()
        {
            try
            {
                return SecurityRoles.UserHasAccess ? string.Empty : FormResources.NoAccessGranted;
            }
            catch (DbAccessLayerException e)
            {
                // Check errors for support for 1433 alternates
                CheckedExceptionResult result = RecoverableExceptionChecker.Check(e);

                return result.HasUserMessage
                    ? result.UserViewableErrorMessage
                    : string.Format(CultureInfo.CurrentCulture, "{0}{1}{1}{2}", e.Message, Environment.NewLine, e.InnerException?.Message);
            }
        }

        /// <summary>
        /// Returns None only when the catalog reports no missing data files. Missing files and each
        /// of the four caught exception types all map to CoreFilesProblem, and any other exception
        /// propagates to the caller.
        /// </summary>
        internal static StateRecoveryPromptType DetermineDataFilesRecoveryPrompt()
        {
            try
            {
                if (!ProtectCatalog.IsUserMissingDataFiles())
                {
                    return StateRecoveryPromptType.None;
                }
            }
            catch (System.IO.FileNotFoundException e)
            {
                Trace.Out().Error(e, "No manifest");
                return StateRecoveryPromptType.CoreFilesProblem;
            }
            catch (InvalidOperationException e)
            {
                Trace.Out().Error(e);
                return StateRecoveryPromptType.CoreFilesProblem;
            }
            catch (CryptographicException e)
            {
                Trace.Out().Error(e);
                return StateRecoveryPromptType.CoreFilesProblem;
            }
            catch (System.Xml.XmlException e)
            {
                Trace.Out().Error(e);
                return StateRecoveryPromptType.CoreFilesProblem;
            }

            return StateRecoveryPromptType.CoreFilesProblem;
        }
    }
}
