/*
 * Reads the console's email settings from the configuration repository. Only when email is enabled
 * does it ask the results notification service over WCF to send a notification, a report with an
 * attachment, or a scan-complete email. Each send first calls IsEmailEnabledAsync and returns
 * false without contacting the service when email is disabled, or true after the service call
 * completes. Repository failures and WCF communication or timeout faults are rewrapped as
 * ConsoleClientException with a resource message.
 */
namespace MELRERO.Console.Client.Messaging;

using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using System.Threading;
using System.Threading.Tasks;
using MELRERO.BusinessObjects.Configuration;
using MELRERO.Console.Client.Properties;
using MELRERO.Core;
using MELRERO.Data;
using MELRERO.Data.DbAccessLayer;
using MELRERO.Data.Services.Configuration;
using MELRERO.Services.Interfaces.Console;
using MELRERO.Services.Interfaces.Console.Messaging;

public static class EmailManager
{
    const string EndpointConfigurationName = "ResultsNotificationService";

    /// <summary>
    /// This overload has no token and uses CancellationToken.None, so the settings lookup cannot be
    /// cancelled.
    /// </summary>
    public static Task<bool> IsEmailEnabledAsync()
    {
        return IsEmailEnabledAsync(CancellationToken.None);
    }

    public static async Task<bool> IsEmailEnabledAsync(CancellationToken cancellationToken)
    {
        var settings = await SelectEmailOptionsAsync(cancellationToken).ConfigureAwait(false);
        return settings.Enabled;
    }

    public static async Task<EmailSettings> SelectEmailOptionsAsync(CancellationToken cancellationToken)
    {
        try
        {
            var repository = RepositoryFactory.Current.CreateInstance<IServiceConfigurationRepository>();
            // A missing settings result yields a default EmailSettings, so callers never get null;
            // whether that default is enabled depends on EmailSettings.
            return await repository.FindEmailSettingsAsync(STEnvironment.ConsoleId, cancellationToken).ConfigureAwait(false) ?? new EmailSettings();
        }
        catch (DbAccessLayerException ex)
        {
            // Only DbAccessLayerException is translated; other exceptions from the factory or
            // repository propagate unchanged.
            throw new ConsoleClientException(Resources.EmailSettingsFailedToLoad, ex);
        }
    }

    public static async Task<bool> SendNotificationEmailAsync(IEnumerable<int> recipientIds, int operationId, bool isScan, IEnumerable<int> scanMachineIds, int eventId, CancellationToken cancellationToken)
    {
        Argument.NotNull(recipientIds, nameof(recipientIds));
        Argument.NotNull(scanMachineIds, nameof(scanMachineIds));
        // Settings are read again on every send, so a settings change applies to the next call. A
        // disabled state is reported as false, not as an error.
        if (!await IsEmailEnabledAsync(cancellationToken).ConfigureAwait(false))
        {
            return false;
        }
        try
        {
            // Because the client is created and disposed inside the try, a communication fault
            // raised while disposing it is also rewrapped.
            using var client = new ResultsNotificationClient(EndpointConfigurationName, new EndpointAddress(STEnvironment.ResultsNotificationServiceUri));
            var request = new NotifyNowRequest
            {
                RecipientIds = recipientIds.ToArray(),
                OperationId = operationId,
                OperationType = isScan ? OperationType.Scan : OperationType.Deployment,
                ScanMachineIds = scanMachineIds.ToArray(),
                EventId = eventId
            };
            await client.NotifyNowAsync(request, cancellationToken).ConfigureAwait(false);
        }
        catch (CommunicationException ex)
        {
            throw new ConsoleClientException(Resources.MessagingServiceNotAvailable, ex);
        }
        catch (System.TimeoutException ex)
        {
            throw new ConsoleClientException(Resources.MessagingServiceNotAvailable, ex);
        }
        // Reached only when the service call completed without a fault.
        return true;
    }

    public static async Task<bool> SendReportAsync(IEnumerable<int> recipientIds, string attachmentPath, string subject, CancellationToken cancellationToken)
    {
        Argument.NotNull(recipientIds, nameof(recipientIds));
        if (!await IsEmailEnabledAsync(cancellationToken).ConfigureAwait(false))
        {
            return false;
        }
        try
        {
            using var client = new ResultsNotificationClient(EndpointConfigurationName, new EndpointAddress(STEnvironment.ResultsNotificationServiceUri));
            // attachmentPath and subject are passed as given without checks, and this request
            // never asks for the attachment to be deleted after sending.
            var request = new SendMessageRequest
            {
                AttachmentPath = attachmentPath,
                DeleteAttachmentAfterEmailSent = false,
                RecipientIds = recipientIds.ToArray(),
                Subject = subject
            };
            await client.SendMessageAsync(request, cancellationToken).ConfigureAwait(false);
        }
        catch (CommunicationException ex)
        {
            throw new ConsoleClientException(Resources.MessagingServiceNotAvailable, ex);
        }
        catch (System.TimeoutException ex)
        {
            throw new ConsoleClientException(Resources.MessagingServiceNotAvailable, ex);
        }
        return true;
    }

    /// <summary>
    /// Only the scan id is sent; the trace entry is written only after the service call returns
    /// without a fault.
    /// </summary>
    public static async Task<bool> SendScanResultsEmailAsync(System.Guid scanId, CancellationToken cancellationToken)
    {
        if (!await IsEmailEnabledAsync(cancellationToken).ConfigureAwait(false))
        {
            return false;
        }
        try
        {
            using var client = new ResultsNotificationClient(EndpointConfigurationName, new EndpointAddress(STEnvironment.ResultsNotificationServiceUri));
            await client.ScanCompleteAsync(scanId, cancellationToken).ConfigureAwait(false);
            Trace.Out().Verbose("Requested scan complete email for scan '{0}'.", scanId);
        }
        catch (CommunicationException ex)
        {
            throw new ConsoleClientException(Resources.MessagingServiceNotAvailable, ex);
        }
        catch (System.TimeoutException ex)
        {
            throw new ConsoleClientException(Resources.MessagingServiceNotAvailable, ex);
        }
        return true;
    }

    /// <summary>
    /// WCF client for IResultsNotification; each call passes the channel task and the caller's
    /// token to ExecuteWithCancellationAsync.
    /// </summary>
    sealed class ResultsNotificationClient : ClientBase<IResultsNotification>
    {
        internal ResultsNotificationClient(string endpointConfigurationName, EndpointAddress remoteAddress)
            : base(endpointConfigurationName, remoteAddress)
        { }

        internal Task NotifyNowAsync(NotifyNowRequest request, CancellationToken cancellationToken)
        {
            return this.ExecuteWithCancellationAsync(
                Channel.NotifyNowAsync(request),
                cancellationToken
            );
        }

        internal Task ScanCompleteAsync(System.Guid scanUid, CancellationToken cancellationToken)
        {
            return this.ExecuteWithCancellationAsync(
                Channel.ScanCompleteAsync(scanUid),
                cancellationToken
            );
        }

        internal Task SendMessageAsync(SendMessageRequest request, CancellationToken cancellationToken)
        {
            return this.ExecuteWithCancellationAsync(
                Channel.SendMessageAsync(request),
                cancellationToken
            );
        }
    }
}
