using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data.Common;
using System.Data.SqlClient;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Security;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using MELRERO.Branding;
using MELRERO.BusinessObjects;
using MELRERO.BusinessObjects.Configuration;
using MELRERO.Core;
using MELRERO.Core.Messaging;
using MELRERO.Core.Security;
using MELRERO.Core.Win32;
using MELRERO.Data;
using MELRERO.Data.Configuration;
using MELRERO.Data.Protect.Console;
using MELRERO.Data.Services;
using MELRERO.Data.Services.Configuration;
using MELRERO.Licensing.Protect;
using MELRERO.Console.Client;
using MELRERO.Console.Client.Messaging;
using MELRERO.Telemetry.Protect;
using MELRERO.UI.Controllers.Properties;

namespace MELRERO.UI.Controllers.Configuration
{
    using DatabaseConfiguration = MELRERO.Data.Configuration.DatabaseConfiguration;
    /// <summary>
    /// Provides console-specific logic.
    /// </summary>
    [ExcludeFromCodeCoverage]
    public static class ConsoleController
    {
        /// <summary>
        /// The only database version this console accepts as current. Older versions are reported
        /// as needing an update and newer ones ask for a console upgrade, so this must change
        /// together with the schema.
        /// </summary>
        private static readonly Version _requiredDatabaseVersion = new Version(9,4,8);

        /// <summary>
        /// Gets a value indicating if the application is running in debug.
        /// </summary>
        /// <value>
        /// True if the application is running in debug; otherwise, false.
        /// </value>
        private static bool IsDebugMode => false;

        /// <summary>
        /// Builds database telemetry trace.
        /// </summary>
        /// <returns>
        /// The <see cref="Task"/>.
        /// </returns>
        public static Task<string> BuildDatabaseTelemetryTraceAsync()
        {
            // Telemetry only needs the server version, so it uses a short 5 second connect timeout
            // and does not wait the full configured timeout on an unreachable server.
            var connectionStringBuilder = FindDatabaseConnectionInformation();
            connectionStringBuilder.ConnectTimeout = 5;

            return BuildSqlServerVersionTraceAsync(connectionStringBuilder);
        }

        /// <summary>
        /// Builds database trace.
        /// </summary>
        /// <param name="includeSqlVersion">
        /// If specified, the SQL version is queried and reported.
        /// </param>
        /// <returns>
        /// The <see cref="Task"/>.
        /// </returns>
        public static async Task<string> BuildDatabaseTraceAsync(bool includeSqlVersion)
        {
            var connectionStringBuilder = FindDatabaseConnectionInformation();

            var info = new StringBuilder();
            // The server, database and timeout lines describe the connection string itself and
            // need no round trip. They still appear when the server cannot be reached.
            info.AppendFormat(CultureInfo.CurrentCulture, Resources.ServerName_1, connectionStringBuilder.DataSource).AppendLine();
            info.AppendFormat(CultureInfo.CurrentCulture, Resources.DatabaseName_1, connectionStringBuilder.InitialCatalog).AppendLine(); // {0} is the name of the database
            // The timeout is reported in seconds, so a 2 minute command timeout shows as 120.
            info.AppendFormat(CultureInfo.CurrentCulture, Resources.CommandTimeout_1, DatabaseConfiguration.CommandTimeout.TotalSeconds);

            if (includeSqlVersion)
            {
                // The line break comes first because the timeout line above ends without one.
                info.AppendLine();
                info.Append(await BuildSqlServerVersionTraceAsync(connectionStringBuilder).ConfigureAwait(false));
            }

            return info.ToString();
        }

        /// <summary>
        /// Verifies that we can support the current database version.
        /// </summary>
        /// <returns>
        /// An error message indicating that the database version needs to be fixed.
        /// </returns>
        public static async Task<string> CheckDbVersionAndReturnErrorMessageAsync()
        {
            // A missing configuration row means this console id was never registered against the
            // connected database. That is raised as an exception and not returned as a message,
            // because continuing would be unsafe.
            var consoleConfiguration = await SelectConsoleConfigurationAsync(CancellationToken.None).ConfigureAwait(false);
            if (consoleConfiguration is null)
            {
                throw new UserViewableException(string.Format(CultureInfo.CurrentCulture, Resources.ConsoleIsNotConfiguredWithCurrentDatabase_2, STEnvironment.ConsoleId, Environment.NewLine), true);
            }

            // DbIsOld never returns TooOldForUpdate, so that case cannot be reached from this
            // code.
            switch (DbIsOld(consoleConfiguration))
            {
                case DbAge.NeedsUpdate:
                    return Resources.DatabaseVersionNotSupportedByThisConsoleVersion;
                case DbAge.Good:
                    // A newer database is only rejected after the older-version check passes, and
                    // never in debug mode. IsDebugMode is always false, so the check always
                    // applies here.
                    if (DbIsNewer(consoleConfiguration) && !IsDebugMode)
                    {
                        return string.Format(CultureInfo.CurrentCulture, Resources.MustUpgradeConsoleDueToNewerDatabase_2, consoleConfiguration.DatabaseVersion, PropertiesController.GetApplicationName());
                    }

                    break;
                case DbAge.TooOldForUpdate:
                    return string.Format(CultureInfo.CurrentCulture, Resources.DatabaseIsTooOldForUpgrade_1, PropertiesController.GetApplicationName());
            }

            // An empty string means the versions match and the console may continue.
            return string.Empty;
        }

        /// <summary>
        /// Checks the license for an expired trial period.
        /// </summary>
        /// <param name="mentionRefreshNow">
        /// True if the messge should mention "refresh now".
        /// </param>
        /// <returns>
        /// An empty string if license is expired.
        /// </returns>
        public static (string Message, Uri Website) CheckExpiredLicense(bool mentionRefreshNow)
        {
            // Unregistered installs get no expiry messages at all, and no link.
            if (MELRERO.Licensing.Protect.Licensing.IsUnregistered)
            {
                return (string.Empty, null);
            }

            StringBuilder licenseMessage = new StringBuilder();
            Uri hyperlink = null;
            // If this is trial software, watch the trial expiration
            if (MELRERO.Licensing.Protect.Licensing.IsTrial && MELRERO.Licensing.Protect.Licensing.TrialLicenseExpiration <= DateTime.UtcNow)
            {
                licenseMessage.AppendFormat(CultureInfo.CurrentCulture, Resources.TrialLicenseOfXExpired, PropertiesController.GetApplicationName());
            }

            // If the content subscription has expired, notify the user.
            if (MELRERO.Licensing.Protect.Licensing.ContentSubscriptionTimeout <= DateTime.UtcNow)
            {
                // Two blank lines separate the content message from the trial message when both
                // apply.
                if (licenseMessage.Length > 0)
                {
                    licenseMessage.AppendLine().AppendLine();
                }

                licenseMessage.AppendFormat(CultureInfo.CurrentCulture, Resources.LicenseExpired_2, Branded.ProductNameUnlicensedWithoutBrand, Branded.ProductBrand).AppendLine(); // Parameters - {0} is brand-less product name, {1} is brand-less product brand
                // The link is only returned when the content subscription has expired. A
                // trial-only expiry returns a message with a null link.
                hyperlink = Branded.TechSupportUrl;
                                
                licenseMessage.Append(mentionRefreshNow ? $"{Environment.NewLine}{Environment.NewLine}{Resources.LicenseExpiredRefreshNow}" : string.Empty);
            }

            return (licenseMessage.ToString(), hyperlink);
        }

        /// <summary>
        /// Checks the license for an expiring trial period.
        /// </summary>
        /// <returns>
        /// An empty string if license is not expiring.
        /// </returns>
        public static string CheckExpiringLicense()
        {
            if (MELRERO.Licensing.Protect.Licensing.IsUnregistered)
            {
                return string.Empty;
            }

            var licenseMessage = new StringBuilder();
            
            // Get the current time, all in UTC
            DateTime now = DateTime.UtcNow;
            
            // If this is trial software, watch the trial expiration
            DateTime expiration = MELRERO.Licensing.Protect.Licensing.TrialLicenseExpiration;
            // MaxValue marks a licence with no trial expiration, so no trial warning is shown.
            if (expiration != DateTime.MaxValue)
            {
                // Expiring soon, we will warn
                long daysUntilExpiration = expiration.Subtract(now).Days;

                // A value of 0 or 1 does not define a range. There is no such thing as a time period of 0 days and
                // 1 day means it will expire tomorrow, otherwise two days of less would appear here.
                switch (daysUntilExpiration)
                {
                    case 0:
                        licenseMessage.AppendFormat(CultureInfo.CurrentCulture, Resources.TrialWillExpireToday, PropertiesController.GetApplicationName()); // Parameter - application name
                        break;
                    case 1:
                        licenseMessage.AppendFormat(CultureInfo.CurrentCulture, Resources.TrialWillExpireTomorrow, PropertiesController.GetApplicationName()); // Parameter - application name
                        break;
                    // Trial warnings only appear on exactly 10, 5, 1 or 0 days left. Any other
                    // count, including a negative one, adds nothing.
                    case 5:
                    case 10:
                        licenseMessage.AppendFormat(CultureInfo.CurrentCulture, Resources.TrialWillExpire, PropertiesController.GetApplicationName(), daysUntilExpiration); // Parameters - {0} is the application name and {1} is the number of days before expiration
                        break;
                }
            }

            // If the content subscription (aka "Prism subscription" in the outside world) will expire soon, notify the user.
            expiration = MELRERO.Licensing.Protect.Licensing.ContentSubscriptionTimeout;
            // MaxValue means the content subscription never expires, so there is no warning and
            // the nag threshold is not changed.
            if (expiration != DateTime.MaxValue)
            {
                if (licenseMessage.Length > 0)
                {
                    licenseMessage.AppendLine().AppendLine();
                }

                long daysUntilExpiration = expiration.Subtract(now).Days;

                // The stored threshold decides whether a warning shows now. The ladder below then
                // lowers it so the same range is not reported again. For example, with 20 days
                // left and a stored threshold of 30, the warning shows and the threshold becomes
                // 10, so nothing more appears until 10 days are left.
                if (daysUntilExpiration <= PropertiesController.PatchParseTimeoutWarningDayCount)
                {
                    // Expiring or expired license. This may be mentioned 30, 10 or 5 days  before or 1 or 0 days
                    // before or 1 day after the license expires. After: when the user dismisses a message.
                    licenseMessage.AppendFormat(CultureInfo.CurrentCulture, Resources.LicenseExpiresWarning_2, daysUntilExpiration, Branded.TechSupportUrl); // Parameters - {0} is number of days until expiration, {1} is a URL
                }

                // Delays the next warning depending on how close the expiration is:
                // 45-31 days -> 30, 30-11 -> 10, 10-6 -> 5, 5-2 -> 1, below 2 -> 0
                if (daysUntilExpiration <= 45 && daysUntilExpiration > 30)
                {
                    PropertiesController.PatchParseTimeoutWarningDayCount = 30; // nag again in days between this range 
                }
                else
                {
                    if (daysUntilExpiration < 31 && daysUntilExpiration > 10)
                    {
                        PropertiesController.PatchParseTimeoutWarningDayCount = 10; // nag again in days between this range 
                    }
                    else
                    {
                        if (daysUntilExpiration < 11 && daysUntilExpiration > 5)
                        {
                            PropertiesController.PatchParseTimeoutWarningDayCount = 5; // nag again in days between this range 
                        }
                        else
                        {
                            if (daysUntilExpiration < 6 && daysUntilExpiration > 1)
                            {
                                PropertiesController.PatchParseTimeoutWarningDayCount = 1; // nag again in days between this range 
                            }
                            else
                            {
                                if (daysUntilExpiration < 2)
                                {
                                    PropertiesController.PatchParseTimeoutWarningDayCount = 0; // nag again in days between this range 
                                }
                            }
                        }
                    }
                }
            }

            return licenseMessage.ToString();
        }

        /// <summary>
        /// Checks the license for an expired trial period or expiring trial period.
        /// </summary>
        /// <param name="mentionRefreshNow">
        /// True if the message should mention "refresh now".
        /// </param>
        /// <returns>
        /// An empty string if license is not expiring or expired.
        /// </returns>
        public static (string Message, Uri Website) CheckExpiringOrExpiredLicenseTimeout(bool mentionRefreshNow)
        {
            // An expired message takes priority. Expiring warnings are only checked when nothing
            // has expired, so the nag threshold is not updated while an expiry message is being
            // shown.
            var expiredLicenseMessage = CheckExpiredLicense(mentionRefreshNow);
            var licenseMessage = expiredLicenseMessage.Message;
            var hyperlink = expiredLicenseMessage.Website;
            var message = string.IsNullOrEmpty(licenseMessage) ? CheckExpiringLicense() : licenseMessage;
            return (message, hyperlink);
        }

        /// <summary>
        /// Finds the database connection information
        /// </summary>
        /// <returns>
        /// The <see cref="SqlConnectionStringBuilder"/>
        /// </returns>
        public static SqlConnectionStringBuilder FindDatabaseConnectionInformation()
        {
            // A new builder is created on every call, so callers such as the telemetry trace can
            // change the timeout without affecting the shared configuration.
            return new SqlConnectionStringBuilder(DatabaseConfiguration.ConnectionString);
        }

        /// <summary>
        /// Saves email options to the database.
        /// </summary>
        /// <param name="emailSettings">
        /// The email settings.
        /// </param>
        /// <returns>
        /// The <see cref="Task"/> that manages the asynchronous requests.
        /// </returns>
        public static Task SaveEmailOptionsAsync(EmailSettings emailSettings)
        {
            return
                ThreadingExtensions.RunOnDefaultAsync(
                    () =>
                    RepositoryFactory.Current.CreateInstance<IServiceConfigurationRepository>()
                        .UpdateAsync(STEnvironment.ConsoleId, emailSettings, CancellationToken.None));
        }

        /// <summary>
        /// Selects the console configuration.
        /// </summary>
        /// <param name="cancellationToken">
        /// The cancellation token.
        /// </param>
        /// <returns>
        /// The <see cref="Task"/> that manages the asynchronous requests.
        /// It returns the <see cref="ConsoleConfiguration"/>
        /// </returns>
        public static Task<ConsoleConfiguration> SelectConsoleConfigurationAsync(CancellationToken cancellationToken)
        {
            return
                ThreadingExtensions.RunOnDefaultAsync(
                    () =>
                        RepositoryFactory.Current.CreateInstance<IConsoleConfigurationRepository>()
                            .FindAsync(STEnvironment.ConsoleId, cancellationToken));
        }

        /// <summary>
        /// Returns a <see cref="IReadOnlyList{T}"/> with all currently known <see cref="ConsoleIdentity"/>s.
        /// </summary>
        /// <param name="cancellationToken">
        /// The cancellation token.
        /// </param>
        /// <returns>
        /// The <see cref="Task"/> that manages the asynchronous requests.
        /// It returns an <see cref="IReadOnlyList{T}"/> containing all registered <see cref="ConsoleIdentity"/>s.
        /// </returns>
        public static Task<IReadOnlyList<ConsoleIdentity>> SelectConsoleIdentitiesAsync(CancellationToken cancellationToken = default)
        {
            return
                ThreadingExtensions.RunOnDefaultAsync(
                    () =>
                        RepositoryFactory.Current.CreateInstance<IConsoleIdentityRepository>()
                            .FindAsync(cancellationToken));
        }

        /// <summary>
        /// Returns a <see cref="ConsoleIdentity"/> with the information of the current
        /// Console.
        /// </summary>
        /// <param name="cancellationToken">
        /// The cancellation token.
        /// </param>
        /// <returns>
        /// The <see cref="Task"/> that manages the asynchronous requests.
        /// It returns the <see cref="ConsoleIdentity"/>.
        /// </returns>
        public static Task<ConsoleIdentity> SelectConsoleIdentityAsync(CancellationToken cancellationToken = default)
        {
            return
                ThreadingExtensions.RunOnDefaultAsync(
                    () =>
                        SelectConsoleIdentityAsync(STEnvironment.ConsoleId, cancellationToken));
        }

        /// <summary>
        /// Returns a <see cref="ConsoleIdentity"/> with the information of the console
        /// with the given id.
        /// </summary>
        /// <param name="consoleId">
        /// The console Id.
        /// </param>
        /// <param name="cancellationToken">
        /// The cancellation token.
        /// </param>
        /// <returns>
        /// The <see cref="Task"/> that manages the asynchronous requests.
        /// It returns the <see cref="ConsoleIdentity"/>.
        /// </returns>
        public static Task<ConsoleIdentity> SelectConsoleIdentityAsync(Guid consoleId, CancellationToken cancellationToken = default)
        {
            return
                ThreadingExtensions.RunOnDefaultAsync(
                    () =>
                        RepositoryFactory.Current.CreateInstance<IConsoleIdentityRepository>()
                            .FindAsync(consoleId, cancellationToken));
        }

        /// <summary>
        /// Updates a ConsoleIdentity
        /// </summary>
        /// <param name="consoleIdentity">
        /// The <see cref="ConsoleIdentity"/> to update.
        /// </param>
        /// <returns>
        /// The <see cref="Task"/> that manages the asynchronous requests.
        /// </returns>
        public static Task UpdateConsoleIdentityAsync(ConsoleIdentity consoleIdentity)
        {
            // Unlike the other repository calls, this one is not moved onto the default scheduler.
            // It runs on the caller's context until its first await.
            return
                    RepositoryFactory.Current.CreateInstance<IConsoleIdentityRepository>()
                        .UpdateAsync(consoleIdentity, CancellationToken.None);
        }

        /// <summary>
        /// Executes the delegate passed in at the specified impersonation information.
        /// </summary>
        /// <typeparam name="TResult">
        /// The type of the result.
        /// </typeparam>
        /// <param name="credential">
        /// The impersonation information.
        /// </param>
        /// <param name="action">
        /// The IMachineTask.
        /// </param>
        /// <returns>
        /// A result of the action.
        /// </returns>
        internal static TResult RunImpersonated<TResult>(Credential credential, Func<TResult> action)
        {
            try
            {
                // Only InvalidOperationException and SecurityException are logged and swallowed.
                // In those cases the caller gets default(TResult), for example null or 0, and not
                // an error. Any other exception propagates.
                return NetworkCredentials.RunAs(credential, action);
            }
            catch (InvalidOperationException ioe)
            {
                Trace.Error(ioe);
            }
            catch (SecurityException se)
            {
                Trace.Error(se);
            }

            return default;
        }

        /// <summary>
        /// Takes the general DbConnectionStringBuilder but always opens a SqlConnection with its
        /// connection string.
        /// </summary>
        private static async Task<string> BuildSqlServerVersionTraceAsync(DbConnectionStringBuilder dbConnectionInfo)
        {
            var serverVersion = string.Empty;

            // It's possible to capture connection errors here. Do not change the message if the exception type is an
            // ancestor of the connection error, or if it is an safety violation on login.
            try
            {
                using (var connection = new SqlConnection(dbConnectionInfo.ConnectionString))
                {
                    await MELRERO.Data.DbAccessLayer.Connection.OpenAsync(connection).ConfigureAwait(false);

                    // ServerVersion is only read while the connection is open. Reading it after
                    // disposal would throw.
                    serverVersion = connection.ServerVersion;
                }
            }
            catch (Exception ex)
            {
                // Non-critical failures, such as an unreachable server, are swallowed. The trace
                // then reports an empty server version instead of failing.
                if (ex.IsCritical())
                {
                    throw;
                }
            }

            return string.Format(CultureInfo.CurrentCulture, Resources.ServerVersion_1, serverVersion);
        }

        private static bool DbIsNewer(ConsoleConfiguration consoleConfiguration)
        {
            Version dbVersion = GetDatabaseVersion(consoleConfiguration);
            // This is true only when the database version is strictly above the required one. An
            // equal version counts as good.
            return _requiredDatabaseVersion < dbVersion;
        }

        private static DbAge DbIsOld(ConsoleConfiguration consoleConfiguration)
        {
            Version dbVersion = GetDatabaseVersion(consoleConfiguration);
            // Only two results are possible here. TooOldForUpdate is never produced by this
            // comparison.
            return dbVersion < _requiredDatabaseVersion ? DbAge.NeedsUpdate : DbAge.Good;
        }

        private static Version GetDatabaseVersion(ConsoleConfiguration consoleConfiguration)
        {
            return consoleConfiguration.DatabaseVersion;
        }
    }
}
