/*
 * Supplies the data and actions behind the scheduled-report editor: the reports that licensing
 * permits, the fixed choice lists for export format, machine type, patch state and severity, and
 * the step that saves a report as a scheduled console task. A presenter instance only caches the
 * permitted report list, built once in its constructor; every other member is static. Create fills
 * null filter arrays on a DTO before it is edited. SaveAsync hands the report and task to the
 * scheduler, then either shows a taskbar notification or logs and displays each returned error.
 * SeverityItem pairs a severity value with its display text for a checked list box.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using MELRERO.Core;
using MELRERO.Data.Protect.Machines;
using MELRERO.Data.Protect.Patches;
using MELRERO.Engines.Policy.Capabilities.Patch;
using MELRERO.ReportEngine;
using MELRERO.Services.Interfaces.Console.Scheduler;
using MELRERO.UI.Controllers.Scheduling;
using MELRERO.UI.UserControls;
using DevExpress.XtraEditors;

namespace MELRERO.Protect.Forms.Reports
{
    internal sealed class ScheduleReportViewPresenter
    {
        /// <summary>
        /// Built once by the constructor and never recomputed while this presenter lives.
        /// </summary>
        private readonly ScheduledReportDefinitionItem[] _reports;

        internal ScheduleReportViewPresenter()
        {
            _reports = SelectAvailableReportItems();
        }

        /// <summary>
        /// Returns the cached array itself, so every caller shares the same instance.
        /// </summary>
        internal ScheduledReportDefinitionItem[] Reports
        {
            get { return _reports; }
        }

        /// <summary>
        /// Reuses the given DTO, or a new one when it is null, and mutates it in place. Only null
        /// MachineGroupIds, Domains and PatchGroupIds are replaced with empty arrays; existing
        /// arrays are kept. Later code can then enumerate them without null checks.
        /// </summary>
        internal static ScheduledReportDto Create(ScheduledReportDto scheduledReport)
        {
            ScheduledReportDto retval = scheduledReport ?? new ScheduledReportDto();
            retval.MachineGroupIds = retval.MachineGroupIds ?? Array.Empty<int>();
            retval.Domains = retval.Domains ?? Array.Empty<string>();
            retval.PatchGroupIds = retval.PatchGroupIds ?? Array.Empty<int>();
            return retval;
        }

        /// <summary>
        /// Shows the editor modally for the selected task and disposes it once the dialog closes;
        /// the dialog result is not inspected.
        /// </summary>
        internal static void Edit(IWin32Window owner, ScheduledTaskItem selected)
        {
            using (ScheduleReportView view = new ScheduleReportView(selected))
            {
                view.ShowDialog(owner);
            }
        }

        /// <summary>
        /// Builds a new array on each call, in the order PDF, XLS, CSV, TSV, XML.
        /// </summary>
        internal static ExportTypeItem[] GetExportFormats()
        {
            return new[]
            {
                new ExportTypeItem(FormResources.PortableDocumentFormatPdf, ExportType.Pdf),
                new ExportTypeItem(FormResources.MicrosoftExcelWorksheetXls, ExportType.Xls),
                new ExportTypeItem(FormResources.CommaSeparatedValuesCsv, ExportType.Csv),
                new ExportTypeItem(FormResources.TabSeparatedValuesTsv, ExportType.Tsv),
                new ExportTypeItem(FormResources.XmlFile, ExportType.Xml),
            };
        }

        internal static MachineTypeItem[] GetMachineTypes()
        {
            return new[]
            {
                new MachineTypeItem(FormResources.Workstation, ServerFilterTypes.Workstations),
                new MachineTypeItem(FormResources.Server, ServerFilterTypes.Servers),
                new MachineTypeItem(FormResources.SQLServer, ServerFilterTypes.SQLServers),
                new MachineTypeItem(FormResources.DomainController, ServerFilterTypes.DomainControllers),
                new MachineTypeItem(FormResources.PrintServer, ServerFilterTypes.PrintServers),
            };
        }

        /// <summary>
        /// A null report, or one that disallows informational items, gets four states; otherwise
        /// Informational is appended as a fifth. The Warning label maps to ItemType.Unknown.
        /// </summary>
        internal static PatchDetectedStateCheckedListBoxItem[] GetPatchTypes(ScheduledReportDefinitionItem report)
        {
            if (report != null && report.Value.AllowInformationalItems)
            {
                return new[]
                {
                    new PatchDetectedStateCheckedListBoxItem(FormResources.Found, ItemType.Found),
                    new PatchDetectedStateCheckedListBoxItem(FormResources.Missing, ItemType.Missing),
                    new PatchDetectedStateCheckedListBoxItem(FormResources.Warning, ItemType.Unknown),
                    new PatchDetectedStateCheckedListBoxItem(FormResources.EffectivelyInstalled, ItemType.EffectivelyInstalled),
                    new PatchDetectedStateCheckedListBoxItem(FormResources.Informational, ItemType.Informational),
                };
            }

            return new[]
            {
                new PatchDetectedStateCheckedListBoxItem(FormResources.Found, ItemType.Found),
                new PatchDetectedStateCheckedListBoxItem(FormResources.Missing, ItemType.Missing),
                new PatchDetectedStateCheckedListBoxItem(FormResources.Warning, ItemType.Unknown),
                new PatchDetectedStateCheckedListBoxItem(FormResources.EffectivelyInstalled, ItemType.EffectivelyInstalled),
            };
        }

        internal static SeverityItem[] GetSeverityItems()
        {
            return new[]
            {
                new SeverityItem(FormResources.Critical, PatchSeverity.Critical),
                new SeverityItem(FormResources.Important, PatchSeverity.Important),
                new SeverityItem(FormResources.Moderate, PatchSeverity.Moderate),
                new SeverityItem(FormResources.Low, PatchSeverity.Low),
                new SeverityItem(FormResources.NotSet, PatchSeverity.NotSet),
            };
        }

        /// <summary>
        /// The operation type must be set to Report, and the report command created on the task,
        /// before ScheduleConsoleJobAsync runs.
        /// </summary>
        internal static async Task SaveAsync(Form owner, ScheduledReportDto scheduledReport, ScheduledTaskDto scheduledTask, CancellationToken cancellationToken)
        {
            scheduledTask.ScheduledOperation = ScheduledOperationDto.Report;
            ScheduleConsoleTask task = new ScheduleConsoleTask(true);
            task.CreateReportCommand(scheduledReport);
            UpdateResultItem[] errors = await task.ScheduleConsoleJobAsync(scheduledTask, StateEventAggregator.Default, cancellationToken).ConfigureAwait(false);
            // An empty error array means the job was scheduled; the notification links to the
            // scheduled-reports view.
            if (errors.Length == 0)
            {
                MELRERO.UI.Controllers.Notification notification = new MELRERO.UI.Controllers.Notification(FormResources.ReportScheduled, FormResources.ScheduledReport, SvgImages.Charts);
                Notifier.TaskbarNotification.ShowNotification(owner, notification, Workflow.OperationPresenter.ShowScheduledReports);
            }
            else
            {
                // Each error is traced and then shown in its own message box, so three errors
                // produce three dialogs in turn.
                foreach (UpdateResultItem error in errors)
                {
                    string msg = string.Format(CultureInfo.CurrentCulture, "{0} {1}", error.Description, error.Error);
                    Trace.Out().Error(msg);

                    STMessageBox.ShowError(owner, msg, FormResources.SaveScheduledReportTitle);
                }
            }
        }

        /// <summary>
        /// Filters the definitions by licensing, wraps each with its SelectionDisplayName as
        /// visible text, and sorts by that text using LogicalStringComparer.Default.
        /// </summary>
        internal static ScheduledReportDefinitionItem[] SelectAvailableReportItems()
        {
            return ScheduledReportDefinitions.ReportDefinitions
                .Where(LicensingAllowsReport)
                .Select(reportDefinition => new ScheduledReportDefinitionItem(reportDefinition.SelectionDisplayName, reportDefinition))
                .OrderBy(r => r.VisibleText, LogicalStringComparer.Default)
                .ToArray();
        }

        /// <summary>
        /// Delegates entirely to PermittedViews.IsReportCategoryAllowed for the definition.
        /// </summary>
        private static bool LicensingAllowsReport(ScheduledReportDefinition reportDefinition)
        {
            return PermittedViews.IsReportCategoryAllowed(reportDefinition);
        }
    }

    /// <summary>
    /// Checked list box item whose Description override supplies the localized text passed in,
    /// alongside the PatchSeverity it stands for.
    /// </summary>
    public sealed class SeverityItem : DevExpress.XtraEditors.Controls.CheckedListBoxItem
    {
        private readonly string _description;
        private readonly PatchSeverity _severity;

        internal SeverityItem([Localizable(true)] string description, PatchSeverity severity)
        {
            _description = description;
            _severity = severity;
        }

        public PatchSeverity Severity
        {
            get { return _severity; }
        }

        public override string Description
        {
            get { return _description; }
        }
    }
}
