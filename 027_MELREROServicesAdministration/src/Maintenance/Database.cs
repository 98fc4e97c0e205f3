/*
 * Connects the stored database maintenance settings to the scheduler tasks that run two jobs: a
 * weekly main job and a daily AC event job. Reading takes the repository record and overwrites its
 * enabled flags and run times with what the registered tasks hold. Updating writes the record
 * first, then rebuilds or disables each task through Reschedule. RunNow and RunACEventNow start a
 * task at once, registering one without triggers through CreateRunNowTask when none exists. Tasks
 * are created with a COM handler action that calls a DatabaseMaintenance method by name, and every
 * member uses the same task folder.
 */
using System;
using System.Linq;
using System.Security.Principal;
using System.Threading;
using System.Threading.Tasks;
using MELRERO.BusinessObjects.Configuration;
using MELRERO.BusinessObjects.TaskScheduler;
using MELRERO.Core;
using MELRERO.Data;
using MELRERO.Data.Protect.Console;
using MELRERO.Data.Services.Maintenance;
using MELRERO.Services.Administration.Properties;

namespace MELRERO.Services.Administration.Maintenance
{
    internal static class Database
    {
        /// <summary>
        /// Task name for the daily AC event job. The method name beside it is bound with nameof, so
        /// renaming RunACEventAsync keeps the COM handler command pointing at a real method.
        /// </summary>
        private const string ACTaskName = "ACEvent";
        private const string ACMaintenanceMethodName = nameof(DatabaseMaintenance.RunACEventAsync);

        /// <summary>
        /// Task name for the weekly main job, paired with RunAsync in the same way.
        /// </summary>
        private const string TaskName = "Database";
        private const string MaintenanceMethodName = nameof(DatabaseMaintenance.RunAsync);

        internal static async Task<DbMaintenanceSettings> GetMaintenanceSettingsAsync()
        {
            // A missing record falls back to defaults tied to this console's id, so the result is
            // never null.
            DbMaintenanceSettings settings = await RepositoryFactory.Current.CreateInstance<IConsoleConfigurationRepository>()
                                                                    .FindDatabaseMaintenanceSettingsAsync(CancellationToken.None)
                                                                    .ConfigureAwait(false) ?? new DbMaintenanceSettings(STEnvironment.ConsoleId);

            using(TaskService taskService = new TaskService())
            using(TaskFolder taskFolder = taskService.GetOrCreateFolder(@"\Quamenia\Security Controls\Maintenance"))
            {
                using(RegisteredTask task = taskFolder.GetTask(TaskName))
                {
                    if(task != null)
                    {
                        // Only the first trigger is inspected. If the first trigger is not weekly,
                        // or the task has no triggers at all (as with one registered by RunNow),
                        // the job is reported as disabled.
                        WeeklyTrigger weeklyTrigger = task.Definition.Triggers.FirstOrDefault() as WeeklyTrigger;
                        if(weeklyTrigger == null)
                        {
                            // We expect our task to contain only weekly triggers.
                            settings.Enabled = false;
                        }
                        else
                        {
                            // The stored day and time are replaced by the trigger's values, and
                            // only the time-of-day part of StartBoundary is kept: a boundary of
                            // today at 02:30 gives 02:30.
                            settings.SchedulingSettings.DayOfWeek = ToDayOfWeek(weeklyTrigger.DaysOfWeek);
                            settings.SchedulingSettings.TimeToRun = weeklyTrigger.StartBoundary.TimeOfDay;
                            // The job counts as enabled only when both the task and its trigger
                            // are enabled. This matches how Reschedule disables a job by switching
                            // off just the trigger.
                            settings.Enabled = task.Definition.Settings.Enabled && weeklyTrigger.Enabled;
                        }
                    }
                    else
                    {
                        // With no registered task nothing runs, so the job is reported as disabled
                        // whatever the stored record says.
                        settings.Enabled = false;
                    }
                }

                using(RegisteredTask task = taskFolder.GetTask(ACTaskName))
                {
                    if(task != null)
                    {
                        // The AC event task is read the same way, but it expects a daily trigger
                        // and has no day of week to restore.
                        DailyTrigger dailyTrigger = task.Definition.Triggers.FirstOrDefault() as DailyTrigger;
                        if(dailyTrigger == null)
                        {
                            // We expect our task to contain only daily triggers.
                            settings.ACMaintenanceEnabled = false;
                        }
                        else
                        {
                            settings.ACEventsSchedulingSettings.TimeToRun = dailyTrigger.StartBoundary.TimeOfDay;
                            settings.ACMaintenanceEnabled = task.Definition.Settings.Enabled && dailyTrigger.Enabled;
                        }
                    }
                    else
                    {
                        settings.ACMaintenanceEnabled = false;
                    }
                }
            }
            return settings;
        }

        /// <summary>
        /// Starts the AC event job immediately. If no task of that name exists, a definition
        /// without triggers is registered first so the job can still be started on demand.
        /// </summary>
        internal static void RunACEventNow()
        {
            using(TaskService taskService = new TaskService())
            using(TaskFolder taskFolder = taskService.GetOrCreateFolder(@"\Quamenia\Security Controls\Maintenance"))
            using(RegisteredTask task = taskFolder.GetTask(ACTaskName) ?? CreateRunNowTask(taskService, taskFolder, ACTaskName, ACMaintenanceMethodName))
            using(task.Run())
            {
                // The task is now running.
            }
        }

        internal static void RunNow()
        {
            using(TaskService taskService = new TaskService())
            using(TaskFolder taskFolder = taskService.GetOrCreateFolder(@"\Quamenia\Security Controls\Maintenance"))
            using(RegisteredTask task = taskFolder.GetTask(TaskName) ?? CreateRunNowTask(taskService, taskFolder, TaskName, MaintenanceMethodName))
            using(task.Run())
            {
                // The task is now running.
            }
        }

        internal static async Task UpdateMaintenanceSettingsAsync(DbMaintenanceSettings settings)
        {
            // Refuses to save when the host cannot supply the administration service component,
            // before anything is written.
            if(AdministrationServiceComponent._host.GetService<AdministrationServiceComponent>() == null)
            {
                throw new InvalidOperationException(Resources.AdministrationServiceNotFound);
            }

            // The record is persisted before the tasks are touched, so if rescheduling throws, the
            // stored settings already hold the new values.
            await RepositoryFactory.Current
                                   .CreateInstance<IConsoleConfigurationRepository>()
                                   .UpdateAsync(settings, CancellationToken.None)
                                   .ConfigureAwait(false);

            // The last argument selects the trigger kind: weekly for the main job, daily for the
            // AC event job.
            Reschedule(settings.SchedulingSettings, settings.Enabled, TaskName, MaintenanceMethodName, false);
            Reschedule(settings.ACEventsSchedulingSettings, settings.ACMaintenanceEnabled, ACTaskName, ACMaintenanceMethodName, true);
        }

        /// <summary>
        /// Registers a task that has an action but no trigger, so it can be started by hand but
        /// never fires on a schedule. The definition is disposed after registration, and the caller
        /// owns the returned task.
        /// </summary>
        private static RegisteredTask CreateRunNowTask(TaskService taskService, TaskFolder taskFolder, string taskName, string methodName)
        {
            using(TaskDefinition taskDefinition = taskService.NewTask())
            {
                // If we are in a UI service, run the task in an interactive session so UAC prompts appear correctly
                taskDefinition.Principal.LogOnType = Environment.UserInteractive
                    ? TaskLogOnType.InteractiveToken
                    : TaskLogOnType.ServiceAccount;
                // The task runs as the account behind the SID from GetUserSid, translated to an
                // account name for the principal's UserId.
                taskDefinition.Principal.UserId = EnvironmentExtensions.GetUserSid().Translate(typeof(NTAccount)).Value;

                ProtectTaskScheduler.SetRegistrationInfo(taskDefinition.RegistrationInfo);

                taskDefinition.Settings.DisallowStartIfOnBatteries = false;

                taskDefinition.Settings.Enabled = true;
                using(ComHandlerAction action = taskDefinition.Actions.Create<ComHandlerAction>())
                {
                    ProtectTaskScheduler.SetComHandlerCommand(action, typeof(DatabaseMaintenance), methodName);
                }

                return taskFolder.RegisterTaskDefinition(taskName, taskDefinition);
            }
        }

        /// <summary>
        /// Applies one job's schedule. When the job is disabled, the existing task is kept but its
        /// first trigger is switched off. When it is enabled, a fresh definition replaces any task
        /// of the same name.
        /// </summary>
        private static void Reschedule(SchedulingSettings settings, bool isEnabled, string taskName, string methodName, bool isDaily)
        {
            using(TaskService taskService = new TaskService())
            using(TaskFolder taskFolder = taskService.GetOrCreateFolder(@"\Quamenia\Security Controls\Maintenance"))
            {
                if(!isEnabled)
                {
                    using(RegisteredTask task = taskFolder.GetTask(taskName))
                    {
                        if(task == null)
                        {
                            return;
                        }

                        // Only the first trigger is turned off, matching
                        // GetMaintenanceSettingsAsync, which reads only the first trigger. The
                        // task itself stays registered with its old day and time.
                        if(task.Definition.Triggers.Count > 0)
                        {
                            task.Definition.Triggers.First().Enabled = false;
                        }

                        // Changes to the definition take effect only after it is registered again
                        // under the same name. The returned handle is disposed at once.
                        using(taskFolder.RegisterTaskDefinition(taskName, task.Definition))
                        {
                        }
                    }

                    return;
                }

                // The definition is built from scratch rather than edited, so afterwards the task
                // has exactly one trigger.
                using(TaskDefinition taskDefinition = taskService.NewTask())
                {
                    // If we are in a UI service, run the task in an interactive session so UAC prompts appear correctly
                    taskDefinition.Principal.LogOnType = Environment.UserInteractive
                        ? TaskLogOnType.InteractiveToken
                        : TaskLogOnType.ServiceAccount;
                    taskDefinition.Principal.UserId = EnvironmentExtensions.GetUserSid().Translate(typeof(NTAccount)).Value;

                    ProtectTaskScheduler.SetRegistrationInfo(taskDefinition.RegistrationInfo);

                    taskDefinition.Settings.DisallowStartIfOnBatteries = false;

                    taskDefinition.Settings.Enabled = true;
                    if(isDaily)
                    {
                        using(DailyTrigger dailyTrigger = taskDefinition.Triggers.Create<DailyTrigger>())
                        {
                            // StartBoundary is today's date plus the configured time, so a
                            // TimeToRun of 02:30 gives today at 02:30. GetMaintenanceSettingsAsync
                            // later reads back only the time of day.
                            dailyTrigger.StartBoundary = DateTime.Today + settings.TimeToRun;
                        }
                    }
                    else
                    {
                        using(WeeklyTrigger weeklyTrigger = taskDefinition.Triggers.Create<WeeklyTrigger>())
                        {
                            weeklyTrigger.StartBoundary = DateTime.Today + settings.TimeToRun;
                            weeklyTrigger.DaysOfWeek = ToDaysOfWeek(settings.DayOfWeek);
                        }
                    }

                    using(ComHandlerAction action = taskDefinition.Actions.Create<ComHandlerAction>())
                    {
                        ProtectTaskScheduler.SetComHandlerCommand(action, typeof(DatabaseMaintenance), methodName);
                    }

                    using(taskFolder.RegisterTaskDefinition(taskName, taskDefinition))
                    {
                    }
                }
            }
        }

        /// <summary>
        /// Turns a day bit mask back into one DayOfWeek. It shifts right until nothing is left,
        /// then subtracts one from the shift count, which starts at the integer value of
        /// DaysOfWeek.Sunday. When that value is 1, a mask of 4 shifts to 2, then 1, then 0 at
        /// count 3, giving 2, which is Tuesday. If several bits are set, the highest wins: a mask
        /// of 6 also gives Tuesday.
        /// </summary>
        private static DayOfWeek ToDayOfWeek(DaysOfWeek daysOfWeek)
        {
            int dayOfWeek = (int)DaysOfWeek.Sunday;
            while(((int)daysOfWeek >> dayOfWeek) != 0)
            {
                dayOfWeek++;
            }
            return (DayOfWeek)(dayOfWeek - 1);
        }

        /// <summary>
        /// Inverse of ToDayOfWeek for a single day. System.DayOfWeek numbers Sunday as 0, so Sunday
        /// becomes 1 and Saturday (6) becomes 1 &lt;&lt; 6 = 64.
        /// </summary>
        private static DaysOfWeek ToDaysOfWeek(DayOfWeek dayOfWeek)
        {
            return (DaysOfWeek)(1 << (int)dayOfWeek);
        }
    }
}
