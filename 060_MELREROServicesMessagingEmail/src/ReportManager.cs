using System;
using System.Globalization;
using System.IO;
using System.Linq;
using MELRERO.Data.Protect.Scans;
using MELRERO.ReportEngine;

namespace MELRERO.Services.Messaging.Email
{
    /// <summary>
    /// Picks the reports that can be emailed after a scan and names the files they are run into.
    /// </summary>
    internal static class ReportManager
    {
        /// <summary>
        /// Reports of the scan type's categories whose automated email filter is the one given.
        /// </summary>
        internal static ReportId[] SelectScanReportsByScanTypeFilterType(ScanType scanType, AutomatedEmailFilter filter)
        {
            ReportCategory[] categories = SelectCategories(scanType);
            return ManualReportDefinitions.ReportDefinitions
                .Where(definition => categories.Contains(definition.OperationType) && definition.AutomatedEmailFilter == filter)
                .Select(definition => definition.Id)
                .Distinct()
                .ToArray();
        }

        /// <summary>
        /// Reports of the scan type's categories that can be emailed at all.
        /// </summary>
        internal static ReportId[] SelectScanReportsByScanType(ScanType scanType)
        {
            ReportCategory[] categories = SelectCategories(scanType);
            return ManualReportDefinitions.ReportDefinitions
                .Where(definition => categories.Contains(definition.OperationType) && definition.AutomatedEmailFilter != AutomatedEmailFilter.None)
                .Select(definition => definition.Id)
                .Distinct()
                .ToArray();
        }

        /// <summary>
        /// A PDF file name in the temporary folder made of the report name and the operation ID;
        /// a number is added while a file of that name already exists.
        /// </summary>
        internal static string CreateUniqueReportFileName(string reportName, int operationId, int iteration)
        {
            string name = new string(reportName.Select(c => Path.GetInvalidFileNameChars().Contains(c) ? '_' : c).ToArray());
            string fileName = iteration == 0
                ? string.Format(CultureInfo.InvariantCulture, "{0} ({1}).pdf", name, operationId)
                : string.Format(CultureInfo.InvariantCulture, "{0} ({1}) {2}.pdf", name, operationId, iteration);
            string path = Path.Combine(Path.GetTempPath(), fileName);
            return File.Exists(path) ? CreateUniqueReportFileName(reportName, operationId, iteration + 1) : path;
        }

        static ReportCategory[] SelectCategories(ScanType scanType)
        {
            switch (scanType)
            {
                case ScanType.WindowsPatch:
                    return new[] { ReportCategory.WindowsPatch, ReportCategory.Patch };
                case ScanType.NixPatch:
                    return new[] { ReportCategory.Patch };
                case ScanType.Asset:
                    return new[] { ReportCategory.WindowsAsset };
                case ScanType.PowerStatus:
                    return new[] { ReportCategory.Power };
                default:
                    return Array.Empty<ReportCategory>();
            }
        }
    }
}
