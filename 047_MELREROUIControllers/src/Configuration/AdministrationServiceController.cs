/*
 * Forwards database maintenance and notification requests from the UI to the console client's
 * Administration API, with one static method per remote call. Each method awaits the client with
 * ConfigureAwait(false) and turns a ConsoleClientException into a UserViewableException that
 * carries a resource message; any other exception passes through unchanged. The four maintenance
 * calls share one not-available message, and the two notification calls format a warning with the
 * application name. The static RequiresStartConfigurationChanged flag is the only shared state,
 * and only StartNotifyConfigurationChangedAsync clears it.
 */
using MELRERO.BusinessObjects;
using MELRERO.Data.Services.Maintenance;
using MELRERO.Services.Interfaces.Console;
using MELRERO.Services.Interfaces.Console.Administration;
using MELRERO.Services.Interfaces.Console.Messaging;
using MELRERO.UI.Controllers.Properties;
using System;
using System.Globalization;
using System.Threading;
using System.Threading.Tasks;
using STConsoleClient = MELRERO.Console.Client;

namespace MELRERO.UI.Controllers.Configuration
{
    public static class AdministrationServiceController
    {
        /// <summary>
        /// Process-wide flag with no locking; nothing in this class ever sets it to true.
        /// </summary>
        private static bool _requiresStartConfigurationChanged;

        public static bool RequiresStartConfigurationChanged { get => _requiresStartConfigurationChanged; set => _requiresStartConfigurationChanged = value; }

        public static async Task<DbMaintenanceSettings> FindConfigurationAsync()
        {
            try
            {
                // CancellationToken.None is passed, so the remote call cannot be cancelled from
                // here; the same holds for every method except StartNotifyCatalogChangedAsync.
                return await STConsoleClient.Administration.DatabaseMaintenance.FindConfigurationAsync(CancellationToken.None).ConfigureAwait(false);
            }
            catch (STConsoleClient.ConsoleClientException ex)
            {
                // The original exception is kept as the inner exception, so the underlying console
                // client error stays available for logging.
                throw new UserViewableException(Resources.DbMaintenanceIsNotAvailable, ex);
            }
        }

        public static async Task RunACEventNowAsync()
        {
            try
            {
                await STConsoleClient.Administration.DatabaseMaintenance.RunACEventNowAsync(CancellationToken.None).ConfigureAwait(false);
            }
            catch (STConsoleClient.ConsoleClientException ex)
            {
                throw new UserViewableException(Resources.DbMaintenanceIsNotAvailable, ex);
            }
        }

        public static async Task RunNowAsync()
        {
            try
            {
                await STConsoleClient.Administration.DatabaseMaintenance.RunNowAsync(CancellationToken.None).ConfigureAwait(false);
            }
            catch (STConsoleClient.ConsoleClientException ex)
            {
                throw new UserViewableException(Resources.DbMaintenanceIsNotAvailable, ex);
            }
        }

        public static async Task SetConfigurationAsync(DbMaintenanceSettings settings)
        {
            try
            {
                await STConsoleClient.Administration.DatabaseMaintenance.UpdateConfigurationAsync(settings, CancellationToken.None).ConfigureAwait(false);
            }
            catch (STConsoleClient.ConsoleClientException ex)
            {
                throw new UserViewableException(Resources.DbMaintenanceIsNotAvailable, ex);
            }
        }

        public static async Task StartNotifyCatalogChangedAsync(CancellationToken cancellationToken)
        {
            try
            {
                // Only this method passes the caller's token through to the console client.
                await STConsoleClient.Administration.Notifications.NotifyCatalogChangedAsync(cancellationToken).ConfigureAwait(false);
            }
            catch (STConsoleClient.ConsoleClientException ex)
            {
                // The resource string is formatted with the current culture, and the application
                // name from PropertiesController is inserted into it.
                throw new UserViewableException(string.Format(CultureInfo.CurrentCulture, Resources.ProductCannotCommunicateWithConsoleServiceWarning_1, PropertiesController.GetApplicationName()), ex);
            }
        }

        public static async Task StartNotifyConfigurationChangedAsync()
        {
            try
            {
                await STConsoleClient.Administration.Notifications.NotifyConfigurationChangedAsync(CancellationToken.None).ConfigureAwait(false);
            }
            catch (STConsoleClient.ConsoleClientException ex)
            {
                throw new UserViewableException(string.Format(CultureInfo.CurrentCulture, Resources.ProductCannotCommunicateWithConsoleServiceWarning_1, PropertiesController.GetApplicationName()), ex);
            }

            // Reached only when the notify call returns normally; if it throws, the flag keeps its
            // value so a later call can retry. Because of ConfigureAwait(false), this assignment
            // may run on a thread-pool thread.
            RequiresStartConfigurationChanged = false;
        }
    }
}
