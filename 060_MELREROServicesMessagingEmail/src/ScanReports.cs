/*
 * Emails scan reports to event subscribers after a scan. Each entry point loads the scan and its
 * subscription model, then runs two passes. In the first pass, reports not split by scan machine
 * are generated once each and sent to every subscriber of that report. In the second pass, reports
 * filtered by scan machine are built per recipient for that recipient's machines. Both passes
 * filter the engine on ScanID equal to the model's operation id, and a report that fails to
 * generate is left out of the email.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Mail;
using System.Threading;
using System.Threading.Tasks;
using MELRERO.Data;
using MELRERO.Data.Protect.Scans;
using MELRERO.Data.Services.Events;
using MELRERO.ReportEngine;

namespace MELRERO.Services.Messaging.Email
{
    internal static class ScanReports
    {
        internal static async Task EmailReportsAsync(Guid scanUid)
        {
            IScanRepository repository = RepositoryFactory.Current.CreateInstance<IScanRepository>();
            Scan scan = await repository.FindAsync(scanUid, CancellationToken.None).ConfigureAwait(false);
            if (scan == null)
                throw new ArgumentException($"Scan '{scanUid}' cannot be found", nameof(scanUid));

            LegacyEventSubscriptionModel model = await FindModelAsync(scan).ConfigureAwait(false);
            await EmailReportsNotFilteredByScanMachineIdAsync(model, scan.ScanType).ConfigureAwait(false);
            // With no machine list supplied, the machines for the filtered pass come from the
            // subscriptions in the model itself.
            await EmailReportsFilteredByScanMachineIdAsync(model, scan.ScanType, ReportRecipientBuilder.SelectUniqueScanMachines(model)).ConfigureAwait(false);
        }

        internal static async Task EmailReportsAsync(int scanId, int eventId, IEnumerable<int> recipientIds, IEnumerable<int> scanMachineIds)
        {
            IScanRepository repository = RepositoryFactory.Current.CreateInstance<IScanRepository>();
            Scan scan = await repository.FindAsync(scanId, CancellationToken.None).ConfigureAwait(false);
            if (scan == null)
                throw new ArgumentException($"Scan '{scanId}' cannot be found", nameof(scanId));

            LegacyEventSubscriptionModel model = await FindModelAsync(scanId, eventId, recipientIds).ConfigureAwait(false);
            await EmailReportsNotFilteredByScanMachineIdAsync(model, scan.ScanType).ConfigureAwait(false);
            // Here the caller supplies the machine ids for the filtered pass, and a null list
            // skips that pass.
            await EmailReportsFilteredByScanMachineIdAsync(model, scan.ScanType, scanMachineIds).ConfigureAwait(false);
        }

        static async Task EmailReportsFilteredByScanMachineIdAsync(LegacyEventSubscriptionModel model, ScanType scanType, IEnumerable<int> scanMachinesIds)
        {
            // Nothing is sent when there is no model, no machine list or no subscription.
            if (model == null || scanMachinesIds == null || model.Subscriptions.Count == 0)
                return;

            // One cache serves every recipient in this call; a report's ReportGenerated flag
            // decides whether it still has to be run.
            var reportCache = new ReportCache();
            ReportId[] filteredReports = ReportManager.SelectScanReportsByScanTypeFilterType(scanType, AutomatedEmailFilter.Scan);
            foreach (LegacyEventSubscription emailAddress in ReportRecipientBuilder.SelectUniqueRecipients(model, filteredReports, scanMachinesIds))
            {
                // Generate the reports that the current user subscribed for and that were not already generated.
                var reports = new List<Report>();
                LegacyEventSubscription[] scanEmailAddresses = ReportRecipientBuilder.SelectUniqueReports(model, filteredReports, emailAddress.MailAddress.Address);
                foreach (LegacyEventSubscription entry in scanEmailAddresses)
                {
                    int[] scanMachines = ReportRecipientBuilder.SelectUniqueScanMachines(model, entry.EventId, emailAddress.MailAddress.Address, scanMachinesIds);
                    Report report = reportCache.FindReport((ReportId)entry.EventId, scanMachines);
                    // Only reports not yet marked generated get a file name and are run; a report
                    // already generated is reused as it is.
                    if (report.ReportGenerated == false)
                    {
                        report.FileName = ReportManager.CreateUniqueReportFileName(report.ReportDefinition.SelectionDisplayName, model.OperationId, 0);
                        report.RunReport("ScanID", model.OperationId);
                    }

                    // A report whose run failed is left out of this recipient's email.
                    if (report.ReportGenerated)
                        reports.Add(report);
                }

                // A recipient with no matching subscription or no successfully generated report
                // gets no email.
                if (scanEmailAddresses.Length == 0 || reports.Count == 0)
                    continue;

                using (var message = new MailMessage())
                {
                    // The subject is the first report's name, even when several reports are
                    // attached.
                    message.Subject = reports[0].ReportDefinition.SelectionDisplayName;
                    await EmailClient.SendToSingleAddressAsync(message, reports, emailAddress).ConfigureAwait(false);
                }
            }
        }

        static async Task EmailReportsNotFilteredByScanMachineIdAsync(LegacyEventSubscriptionModel model, ScanType scanType)
        {
            if (model == null || model.Subscriptions.Count == 0)
                return;

            ReportId[] filteredReports = ReportManager.SelectScanReportsByScanTypeFilterType(scanType, AutomatedEmailFilter.DeploymentAndScanMachineId);
            // Each distinct subscribed report id is generated once, however many subscribers want
            // it.
            ReportId[] requiredReports = ReportRecipientBuilder.SelectUniqueReports(model, filteredReports);
            foreach (ReportId reportId in requiredReports)
            {
                // Disposing deletes the report file, either after its email has been sent or after
                // a failed run is skipped.
                using (var report = new Report(reportId))
                {
                    report.FileName = ReportManager.CreateUniqueReportFileName(report.ReportDefinition.SelectionDisplayName, model.OperationId, 0);
                    report.RunReport("ScanID", model.OperationId);
                    if (report.ReportGenerated == false)
                        continue;

                    LegacyEventSubscription[] requiredAddresses = ReportRecipientBuilder.SelectSubscriptionsByReport(model, (int)reportId);
                    // One send covers every subscription to this report id.
                    await EmailClient.SendToMultipleAddressesAsync(report.ReportDefinition.SelectionDisplayName, report, requiredAddresses).ConfigureAwait(false);
                }
            }
        }

        static Task<LegacyEventSubscriptionModel> FindModelAsync(Scan scan)
        {
            var repository = RepositoryFactory.Current.CreateInstance<IEventSubscriptionRepository>();
            // Limits the model to the report ids that apply to this scan's type.
            return repository.FindForScanAsync(scan.Id, ReportManager.SelectScanReportsByScanType(scan.ScanType).Cast<int>().ToArray(), CancellationToken.None);
        }

        static Task<LegacyEventSubscriptionModel> FindModelAsync(int scanId, int eventId, IEnumerable<int> recipientIds)
        {
            var repository = RepositoryFactory.Current.CreateInstance<IEventSubscriptionRepository>();
            // Loads the model for one event and an explicit set of recipient ids.
            return repository.FindForScanAsync(scanId, eventId, recipientIds, CancellationToken.None);
        }
    }
}
