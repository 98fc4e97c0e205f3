/*
 * Runs a backup into a package that was already created. RunAsync checks its arguments and passes
 * RunInternalAsync to NTService.RunWithStoppedAsync together with a service name. RunInternalAsync
 * then tests each BackupEntities flag in the package settings in a fixed order and calls the
 * matching step class for each flag that is set. The order runs from database and certificates
 * through credentials, activation keys, scheduler, user settings, custom patches, file links and
 * distribution servers to the patch store. Progress is reported as Start and Complete states
 * around each step, and cancellation is checked after every step but the last. The package must
 * come from BackupPackage.CreateForBackup, because the steps add parts to it.
 */
namespace MELRERO.Backup.Protect
{
    using System;
    using System.Globalization;
    using System.Threading;
    using System.Threading.Tasks;
    using MELRERO.Core;
    using MELRERO.Data;

    /// <summary>
    /// Represents the entry point for starting Backup and Restore operations.
    /// </summary>
    public static class BackupWorkflow
    {
        /// <summary>
        /// Asynchronously executes Backup or Restore operations.
        /// </summary>
        /// <param name="package">The backup package.</param>
        /// <param name="cancellationToken">The token used to cancel the operation.</param>
        /// <param name="progress">The optional progress reporter.</param>
        /// <returns>
        /// A task representing the queued asynchronous operation.
        /// </returns>
        /// <exception cref="ArgumentNullException">
        /// <paramref name="package"/> is <see langword="null"/>.
        /// <para>-Or-</para>
        /// <paramref name="progress"/> is <see langword="null"/>.
        /// </exception>
        /// <exception cref="BackupException">
        /// An error occurred that prevents the Backup or Restore operation from being performed.
        /// </exception>
        /// <exception cref="InvalidOperationException">
        /// One or more components is in a state that is not valid for the Backup or Restore operation.
        /// </exception>
        /// <exception cref="OperationCanceledException">
        /// The operation received a cancellation request.
        /// </exception>
        public static Task RunAsync(
            BackupPackage package,
            CancellationToken cancellationToken,
            IProgress<OperationStepState> progress)
        {
            // Both arguments are checked before anything runs, so a null reporter fails before the
            // service call is made.
            Argument.NotNull(package, nameof(package));
            Argument.NotNull(progress, nameof(progress));

            // The whole backup runs as the delegate passed here; the returned task is this call's
            // task, so exceptions from any step come out through it.
            return NTService.RunWithStoppedAsync(
                "STConsoleSvc",
                () => RunInternalAsync(package, cancellationToken, progress));
        }

        private static async Task RunInternalAsync(
            BackupPackage package,
            CancellationToken cancellationToken,
            IProgress<OperationStepState> progress)
        {
            // Each test (flags & X) == X needs every bit of X; for example, with Database |
            // ActivationKeys selected, only those two blocks run and all others are skipped.
            if ((package.BackupSettings.BackupEntities & BackupEntities.Database) == BackupEntities.Database)
            {
                // Unlike the other steps, no Start state is reported here; the step receives the
                // progress reporter itself, and the profile it returns picks the completion
                // message.
                var databaseProfile = await Database.BackupAsync(package, cancellationToken, progress).ConfigureAwait(continueOnCapturedContext: false);

                // A local database reports its database name and a remote one its server name,
                // both formatted with the invariant culture.
                var databasePreline = databaseProfile.IsLocal
                                          ? string.Format(CultureInfo.InvariantCulture, Properties.Resources.CompletedLocalDatabaseBackup_1, databaseProfile.DatabaseName)
                                          : string.Format(CultureInfo.InvariantCulture, Properties.Resources.CompletedRemoteDatabaseConfigurationBackup_1, databaseProfile.ServerName);
                progress.Report(OperationStepState.Complete(OperationStep.Database, databasePreline));

                // Checking after each step means a cancellation stops the run between steps, and
                // the parts already written stay in the package.
                cancellationToken.ThrowIfCancellationRequested();
            }

            if ((package.BackupSettings.BackupEntities & BackupEntities.ConsoleCertificates) == BackupEntities.ConsoleCertificates)
            {
                progress.Report(OperationStepState.Start(OperationStep.Certificates, Properties.Resources.BackingUpConsoleCertificates));

                Certificates.BackupConsole(package, cancellationToken);

                progress.Report(OperationStepState.Complete(OperationStep.Certificates, Properties.Resources.CompletedConsoleCertificateBackup));

                cancellationToken.ThrowIfCancellationRequested();
            }

            if ((package.BackupSettings.BackupEntities & BackupEntities.UserCertificate) == BackupEntities.UserCertificate)
            {
                // The user certificate is reported under OperationStep.Credentials, the same step
                // as the user credentials below, and this call gets no cancellation token.
                progress.Report(OperationStepState.Start(OperationStep.Credentials, Properties.Resources.BackingUpUserCertificate));

                Certificates.BackupUser(package);

                progress.Report(OperationStepState.Complete(OperationStep.Credentials, Properties.Resources.CompletedUserCertificateBackup));

                cancellationToken.ThrowIfCancellationRequested();
            }

            if ((package.BackupSettings.BackupEntities & BackupEntities.UserCredentials) == BackupEntities.UserCredentials)
            {
                progress.Report(OperationStepState.Start(OperationStep.Credentials, Properties.Resources.BackingUpUserCredentials));

                Credentials.BackupUserCredentials(package, cancellationToken);

                progress.Report(OperationStepState.Complete(OperationStep.Credentials, Properties.Resources.CompletedUserCredentialsBackup));

                cancellationToken.ThrowIfCancellationRequested();
            }

            if ((package.BackupSettings.BackupEntities & BackupEntities.ActivationKeys) == BackupEntities.ActivationKeys)
            {
                progress.Report(OperationStepState.Start(OperationStep.ActivationKeys, Properties.Resources.BackingUpActivationKeys));

                ActivationKeys.Backup(package, cancellationToken);

                progress.Report(OperationStepState.Complete(OperationStep.ActivationKeys, Properties.Resources.CompletedActivationKeysBackup));

                cancellationToken.ThrowIfCancellationRequested();
            }

            if ((package.BackupSettings.BackupEntities & BackupEntities.STScheduler) == BackupEntities.STScheduler)
            {
                progress.Report(OperationStepState.Start(OperationStep.Scheduler, Properties.Resources.BackingUpScheduledJobs));

                STScheduler.Backup(package, cancellationToken);

                progress.Report(OperationStepState.Complete(OperationStep.Scheduler, Properties.Resources.CompletedScheduledJobsBackup));

                cancellationToken.ThrowIfCancellationRequested();
            }

            if ((package.BackupSettings.BackupEntities & BackupEntities.UserSettings) == BackupEntities.UserSettings)
            {
                progress.Report(OperationStepState.Start(OperationStep.UserSettings, Properties.Resources.BackingUpUserSettings));

                User.Backup(package, cancellationToken);

                progress.Report(OperationStepState.Complete(OperationStep.UserSettings, Properties.Resources.CompletedUserSettingsBackup));

                cancellationToken.ThrowIfCancellationRequested();
            }

            if ((package.BackupSettings.BackupEntities & BackupEntities.CustomPatches) == BackupEntities.CustomPatches)
            {
                progress.Report(OperationStepState.Start(OperationStep.CustomPatches, Properties.Resources.BackingUpCustomPatches));

                // Custom patches and the patch store are also given the progress reporter, so
                // updates from inside these steps can fall between Start and Complete.
                CustomPatches.Backup(package, cancellationToken, progress);

                progress.Report(OperationStepState.Complete(OperationStep.CustomPatches, Properties.Resources.CompletedCustomPatchesBackup));

                cancellationToken.ThrowIfCancellationRequested();
            }

            if ((package.BackupSettings.BackupEntities & BackupEntities.FileLinks) == BackupEntities.FileLinks)
            {
                progress.Report(OperationStepState.Start(OperationStep.FileLinks, Properties.Resources.BackingUpFileLinks));

                // File links and distribution servers are the only steps besides the database that
                // are awaited; the others run synchronously.
                await FileLinks.BackupAsync(package, cancellationToken).ConfigureAwait(continueOnCapturedContext: false);

                progress.Report(OperationStepState.Complete(OperationStep.FileLinks, Properties.Resources.CompletedFileLinksBackup));

                cancellationToken.ThrowIfCancellationRequested();
            }

            if ((package.BackupSettings.BackupEntities & BackupEntities.DistributionServers) == BackupEntities.DistributionServers)
            {
                progress.Report(OperationStepState.Start(OperationStep.DistributionServers, Properties.Resources.BackingUpDistributionServers));

                await DistributionServer.BackupAsync(package, cancellationToken).ConfigureAwait(continueOnCapturedContext: false);

                progress.Report(OperationStepState.Complete(OperationStep.DistributionServers, Properties.Resources.CompletedDistributionServersBackup));

                cancellationToken.ThrowIfCancellationRequested();
            }

            if ((package.BackupSettings.BackupEntities & BackupEntities.PatchStore) == BackupEntities.PatchStore)
            {
                progress.Report(OperationStepState.Start(OperationStep.PatchStore, Properties.Resources.BackingUpPatchStoreFiles));

                // As the final step it has no cancellation check after it; a cancellation during
                // it depends on the token passed to the step.
                PatchStore.Backup(package, cancellationToken, progress);

                progress.Report(OperationStepState.Complete(OperationStep.PatchStore, Properties.Resources.CompletedPatchStoreFilesBackup));
            }
        }
    }
}
