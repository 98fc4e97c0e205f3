/*
 * Manages scheduled snapshot-maintenance jobs in the Windows Task Scheduler and converts them to
 * and from the console's schedule DTOs. AddOrUpdate either rebuilds an existing task found by its
 * path or registers a new one in the maintenance folder. In both cases UpdateTaskDefinition writes
 * a COM handler action carrying the maintenance task, the serialized schedule in the definition's
 * Data, the principal and registration info, and finally the triggers from SetTrigger. Find reads
 * those tasks back and rebuilds each DTO from the stored Data through SetScheduledTask. Remove and
 * RunNow act on task paths as Find returns them, and the batch methods report per-item failures as
 * UpdateResultDto entries instead of stopping.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Security.Principal;
using MELRERO.BusinessObjects.TaskScheduler;
using MELRERO.Core;
using MELRERO.Services.Interfaces.Console.Administration.Maintenance;
using MELRERO.Services.Interfaces.Console.Scheduler;
using MELRERO.Services.Administration.Properties;
using DaysOfMonth = MELRERO.BusinessObjects.TaskScheduler.DaysOfMonth;
using DaysOfWeek = MELRERO.BusinessObjects.TaskScheduler.DaysOfWeek;
using MonthsOfYear = MELRERO.BusinessObjects.TaskScheduler.MonthsOfYear;
using WeeksOfMonth = MELRERO.BusinessObjects.TaskScheduler.WeeksOfMonth;

namespace MELRERO.Services.Administration.Maintenance
{
    /// <summary>
    /// Holds no state: each call opens its own TaskService and disposes it before returning, so
    /// calls share no scheduler connection.
    /// </summary>
    internal static class SnapshotMaintenanceService
    {
        #region Constants

        /// <summary>
        /// Prefix of every task name generated in UpdateTaskDefinition. Find keeps only tasks whose
        /// name starts with it (ordinal, case-sensitive), so changing it hides tasks already
        /// registered under another prefix.
        /// </summary>
        private const string TaskName = @"SnapshotMaintenance_";

        #endregion

        #region Internal Methods

        /// <summary>
        /// Returns only the failures, so an empty array means every item was saved. Items are
        /// handled independently and one failing item does not stop the rest. Only
        /// ArgumentException and COMException are caught; any other exception ends the loop and
        /// propagates.
        /// </summary>
        internal static UpdateResultDto[] AddOrUpdate(SnapshotMaintenanceAndScheduleDto[] tasks)
        {
            Argument.NotNullOrEmpty(tasks, nameof(tasks));

            var errors = new List<UpdateResultDto>();

            using (var taskService = new TaskService())
            {
                foreach (SnapshotMaintenanceAndScheduleDto item in tasks)
                {
                    try
                    {
                        string taskName;

                        // A non-empty Id is treated as the full task path, as Find returns it, and
                        // is looked up from the root folder. If no task is found there, control
                        // falls through and a new task with a freshly generated name is created
                        // instead.
                        if (!string.IsNullOrEmpty(item.ScheduledTaskDto.Id))
                        {
                            using (var rootFolder = taskService.GetOrCreateFolder(null))
                            {
                                using (RegisteredTask registeredTask = rootFolder.GetTask(item.ScheduledTaskDto.Id))
                                {
                                    if (registeredTask != null)
                                    {
                                        // Clearing actions and triggers first is required because
                                        // UpdateTaskDefinition only appends; otherwise the old
                                        // ones would remain, and Find, which reads only the first
                                        // action, could read the stale one. Resetting
                                        // DeleteExpiredTaskAfter drops the auto-delete set for
                                        // one-shot schedules, so a task changed to a recurring
                                        // schedule is not deleted when its triggers expire.
                                        registeredTask.Definition.Actions.Clear();
                                        registeredTask.Definition.Triggers.Clear();
                                        registeredTask.Definition.Settings.DeleteExpiredTaskAfter = null;
                                        taskName = registeredTask.Name;
                                        // taskName is already set here, so UpdateTaskDefinition
                                        // keeps the existing name rather than generating one.
                                        UpdateTaskDefinition(item, registeredTask.Definition, ref taskName);

                                        // Re-registering at the same path replaces the stored
                                        // definition; the edits above change only the in-memory
                                        // copy until this call.
                                        RegisteredTask job = rootFolder.RegisterTaskDefinition(registeredTask.Path, registeredTask.Definition);
                                        job?.Dispose();

                                        // Skips the creation block below so that an update does
                                        // not also add a new task.
                                        continue;
                                    }
                                }
                            }
                        }

                        // New tasks always go into the maintenance folder, which is the only
                        // folder Find lists.
                        using (var scanScheduleFolder = taskService.GetOrCreateFolder(@"\Quamenia\Security Controls\Maintenance"))
                        using (TaskDefinition taskDefinition = taskService.NewTask())
                        {
                            // A null name makes UpdateTaskDefinition generate a prefix-plus-GUID
                            // name, which is then used to register the task.
                            taskName = null;
                            UpdateTaskDefinition(item, taskDefinition, ref taskName);
                            var job = scanScheduleFolder.RegisterTaskDefinition(taskName, taskDefinition);
                            job?.Dispose();
                        }
                    }
                    catch (ArgumentException ex)
                    {
                        // Raised for an interval type that SetTrigger or ToProtectSchedule cannot
                        // map; the item's description identifies it in the result.
                        errors.Add(new UpdateResultDto { Description = item.ScheduledTaskDto.Description, Error = ex.Message });
                    }
                    catch (System.Runtime.InteropServices.COMException ex)
                    {
                        errors.Add(new UpdateResultDto { Description = item.ScheduledTaskDto.Description, Error = ex.Message });
                    }
                }
            }

            return errors.ToArray();
        }

        /// <summary>
        /// Lists the snapshot-maintenance tasks in the maintenance folder that are not overdue. A
        /// prefixed task whose first action is not a COM handler, or whose handler carries anything
        /// other than exactly one argument, throws InvalidOperationException. That aborts the whole
        /// listing rather than skipping the task.
        /// </summary>
        internal static SnapshotMaintenanceAndScheduleDto[] Find()
        {
            List<SnapshotMaintenanceAndScheduleDto> tasks;

            using (var taskService = new TaskService())
            using (TaskFolder rootFolder = taskService.GetOrCreateFolder(@"\Quamenia\Security Controls\Maintenance"))
            using (RegisteredTaskCollection tasksCollection = rootFolder.GetTasks(true))
            {
                // Captured once so that every task is compared against the same instant.
                DateTime now = DateTime.Now;
                tasks = new List<SnapshotMaintenanceAndScheduleDto>(tasksCollection.Count);
                foreach (RegisteredTask registeredTask in tasksCollection)
                {
                    // Tasks whose next run time is at or before now are left out; tasks with no
                    // next run time at all are still listed.
                    if (registeredTask.NextRunTime.HasValue && registeredTask.NextRunTime.Value <= now)
                    {
                        continue;
                    }

                    if (registeredTask.Name.StartsWith(TaskName, StringComparison.Ordinal))
                    {
                        var scheduledTask = new ScheduledTaskDto { ScheduledOperation = ScheduledOperationDto.SnapshotMaintenance };
                                
                        var comHandlerAction = registeredTask.Definition.Actions.First() as ComHandlerAction;
                        if (comHandlerAction == null)
                        {
                            throw new InvalidOperationException(string.Format(CultureInfo.CurrentCulture, "Invalid task '{0}'", registeredTask.Path));
                        }

                        // UpdateTaskDefinition stores exactly one argument, the maintenance task's
                        // string form, so any other count marks a task that was not written by it.
                        string[] arguments = ProtectTaskScheduler.ExtractComHandlerCommandArguments(comHandlerAction);
                        if (arguments.Length != 1)
                        {
                            throw new InvalidOperationException(string.Format(CultureInfo.CurrentCulture, "Invalid task '{0}'", registeredTask.Path));
                        }

                        // The argument is parsed back with TryParse, the counterpart of the
                        // ToString call written in UpdateTaskDefinition.
                        var scheduledEvent = new SnapshotMaintenanceAndScheduleDto { ScheduledTaskDto = scheduledTask, Task = SnapshotMaintenanceTaskDto.TryParse(arguments[0]) };
                        // Data holds the schedule serialized by UpdateTaskDefinition. Rebuilding
                        // from it restores DTO fields that the generated triggers alone do not
                        // carry, such as the plus-X offset of a MonthlyDayOfWeekPlusX schedule.
                        var taskSchedule = new ProtectSchedule(registeredTask.Definition.Data);
                        // The schedule passed here is never null, so SetScheduledTask fills the
                        // schedule fields from Data, not from the triggers.
                        SetScheduledTask(registeredTask, taskSchedule, scheduledTask);

                        tasks.Add(scheduledEvent);
                    }
                }
            }

            return tasks.ToArray();
        }

        /// <summary>
        /// Deletes tasks by full path, resolved from the root folder. Returns failures only: a
        /// missing task yields a NotFound entry keyed by its id, and only COMException is caught
        /// per item.
        /// </summary>
        internal static UpdateResultDto[] Remove(string[] taskIds)
        {
            Argument.NotNullOrEmpty(taskIds, nameof(taskIds));

            var errors = new List<UpdateResultDto>();

            using (var taskService = new TaskService())
            using (TaskFolder rootFolder = taskService.GetOrCreateFolder(@"\"))
            {
                foreach (string taskId in taskIds)
                {
                    string description = null;
                    try
                    {
                        using (RegisteredTask registeredTask = rootFolder.GetTask(taskId))
                        {
                            if (registeredTask == null)
                            {
                                errors.Add(new UpdateResultDto { Description = taskId, Error = Resources.NotFound });
                                continue;
                            }

                            // Read before deleting so that an error from DeleteTask can still be
                            // reported under the task's description. If the lookup itself fails,
                            // the id is used instead.
                            description = registeredTask.Definition.RegistrationInfo.Description;
                        }

                        // Called after the using block, so the task handle is already disposed
                        // when the task is removed.
                        rootFolder.DeleteTask(taskId);
                    }
                    catch (System.Runtime.InteropServices.COMException ex)
                    {
                        errors.Add(new UpdateResultDto { Description = description ?? taskId, Error = ex.Message });
                    }
                }
            }

            return errors.ToArray();
        }

        /// <summary>
        /// Starts each task once right away, by full path, and collects failures the same way as
        /// Remove.
        /// </summary>
        internal static UpdateResultDto[] RunNow(string[] taskIds)
        {
            Argument.NotNullOrEmpty(taskIds, nameof(taskIds));

            var errors = new List<UpdateResultDto>();

            using (var taskService = new TaskService())
            using (TaskFolder rootFolder = taskService.GetOrCreateFolder(@"\"))
            {
                foreach (string taskId in taskIds)
                {
                    string description = null;
                    try
                    {
                        using (RegisteredTask registeredTask = rootFolder.GetTask(taskId))
                        {
                            if (registeredTask == null)
                            {
                                errors.Add(new UpdateResultDto { Description = taskId, Error = Resources.NotFound });
                                continue;
                            }

                            description = registeredTask.Definition.RegistrationInfo.Description;
                            // The object returned by Run is disposed at once; the method does not
                            // wait for the job to finish or report its outcome.
                            using (registeredTask.Run()) {}
                        }
                    }
                    catch (System.Runtime.InteropServices.COMException ex)
                    {
                        errors.Add(new UpdateResultDto { Description = description ?? taskId, Error = ex.Message });
                    }
                }
            }

            return errors.ToArray();
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Returns the date of the weekOfMonth-th (zero-based) occurrence of dayOfWeek (0 = Sunday,
        /// as in System.DayOfWeek) in the month that starts at firstOfMonth, with index 4 meaning
        /// the last occurrence. Example: the 1st is a Wednesday (3) and the target is Monday (1) in
        /// week 0. Since 1 − 3 is negative, one extra week is added, giving 1st + (−2 + 7) = the
        /// 6th.
        /// </summary>
        private static DateTime CalculateMonthlyDayOfWeek(DateTime firstOfMonth, int weekOfMonth, int dayOfWeek)
        {

            // When the target weekday comes before the 1st's weekday, its first occurrence is in
            // the following week, hence weekOfMonth + 1.
            int weeksFromFirstOfMonthToFirstDayOfWeek = dayOfWeek - (int)firstOfMonth.DayOfWeek >= 0 ? weekOfMonth : weekOfMonth + 1;
            DateTime dateOfDayOfWeek = firstOfMonth.AddDays(dayOfWeek - (int)firstOfMonth.DayOfWeek + weeksFromFirstOfMonthToFirstDayOfWeek * 7);
            // Index 4 can run past the month's end, and stepping back a week then gives the last
            // occurrence. Example: with the 1st on a Wednesday and Monday as the target, index 4
            // gives 1st + 33 days = day 34, which is next month, so the 27th is used.
            if (weekOfMonth == 4 && firstOfMonth.Month != dateOfDayOfWeek.Month)
                dateOfDayOfWeek = dateOfDayOfWeek.AddDays(-7);
            return dateOfDayOfWeek;
        }

        /// <summary>
        /// Adds numberOfTriggers one-off time triggers, one per month, each on the relative weekday
        /// plus timeOfDay and plusX. Months are scanned from the current one onward and past
        /// occurrences are skipped, so exactly numberOfTriggers future dates are produced; zero or
        /// fewer creates none.
        /// </summary>
        private static void CreateMonthlyDayOfWeekPlusXTriggers(TaskDefinition taskDefinition, WeeksOfMonth weeksOfMonth, DaysOfWeek daysOfWeek, TimeSpan timeOfDay, TimeSpan plusX, int numberOfTriggers)
        {
            // The 1st of the month is built from today on the next line.
            DateTime today = DateTime.Today;
            DateTime dateToCheck = new DateTime(today.Year, today.Month, 1);
            int triggersCreated = 0;
            while (triggersCreated < numberOfTriggers)
            {
                // The flag values are turned into indices with a base-2 logarithm, so a single bit
                // 2^n gives index n; for example, 1 gives 0 and 16 gives 4, which
                // CalculateMonthlyDayOfWeek treats as the last week. With several bits set, the
                // cast truncates to the highest bit's index.
                DateTime startTime = CalculateMonthlyDayOfWeek(dateToCheck, (int)Math.Log((int)weeksOfMonth, 2), (int)Math.Log((int)daysOfWeek, 2));
                // The offset is added after the weekday is fixed, so the run may fall in the
                // following month.
                startTime = startTime.Add(timeOfDay).Add(plusX);
                // Compared with the current time, not today's date, so an occurrence earlier today
                // whose time has already passed is skipped.
                if (startTime >= DateTime.Now)
                {
                    using (TimeTrigger trigger = taskDefinition.Triggers.Create<TimeTrigger>())
                    {
                        trigger.StartBoundary = startTime;
                        ProtectTaskScheduler.ApplyWindows2012Fix(trigger);
                    }
                    triggersCreated++;
                }
                // Moving from one 1st to the next keeps dateToCheck on day 1, which
                // CalculateMonthlyDayOfWeek expects.
                dateToCheck = dateToCheck.AddMonths(1);
            }
        }

        /// <summary>
        /// Copies the registered task's identity, state and run times into the DTO, then its
        /// schedule. The schedule comes from the stored ProtectSchedule when one is given;
        /// otherwise it is read from the first trigger.
        /// </summary>
        private static void SetScheduledTask(RegisteredTask registeredTask, ProtectSchedule schedule, ScheduledTaskDto scheduledTask)
        {
            // The full path becomes the Id, which AddOrUpdate, Remove and RunNow look up from the
            // root folder.
            scheduledTask.Id = registeredTask.Path;
            scheduledTask.Author = registeredTask.Definition.RegistrationInfo.Author;
            scheduledTask.Description = registeredTask.Definition.RegistrationInfo.Description;
            scheduledTask.Enabled = registeredTask.Definition.Settings.Enabled;

            scheduledTask.LastRuntime = registeredTask.LastRunTime;
            scheduledTask.NextRuntime = registeredTask.NextRunTime;

            if (schedule != null)
            {
                scheduledTask.DaysOfMonth = (int)schedule.DaysOfMonth;
                scheduledTask.DaysOfWeek = (DaysOfWeekDto)schedule.DaysOfWeek;
                // A zero interval stands for none, so the DTO's Interval stays unset.
                if (schedule.Interval != TimeSpan.Zero)
                {
                    scheduledTask.Interval = schedule.Interval;
                }

                if (schedule.StartBoundary != DateTime.MinValue)
                {
                    // Boot and logon schedules keep the full start date and time; for every other
                    // trigger type only the time of day is copied.
                    if (schedule.TriggerType == TriggerType.Boot || schedule.TriggerType == TriggerType.Logon)
                    {
                        scheduledTask.StartBoundary = schedule.StartBoundary;
                    }
                    else
                    {
                        scheduledTask.TimeOfDay = schedule.StartBoundary.TimeOfDay;
                    }
                }
                // Cast by number, so TriggerType and IntervalTypeDto values must line up.
                scheduledTask.IntervalType = (IntervalTypeDto)schedule.TriggerType;
                scheduledTask.WeeksOfMonth = (WeeksOfMonthDto)schedule.WeeksOfMonth;

                return;
            }

            // Only the first trigger is considered, and trigger types not matched below leave the
            // schedule fields unset.
            Trigger trigger = registeredTask.Definition.Triggers.First();
            switch (trigger)
            {
                case TimeTrigger timeTrigger:
                    // A repeating time trigger maps back to FromTimeOfDay and a non-repeating one
                    // to RunOnce, mirroring how SetTrigger builds them.
                    if (timeTrigger.Repetition.Interval != null)
                    {
                        scheduledTask.Interval = timeTrigger.Repetition.Interval;
                        scheduledTask.IntervalType = Interfaces.Console.Scheduler.IntervalTypeDto.FromTimeOfDay;
                        scheduledTask.TimeOfDay = timeTrigger.StartBoundary.TimeOfDay;
                    }
                    else
                    {
                        scheduledTask.IntervalType = Interfaces.Console.Scheduler.IntervalTypeDto.RunOnce;
                        scheduledTask.StartBoundary = timeTrigger.StartBoundary;
                    }

                    break;
                case WeeklyTrigger weeklyTrigger:
                    scheduledTask.IntervalType = Interfaces.Console.Scheduler.IntervalTypeDto.DailyOnSpecifiedDays;
                    scheduledTask.TimeOfDay = weeklyTrigger.StartBoundary.TimeOfDay;
                    scheduledTask.DaysOfWeek = (DaysOfWeekDto)weeklyTrigger.DaysOfWeek;
                    break;
                case MonthlyTrigger monthlyTrigger:
                    scheduledTask.IntervalType = Interfaces.Console.Scheduler.IntervalTypeDto.MonthlyOnSpecificDaysOfMonth;
                    scheduledTask.TimeOfDay = monthlyTrigger.StartBoundary.TimeOfDay;
                    scheduledTask.DaysOfMonth = (int)monthlyTrigger.DaysOfMonth;
                    break;
                case MonthlyDaysOfWeekTrigger monthlyDaysOfWeekTrigger:
                    scheduledTask.IntervalType = Interfaces.Console.Scheduler.IntervalTypeDto.MonthlyOnRelativeDaysOfMonth;
                    scheduledTask.TimeOfDay = monthlyDaysOfWeekTrigger.StartBoundary.TimeOfDay;
                    scheduledTask.DaysOfWeek = (DaysOfWeekDto)monthlyDaysOfWeekTrigger.DaysOfWeek;
                    // The trigger's last-week flag takes precedence over its week mask.
                    scheduledTask.WeeksOfMonth = monthlyDaysOfWeekTrigger.RunOnLastWeekOfMonth ? WeeksOfMonthDto.Last : (WeeksOfMonthDto)monthlyDaysOfWeekTrigger.WeeksOfMonth;

                    break;
            }
        }

        /// <summary>
        /// Adds the trigger for the DTO's interval type. Each case reads nullable DTO fields
        /// (StartBoundary, TimeOfDay, Interval) with .Value, which throws InvalidOperationException
        /// when the field is null, and AddOrUpdate does not catch that exception.
        /// </summary>
        private static void SetTrigger(TaskDefinition taskDefinition, ScheduledTaskDto scheduledTask)
        {
            switch (scheduledTask.IntervalType)
            {
                case IntervalTypeDto.Immediate:
                    using (var triggerRegistration = taskDefinition.Triggers.Create<RegistrationTrigger>())
                    {
                        // The registration trigger fires when the task is registered. With a
                        // one-hour end boundary and a zero DeleteExpiredTaskAfter, the task
                        // removes itself once the trigger has expired.
                        triggerRegistration.EndBoundary = DateTime.Now + TimeSpan.FromHours(1);
                        taskDefinition.Settings.DeleteExpiredTaskAfter = TimeSpan.Zero;
                    }

                    break;
                case IntervalTypeDto.RunOnce:
                    using (var trigger = taskDefinition.Triggers.Create<TimeTrigger>())
                    {
                        trigger.StartBoundary = scheduledTask.StartBoundary.Value;
                        // The one-hour window combined with a zero DeleteExpiredTaskAfter makes
                        // the one-shot task delete itself after its run time has passed.
                        trigger.EndBoundary = scheduledTask.StartBoundary.Value + TimeSpan.FromHours(1);
                        taskDefinition.Settings.DeleteExpiredTaskAfter = TimeSpan.Zero;
                        ProtectTaskScheduler.ApplyWindows2012Fix(trigger);
                    }

                    break;
                case IntervalTypeDto.FromTimeOfDay:
                    using (var trigger = taskDefinition.Triggers.Create<TimeTrigger>())
                    {
                        // Starts today at the given time and repeats every Interval; for example,
                        // 08:00 with 4 hours runs at 08:00, 12:00, 16:00 and so on.
                        trigger.StartBoundary = DateTime.Today + scheduledTask.TimeOfDay.Value;
                        trigger.Repetition.Interval = scheduledTask.Interval;
                    }

                    break;
                case IntervalTypeDto.DailyOnSpecifiedDays:
                    using (var trigger = taskDefinition.Triggers.Create<WeeklyTrigger>())
                    {
                        trigger.StartBoundary = DateTime.Today + scheduledTask.TimeOfDay.Value;
                        // The DTO's weekday bits are cast directly to the scheduler's DaysOfWeek
                        // flags.
                        trigger.DaysOfWeek = (DaysOfWeek)scheduledTask.DaysOfWeek;
                        ProtectTaskScheduler.ApplyWindows2012Fix(trigger);
                    }

                    break;
                case IntervalTypeDto.MonthlyOnSpecificDaysOfMonth:
                    using (var trigger = taskDefinition.Triggers.Create<MonthlyTrigger>())
                    {
                        trigger.StartBoundary = DateTime.Today + scheduledTask.TimeOfDay.Value;
                        trigger.DaysOfMonth = (DaysOfMonth)scheduledTask.DaysOfMonth;
                    }

                    break;
                case IntervalTypeDto.MonthlyOnRelativeDaysOfMonth:
                    using (var trigger = taskDefinition.Triggers.Create<MonthlyDaysOfWeekTrigger>())
                    {
                        trigger.StartBoundary = DateTime.Today + scheduledTask.TimeOfDay.Value;
                        trigger.DaysOfWeek = (DaysOfWeek)scheduledTask.DaysOfWeek;
                        // Runs in every month; only the weekday and the week are taken from the
                        // DTO.
                        trigger.MonthsOfYear = MonthsOfYear.AllMonths;
                        trigger.WeeksOfMonth = (WeeksOfMonth)scheduledTask.WeeksOfMonth;
                    }

                    break;
                case IntervalTypeDto.MonthlyDayOfWeekPlusX:
                    // Twelve one-off triggers cover the next twelve matching dates. Once all of
                    // them have passed, the task has no further runs until it is saved again.
                    CreateMonthlyDayOfWeekPlusXTriggers(taskDefinition, (WeeksOfMonth)scheduledTask.WeeksOfMonth, (DaysOfWeek)scheduledTask.DaysOfWeek, scheduledTask.TimeOfDay.Value, scheduledTask.Interval.Value, 12);
                    break;
                default:
                    // AddOrUpdate reports this ArgumentException as that item's error.
                    throw new ArgumentException(String.Format(CultureInfo.CurrentCulture, "Task '{0}' has unexpected interval type '{1}'.", scheduledTask.Description, scheduledTask.IntervalType));
            }
        }

        /// <summary>
        /// Builds the schedule stored in the task's Data from the same DTO fields that SetTrigger
        /// reads, so Find can rebuild the DTO. Each case must be kept in step with SetTrigger.
        /// </summary>
        private static ProtectSchedule ToProtectSchedule(ScheduledTaskDto task)
        {
            switch (task.IntervalType)
            {
                case IntervalTypeDto.Immediate:
                    return new ProtectSchedule();
                case IntervalTypeDto.RunOnce:
                    return new ProtectSchedule(task.StartBoundary.Value);
                case IntervalTypeDto.FromTimeOfDay:
                    return new ProtectSchedule(task.TimeOfDay.Value, task.Interval.Value);
                case IntervalTypeDto.DailyOnSpecifiedDays:
                    return new ProtectSchedule((DaysOfWeek)task.DaysOfWeek, task.TimeOfDay.Value);
                case IntervalTypeDto.MonthlyOnSpecificDaysOfMonth:
                    return new ProtectSchedule((DaysOfMonth)task.DaysOfMonth, task.TimeOfDay.Value);
                case IntervalTypeDto.MonthlyOnRelativeDaysOfMonth:
                    return new ProtectSchedule((WeeksOfMonth)task.WeeksOfMonth, (DaysOfWeek)task.DaysOfWeek, task.TimeOfDay.Value);
                case IntervalTypeDto.MonthlyDayOfWeekPlusX:
                    return new ProtectSchedule((WeeksOfMonth)task.WeeksOfMonth, (DaysOfWeek)task.DaysOfWeek, task.TimeOfDay.Value, task.Interval.Value);
                default:
                    throw new ArgumentException(string.Format(CultureInfo.CurrentCulture, "Unknown task interval '{0}'", task.IntervalType), nameof(task));
            }
        }

        /// <summary>
        /// Fills a new or cleared definition, generating taskName only when it is empty so that
        /// updates keep their name. ToProtectSchedule runs before SetTrigger, so an unknown
        /// interval type throws before any trigger is added, and AddOrUpdate then never registers
        /// the definition.
        /// </summary>
        private static void UpdateTaskDefinition(SnapshotMaintenanceAndScheduleDto snapshotMaintenanceAndSchedule, TaskDefinition taskDefinition, ref string taskName)
        {
            ScheduledTaskDto scheduledTask = snapshotMaintenanceAndSchedule.ScheduledTaskDto;

            if (string.IsNullOrEmpty(taskName))
            {
                // Format B wraps the hyphenated GUID in braces, so the name is the prefix followed
                // by {xxxxxxxx-xxxx-xxxx-xxxx-xxxxxxxxxxxx}; Find filters on the prefix.
                taskName = string.Format(CultureInfo.InvariantCulture, "{0}{1:B}", TaskName, Guid.NewGuid());
            }

            using (ComHandlerAction action = taskDefinition.Actions.Create<ComHandlerAction>())
            {
                // Tells the handler to call SnapshotMaintenance.RunAsync with one argument, the
                // task's string form; Find requires exactly this single argument.
                ProtectTaskScheduler.SetComHandlerCommand(action, typeof(SnapshotMaintenance), nameof(SnapshotMaintenance.RunAsync), new object[] { snapshotMaintenanceAndSchedule.Task.ToString() });
            }

            taskDefinition.Data = ToProtectSchedule(scheduledTask).Serialize();
            // In an interactive session the task uses the caller's interactive token; otherwise it
            // is registered with the service-account logon type.
            taskDefinition.Principal.LogOnType = Environment.UserInteractive ? TaskLogOnType.InteractiveToken : TaskLogOnType.ServiceAccount;
            // The principal is set to the current user's account name, translated from the user's
            // SID.
            taskDefinition.Principal.UserId = EnvironmentExtensions.GetUserSid().Translate(typeof(NTAccount)).Value;
            ProtectTaskScheduler.SetRegistrationInfo(taskDefinition.RegistrationInfo, scheduledTask.Author);
            taskDefinition.RegistrationInfo.Description = scheduledTask.Description;
            // Lets the task start even when the machine is on battery power.
            taskDefinition.Settings.DisallowStartIfOnBatteries = false;
            taskDefinition.Settings.Enabled = scheduledTask.Enabled;
            SetTrigger(taskDefinition, scheduledTask);
        }

        #endregion
    }
}
