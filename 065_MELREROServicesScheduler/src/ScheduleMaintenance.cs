/*
 * Keeps scheduled tasks that use a monthly "weekday plus offset" schedule running by topping up
 * their triggers before they run out. Initialize registers this code as a task in the
 * infrastructure folder, with a daily trigger and a COM handler action aimed at RunAsync, and
 * Shutdown disables that task. When it runs, Run walks a fixed list of task folders and passes
 * each task to Update. Update rebuilds the triggers only for tasks whose definition Data parses to
 * that schedule type and that have fewer than three run times in the coming year. Run re-registers
 * every visited task, whether Update changed it or not.
 */
using MELRERO.BusinessObjects.TaskScheduler;
using MELRERO.Core;
using System;
using System.Security.Principal;
using System.Threading;
using System.Threading.Tasks;
using Trigger = MELRERO.BusinessObjects.TaskScheduler.Trigger;

/// <summary>
/// This is the scheduled task that performs regularly scheduled maintenance on the schedule framework.
/// Some existing tasks with special schedules (such as a limited number of scheduled dates) may prematurely quit and
/// require maintenance to continue executing.  The "standard" execution of this task is once per day.
/// </summary>
namespace MELRERO.Services.Scheduler
{
    public static class ScheduleMaintenance
    {
        #region Private Constants

        private const string TaskName = "ScheduleMaintenance";

        #endregion Private Constants

        #region Public Methods

        public static Task<int> RunAsync(CancellationToken cancellationToken)
        {
            // If the token is already cancelled, the returned task ends as cancelled without
            // running; later cancellation is checked inside Run before each task.
            return Task.Run(() => Run(cancellationToken), cancellationToken);
        }

        #endregion Public Methods

        #region Internal Methods

        /// <summary>
        /// Adds numberOfTriggers one-shot time triggers, one per month starting with the current
        /// month, skipping any occurrence already in the past. Math.Log base 2 turns a single
        /// power-of-two flag into its bit index, so a flag value of 4 becomes index 2.
        /// </summary>
        internal static void CreateMonthlyDayOfWeekPlusXTriggers(
            TaskDefinition taskDefinition,
            WeeksOfMonth weeksOfMonth,
            DaysOfWeek daysOfWeek,
            TimeSpan timeOfDay,
            TimeSpan plusX,
            int numberOfTriggers)
        {
            var firstOfMonth = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1);

            // The counter only advances when a trigger is actually added, while the month advances
            // on every pass, so past occurrences don't reduce the number created.
            for (var count = 0; count < numberOfTriggers;)
            {
                var triggerTime = CalculateMonthlyDayOfWeek(
                    firstOfMonth,
                    (int)Math.Log((int)weeksOfMonth, 2.0),
                    (int)Math.Log((int)daysOfWeek, 2.0));
                triggerTime += timeOfDay + plusX;

                // Drops an occurrence that has already passed, such as this month's date late in
                // the month.
                if (triggerTime >= DateTime.Now)
                {
                    using (var trigger = taskDefinition.Triggers.Create<TimeTrigger>())
                    {
                        trigger.StartBoundary = triggerTime;
                        ProtectTaskScheduler.ApplyWindows2012Fix(trigger);
                    }
                    count++;
                }

                firstOfMonth = firstOfMonth.AddMonths(1);
            }
        }

        internal static void Initialize()
        {
            using (var taskService = new TaskService())
            using (var folder = taskService.GetOrCreateFolder("\\Quamenia\\Security Controls\\Infrastructure"))
            using (var definition = taskService.NewTask())
            {
                // Uses an interactive token when running in a user session and a service account
                // otherwise.
                definition.Principal.LogOnType = Environment.UserInteractive ? TaskLogOnType.InteractiveToken : TaskLogOnType.ServiceAccount;
                definition.Principal.UserId = EnvironmentExtensions.GetUserSid().Translate(typeof(NTAccount)).Value;
                ProtectTaskScheduler.SetRegistrationInfo(definition.RegistrationInfo);
                definition.Settings.DisallowStartIfOnBatteries = false;
                definition.Settings.Enabled = true;
                definition.Settings.StartWhenAvailable = true;
                using (var trigger = definition.Triggers.Create<TimeTrigger>())
                {
                    // The first run is seven minutes after registration, and it then repeats every
                    // day.
                    trigger.StartBoundary = DateTime.UtcNow + TimeSpan.FromMinutes(7);
                    trigger.Repetition.Interval = TimeSpan.FromDays(1);
                }
                using (var action = definition.Actions.Create<ComHandlerAction>())
                {
                    ProtectTaskScheduler.SetComHandlerCommand(action, typeof(ScheduleMaintenance), "RunAsync");
                }
                // Only the side effect of registering is needed, so the returned task is disposed
                // at once.
                using (folder.RegisterTaskDefinition(TaskName, definition))
                {
                    return;
                }
            }
        }

        internal static void Shutdown()
        {
            using (var taskService = new TaskService())
            using (var folder = taskService.GetOrCreateFolder("\\Quamenia\\Security Controls\\Infrastructure"))
            using (var task = folder.GetTask(TaskName))
            {
                if (task != null)
                {
                    // The task is disabled rather than deleted, and re-registering the definition
                    // is what saves the change.
                    task.Definition.Settings.Enabled = false;
                    using (var actualTask = folder.RegisterTaskDefinition(TaskName, task.Definition))
                    {
                    }
                }
            }
        }

        #endregion Internal Methods

        #region Private Methods

        /// <summary>
        /// Returns the weekOfMonth-th (zero-based) occurrence of dayOfWeek, with Sunday as 0, and
        /// treats weekOfMonth 4 as the last occurrence. For example, if the 1st is a Wednesday (3)
        /// and Monday (1) is asked for with week 0, the offset is -2, so a week is added, giving
        /// day 1 + 5 = the 6th.
        /// </summary>
        private static DateTime CalculateMonthlyDayOfWeek(DateTime firstOfMonth, int weekOfMonth, int dayOfWeek)
        {
            var additionalWeeks = ((dayOfWeek - (int)firstOfMonth.DayOfWeek >= 0) ? weekOfMonth : weekOfMonth + 1);
            var rangeOfMonth = firstOfMonth.AddDays(dayOfWeek - (int)firstOfMonth.DayOfWeek + additionalWeeks * 7);
            // Week 4 can run past the month's end. With the same Wednesday start, 33 days are
            // added, which lands in the next month, so stepping back seven days gives the 27th.
            if (weekOfMonth == 4 && firstOfMonth.Month != rangeOfMonth.Month)
            {
                rangeOfMonth = rangeOfMonth.AddDays(-7);
            }

            return rangeOfMonth;
        }

        private static string[] GetKnownTaskFolderPaths()
        {
            return new[]
            {
                "\\Quamenia\\Security Controls\\Distribution Servers",
                "\\Quamenia\\Security Controls\\Downloads",
                "\\Quamenia\\Security Controls\\Maintenance",
                "\\Quamenia\\Security Controls\\Reports",
                "\\Quamenia\\Security Controls\\Scans",
            };
        }

        private static int Run(CancellationToken cancellationToken)
        {
            var folderPaths = GetKnownTaskFolderPaths();
            using (var taskService = new TaskService())
            {
                foreach (var folderPath in folderPaths)
                {
                    using (var folder = taskService.GetOrCreateFolder(folderPath))
                    using (var tasks = folder.GetTasks(true))
                    {
                        foreach (var task in tasks)
                        {
                            // Throws OperationCanceledException between tasks, and tasks
                            // re-registered before that point keep their changes.
                            cancellationToken.ThrowIfCancellationRequested();

                            Update(task);
                            using (var actualTask = folder.RegisterTaskDefinition(task.Name, task.Definition))
                            {
                            }
                        }
                    }
                }
            }

            // Always returns 0 when every folder has been processed.
            return 0;
        }

        private static void Update(RegisteredTask task)
        {
            // Tasks without schedule data are left untouched, although Run still re-registers
            // them.
            if (string.IsNullOrEmpty(task.Definition.Data))
            {
                return;
            }

            var protectSchedule = new ProtectSchedule(task.Definition.Data);
            if (protectSchedule.TriggerType != TriggerType.MonthlyDayOfWeekPlusX)
            {
                return;
            }

            var now = DateTime.Now;
            // Asks for at most three run times in the next year, so three results means enough
            // runs remain and the task is left alone.
            var upcomingTimes = task.GetRunTimes(now, now.AddYears(1), 3);
            if (upcomingTimes.Length >= 3)
            {
                return;
            }

            // All existing triggers are removed, not only the time triggers, and twelve months of
            // new ones take their place.
            task.Definition.Triggers.Clear();
            CreateMonthlyDayOfWeekPlusXTriggers(
                task.Definition,
                protectSchedule.WeeksOfMonth,
                protectSchedule.DaysOfWeek,
                protectSchedule.StartBoundary.TimeOfDay,
                protectSchedule.Interval,
                12);
        }

        #endregion Private Methods
    }
}
