/*
 * Runs one scheduled snapshot maintenance job from a serialized task description and records its
 * outcome in an operation log tracker. RunAsync parses the DTO and resolves the stored scheduler
 * credential through FindCredentialAsync. It then logs on as that Windows account, looks up the
 * virtual infrastructure for it and, with the user profile loaded, hands everything to
 * SnapshotMaintenanceManager. Each outcome completes the tracker as failed with a reason, canceled
 * or successful, and only non-cancellation exceptions escape, after being logged.
 */
#region Using Directives

using System;
using System.Security.Principal;
using System.Threading;
using System.Threading.Tasks;
using MELRERO.BusinessObjects;
using MELRERO.BusinessObjects.Security;
using MELRERO.Core;
using MELRERO.Core.Security;
using MELRERO.Core.Win32;
using MELRERO.Data;
using MELRERO.Data.Protect.Virtual;
using MELRERO.Data.Services.Credentials;
using MELRERO.Data.Services.Logging;
using MELRERO.Deployment.Protect;
using MELRERO.Services.Administration.Properties;
using MELRERO.Services.Interfaces.Console.Administration.Maintenance;
using OperationStatus = MELRERO.Data.Services.Logging.OperationStatus;
using OperationType = MELRERO.Data.Services.Logging.OperationType;

#endregion

namespace MELRERO.Services.Administration.Maintenance
{
    /// <summary>
    /// Executes snapshot maintenance for an ESXi host task.
    /// </summary>
    public static class SnapshotMaintenance
    {
        #region Methods

        /// <summary>
        /// Executes the snapshot maintenance for the host task defined in the serialized DTO.
        /// </summary>
        public static async Task<int> RunAsync(string serializedDto, CancellationToken cancellationToken)
        {
            Argument.NotNullOrEmpty(serializedDto, "serializedDto");

            // The tracker is created before the try block, so every later failure, including a
            // parse or logon error, can be reported through it.
            var tracker = await OperationLogTracker.CreateAsync(Resources.SnapshotMaintenance, OperationType.SnapshotMaintenance)
                .ConfigureAwait(false);

            var canceled = false;

            try {
                SnapshotMaintenanceTaskDto dto = SnapshotMaintenanceTaskDto.TryParse(serializedDto);

                // Missing or unparsable data counts as a handled failure: it is logged as Failed
                // and the method returns 0 instead of throwing.
                if (dto == null) {
                    await tracker.CompleteAsync(OperationStatus.Failed, Resources.Nodata).ConfigureAwait(false);
                    return 0;
                }

                Credential credential = await FindCredentialAsync(dto.CredentialEntityId, cancellationToken).ConfigureAwait(false);

                if (credential == null) {
                    await tracker.CompleteAsync(OperationStatus.Failed, Resources.NoSchedulerCredential).ConfigureAwait(false);
                    return 0;
                }

                var userCertificateManager = UserCertificateManagerAdapter.Create();
                WindowsAccount account = WindowsAccount.Parse(credential.UserName);
                // Accounts without a domain fall back to ".", and the identity is disposed when
                // processing ends.
                using (WindowsIdentity identity = account.UserName.LogOnUser(account.Domain ?? ".", credential.Password, LogOnType.InteractiveProcess)) {
                    CredentialUser user = userCertificateManager.GetFor(identity);
                    VirtualInfrastructure virtualInfrastructure = await RepositoryFactory.Current.CreateInstance<IVirtualInfrastructureRepository>()
                        .FindAsync(new int?(), new int?(), new int?(), user, identity.User, cancellationToken).ConfigureAwait(false);

                    if (virtualInfrastructure == null) {
                        await tracker.CompleteAsync(OperationStatus.Failed, Resources.VirtualInfrastructureDoesNotExist).ConfigureAwait(false);
                        return 0;
                    }

                    // The user profile stays loaded only for the maintenance call and is released
                    // before the identity.
                    using (UserProfile.Load(identity)) {
                        await SnapshotMaintenanceManager.ProcessSnapshotMaintenanceAsync(identity, tracker, dto, virtualInfrastructure, cancellationToken).ConfigureAwait(false);
                    }
                }
            }
            catch (OperationCanceledException) {
                // Cancellation is only flagged here, and the Canceled status is written after the
                // try block, so the caller sees no exception.
                canceled = true;
            }
            catch (Exception ex) {
                await tracker.CompleteAsync(OperationStatus.Failed, ex.Message).ConfigureAwait(false);
                // Any other error records its message as Failed and is then rethrown to the
                // caller.
                throw;
            }

            if (canceled) {
                await tracker.CompleteAsync(OperationStatus.Canceled, Resources.Canceled).ConfigureAwait(false);
            }
            else {
                await tracker.CompleteAsync().ConfigureAwait(false);
            }

            return 0;
        }

        private static async Task<Credential> FindCredentialAsync(string credentialEntityId, CancellationToken cancellationToken)
        {
            // With no credential id the method returns null, which RunAsync reports as a missing
            // scheduler credential.
            if (string.IsNullOrEmpty(credentialEntityId))
                return null;

            // The id must be a SID string, because the SecurityIdentifier constructor throws on
            // anything else, and that error reaches RunAsync's general catch.
            var sid = new SecurityIdentifier(credentialEntityId);

            ICredentialFacade facade = CredentialFacade.Create();

            var key = CredentialUsageKey.Create(facade.UserCertificateManagerAdapter.GetCurrent(),
                UserCredentialUsageType.ConsoleScheduler, sid);

            // When no stored entry is found, the conditional access yields null rather than an
            // exception.
            return (await facade.FindAsync(key, cancellationToken).ConfigureAwait(false))?.ToCredential();
        }

        #endregion
    }
}
