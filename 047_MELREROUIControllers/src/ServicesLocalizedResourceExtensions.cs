using System;
using MELRERO.Core;
using MELRERO.Data.Services.Logging;
using MELRERO.Services.Interfaces.Console.Scheduler;
using MELRERO.UI.Controllers.Properties;
using MELRERO.UI.Controllers.Scheduling;

namespace MELRERO.UI.Controllers
{
    /// <summary>
    /// A set of extension methods for classes in MELRERO.Services.Interfaces.Console namespace.
    /// </summary>
    public static class ServicesLocalizedResourceExtensions
    {
        /// <summary>
        /// Converts the scheduled task into a human readable string.
        /// </summary>
        /// <param name="task">A scheduled task.</param>
        /// <returns>A <see cref="string"/> that represents the human readable scheduling information contained in the <see cref="ScheduledTaskDto"/>.</returns>
        public static string ToLocalizedString(this ScheduledTaskDto task)
        {
            // Throws for a null task before formatting.
            Argument.NotNull(task, "task");

            return ScheduleStringFormatter.Format(task);
        }

        /// <summary>
        /// Converts an operation type enumeration value to a localized string.
        /// </summary>
        /// <param name="operationType">An operation type enumeration value.</param>
        /// <returns>A <see cref="string"/> that represent the specified <paramref name="operationType"/>.</returns>
        public static string ToLocalizedString(this OperationType operationType)
        {
            switch (operationType)
            {
                case OperationType.Configuration:
                    return Resources.Configuration;

                case OperationType.DatabaseMaintenance:
                    return Resources.DatabaseMaintenance;

                case OperationType.ConsoleMaintenance:
                    return Resources.ConsoleMaintenance;

                case OperationType.DataFilesDownload:
                    return Resources.CoreEnginesDefinitionsDownload;

                // Uploads and downloads share a single sync label.
                case OperationType.DistributionServerUpload:
                case OperationType.DistributionServerDownload:
                    return Resources.DistributionServerSync;

                case OperationType.PatchDownload:
                    return Resources.PatchDownload;

                case OperationType.PolicySync:
                    return Resources.PolicySync;

                case OperationType.CloudSync:
                    return Resources.CloudSync;

                case OperationType.ResultExport:
                    return Resources.ResultExport;

                case OperationType.ResultImport:
                    return Resources.ResultImport;

                case OperationType.BulletinDeploy:
                    return Resources.HypervisorBulletinDeploy;

                case OperationType.AgentEngine:
                    return Resources.AgentAction;

                case OperationType.ScheduledReport:
                    return Resources.ScheduledReport;

                case OperationType.ScheduledScan:
                    return Resources.ScheduledScan;

                case OperationType.SnapshotMaintenance:
                    return Resources.SnapshotMaintenance;

                case OperationType.LicenseRefresh:
                    return Resources.LicenseRefresh;

                // Unlisted operation types show as unknown rather than their enum name.
                default:
                    return Resources.Unknown;
            }
        }

        /// <summary>
        /// Converts an operation status enumeration value to a localized string.
        /// </summary>
        /// <param name="operationStatus">An operation status enumeration value.</param>
        /// <returns>A <see cref="string"/> that represent the specified <paramref name="operationStatus"/>.</returns>
        public static string ToLocalizedString(this OperationStatus operationStatus)
        {
            switch (operationStatus)
            {
                case OperationStatus.CompletedWithInfo:
                    return Resources.CompleteWithDetails;

                case OperationStatus.Failed:
                    return Resources.Failed;

                case OperationStatus.InProgress:
                    return Resources.InProgress;

                case OperationStatus.Success:
                    return Resources.Success;

                case OperationStatus.Canceled:
                    return Resources.Canceled;

                default:
                    return Resources.Unknown;
            }
        }

        /// <summary>
        /// Converts an scheduled operation enumeration to a localized string.
        /// </summary>
        /// <param name="scheduledOperation">An operation status enumeration value.</param>
        /// <returns>A <see cref="string"/> that represents the specified <paramref name="scheduledOperation"/>.</returns>
        public static string ToLocalizedString(this ScheduledOperationDto scheduledOperation)
        {
            switch (scheduledOperation)
            {
                case ScheduledOperationDto.Scan:
                    return Resources.Scan;

                case ScheduledOperationDto.Deploy:
                case ScheduledOperationDto.DeployVmware:
                    return Resources.Deployment;

                case ScheduledOperationDto.ExportReport:
                    return Resources.Report;

                // Unlisted scheduled operations fall back to the unlocalized enum name.
                default:
                    return scheduledOperation.ToString();
            }
        }
    }
}
