/*
 * Runs a daily maintenance pass under a shared operation log and registers or disables the
 * scheduled task that triggers it. RunAsync runs the certificate work first, and any failure there
 * ends the whole pass. A machine-statistics telemetry event follows, and its non-critical failures
 * are only traced. The tracker is completed exactly once on each path: canceled, failed, or
 * normally at the end. Initialize and Shutdown create and disable the task in a fixed scheduler
 * folder, and its COM handler action points back at RunAsync.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using System.Transactions;
using MELRERO.BusinessObjects;
using MELRERO.BusinessObjects.Configuration;
using MELRERO.BusinessObjects.TaskScheduler;
using MELRERO.Core;
using MELRERO.Data;
using MELRERO.Data.Protect.Summaries;
using MELRERO.Data.Services.Logging;
using MELRERO.Data.Services.Maintenance;
using MELRERO.Services.Administration.Properties;
using MELRERO.Services.Interfaces.Console;
using Action = System.Action;

namespace MELRERO.Services.Administration.Maintenance
{
    public static class ConsoleMaintenance
    {
        private const string TaskName = "ConsoleMaintenance";

        public static async Task<int> RunAsync(CancellationToken cancellationToken)
        {
            // The tracker is created before any work so that each path below can close it with a
            // final status.
            var tracker = await OperationLogTracker.CreateAsync(Resources.ConsoleMaintenance, OperationType.ConsoleMaintenance).ConfigureAwait(false);

            try
            {
                // certificate Issuance & Maintenance (including schema upload)
                await Pki.RunAsync(tracker, cancellationToken).ConfigureAwait(false);
            }
            catch (OperationCanceledException)
            {
                // Cancellation still returns 0, so the scheduler sees a clean exit while the log
                // shows the run as canceled.
                await tracker.CompleteAsync(OperationStatus.Canceled, Resources.Canceled).ConfigureAwait(false);

                return 0;
            }
            catch (Exception e)
            {
                await tracker.CompleteAsync(OperationStatus.Failed, e.Message).ConfigureAwait(false);

                throw;
            }

            // Statistics are reported only after the certificate work succeeded, and this block
            // cannot end the run unless the exception is critical.
            try
            {
                await CalculateMachineStatisticsAsync(cancellationToken).ConfigureAwait(false);
            }
            catch (Exception e)
            {
                // Every exception type, including an OperationCanceledException, comes through
                // this catch and is rethrown only when IsCritical flags it. Otherwise the run
                // still completes normally.
                if (e.IsCritical())
                    throw;

                Trace.Out().Error(e);
            }

            // Called with no arguments, this marks a normal finish even when the statistics step
            // failed above.
            await tracker.CompleteAsync().ConfigureAwait(false);

            return 0;
        }
        
        #region Task Setup

        internal static void Initialize()
        {
            using (var service = new TaskService())
            using (var folder = service.GetOrCreateFolder("\\Quamenia\\Security Controls\\Infrastructure"))
            using (var task = service.NewTask())
            {
                // An interactive session runs the task with the user's interactive token, and a
                // non-interactive host such as a service runs it as a service account.
                task.Principal.LogOnType = Environment.UserInteractive
                    ? TaskLogOnType.InteractiveToken
                    : TaskLogOnType.ServiceAccount;

                // The current user's SID is turned into an account name because the principal's
                // UserId takes a name, not a SID.
                task.Principal.UserId = EnvironmentExtensions.GetUserSid().Translate(typeof(System.Security.Principal.NTAccount)).Value;

                ProtectTaskScheduler.SetRegistrationInfo(task.RegistrationInfo);

                task.Settings.DisallowStartIfOnBatteries = false;
                task.Settings.Enabled = true;
                task.Settings.StartWhenAvailable = true;
                
                using (var trigger = task.Triggers.Create<TimeTrigger>())
                {
                    // The first run is 19 minutes after registration, and it then repeats every
                    // day.
                    trigger.StartBoundary = DateTime.UtcNow + TimeSpan.FromMinutes(19);
                    trigger.Repetition.Interval = TimeSpan.FromDays(1);
                }

                using (var action = task.Actions.Create<ComHandlerAction>())
                {
                    ProtectTaskScheduler.SetComHandlerCommand(action, typeof(ConsoleMaintenance), nameof(RunAsync));
                }

                // The registered task returned here is not used, so the empty using block only
                // disposes it.
                using (folder.RegisterTaskDefinition(TaskName, task))
                { }
            }
        }

        /// <summary>
        /// Disables the task rather than deleting it, and does nothing if it was never registered.
        /// </summary>
        internal static void Shutdown()
        {
            using (var service = new TaskService())
            using (var folder = service.GetOrCreateFolder("\\Quamenia\\Security Controls\\Infrastructure"))
            using (var task = folder.GetTask(TaskName))
            {
                if (task == null)
                    return;

                // Changing the definition alone does not take effect, so the definition is
                // registered again under the same name.
                task.Definition.Settings.Enabled = false;

                using (folder.RegisterTaskDefinition(TaskName, task.Definition))
                { }
            }
        }

        #endregion

        private static async Task CalculateMachineStatisticsAsync(CancellationToken cancellationToken)
        {
            // Only patch platforms seen within the last 30 days are counted, which the "30Days"
            // property names reflect.
            var patchPlatformSince = DateTime.UtcNow.AddDays(-30);
            var patchPlatforms     = await RepositoryFactory.Current.CreateInstance<IStatisticsRepository>().FindPatchPlatformsAsync(patchPlatformSince, cancellationToken).ConfigureAwait(false);
            var windowsStatistics  = patchPlatforms.FindPatchMachineStatistics(MELRERO.Engines.OSType.Windows);
            var nixStatistics      = patchPlatforms.FindPatchMachineStatistics(MELRERO.Engines.OSType.Nix);
            // Managed counts add agent and agentless machines per OS, and the totals add each mode
            // across both OSes. For example, Windows 10 agent and 5 agentless with Nix 2 agent and
            // 3 agentless give agent 12, agentless 8, Windows managed 15 and Linux managed 5.
            var linuxManagedCount  = nixStatistics.AgentCount + nixStatistics.AgentlessCount;
            var windowsManagedCount= windowsStatistics.AgentCount + windowsStatistics.AgentlessCount;
            var agentlessCount     = windowsStatistics.AgentlessCount + nixStatistics.AgentlessCount;
            var agentCount         = windowsStatistics.AgentCount + nixStatistics.AgentCount;

            // Each count is formatted with the invariant culture, so the values don't depend on
            // the machine's regional settings.
            var properties = new Dictionary<string, string>
            {
                ["agent"] = agentCount.ToString(System.Globalization.NumberFormatInfo.InvariantInfo),
                ["agentless"] =  agentlessCount.ToString(System.Globalization.NumberFormatInfo.InvariantInfo),
                ["linuxUnmanagedSystems"] = nixStatistics.UnmanagedCount.ToString(System.Globalization.NumberFormatInfo.InvariantInfo),
                ["linuxMachinesUnderPatchManagement30Days"] = linuxManagedCount.ToString(System.Globalization.NumberFormatInfo.InvariantInfo),
                ["totalMachines"] = patchPlatforms.TotalMachineCount.ToString(System.Globalization.NumberFormatInfo.InvariantInfo),
                ["totalSystemsUnderPatchManagement30Days"] = patchPlatforms.RecentPatchAssessmentCount.ToString(System.Globalization.NumberFormatInfo.InvariantInfo),
                ["windowsSystemsUnderPatchManagement30Days"] = windowsManagedCount.ToString(System.Globalization.NumberFormatInfo.InvariantInfo),
                ["windowsUnmanagedSystems"] = windowsStatistics.UnmanagedCount.ToString(System.Globalization.NumberFormatInfo.InvariantInfo),
            };
            // The dictionary is sent as one "machine.counts" event, with every value as a string.
            Telemetry.Protect.TelemetryTracker.AddEvent("machine.counts", properties);
        }
    }
}
