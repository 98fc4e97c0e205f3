/*
 * Restores the entities selected in a package's settings in a fixed order, with all of the work
 * run inside NTService.RunWithStoppedAsync. Each selected entity is wrapped in Start and Complete
 * progress states and followed by a cancellation check, so a cancel request stops the chain before
 * the next entity begins. The activation, file link and distribution server steps feed their
 * outcomes into the returned RestoreResult. Entities that are not selected leave default values.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

using MELRERO.BusinessObjects.FileDownload;
using MELRERO.Core;

using Res = MELRERO.Backup.Protect.Properties.Resources;

namespace MELRERO.Backup.Protect {

	/// <summary>
	/// Responsible for restoring entities from a backup package.
	/// This first stops all relevant processes, restores the entities,
	/// then restarts all relevant processes.
	/// </summary>
	public static class RestoreWorkflow {

		/// <summary>
		/// Restores the backup within a package.  In the process, this stops and restarts all relevant
		/// processes.
		/// </summary>
		/// <param name="package">
		/// The package to restore.
		/// </param>
		/// <param name="cancellationToken">
		/// A token to trigger cancellation.
		/// </param>
		/// <param name="progress">
		/// An object to report progress to.
		/// </param>
		/// <returns>
		/// The results of the restore.
		/// </returns>
		public static Task<RestoreResult> RunAsync(
			BackupPackage package,
			CancellationToken cancellationToken,
			IProgress<OperationStepState> progress
		) {
			// Only package and progress are checked; the token is a struct and cannot be null.
			Argument.NotNull(package, nameof(package));
			Argument.NotNull(progress, nameof(progress));

			// Every step in RunInternalAsync runs as the callback of this call, for the service
			// named here.
			return NTService.RunWithStoppedAsync(
				"STConsoleSvc",
				() => RunInternalAsync(package, cancellationToken, progress)
			);

		}

		/// <summary>
		/// Restores all entities except for processes.  Process restoration is handled by a calling
		/// method.
		/// </summary>
		/// <param name="package">
		/// The backup package containing entities.
		/// </param>
		/// <param name="cancellationToken">
		/// A token to trigger cancellation.
		/// </param>
		/// <param name="progress">
		/// An object to report progress to.
		/// </param>
		/// <returns>
		/// The results of the restore.
		/// </returns>
		private static async Task<RestoreResult> RunInternalAsync(
			BackupPackage package,
			CancellationToken cancellationToken,
			IProgress<OperationStepState> progress
		) {

			// Each block tests that all bits of its flag are set, e.g. settings of Database |
			// PatchStore run only these two blocks.
			if((package.BackupSettings.BackupEntities & BackupEntities.Database) == BackupEntities.Database) {
				await Database.RestoreAsync(package, cancellationToken, progress).ConfigureAwait(false);
				// Sits inside the database block, so it is skipped when no database is restored.
				await Credentials.DeleteInvalidCredentialsAsync(cancellationToken).ConfigureAwait(false);

				// No Start is reported for this step; Database.RestoreAsync is given progress
				// itself.
				progress.Report(OperationStepState.Complete(OperationStep.Database, Res.CompletedRestoringDatabase));
				cancellationToken.ThrowIfCancellationRequested();
			}

			if((package.BackupSettings.BackupEntities & BackupEntities.ConsoleCertificates) == BackupEntities.ConsoleCertificates) {
				progress.Report(OperationStepState.Start(OperationStep.Certificates, Res.RestoringConsoleCertificates));
				Certificates.RestoreConsole(package, cancellationToken);
				progress.Report(OperationStepState.Complete(OperationStep.Certificates, Res.CompletedRestoringConsoleCertificates));
				cancellationToken.ThrowIfCancellationRequested();
			}

			if((package.BackupSettings.BackupEntities & BackupEntities.UserCertificate) == BackupEntities.UserCertificate) {
				// The user certificate step and both credential steps report under
				// OperationStep.Credentials and differ only in their messages.
				progress.Report(OperationStepState.Start(OperationStep.Credentials, Res.RestoringUserCertificate));
				Certificates.RestoreUser(package);
				progress.Report(OperationStepState.Complete(OperationStep.Credentials, Res.CompletedRestoringUserCertificate));
				cancellationToken.ThrowIfCancellationRequested();
			}

			if((package.BackupSettings.BackupEntities & BackupEntities.SharedCredentials) == BackupEntities.SharedCredentials) {
				progress.Report(OperationStepState.Start(OperationStep.Credentials, Res.RestoringSharedCredentials));
				await Credentials.RestoreSharedCredentialsAsync(package, cancellationToken).ConfigureAwait(false);
				progress.Report(OperationStepState.Complete(OperationStep.Credentials, Res.CompletedRestoringSharedCredentials));
				cancellationToken.ThrowIfCancellationRequested();
			}

			if((package.BackupSettings.BackupEntities & BackupEntities.UserCredentials) == BackupEntities.UserCredentials) {
				progress.Report(OperationStepState.Start(OperationStep.Credentials, Res.RestoringUserCedentials));
				await Credentials.RestoreUserCredentialsAsync(package, cancellationToken).ConfigureAwait(false);
				progress.Report(OperationStepState.Complete(OperationStep.Credentials, Res.CompletedRestoringUserCedentials));
				cancellationToken.ThrowIfCancellationRequested();
			}

			// Runs on every restore, whatever is selected, after the credential steps and before
			// the activation and cloud steps.
			await ProxyConfiguration.SafeConfigureAsync(cancellationToken).ConfigureAwait(false);

			bool activationResult;

			if((package.BackupSettings.BackupEntities & BackupEntities.ActivationKeys) == BackupEntities.ActivationKeys) {
				progress.Report(OperationStepState.Start(OperationStep.ActivationKeys, Res.RestoringActivationKeys));
				// The returned value becomes RestoreResult.ActivationResult.
				activationResult = await ActivationKeys.RestoreAsync(package, cancellationToken).ConfigureAwait(false);
				progress.Report(OperationStepState.Complete(OperationStep.ActivationKeys, Res.CompletedRestoringActivationKeys));
				cancellationToken.ThrowIfCancellationRequested();
			}
			else
				activationResult = true;

			if((package.BackupSettings.BackupEntities & BackupEntities.CloudEnrollment) == BackupEntities.CloudEnrollment) {
				progress.Report(OperationStepState.Start(OperationStep.CloudEnrollment, Res.RefreshingCloudRegistration));
				await CloudEnrollment.RefreshAsync(cancellationToken).ConfigureAwait(false);
				progress.Report(OperationStepState.Complete(OperationStep.CloudEnrollment, Res.CompletedRefreshingCloudRegistration));
				cancellationToken.ThrowIfCancellationRequested();
			}

			if((package.BackupSettings.BackupEntities & BackupEntities.STScheduler) == BackupEntities.STScheduler) {
				progress.Report(OperationStepState.Start(OperationStep.Scheduler, Res.RestoringScheduledJobs));
				STScheduler.Restore(package, cancellationToken);
				progress.Report(OperationStepState.Complete(OperationStep.Scheduler, Res.CompletedRestoringScheduledJobs));
				cancellationToken.ThrowIfCancellationRequested();
			}

			if((package.BackupSettings.BackupEntities & BackupEntities.UserSettings) == BackupEntities.UserSettings) {
				progress.Report(OperationStepState.Start(OperationStep.UserSettings, Res.RestoringUserSettings));
				await User.RestoreAsync(package, cancellationToken).ConfigureAwait(false);
				progress.Report(OperationStepState.Complete(OperationStep.UserSettings, Res.CompletedRestoringUserSettings));
				cancellationToken.ThrowIfCancellationRequested();
			}

			if((package.BackupSettings.BackupEntities & BackupEntities.CustomPatches) == BackupEntities.CustomPatches) {
				progress.Report(OperationStepState.Start(OperationStep.CustomPatches, Res.RestoringCustomPatches));
				// CustomPatches.Restore receives progress, so it can report between this Start and
				// Complete.
				CustomPatches.Restore(package, cancellationToken, progress);
				progress.Report(OperationStepState.Complete(OperationStep.CustomPatches, Res.CompletedRestoringCustomPatches));
				cancellationToken.ThrowIfCancellationRequested();
			}

			// Stays null unless file links are restored, and RestoreResult then reports no
			// restored files path.
			string? restoredFilesPath = null;
			if((package.BackupSettings.BackupEntities & BackupEntities.FileLinks) == BackupEntities.FileLinks) {
				progress.Report(OperationStepState.Start(OperationStep.FileLinks, Res.RestoringFileLinks));
				restoredFilesPath = await FileLinks.RestoreAsync(package, cancellationToken).ConfigureAwait(false);
				progress.Report(OperationStepState.Complete(OperationStep.FileLinks, Res.CompletedRestoringFileLinks));
				cancellationToken.ThrowIfCancellationRequested();
			}

			IReadOnlyList<DistributionServerRestoreResult> dsResults;
			if((package.BackupSettings.BackupEntities & BackupEntities.DistributionServers) == BackupEntities.DistributionServers) {
				progress.Report(OperationStepState.Start(OperationStep.DistributionServers, Res.RestoringDistributionServers));
				dsResults = DistributionServer.Restore(package, cancellationToken);
				progress.Report(OperationStepState.Complete(OperationStep.DistributionServers, Res.CompletedRestoringDistributionServers));
				cancellationToken.ThrowIfCancellationRequested();
			}
			else
				dsResults = Array.Empty<DistributionServerRestoreResult>();

			if((package.BackupSettings.BackupEntities & BackupEntities.PatchStore) == BackupEntities.PatchStore) {
				progress.Report(OperationStepState.Start(OperationStep.PatchStore, Res.RestoringPatchStoreFiles));
				// Reports per-file progress under OperationStep.PatchStore through its own
				// throttle. This is the last step, so no cancellation check follows it.
				PatchStore.Restore(package, cancellationToken, progress);
				progress.Report(OperationStepState.Complete(OperationStep.PatchStore, Res.CompletedRestoringPatchStoreFiles));
			}

			return new RestoreResult(activationResult, dsResults, restoredFilesPath);
		}

	}

}
