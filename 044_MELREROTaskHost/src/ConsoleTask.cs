/*
 * Runs each command parsed from a scheduled task's command line, one at a time and in the order
 * given, by handing it to a matching runner. Every runner first checks a scan or deploy permission
 * and then its input, and logs an error and returns when either fails, so ProcessCommandsAsync
 * moves on to the next command. Patch and asset scans first refresh manifest and definition data,
 * then build a scan from a favorite id or, failing that, from a template id plus argument content.
 * An unknown command throws, which ends the loop.
 */
using System;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using MELRERO.BusinessObjects;
using MELRERO.Core;
using MELRERO.Core.Messaging;
using MELRERO.Data.Protect.Deployments;
using MELRERO.Deployment.Protect;
using MELRERO.Licensing.Protect;
using MELRERO.UI.Controllers.Deploy;
using MELRERO.UI.Controllers.Scheduling;
using MELRERO.UI.Controllers;
using TraceInfo = MELRERO.Core.Diagnostics.TraceInfo;
using MELRERO.BusinessObjects.FileDownload;
using MELRERO.Services.Interfaces.Console.Scheduler;

namespace MELRERO.TaskHost
{
    internal static class ConsoleTask
    {
        /// <summary>
        /// Each command is awaited before the next one starts. Help and About show modal message
        /// boxes, so a command after them waits until the box is closed.
        /// </summary>
        internal static async Task ProcessCommandsAsync(
            ScheduledConsoleTaskCommandLine commandLine,
            CancellationToken cancellationToken)
        {
            // Only the command line object is checked for null; the Commands sequence and the
            // individual DTOs are checked by the runners that use them.
            Argument.NotNull(commandLine, nameof(commandLine));

            foreach (Command command in commandLine.Commands)
            {
                switch (command)
                {
                    case Command.Help:
                        Program.PrintHelp();
                        break;
                    case Command.About:
                        Program.PrintAbout();
                        break;
                    // Both scan variants share one path. Whether argContent is used depends on
                    // which id is positive, not on which of the two commands was given.
                    case Command.PatchScan:
                    case Command.PatchScanWithContent:
                        // All scheduling inputs are forwarded here, but they only matter when the
                        // favorite id or the template id is positive.
                        await RunPatchScanAsync(
                            favoriteId: commandLine.FavoriteId,
                            scanTemplateId: commandLine.ScanTemplateId,
                            scanName: commandLine.ScanName,
                            argContent: commandLine.TaskArgContent,
                            scanId: commandLine.ScanId,
                            deploymentId: commandLine.DeploymentId,
                            legacyDeploymentType: commandLine.DeploymentType,
                            stageScheduleSpecification: commandLine.StageScheduleSpecificationDto,
                            executionScheduleSpecification: commandLine.ExecutionScheduleSpecificationDto,
                            cancellationToken)
                            .ConfigureAwait(false);
                        break;
                    case Command.AssetScan:
                    case Command.AssetScanWithContent:
                        await RunAssetScanAsync(
                            favoriteId: commandLine.FavoriteId,
                            scanTemplateId: commandLine.ScanTemplateId,
                            scanName: commandLine.ScanName,
                            argContent: commandLine.TaskArgContent,
                            cancellationToken)
                            .ConfigureAwait(false);
                        break;
                    case Command.WakeOnLan:
                        await RunWakeOnLanAsync(commandLine.TaskArgContent, cancellationToken).ConfigureAwait(false);
                        break;
                    case Command.PowerStatus:
                        await RunPowerStatusScanAsync(
                            argContent: commandLine.TaskArgContent,
                            scanName: commandLine.ScanName,
                            cancellationToken: cancellationToken)
                            .ConfigureAwait(false);
                        break;
                    case Command.CalmeRio:
                        await RunCalmeRioAsync(
                            argContent: commandLine.TaskArgContent,
                            scanName: commandLine.ScanName,
                            cancellationToken: cancellationToken)
                            .ConfigureAwait(false);
                        break;
                    // Hosted VM and staged deployments get no cancellation token from this method,
                    // so cancelling cancellationToken does not reach them.
                    case Command.HostedVmDeployment:
                        await RunHostedVmDeploymentAsync(commandLine.TaskArgContent).ConfigureAwait(false);
                        break;
                    case Command.StagedDeployment:
                        await RunStagedDeploymentAsync(commandLine.ScheduledStagedDeploymentDto).ConfigureAwait(false);
                        break;
                    // Throws rather than logging, so an unrecognized command skips every later
                    // command; Main catches the exception and exits with code 3.
                    default:
                        throw new InvalidOperationException(
                            string.Format(CultureInfo.CurrentCulture, "Unknown command '{0}'", command));
                }
            }
        }

        /// <summary>
        /// The schedule DTO takes precedence. The legacy deployment type is only used when the DTO
        /// is null, so a command line that carries both uses the DTO.
        /// </summary>
        private static ExecutionSpecification CreateExecutionSpecification(
            DeploymentType legacyDeploymentType,
            ExecutionScheduleSpecificationDto executionScheduleSpecification)
        {
            if (executionScheduleSpecification != null)
            {
                return new ExecutionSpecification(executionScheduleSpecification);
            }

            return new ExecutionSpecification(legacyDeploymentType);
        }

        /// <summary>
        /// A null DTO yields a default StageSpecification rather than null, so PatchScan always
        /// receives a specification.
        /// </summary>
        private static StageSpecification CreateStageSpecification(StageScheduleSpecificationDto stageScheduleSpecification)
        {
            if (stageScheduleSpecification != null)
            {
                return new StageSpecification(stageScheduleSpecification);
            }

            return new StageSpecification();
        }

        /// <summary>
        /// Builds a download-and-catalog-import work item and runs it to completion before a scan
        /// starts. The caller's token only covers building the download locations. The work item is
        /// created with CancellationToken.None and RunAsync takes no token, so the download itself
        /// cannot be cancelled from here.
        /// </summary>
        private static async Task DownloadNewDataAsync(CancellationToken cancellationToken)
        {
            Trace.Out().Information("Downloading new manifest and definitions...");
            var task = await WorkItemFactory.CreateDownloadAndCatalogImportTaskAsync(
                downloadLocations: await ConsoleDownloadLocations.CreateAsync(cancellationToken).ConfigureAwait(false),
                eventAggregator: EventAggregator.CreateDefault(),
                cancellationToken: CancellationToken.None).ConfigureAwait(false);
            await task.RunAsync().ConfigureAwait(false);
            Trace.Out().Information("Downloaded new manifest and definitions.");
        }

        private static async Task RunAssetScanAsync(
            int favoriteId,
            int scanTemplateId,
            string scanName,
            string argContent,
            CancellationToken cancellationToken)
        {
            // A denied permission is logged but not thrown, so the remaining commands still run.
            if (!ClientPermissions.CanScan)
            {
                Trace.Out().Error("Asset scanning isn't allowed with this user.");
                return;
            }

            Trace.Out().Information("scan parameters: favorite:{0}, scanTemplate:{1}, scanName:{2}", favoriteId, scanTemplateId, scanName);
            // A favorite id takes precedence over a template id. With favorite 5 and template 9,
            // the favorite path runs and argContent is ignored. An id of zero or below counts as
            // absent.
            if (favoriteId > 0)
            {
                await DownloadNewDataAsync(cancellationToken).ConfigureAwait(false);

                await new AssetScan(favoriteId, scanName).RunAsync(cancellationToken).ConfigureAwait(false);
            }
            else if (scanTemplateId > 0)
            {
                // The refresh sits inside each branch rather than before the if, so the invalid-id
                // branch downloads nothing.
                await DownloadNewDataAsync(cancellationToken).ConfigureAwait(false);

                await new AssetScan(scanTemplateId, argContent, scanName).RunAsync(cancellationToken).ConfigureAwait(false);
            }
            else
            {
                // When neither id is positive, nothing is downloaded or scanned and the command
                // completes without an exception.
                Trace.Out().Error("Invalid asset scan favorite id '{0}' and template id '{1}'.", favoriteId, scanTemplateId);
            }
        }

        /// <summary>
        /// Needs deploy permission and a non-empty serialized hosted VM state in argContent. The
        /// deployment runs with CancellationToken.None and a freshly created default event
        /// aggregator.
        /// </summary>
        private static async Task RunHostedVmDeploymentAsync(string argContent)
        {
            if (!ClientPermissions.CanDeploy)
            {
                Trace.Out().Error("Patch deployment isn't allowed with this user.");
                return;
            }

            if (string.IsNullOrEmpty(argContent))
            {
                Trace.Out().Error("No hosted VM deployment task content.");
                return;
            }

            TraceInfo trace = Trace.Out();
            using (trace.Operation(nameof(RunHostedVmDeploymentAsync)))
            {
                // Only FileLoadException, SEHException and TargetInvocationException are logged
                // and swallowed. Any other exception propagates to ProcessCommandsAsync and stops
                // the remaining commands.
                try
                {
                    await ConsoleTaskPatchDeployment.ExecuteHostedVirtualMachineAsync(
                        serializedVirtualDeployState: argContent,
                        eventAggregator: EventAggregator.CreateDefault(),
                        cancellationToken: CancellationToken.None).ConfigureAwait(false);
                }
                catch (FileLoadException ex)
                {
                    Trace.Out().Error(ex);
                }
                catch (SEHException ex)
                {
                    Trace.Out().Error(ex);
                }
                catch (TargetInvocationException ex)
                {
                    Trace.Out().Error(ex);
                }
            }
        }

        /// <summary>
        /// Needs deploy permission rather than scan permission, even though it receives a scan
        /// name.
        /// </summary>
        private static async Task RunCalmeRioAsync(
            string argContent,
            string scanName,
            CancellationToken cancellationToken)
        {
            if (!ClientPermissions.CanDeploy)
            {
                Trace.Out().Error("CalmeRios aren't allowed with this user.");
                return;
            }

            // An empty string is rejected in the same way as null.
            if (!string.IsNullOrEmpty(argContent))
            {
                await new CalmeRioTask(argContent, scanName).RunAsync(cancellationToken).ConfigureAwait(false);
            }
            else
            {
                Trace.Out().Error("No CalmeRio script task content.");
            }
        }

        /// <summary>
        /// Needs scan permission. Both schedule DTOs may be null, because the Create helpers fall
        /// back to the legacy deployment type or to a default stage specification.
        /// </summary>
        private static async Task RunPatchScanAsync(
            int favoriteId,
            int scanTemplateId,
            string scanName,
            string argContent,
            string scanId,
            int deploymentId,
            DeploymentType legacyDeploymentType,
            StageScheduleSpecificationDto stageScheduleSpecification,
            ExecutionScheduleSpecificationDto executionScheduleSpecification,
            CancellationToken cancellationToken)
        {
            if (!ClientPermissions.CanScan)
            {
                Trace.Out().Error("Patch scanning isn't allowed with this user.");
                return;
            }

            Trace.Out().Information("scan parameters: favorite:{0}, scanTemplate:{1}, deployTemplate:{2}", favoriteId, scanTemplateId, deploymentId);
            // Same precedence as the asset scan: a positive favorite id wins, and the template is
            // used only when the favorite id is zero or below.
            if (favoriteId > 0)
            {
                await DownloadNewDataAsync(cancellationToken).ConfigureAwait(false);

                // A favorite-based scan does not receive argContent. The scan id, name, deployment
                // id and both specifications are passed.
                var scan = new PatchScan(
                    favoriteId,
                    scanId,
                    scanName,
                    deploymentId,
                    CreateStageSpecification(stageScheduleSpecification),
                    CreateExecutionSpecification(legacyDeploymentType, executionScheduleSpecification));
                await scan.RunAsync(cancellationToken).ConfigureAwait(false);
            }
            else if (scanTemplateId > 0)
            {
                await DownloadNewDataAsync(cancellationToken).ConfigureAwait(false);

                // A template-based scan also takes argContent as the scan's content, ahead of the
                // scan id.
                var scan = new PatchScan(
                    scanTemplateId,
                    argContent,
                    scanId,
                    scanName,
                    deploymentId,
                    CreateStageSpecification(stageScheduleSpecification),
                    CreateExecutionSpecification(legacyDeploymentType, executionScheduleSpecification));
                await scan.RunAsync(cancellationToken).ConfigureAwait(false);
            }
            else
            {
                Trace.Out().Error("Invalid patch scan favorite id '{0}' and template id '{1}'.", favoriteId, scanTemplateId);
            }
        }

        /// <summary>
        /// Needs scan permission and non-empty argContent. The cancellation token is passed on to
        /// the power status task.
        /// </summary>
        private static async Task RunPowerStatusScanAsync(
            string argContent,
            string scanName,
            CancellationToken cancellationToken)
        {
            if (!ClientPermissions.CanScan)
            {
                Trace.Out().Error("Power status scanning isn't allowed with this user.");
                return;
            }

            if (!string.IsNullOrEmpty(argContent))
            {
                await new PowerStatusScanTask(argContent, scanName).RunAsync(cancellationToken).ConfigureAwait(false);
            }
            else
            {
                Trace.Out().Error("No Power Status scan content.");
            }
        }

        /// <summary>
        /// Uses the structured DTO from the command line instead of argContent. A null DTO is
        /// logged and skipped.
        /// </summary>
        private static async Task RunStagedDeploymentAsync(
            ScheduledStagedDeploymentDto scheduledStagedDeployment)
        {
            if (!ClientPermissions.CanDeploy)
            {
                Trace.Out().Error("Deployment isn't allowed with this user.");
                return;
            }

            if (scheduledStagedDeployment != null)
            {
                // RunAsync takes no token, so a staged deployment cannot be cancelled through
                // cancellationToken.
                await new StagedDeploymentTask(scheduledStagedDeployment).RunAsync().ConfigureAwait(false);
            }
            else
            {
                Trace.Out().Error("No staged deployment content.");
            }
        }

        /// <summary>
        /// Needs deploy permission and non-empty argContent. It is the only runner that disposes
        /// its task.
        /// </summary>
        private static async Task RunWakeOnLanAsync(string argContent, CancellationToken cancellationToken)
        {
            if (!ClientPermissions.CanDeploy)
            {
                Trace.Out().Error("WoL isn't allowed with this user.");
                return;
            }

            if (!string.IsNullOrEmpty(argContent))
            {
                // The task is disposed once RunAsync completes, and also if RunAsync throws.
                using (var task = new WakeOnLanTask(argContent))
                {
                    await task.RunAsync(cancellationToken).ConfigureAwait(false);
                }
            }
            else
            {
                Trace.Out().Error("No WOL task content.");
            }
        }
    }
}
