using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

using MELRERO.Core;
using MELRERO.ReportEngine;
using MELRERO.UI.Controllers.Machines;
using MELRERO.UI.UserControls;
using MELRERO.Protect.Forms.Email;
using MELRERO.Protect.Forms.Notifier;

namespace MELRERO.Protect.Forms
{
    internal static class SendEmailPresenter
    {
        /// <summary>
        /// Send email from the file menu of scan and deploy results.
        /// </summary>
        internal static void SelectEmailRecipients(Form owner, IEnumerable<int> scanMachineIds, int scanOrDeployId, bool isScan = false, ReportId reportId = ReportId.DeploymentDetail)
        {
            // Cancel from the recipient dialog means nothing was sent, so no "report emailed"
            // notification is published.
            if (EmailRecipientSelector.AdhocEmailTo(owner, scanOrDeployId, isScan, scanMachineIds, reportId) == DialogResult.Cancel) {
                return;
            }
            StateEventAggregator.Publish(NotificationFactory.CreateReportEmailedNotification());
        }

        /// <summary>
        /// From the results grid. Only one 'machine' can be selected.
        /// Used to configure automated deliver of reports to specified recipients.
        /// </summary>
        internal static async Task SetAutomatedEmailSettingsAsync(IWin32Window owner, IEnumerable<int> scanMachineIds)
        {
            // Only the first id is used; an empty sequence throws here, so callers must pass at
            // least one id.
            int scanMachineId = scanMachineIds.First();
            var machine = await MachineController.GetDetailByScanMachineIdAsync(scanMachineId, System.Threading.CancellationToken.None).ConfigureAwait(true);
            // A scan machine id with no managed machine behind it is logged and skipped rather
            // than shown to the user.
            if (machine is null) {
                Trace.Out().Error("No managed machine found with scan machine id of '{0}'.", scanMachineId);
                return;
            }
            // The machine is saved after the selector returns whatever the user chose, so any
            // recipient changes made in the dialog are persisted.
            await ReportRecipients.ShowEmailReportSelectorAsync(owner, machine).ConfigureAwait(true);
            await machine.SaveAsync().ConfigureAwait(true);
        }
    }
}
