/*
 * Builds the report choices offered in the forms from the manual report definitions, sorting each
 * definition into a scan list or a deployment list by its automated email filter, and also adding
 * it to a combined list. Each static getter constructs a new presenter, so the definitions are
 * reloaded and regrouped on every call. The getter then filters one list by category and orders it
 * by name. The deployment notification item is added only when the client may deploy.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MELRERO.Core;
using MELRERO.Licensing.Protect;
using MELRERO.Protect.Forms.Email;
using MELRERO.ReportEngine;

namespace MELRERO.Protect.Forms.Reports
{
    internal sealed class ReportPresenter
    {
        /// <summary>
        /// Holds every item placed in either group, so FindReportName and GetWindowsReports see
        /// both scan and deployment items; each item is the same instance as in its group list.
        /// </summary>
        private readonly List<ReportItem> _allReports = new List<ReportItem>();
        private readonly List<ReportItem> _deploymentReports = new List<ReportItem>();
        private readonly List<ReportItem> _scanReports = new List<ReportItem>();

        internal ReportPresenter()
        {
            var reportDefinitions = LoadAllReportsSortedByOperationType();
            foreach (var reportDef in reportDefinitions)
            {
                // A definition with OperationType None is filed as OperatingSystem, so it passes
                // the Windows category filters in the getters.
                var reportItem = 
                    new ReportItem
                    {
                        Name = reportDef.SelectionDisplayName,
                        Id = reportDef.Id,
                        Description = reportDef.Description,
                        Category = 
                            reportDef.OperationType == ReportCategory.None ?
                                ReportCategory.OperatingSystem : 
                                reportDef.OperationType
                    };
                
                // A definition whose filter matches none of these four cases is left out of every
                // list, so no getter returns it and FindReportName cannot find it.
                switch (reportDef.AutomatedEmailFilter)
                {
                    case AutomatedEmailFilter.AssetScan:
                    case AutomatedEmailFilter.SoftwareLicenseScan:
                        _scanReports.Add(reportItem);
                        _allReports.Add(reportItem);
                        break;
                    case AutomatedEmailFilter.OperatingSystemDeployment:
                    case AutomatedEmailFilter.ComponentInstall:
                        _deploymentReports.Add(reportItem);
                        _allReports.Add(reportItem);
                        break;
                }
            }

            // This item is appended after the loop, but its position does not matter because the
            // getters reorder by name.
            if (ClientPermissions.CanDeploy)
            {
                var deploymentEventReport =
                    new ReportItem
                    {
                        Name = FormResources.DeploymentNotification,
                        Id = ReportId.DeploymentNotification,
                        Category = ReportCategory.OperatingSystem,
                        Description = FormResources.DeploymentNotificationDescription
                    };
                _deploymentReports.Add(deploymentEventReport);
                _allReports.Add(deploymentEventReport);
            }
        }

        internal string FindReportName(ReportId rptId)
        {
            // If two items share an id, the first one wins; an id that is not found yields an
            // empty string, not null.
            var report = _allReports.FirstOrDefault(report => report.Id == rptId);
            return report == null ? string.Empty : report.Name;
        }

        /// <summary>
        /// Get all reports
        /// </summary>
        internal static ReportItem[] GetAllReports()
        {
            var presenter = new ReportPresenter();
            return presenter._allReports.OrderBy(n => n.Name, LogicalStringComparer.Default).ToArray();
        }

        /// <summary>
        /// Get scan reports
        /// </summary>
        internal static ReportItem[] GetAssetScanReports()
        {
            // Only scan items in the Asset category are returned here; scan items in the Windows
            // categories come from GetWindowsPatchScanReports instead.
            var presenter = new ReportPresenter();
            return 
                presenter._scanReports.Where(r => r.Category == ReportCategory.Asset)
                    .OrderBy(n => n.Name, LogicalStringComparer.Default)
                    .ToArray();
        }

        /// <summary>
        /// Get deployment reports
        /// </summary>
        internal static ReportItem[] GetWindowsDeploymentReports()
        {
            var presenter = new ReportPresenter();
            // This includes the deployment notification item and any deployment definition whose
            // OperationType was None.
            return 
                presenter._deploymentReports.Where(r => r.Category == ReportCategory.OperatingSystem || r.Category == ReportCategory.WindowsComponent)
                    .OrderBy(n => n.Name, LogicalStringComparer.Default)
                    .ToArray();
        }

        internal static ReportItem[] GetWindowsPatchScanReports()
        {
            var presenter = new ReportPresenter();
            return 
                presenter._scanReports.Where(r => r.Category == ReportCategory.OperatingSystem || r.Category == ReportCategory.WindowsComponent)
                    .OrderBy(n => n.Name, LogicalStringComparer.Default)
                    .ToArray();
        }

        internal static ReportItem[] GetWindowsReports()
        {
            var presenter = new ReportPresenter();
            // Unlike the other getters, this one reads the combined list, so scan and deployment
            // items in these five categories both appear.
            return 
                presenter._allReports
                    .Where(
                        r =>
                            r.Category == ReportCategory.OperatingSystem ||
                            r.Category == ReportCategory.WindowsComponent ||
                            r.Category == ReportCategory.Asset ||
                            r.Category == ReportCategory.Software ||
                            r.Category == ReportCategory.HardwareInfrastructure
                    )
                    .OrderBy(n => n.Name, LogicalStringComparer.Default)
                    .ToArray();
        }

        internal static IReadOnlyList<ManualReportDefinition> LoadAllReportsSortedByOperationType()
        {
            // Orders the definitions by OperationType; the constructor keeps this order within
            // each list until a getter reorders by name.
            return ManualReportDefinitions.ReportDefinitions.OrderBy(r => r.OperationType).ToArray();
        }

        /// <summary>
        /// Keeps only the definitions that PermittedViews.IsReportCategoryAllowed accepts; the
        /// constructor calls the unfiltered loader above, not this one.
        /// </summary>
        internal static IReadOnlyList<ManualReportDefinition> LoadPermittedReportsSortedByOperationType()
        {
            return
                ManualReportDefinitions.ReportDefinitions.Where(PermittedViews.IsReportCategoryAllowed)
                    .OrderBy(r => r.OperationType)
                    .ToArray();
        }
    }
}
