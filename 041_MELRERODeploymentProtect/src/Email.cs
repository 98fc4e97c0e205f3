/*
 * Checks whether email notification is enabled for the current console and, if it is, asks a
 * remote results notification service over a WCF client to send the mail for one deployment.
 * SendAsync first calls IsEnabledAsync, which reads the stored email settings; a database failure
 * there is logged and counts as disabled. A new nested client is created for each send, using a
 * named endpoint configuration and an address from STEnvironment, and is disposed after the call.
 * Communication and timeout failures are not rethrown; they become an error message on the event
 * aggregator.
 */
using System;
using System.ServiceModel;
using System.Threading;
using System.Threading.Tasks;
using MELRERO.Core.Messaging;
using MELRERO.Data;
using MELRERO.Data.DbAccessLayer;
using MELRERO.Data.Services.Configuration;
using MELRERO.Services.Interfaces.Console;
using MELRERO.Services.Interfaces.Console.Messaging;
using MELRERO.BusinessObjects.Configuration;

namespace MELRERO.Deployment.Protect
{
    internal static class Email
    {
        /// <summary>
        /// Must match an endpoint name in the application's WCF client configuration, which
        /// supplies the binding, while the address itself is given in code.
        /// </summary>
        private const string EndpointConfigurationName = "ResultsNotificationService";

        internal static async Task<bool> IsEnabledAsync(CancellationToken cancellationToken)
        {
            try
            {
                // A missing settings record falls back to a new EmailSettings, so that type's
                // default Enabled value decides the result.
                EmailSettings settings = await RepositoryFactory.Current.CreateInstance<IServiceConfigurationRepository>().FindEmailSettingsAsync(STEnvironment.ConsoleId, cancellationToken).ConfigureAwait(false) ?? new EmailSettings();
                return settings.Enabled;
            }
            catch (DbAccessLayerException ex)
            {
                // Only data-access failures are caught here; any other exception reaches the
                // caller.
                Trace.Out().Error(ex, Properties.Resources.EmailSettingsFailedToLoad);
            }
            return false;
        }

        internal static async Task SendAsync(
          int deploymentId,
          Guid deploymentUid,
          IEventAggregator eventAggregator,
          CancellationToken cancellationToken)
        {
            if (!await Email.IsEnabledAsync(cancellationToken).ConfigureAwait(false))
            {
                Trace.Out().Verbose("Email is not enabled; not sending email");
            }
            else
            {
                try
                {
                    using (var resultsNotificationClient = new Email.ResultsNotificationClient(EndpointConfigurationName, new EndpointAddress(STEnvironment.ResultsNotificationServiceUri)))
                        await resultsNotificationClient.NotifyDeploymentAsync(deploymentId, cancellationToken).ConfigureAwait(false);
                }
                catch (CommunicationException ex)
                {
                    // With a null aggregator the failure is dropped with no report, and exception
                    // types other than these two propagate out of SendAsync.
                    eventAggregator?.Send<PatchDeploymentMessage>(new PatchDeploymentMessage(deploymentUid, DeployOperation.Error, ex.Message));
                }
                catch (TimeoutException ex)
                {
                    eventAggregator?.Send<PatchDeploymentMessage>(new PatchDeploymentMessage(deploymentUid, DeployOperation.Error, ex.Message));
                }
            }
        }

        private sealed class ResultsNotificationClient : 
    ClientBase<IResultsNotification>
        {
            internal ResultsNotificationClient(
              string endpointConfigurationName,
              EndpointAddress remoteAddress)
              : base(endpointConfigurationName, remoteAddress)
            {
            }

            internal Task NotifyDeploymentAsync(int deploymentId, CancellationToken cancellationToken)
            {
                return this.ExecuteWithCancellationAsync<IResultsNotification>(this.Channel.NotifyDeploymentAsync(deploymentId), cancellationToken);
            }
        }
    }
}
