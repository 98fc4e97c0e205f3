/*
 * Builds the plain-text body of a deployment notification email instead of running the report
 * engine. GenerateRebootBodyAsync reads the deployment's patch deploy template and returns a
 * sentence saying when machines will reboot. GenerateReport takes reboot text like that as a
 * parameter. It lists one line per deployed patch on the scan machines given to the constructor,
 * then appends the reboot text at the end. ReportBody and ReportGenerated are set only when at
 * least one line was written, so callers check ReportGenerated before using the body.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using MELRERO.Data;
using MELRERO.Data.Protect.Deployments;
using MELRERO.ReportEngine;
using MELRERO.Services.Messaging.Properties;

namespace MELRERO.Services.Messaging.Email
{
    internal sealed class ReportNotification : Report
    {
        /// <summary>
        /// The id must be ManualDeploy or match a manual report definition, because the base
        /// constructor looks one up otherwise; the scan machine ids decide which deployment rows
        /// GenerateReport keeps.
        /// </summary>
        public ReportNotification(ReportId id, IEnumerable<int> scanMachines)
            : base(id, scanMachines)
        {
        }

        internal static async Task<string> GenerateRebootBodyAsync(int deploymentId, bool isUninstall)
        {
            IPatchDeployTemplateRepository repository = RepositoryFactory.Current.CreateInstance<IPatchDeployTemplateRepository>();
            PatchDeployTemplate template = await repository.FindByDeploymentIdAsync(deploymentId, CancellationToken.None).ConfigureAwait(false);
            // A missing template gives the same fallback text as an unrecognized reboot option.
            if (template == null)
                return Resources.UnknownConstactAdministrator;

            var sb = new StringBuilder();
            switch (template.RebootAfterWhen)
            {
                case RebootWhenOption.NoReboot:
                    sb.Append(Resources.NotBeRebooted);
                    break;
                case RebootWhenOption.Immediate:
                    // Only this case puts a leading space before its text; it picks the uninstall
                    // or the installation wording.
                    sb.AppendFormat(System.Globalization.CultureInfo.CurrentCulture, " {0}", isUninstall ? Resources.AutomaticallyRebootedAfterUninstall : Resources.AutomaticallyRebootedAfterInstallation);
                    break;
                case RebootWhenOption.ScheduledTime:
                    sb.Append(Resources.AutomaticallyRebootedNextOccurance);
                    // Only the time of day is appended, in the current culture's short time
                    // format; without an earliest time the sentence ends after the resource text.
                    if (template.DeployRebootAfterEarliestTime.HasValue)
                        sb.AppendFormat(System.Globalization.CultureInfo.CurrentCulture, " {0}", template.DeployRebootAfterEarliestTime.Value.ToShortTimeString());
                    break;
                case RebootWhenOption.ScheduledDateTime:
                    sb.Append(Resources.AutomaticallyRebootedAt);
                    if (template.DeployRebootAfterEarliestTime.HasValue)
                        sb.AppendFormat(System.Globalization.CultureInfo.CurrentCulture, " {0}", template.DeployRebootAfterEarliestTime.Value.ToString("f", System.Globalization.DateTimeFormatInfo.CurrentInfo));
                    break;
                case RebootWhenOption.ImmediateIfRequired:
                    sb.Append(Resources.AutomaticallyRebootedIfRequired);
                    break;
                case RebootWhenOption.ScheduledTimeIfRequired:
                    sb.Append(Resources.AutomaticallyRebootedNextOccuranceIfRequired);
                    if (template.DeployRebootAfterEarliestTime.HasValue)
                        sb.AppendFormat(System.Globalization.CultureInfo.CurrentCulture, " {0}", template.DeployRebootAfterEarliestTime.Value.ToShortTimeString());
                    break;
                case RebootWhenOption.ScheduledDateTimeIfRequired:
                    // Uses the same lead-in text as ScheduledTimeIfRequired but appends the full
                    // date and time rather than only the time.
                    sb.Append(Resources.AutomaticallyRebootedNextOccuranceIfRequired);
                    if (template.DeployRebootAfterEarliestTime.HasValue)
                        sb.AppendFormat(System.Globalization.CultureInfo.CurrentCulture, " {0}", template.DeployRebootAfterEarliestTime.Value.ToString("f", System.Globalization.DateTimeFormatInfo.CurrentInfo));
                    break;
                default:
                    sb.Append(Resources.UnknownConstactAdministrator);
                    break;
            }

            return sb.ToString();
        }

        internal void GenerateReport(IReadOnlyList<DeploymentTrackingInfo> deploymentItems, bool isUninstall, string rebootAfterWhenBody)
        {
            Trace.Out().Verbose("Starting deployment notifications report generation.");
            // Cleared first so that the early return below leaves the report marked as not
            // generated; ReportBody keeps whatever value it had before.
            ReportGenerated = false;
            bool hasScheduledDeployments = false;

            StringBuilder sb = new StringBuilder();
            if (isUninstall)
            {
                sb.AppendLine(Resources.PatchesScheduledToUninstall);
                sb.AppendLine();
                // The column widths 25 and 32 left-align the headers to match the data rows, which
                // are written with the same format.
                sb.AppendFormat(System.Globalization.CultureInfo.CurrentCulture, "{0,-25} {1,-32} {2}", Resources.MachineName, Resources.ScheduledUninstallTime, Resources.BulletinPatch);
            }
            else
            {
                sb.AppendLine(Resources.PatchesScheduleTo);
                sb.AppendLine();
                sb.AppendFormat(System.Globalization.CultureInfo.CurrentCulture, "{0,-25} {1,-32} {2}", Resources.MachineName, Resources.ScheduledInstallationTime, Resources.BulletinPatch);
            }

            sb.AppendLine();
            sb.AppendLine();

            // Yields one row per distinct machine id among rows whose machine is in ScanMachines,
            // taking the first row seen for each machine. If ScanMachines is empty, no row passes
            // and no report is produced.
            foreach (DeploymentTrackingInfo machineItem in deploymentItems.Where(filtered => ScanMachines.Contains(filtered.MachineId))
                                                                          .GroupBy(m => m.MachineId)
                                                                          .Select(g => g.First())
                                                                          .ToArray())
            {
                // Every row for that machine is listed, so a machine with patches A and B gets two
                // lines; both show the domain and name taken from the machine's first row.
                foreach (DeploymentTrackingInfo item in deploymentItems.Where(filtered => filtered.MachineId == machineItem.MachineId))
                {
                    hasScheduledDeployments = true;

                    string bulletinKB = string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}/{1}", item.Bulletin, item.KB);
                    // For example, domain "CORP" and name "PC1" give "CORP\PC1", padded to 25
                    // characters; longer values are not truncated and push the later columns
                    // right.
                    string machineName = string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}\\{1}", machineItem.MachineDomainName, machineItem.MachineName);
                    sb.AppendFormat(System.Globalization.CultureInfo.CurrentCulture, "{0,-25} {1,-32} {2}", machineName, FindDate(item), bulletinKB);
                    sb.AppendLine();
                }
            }

            if (hasScheduledDeployments == false)
            {
                Trace.Out().Verbose("There are no successful deployments, no report will be generated.");
                return;
            }

            sb.AppendLine();
            sb.AppendLine();
            sb.AppendLine(isUninstall ? Resources.AfterUninstallMachineWillBe : Resources.AfterInstallation);
            // The reboot text is appended as given, so an empty string leaves only the closing
            // heading line.
            sb.Append(rebootAfterWhenBody);
            sb.AppendLine();

            ReportBody = sb.ToString();
            ReportGenerated = true;
            Trace.Out().Verbose("Finished deployment notifications report generation.");
        }

        static string FindDate(DeploymentTrackingInfo item)
        {
            // Scheduled rows show their scheduled time in the current culture, or a blank column
            // if none is set; immediate and next-boot rows show fixed text, and any other type is
            // blank.
            switch (item.DeploymentType)
            {
                case DeploymentType.Schedule:
                    if (item.ScheduledTime == null)
                        return string.Empty;
                    return item.ScheduledTime.Value.ToString(System.Globalization.CultureInfo.CurrentCulture);

                case DeploymentType.Immediately:
                    return Resources.Immediatly;

                case DeploymentType.NextBoot:
                    return Resources.AtNextReboot;

                default:
                    return string.Empty;
            }
        }
    }
}
