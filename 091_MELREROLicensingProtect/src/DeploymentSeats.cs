using MELRERO.Branding;
using MELRERO.BusinessObjects.Configuration;
using MELRERO.Core;
using MELRERO.Data;
using MELRERO.Data.DbAccessLayer;
using MELRERO.Data.Protect.Console;
using MELRERO.Data.Services;
using MELRERO.Licensing.Common;
using MELRERO.Licensing.Protect.Properties;
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace MELRERO.Licensing.Protect
{
    /// <summary>
    ///     Manages the consumption of Deployment Seats.
    /// </summary>
    public static class DeploymentSeats
    {
        /// <summary>
        ///  numeric code for Hotfix deploy license.
        /// </summary>
        private const int HF_DEPLOY_MAXIMUM_SEATS = 16973829;

        /// <summary>
        ///     Apply the valid license to to the database.
        /// </summary>
        /// <returns>
        ///     A <see cref="Task" /> object that represents this asynchronous operation.
        /// </returns>
        /// <param name="cancellationToken">Propagates notification that asynchronous operations should be cancelled.</param>
        /// <exception cref="LicensingException">
        ///     Unable to get te license thumbprint or update configuration database records.
        /// </exception>
        /// <exception cref="InvalidDatabaseSchemaException">The database is unitialized or has an invalid schema.</exception>
        /// <exception cref="DatabaseStalledException">The database is stalled.</exception>
        /// <exception cref="DatabaseUnavailableException">The database is unavailable.</exception>
        /// <exception cref="AccessControlListException">
        ///     Access to the database or server instance was not granted -OR- the user does not have the VIEW SERVER STATE
        ///     permission.
        /// </exception>
        /// <exception cref="DatabaseAccessException">
        ///     A failure occurred while loading the database configuration or the database schema could not be validated or upgraded.
        /// </exception>
        /// <exception cref="SqlException">Microsoft SQL Server returned an error.</exception>
        /// <exception cref="System.TimeoutException">Operation timed out.</exception>
        /// <exception cref="OperationCanceledException">The specified cancellation token was canceled.</exception>
        public static async Task ApplyLicenseAsync(CancellationToken cancellationToken)
        {
            try
            {
                // The apply step goes through AttemptTransaction.TryAsync, and a
                // DbAccessLayerException that still escapes is wrapped in LicensingException.
                await AttemptTransaction.TryAsync(ApplyLicenseInternalAsync, cancellationToken).ConfigureAwait(false);
            }
            catch (DbAccessLayerException ex)
            {
                throw new LicensingException(Resources.FailedToApplyLicense, ex);
            }
        }

        /// <summary>
        ///     Deploys a seat to the specified target
        /// </summary>
        /// <param name="seatName">The target to deploy to.</param>
        /// <returns>
        ///     A <see cref="Task" /> object that represents this asynchronous operation. If the target was not successfully deployed because it does not exist or
        ///     there were not sufficient licenses, the result value is <c>false</c>; otherwise, if the target was found or there were sufficient licenses,
        ///     <c>true</c>.
        /// </returns>
        /// <param name="grantedOn">The time the origin source granted this seat.</param>
        /// <exception cref="LicensingException">
        ///     Unable to get te license thumbprint or update configuration database records.
        /// </exception>
        /// <exception cref="InvalidDatabaseSchemaException">The database is unitialized or has an invalid schema.</exception>
        /// <exception cref="DatabaseStalledException">The database is stalled.</exception>
        /// <exception cref="DatabaseUnavailableException">The database is unavailable.</exception>
        /// <exception cref="AccessControlListException">
        ///     Access to the database or server instance was not granted -OR- the user does not have the VIEW SERVER STATE
        ///     permission.
        /// </exception>
        /// <exception cref="DatabaseAccessException">
        ///     A failure occurred while loading the database configuration or the database schema could not be validated or upgraded.
        /// </exception>
        /// <exception cref="SqlException">Microsoft SQL Server returned an error.</exception>
        /// <exception cref="System.TimeoutException">Operation timed out.</exception>
        /// <exception cref="OperationCanceledException">The specified cancellation token was canceled.</exception>
        public static Task<bool> DeployPatchAsync(string seatName, DateTime grantedOn, CancellationToken cancellationToken)
        {
            return DeployInternalAsync(seatName, grantedOn, cancellationToken);
        }

        /// <summary>
        ///     Gets the license thumbprint.
        /// </summary>
        /// <returns>license thumbprint or null if no license is valid</returns>
        public static byte[] GetLicenseThumbprint()
        {
            return Licensing.GetLicenseThumbprint();
        }

        /// <summary>
        ///     Gets the number of patch remediation seats that are in use.
        /// </summary>
        /// <returns>A number representing the patch remediation seats in use.</returns>
        public static Task<int> GetPatchRemediationSeatUseAsync(CancellationToken cancellationToken)
        {
            return GetRemediationSeatUseAsync(cancellationToken);
        }

        /// <summary>
        ///     Gets the number of target remediation seats that are in use.
        /// </summary>
        /// <returns>A number representing the target seats in use.</returns>
        /// <exception cref="InvalidDatabaseSchemaException">The database is unitialized or has an invalid schema.</exception>
        /// <exception cref="DatabaseStalledException">The database is stalled.</exception>
        /// <exception cref="DatabaseUnavailableException">The database is unavailable.</exception>
        /// <exception cref="AccessControlListException">
        ///     Access to the database or server instance was not granted -OR- the user does not have the VIEW SERVER STATE
        ///     permission.
        /// </exception>
        /// <exception cref="DatabaseAccessException">
        ///     A failure occurred while loading the database configuration or the database schema could not be validated or upgraded.
        /// </exception>
        /// <exception cref="SqlException">Microsoft SQL Server returned an error.</exception>
        /// <exception cref="System.TimeoutException">Operation timed out.</exception>
        /// <exception cref="OperationCanceledException">The specified cancellation token was canceled.</exception>
        public static Task<int> GetRemediationSeatUseAsync(CancellationToken cancellationToken)
        {
            // Only seats of this type with a date newer than now minus TargetMaxSeatAge are
            // counted, so aged seats do not count as in use.
            return
                Data.RepositoryFactory.Current.CreateInstance<IDeploymentSeatRepository>()
                    .FindCountAsync(GetLicenseThumbprint(), HF_DEPLOY_MAXIMUM_SEATS, DateTime.UtcNow - Licensing.TargetMaxSeatAge, cancellationToken);
        }

        private static async Task ApplyLicenseInternalAsync(CancellationToken cancellationToken)
        {
            var thumbprint = GetLicenseThumbprint();
            if (thumbprint == null)
            {
                throw new LicensingException(Resources.ConsoleNotFullyLicensed);
            }

            using (var tx = Data.TransactionFactory.CreateCommittableTransaction(System.Transactions.IsolationLevel.Serializable))
            using (var connection = new Connection(Data.Configuration.DatabaseConfiguration.ConnectionString))
            {
                await connection.OpenAsync(tx, cancellationToken).ConfigureAwait(false);

                var consoleRepository = Data.RepositoryFactory.Current.CreateInstance<IConsoleConfigurationRepository>(connection);
                // The consoles are locked for update before the seats are trimmed, so under
                // Serializable isolation a concurrent ConsumeSeatAsync cannot change the count
                // between the trim and the rewrite of the key.
                var consoles = await consoleRepository.FindForUpdateAsync(thumbprint, STEnvironment.ConsoleId, cancellationToken).ConfigureAwait(false);

                // Apply the license
                var deploymentSeatRepository = Data.RepositoryFactory.Current.CreateInstance<IDeploymentSeatRepository>(connection);
                // Seats above DeploymentMaximumSeats are removed, and the remaining total becomes
                // the base of the tamper-check key.
                var totalCount = await deploymentSeatRepository.RemoveAsync(thumbprint, HF_DEPLOY_MAXIMUM_SEATS, Licensing.DeploymentMaximumSeats,
                                                                            cancellationToken)
                                                               .ConfigureAwait(false);
                Trace.Out().Verbose("Calculating the key for total deployment count {0}.", totalCount);
                // Each console key is tied to both the seat total and the thumbprint, so a total
                // changed directly in the database fails the later Verify in ConsumeSeatAsync.
                var totalCountKey = STValidationKey.Calculate(totalCount, thumbprint);
                foreach (var console in consoles)
                {
                    console.SetDeploymentValidationKey(totalCountKey);
                    console.SetLicenseThumbprint(thumbprint);
                    await consoleRepository.UpdateAsync(console, cancellationToken).ConfigureAwait(false);
                }

                await tx.CommitAsync().ConfigureAwait(false);
            }
        }

        private static async Task<bool> CheckExistingSeatAsync(IDeploymentSeatRepository repository, string name, CancellationToken cancellationToken)
        {
            // Is the target already branded by this console - see if there is a seat for it.
            var existingSeat = await repository.FindAsync(name, HF_DEPLOY_MAXIMUM_SEATS, GetLicenseThumbprint(), cancellationToken).ConfigureAwait(false);
            if (existingSeat == null) return false;

            // A seat whose key does not match its name, type, date and thumbprint makes the whole
            // deployment fail rather than being reused.
            if (!STValidationKey.Verify(existingSeat.Name, existingSeat.SeatType, existingSeat.Date, existingSeat.GetLicenseThumbprint(),
                                        existingSeat.GetValidationKey()))
            {
                throw new LicensingException(Resources.FailedToValidateDeploymentSeats);
            }

            // Refreshing the date keeps a reused seat out of the age-based cleanup, and the key
            // must be recalculated because the date is part of it.
            existingSeat.Date = DateTime.UtcNow;
            existingSeat.SetValidationKey(STValidationKey.Calculate(existingSeat.Name, existingSeat.SeatType, existingSeat.Date,
                                                                    existingSeat.GetLicenseThumbprint()));
            await repository.UpdateAsync(existingSeat, cancellationToken).ConfigureAwait(false);
            return true;
        }

        private static async Task<bool> ConsumeSeatAsync(string name, DateTime grantedOn, CancellationToken cancellationToken)
        {
            // Not already targeted - get a seat, if available
            using (var tx = Data.TransactionFactory.CreateCommittableTransaction(System.Transactions.IsolationLevel.Serializable))
            using (var connection = new Connection(Data.Configuration.DatabaseConfiguration.ConnectionString))
            {
                await connection.OpenAsync(tx, cancellationToken).ConfigureAwait(false);

                var consoleRepository = Data.RepositoryFactory.Current.CreateInstance<IConsoleConfigurationRepository>(connection);
                // Passing null instead of a console id locks every console that shares this
                // thumbprint, since all of them must get the new total key.
                var consoles = await consoleRepository.FindForUpdateAsync(GetLicenseThumbprint(), null, cancellationToken).ConfigureAwait(false);

                var dsRepository = Data.RepositoryFactory.Current.CreateInstance<IDeploymentSeatRepository>(connection);
                if ((await CheckExistingSeatAsync(dsRepository, name, cancellationToken).ConfigureAwait(false)))
                {
                    await tx.CommitAsync().ConfigureAwait(false);
                    return true;
                }
                // typeCount covers only this seat type and is used for limits, while totalCount
                // covers all types and is what the console key protects.
                var typeCount = await dsRepository.FindCountAsync(GetLicenseThumbprint(), HF_DEPLOY_MAXIMUM_SEATS, cancellationToken).ConfigureAwait(false);
                var totalCount = await dsRepository.FindCountAsync(GetLicenseThumbprint(), cancellationToken).ConfigureAwait(false);

                if (typeCount > 0)
                {
                    // Only verify if there are existing deployments otherwise the first deployment would fail if there were no records
                    var console = consoles.FirstOrDefault(acc => acc.Id == STEnvironment.ConsoleId);
                    if (console == null)
                    {
                        throw new LicensingException(Resources.ConsoleNotFullyLicensed);
                    }

                    if (!STValidationKey.Verify(totalCount, GetLicenseThumbprint(), console.GetDeploymentValidationKey()))
                    {
                        throw new LicensingException(Resources.FailedToValidateDeploymentSeats);
                    }
                }

                // Only do this if we don't have the seats available, Calculate the a 7% license seat buffer but make sure it is at least 1
                var allowedSeats = Licensing.DeploymentMaximumSeats;
                // Under 8 seats the buffer is 1, so 5 allows 6. From 8 up it is 7% rounded away
                // from zero, so 100 allows 107 and 8 allows 9.
                allowedSeats += allowedSeats < 8 ? 1 : (int)Math.Round(allowedSeats * 0.07, MidpointRounding.AwayFromZero);
                // Aged seats are purged only when the limit is reached, so normal deployments do
                // not remove old seats.
                if (typeCount >= allowedSeats)
                {
                    // Attempt to clear up seats before giving up.
                    await dsRepository.RemoveAsync(GetLicenseThumbprint(), HF_DEPLOY_MAXIMUM_SEATS, DateTime.UtcNow - Licensing.TargetMaxSeatAge, cancellationToken)
                                      .ConfigureAwait(false);

                    var updatedCount = await dsRepository.FindCountAsync(GetLicenseThumbprint(), HF_DEPLOY_MAXIMUM_SEATS, cancellationToken).ConfigureAwait(false);
                    // The total is reduced by the number of seats just purged, for example
                    // typeCount 107, updatedCount 100 and totalCount 120 gives 113.
                    totalCount -= typeCount - updatedCount;
                    if (updatedCount >= allowedSeats)
                    {
                        // Even on refusal, the purge has changed the total, so the console keys
                        // are rewritten and committed or the next Verify would fail.
                        foreach (var console in consoles)
                        {
                            console.SetDeploymentValidationKey(STValidationKey.Calculate(totalCount, GetLicenseThumbprint()));
                            await consoleRepository.UpdateAsync(console, cancellationToken).ConfigureAwait(false);
                        }

                        await tx.CommitAsync().ConfigureAwait(false);
                        return false;
                    }
                }


                // The name is stored in upper case, and the seat date takes the grant time from
                // the caller rather than the current time.
                var newSeat = new DeploymentSeat(name.ToUpperInvariant(), HF_DEPLOY_MAXIMUM_SEATS, GetLicenseThumbprint());
                // preserve the origin source granted on date
                newSeat.Date = grantedOn;
                newSeat.SetValidationKey(STValidationKey.Calculate(newSeat.Name, newSeat.SeatType, newSeat.Date, newSeat.GetLicenseThumbprint()));
                await dsRepository.AddAsync(newSeat, cancellationToken).ConfigureAwait(false);

                // The total is incremented by hand instead of recounted, so it must stay in step
                // with the single AddAsync above.
                totalCount++;
                foreach (var console in consoles)
                {
                    console.SetDeploymentValidationKey(STValidationKey.Calculate(totalCount, GetLicenseThumbprint()));
                    await consoleRepository.UpdateAsync(console, cancellationToken).ConfigureAwait(false);
                }

                await tx.CommitAsync().ConfigureAwait(false);
            }

            return true;
        }

        private static async Task<bool> DeployInternalAsync(string name, DateTime grantedOn, CancellationToken cancellationToken)
        {
            // This fast path for a seat that already exists uses a default isolation transaction,
            // and only a miss moves on to the Serializable one.
            using (var tx = Data.TransactionFactory.CreateCommittableTransaction())
            using (var connection = new Connection(Data.Configuration.DatabaseConfiguration.ConnectionString))
            {
                await connection.OpenAsync(tx, cancellationToken).ConfigureAwait(false);

                var existing = await CheckExistingSeatAsync(Data.RepositoryFactory.Current.CreateInstance<IDeploymentSeatRepository>(connection), name, cancellationToken).ConfigureAwait(false);
                // The commit runs even on a miss, because CheckExistingSeatAsync makes no changes
                // when it returns false.
                await tx.CommitAsync().ConfigureAwait(false);

                if (existing) return true;
            }

            // Called after the first transaction is disposed, so the two transactions never
            // overlap; the existing seat check runs again inside the Serializable one.
            return await ConsumeSeatAsync(name, grantedOn, cancellationToken).ConfigureAwait(false);
        }
    }
}
