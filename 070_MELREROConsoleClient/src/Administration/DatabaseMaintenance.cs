/*
 * Gives console callers access to the database maintenance service: reading and updating its
 * settings and triggering runs. Each method builds its own client from the
 * "DatabaseMaintenanceService" endpoint configuration and the address in
 * STEnvironment.DatabaseMaintenanceServiceUri, makes one call, and disposes the client before
 * returning. The methods share no state apart from that endpoint name, so they can be called in
 * any order. Communication and timeout failures reach callers as ConsoleClientException with the
 * original message and inner exception, while OperationCanceledException passes through unchanged.
 */
using System;
using System.Security;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Threading;
using System.Threading.Tasks;

using MELRERO.BusinessObjects.Configuration;
using MELRERO.Core;
using MELRERO.Data.Services.Maintenance;
using MELRERO.Services.Interfaces.Console.Administration;
using MELRERO.Services.Interfaces.Console.Administration.Maintenance;

namespace MELRERO.Console.Client.Administration {
    public static class DatabaseMaintenance
    {
        /// <summary>
        /// Endpoint configuration name passed to every client this class creates, alongside the
        /// address taken from STEnvironment.
        /// </summary>
        private const String EndpointConfigurationName = "DatabaseMaintenanceService";

        /// <exception cref="ConsoleClientException">An error occurred while communicating with the remote server.</exception>
        /// <exception cref="OperationCanceledException">The <paramref name="cancellationToken"/> was canceled.</exception>
        public static async Task<DbMaintenanceSettings> FindConfigurationAsync(CancellationToken cancellationToken) {
            // The using block sits inside the try, so matching failures from creating, calling or
            // disposing the client are all translated.
            try {
                // The reply is awaited and converted with ToSettings inside the using block, so
                // the client stays open until the response has arrived.
                using (var client = new DatabaseMaintenanceClient(EndpointConfigurationName, new EndpointAddress(STEnvironment.DatabaseMaintenanceServiceUri)))
                    return (await client.FindOptionsAsync(cancellationToken).ConfigureAwait(false)).ToSettings();
            } catch (CommunicationException ex) {
                // TimeoutException does not derive from CommunicationException, which is why each
                // method needs both catch clauses.
                throw new ConsoleClientException(ex.Message, ex);
            } catch (TimeoutException ex) {
                throw new ConsoleClientException(ex.Message, ex);
            }
        }

        /// <exception cref="ConsoleClientException">An error occurred while communicating with the remote server.</exception>
        /// <exception cref="OperationCanceledException">The <paramref name="cancellationToken"/> was canceled.</exception>
        public static async Task RunACEventNowAsync(CancellationToken cancellationToken) {
            try {
                // A new client per call means a faulted channel from an earlier call cannot affect
                // this one.
                using (var client = new DatabaseMaintenanceClient(EndpointConfigurationName, new EndpointAddress(STEnvironment.DatabaseMaintenanceServiceUri)))
                    await client.RunACEventNowAsync(cancellationToken).ConfigureAwait(false);
            } catch (CommunicationException ex) {
                throw new ConsoleClientException(ex.Message, ex);
            } catch (TimeoutException ex) {
                throw new ConsoleClientException(ex.Message, ex);
            }
        }

        /// <exception cref="ConsoleClientException">An error occurred while communicating with the remote server.</exception>
        /// <exception cref="OperationCanceledException">The <paramref name="cancellationToken"/> was canceled.</exception>
        public static async Task RunNowAsync(CancellationToken cancellationToken) {
            try {
                using (var client = new DatabaseMaintenanceClient(EndpointConfigurationName, new EndpointAddress(STEnvironment.DatabaseMaintenanceServiceUri)))
                    await client.RunNowAsync(cancellationToken).ConfigureAwait(false);
            } catch (CommunicationException ex) {
                throw new ConsoleClientException(ex.Message, ex);
            } catch (TimeoutException ex) {
                throw new ConsoleClientException(ex.Message, ex);
            }
        }

        /// <exception cref="ArgumentNullException"><paramref name="settings"/> is <c>null</c>.</exception>
        /// <exception cref="ConsoleClientException">An error occurred while communicating with the remote server.</exception>
        /// <exception cref="OperationCanceledException">The <paramref name="cancellationToken"/> was canceled.</exception>
        public static async Task UpdateConfigurationAsync(DbMaintenanceSettings settings, CancellationToken cancellationToken) {
            // Checked before any client is created, so a null settings object fails without
            // contacting the server.
            Argument.NotNull(settings, "settings");

            try {
                // No response is read back, so success means only that the update call completed
                // without an exception.
                using (var client = new DatabaseMaintenanceClient(EndpointConfigurationName, new EndpointAddress(STEnvironment.DatabaseMaintenanceServiceUri)))
                    await client.UpdateOptionsAsync(new DatabaseMaintenanceUpdateOptionsRequest(settings), cancellationToken).ConfigureAwait(false);
            } catch (CommunicationException ex) {
                throw new ConsoleClientException(ex.Message, ex);
            } catch (TimeoutException ex) {
                throw new ConsoleClientException(ex.Message, ex);
            }
        }
    }
}
