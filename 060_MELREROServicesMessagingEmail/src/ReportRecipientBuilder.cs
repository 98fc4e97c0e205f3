using System;
using System.Collections.Generic;
using System.Linq;
using MELRERO.Data.Services.Events;
using MELRERO.ReportEngine;

namespace MELRERO.Services.Messaging.Email
{
    /// <summary>
    /// Selects from a scan's subscriptions who receives which report, and for which machines.
    /// Addresses are compared without regard to case.
    /// </summary>
    internal static class ReportRecipientBuilder
    {
        /// <summary>The machines any subscription names.</summary>
        internal static int[] SelectUniqueScanMachines(LegacyEventSubscriptionModel model)
        {
            if (model == null)
                return null;

            return model.Subscriptions.Select(subscription => subscription.ScanMachineId).Distinct().ToArray();
        }

        /// <summary>The machines, among those given, that the address subscribed to the report for.</summary>
        internal static int[] SelectUniqueScanMachines(LegacyEventSubscriptionModel model, int eventId, string address, IEnumerable<int> scanMachineIds)
        {
            return model.Subscriptions
                .Where(subscription => subscription.EventId == eventId && SameAddress(subscription, address) && scanMachineIds.Contains(subscription.ScanMachineId))
                .Select(subscription => subscription.ScanMachineId)
                .Distinct()
                .ToArray();
        }

        /// <summary>One subscription per address subscribed to any of the reports for any of the machines.</summary>
        internal static LegacyEventSubscription[] SelectUniqueRecipients(LegacyEventSubscriptionModel model, ReportId[] reports, IEnumerable<int> scanMachineIds)
        {
            return model.Subscriptions
                .Where(subscription => reports.Contains((ReportId)subscription.EventId) && scanMachineIds.Contains(subscription.ScanMachineId))
                .GroupBy(subscription => subscription.MailAddress.Address, StringComparer.OrdinalIgnoreCase)
                .Select(group => group.First())
                .ToArray();
        }

        /// <summary>One subscription per report, among those given, that the address subscribed to.</summary>
        internal static LegacyEventSubscription[] SelectUniqueReports(LegacyEventSubscriptionModel model, ReportId[] reports, string address)
        {
            return model.Subscriptions
                .Where(subscription => reports.Contains((ReportId)subscription.EventId) && SameAddress(subscription, address))
                .GroupBy(subscription => subscription.EventId)
                .Select(group => group.First())
                .ToArray();
        }

        /// <summary>The reports, among those given, that anyone subscribed to.</summary>
        internal static ReportId[] SelectUniqueReports(LegacyEventSubscriptionModel model, ReportId[] reports)
        {
            return model.Subscriptions
                .Select(subscription => (ReportId)subscription.EventId)
                .Where(reports.Contains)
                .Distinct()
                .ToArray();
        }

        /// <summary>One subscription per address subscribed to the report.</summary>
        internal static LegacyEventSubscription[] SelectSubscriptionsByReport(LegacyEventSubscriptionModel model, int reportId)
        {
            return model.Subscriptions
                .Where(subscription => subscription.EventId == reportId)
                .GroupBy(subscription => subscription.MailAddress.Address, StringComparer.OrdinalIgnoreCase)
                .Select(group => group.First())
                .ToArray();
        }

        static bool SameAddress(LegacyEventSubscription subscription, string address)
        {
            return string.Equals(subscription.MailAddress.Address, address, StringComparison.OrdinalIgnoreCase);
        }
    }
}
