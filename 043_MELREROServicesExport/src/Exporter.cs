/*
 * Registers, refreshes or disables a Windows Task Scheduler task that runs ExportTask.RunAsync
 * through a COM handler. SetScheduleAsync reads the data rollup settings. When rollup is off, it
 * disables the task. Otherwise it builds a fresh definition and registers it under the fixed task
 * name, replacing any earlier one. Shutdown disables an existing task in place.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.ServiceModel;
using System.ServiceModel.Security;
using System.Threading;
using System.Threading.Tasks;
using MELRERO.BusinessObjects;
using MELRERO.BusinessObjects.Configuration;
using MELRERO.BusinessObjects.TaskScheduler;
using MELRERO.Console.Client.Administration;
using MELRERO.Console.Client.Results;
using MELRERO.Core;
using MELRERO.Data;
using MELRERO.Data.Configuration;
using MELRERO.Data.Services.Configuration;
using MELRERO.Data.Services.ImportExport;
using MELRERO.Data.Services.Logging;
using MELRERO.Engines;
using MELRERO.Services.Export.Properties;

namespace MELRERO.Services.Export
{
    /// <summary>
    ///     Schedules and disables the task that exports results for console-to-console communication.
    /// </summary>
    internal static class Exporter
    {
        private const string TaskName = "DataRollup";

        internal static async Task SetScheduleAsync(CancellationToken cancellationToken)
        {
            EnvironmentSettings settings = await STEnvironment.LoadEnvironmentSettingsAsync(cancellationToken).ConfigureAwait(false);
            // A disabled rollup setting leaves the task registered but disabled, not removed.
            if (!settings.DataRollupSettings.Enabled)
            {
                Shutdown();
                return;
            }
            using (var service = new TaskService())
            using (TaskFolder folder = service.GetOrCreateFolder("\\Quamenia\\Security Controls\\Infrastructure"))
            using (TaskDefinition task = service.NewTask())
            {
                // Interactive sessions run the task with the current user's interactive token, and
                // other sessions run it as a service account, both under the account name resolved
                // from the SID on the next line.
                task.Principal.LogOnType = Environment.UserInteractive ? TaskLogOnType.InteractiveToken : TaskLogOnType.ServiceAccount;
                task.Principal.UserId = EnvironmentExtensions.GetUserSid().Translate(typeof(System.Security.Principal.NTAccount)).Value;
                ProtectTaskScheduler.SetRegistrationInfo(task.RegistrationInfo);
                task.Settings.DisallowStartIfOnBatteries = false;
                task.Settings.Enabled = true;
                using (TimeTrigger trigger = task.Triggers.Create<TimeTrigger>())
                {
                    // The first run starts a fixed 29 seconds after registration and then repeats
                    // at the configured rollup interval.
                    trigger.StartBoundary = DateTime.UtcNow + TimeSpan.FromSeconds( 29 );
                    trigger.Repetition.Interval = settings.DataRollupSettings.Interval;
                }
                using (ComHandlerAction action = task.Actions.Create<ComHandlerAction>())
                {
                    ProtectTaskScheduler.SetComHandlerCommand(action, typeof(ExportTask), "RunAsync");
                }
                // The returned registered task is not needed, so it is disposed at once.
                using (folder.RegisterTaskDefinition(TaskName, task)) { }
            }
        }

        internal static void Shutdown()
        {
            using (var service = new TaskService())
            using (TaskFolder folder = service.GetOrCreateFolder("\\Quamenia\\Security Controls\\Infrastructure"))
            using (RegisteredTask task = folder.GetTask(TaskName))
            {
                // When no task is registered, there is nothing to disable.
                if (task == null)
                    return;
                // Disabling and re-registering the same definition keeps the task and its trigger,
                // which a later SetScheduleAsync call replaces.
                task.Definition.Settings.Enabled = false;
                using (folder.RegisterTaskDefinition(TaskName, task.Definition)) { }
            }
        }
    }
}
