/*
 * Both send paths first load the console's email settings; a null there means email is off or
 * incomplete, and the send returns without doing anything. The single-address path fills in a
 * message the caller owns, while the multi-address path builds and disposes a fresh message per
 * recipient so no one sees another's address. SendAsync stamps the sender on each message, opens a
 * new SmtpClient for it and logs SMTP failures instead of throwing them.
 */
using System;
using System.Collections.Generic;
using System.Net.Mail;
using System.Threading;
using System.Threading.Tasks;
using MELRERO.BusinessObjects.Configuration;
using MELRERO.Data;
using MELRERO.Data.Services.Configuration;
using MELRERO.Data.Services.Events;

namespace MELRERO.Services.Messaging.Email
{
    /// <summary>
    /// Sends generated reports as attachments through the console's SMTP settings. Nothing is sent
    /// while email is not enabled.
    /// </summary>
    internal static class EmailClient
    {
        /// <summary>Sends the message with all the reports attached to one recipient.</summary>
        internal static async Task SendToSingleAddressAsync(MailMessage message, IEnumerable<Report> reports, LegacyEventSubscription recipient)
        {
            // Settings are read from the repository on every call and not cached, so a change
            // applies to the next send.
            EmailSettings settings = await FindSettingsAsync().ConfigureAwait(false);
            if (settings == null)
                return;

            // The message is not disposed here; the caller disposes it, and its attachments with
            // it, after this returns.
            message.To.Add(recipient.MailAddress);
            // An empty report list still sends the message, with no attachments.
            foreach (Report report in reports)
                message.Attachments.Add(new Attachment(report.FileName));

            await SendAsync(settings, message).ConfigureAwait(false);
        }

        /// <summary>Sends the report to every recipient, each in a message of their own.</summary>
        internal static async Task SendToMultipleAddressesAsync(string subject, Report report, IEnumerable<LegacyEventSubscription> recipients)
        {
            EmailSettings settings = await FindSettingsAsync().ConfigureAwait(false);
            if (settings == null)
                return;

            foreach (LegacyEventSubscription recipient in recipients)
            {
                // Disposing after each send releases the attachment before the next recipient gets
                // a new one.
                using (var message = new MailMessage())
                {
                    message.Subject = subject;
                    message.To.Add(recipient.MailAddress);
                    message.Attachments.Add(new Attachment(report.FileName));
                    // Sends are awaited one at a time; an SMTP failure is logged in SendAsync and
                    // the loop goes on, but any other exception, such as a malformed address
                    // rejected by To.Add, ends it.
                    await SendAsync(settings, message).ConfigureAwait(false);
                }
            }
        }

        static async Task<EmailSettings> FindSettingsAsync()
        {
            IServiceConfigurationRepository repository = RepositoryFactory.Current.CreateInstance<IServiceConfigurationRepository>();
            EmailSettings settings = await repository.FindEmailSettingsAsync(STEnvironment.ConsoleId, CancellationToken.None).ConfigureAwait(false);
            // Any one missing piece disables sending: for example, Enabled true with an empty Host
            // still returns null.
            if (settings == null || settings.Enabled == false || string.IsNullOrEmpty(settings.Host) || string.IsNullOrEmpty(settings.Sender))
            {
                Trace.Out().Verbose("Email is not enabled; not sending email");
                return null;
            }

            return settings;
        }

        static async Task SendAsync(EmailSettings settings, MailMessage message)
        {
            // Overwrites any sender the caller set on the message.
            message.From = new MailAddress(settings.Sender);
            using (var client = new SmtpClient(settings.Host, settings.Port))
            {
                client.EnableSsl = settings.EnableSsl;
                // An authenticated server is logged on to with the service account.
                client.UseDefaultCredentials = settings.Authenticated;
                try
                {
                    await client.SendMailAsync(message).ConfigureAwait(false);
                }
                catch (SmtpException ex)
                {
                    // The exception is only logged, so the caller's await completes as if the send
                    // had worked.
                    Trace.Out().Error(ex);
                }
            }
        }
    }
}
