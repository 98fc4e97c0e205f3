/*
 * Exposes a scheduler service that creates, edits, lists, deletes and immediately starts
 * operating-system scheduled tasks on behalf of remote callers. Each public async method validates
 * its request, runs a private synchronous worker and wraps the result in a completed task. The
 * workers open their own TaskService for the length of one call, so no state is shared between
 * calls. When a task is written, UpdateTaskDefinition builds its action, principal and settings,
 * stores a serialized ProtectSchedule in the definition's Data, and calls SetTrigger last. Find
 * reads that Data back through SetScheduledTask and falls back to inspecting the first trigger
 * when it is absent.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Linq;
using System.Runtime.InteropServices;
using System.ServiceModel;
using System.Threading.Tasks;
using MELRERO.BusinessObjects.TaskScheduler;
using MELRERO.Core;
using MELRERO.Services.Interfaces.Console.Scheduler;
using MELRERO.Services.Scheduler.Properties;
using Action = MELRERO.BusinessObjects.TaskScheduler.Action;

namespace MELRERO.Services.Scheduler
{
    /// <summary>
    /// With a single instance context, one object serves every call; the class holds no fields, so
    /// concurrent calls share nothing but the scheduler itself.
    /// </summary>
    [ServiceBehavior(Namespace = "http://schemas.calvavex.com/Services/Protect/Scheduler", InstanceContextMode = InstanceContextMode.Single)]
    public sealed class SchedulerService : IScheduler
    {
        /// <summary>
        /// Runs synchronously on the calling thread and returns an already completed task. The
        /// Results array lists only the tasks that failed, so an empty array means every task was
        /// written.
        /// </summary>
        public Task<UpdateResponse> AddOrUpdateAsync(UpdateRequest request)
        {
            try
            {
                Argument.NotNull(request, nameof(request));

                return Task.FromResult(new UpdateResponse { Results = AddOrUpdate(request.Tasks) });
            }
            catch (Exception ex)
            {
                // Any exception, including one from the argument check, is logged here and
                // rethrown unchanged so the caller still receives it.
                Trace.Out().Error(ex);
                throw;
            }
        }

        /// <summary>
        /// Lists the tasks of one operation type; like the other wrappers, the work is done before
        /// the completed task is returned.
        /// </summary>
        public Task<FindResponse> FindAsync(FindRequest request)
        {
            try
            {
                Argument.NotNull(request, nameof(request));

                return Task.FromResult(new FindResponse { Tasks = Find(request.ScheduledOperation) });
            }
            catch (Exception ex)
            {
                Trace.Out().Error(ex);
                throw;
            }
        }

        /// <summary>
        /// Task ids are the full task paths that Find returns as Id; only failures appear in
        /// Results.
        /// </summary>
        public Task<UpdateResponse> RemoveAsync(RemoveRequest request)
        {
            try
            {
                Argument.NotNull(request, nameof(request));

                return Task.FromResult(new UpdateResponse { Results = Remove(request.TaskIds) });
            }
            catch (Exception ex)
            {
                Trace.Out().Error(ex);
                throw;
            }
        }

        /// <summary>
        /// Starts the named tasks at once without changing their schedules; only failures appear in
        /// Results.
        /// </summary>
        public Task<UpdateResponse> RunNowAsync(RunNowRequest request)
        {
            try
            {
                Argument.NotNull(request, nameof(request));

                return Task.FromResult(new UpdateResponse { Results = RunNow(request.TaskIds) });
            }
            catch (Exception ex)
            {
                Trace.Out().Error(ex);
                throw;
            }
        }

        /// <summary>
        /// Writes each task independently, so one bad task yields an error entry and the loop moves
        /// on to the next. Only ArgumentException and COMException are turned into entries; any
        /// other exception, such as reading a missing nullable value, ends the whole batch.
        /// </summary>
        private static UpdateResultDto[] AddOrUpdate(ScheduledTaskDto[] tasks)
        {
            Argument.NotNullOrEmpty(tasks, nameof(tasks));

            List<UpdateResultDto> updateResults = new List<UpdateResultDto>();
            using (TaskService taskService = new TaskService())
            {
                foreach (ScheduledTaskDto task in tasks)
                {
                    // Only these four operations can be written; Deployment and Infrastructure
                    // tasks can be listed by Find but are answered here with an error entry
                    // instead.
                    switch (task.ScheduledOperation)
                    {
                        case ScheduledOperationDto.Report:
                        case ScheduledOperationDto.Scan:
                        case ScheduledOperationDto.VirtualDeployment:
                        case ScheduledOperationDto.StagedDeployment:
                            break;
                        default:
                            updateResults.Add(new UpdateResultDto { Description = task.Description, Error = string.Format(CultureInfo.CurrentCulture, Resources.ScheduledTaskCannotBeEdited_1, task.ScheduledOperation) });
                            continue;
                    }

                    try
                    {
                        // A non-empty Id means an edit. The id is a full path, so it is looked up
                        // from the root folder; if nothing is found there, control falls through
                        // and a new task is created under a freshly generated name.
                        if (string.IsNullOrEmpty(task.Id) == false)
                        {
                            using (TaskFolder taskFolder = taskService.GetOrCreateFolder(null))
                            using (RegisteredTask existingRegisteredTask = taskFolder.GetTask(task.Id))
                            {
                                if (existingRegisteredTask != null)
                                {
                                    // Clearing first makes the action and triggers built by
                                    // UpdateTaskDefinition replace the old ones instead of adding
                                    // to them, which keeps Find's read of the first action and
                                    // trigger meaningful.
                                    existingRegisteredTask.Definition.Actions.Clear();
                                    existingRegisteredTask.Definition.Triggers.Clear();
                                    // SetTrigger sets this only for Immediate and RunOnce, so
                                    // resetting it stops an expiry from an earlier one-shot
                                    // schedule surviving a change to a recurring one.
                                    existingRegisteredTask.Definition.Settings.DeleteExpiredTaskAfter = null;

                                    string taskName = existingRegisteredTask.Name;
                                    // Passing the existing name keeps UpdateTaskDefinition from
                                    // generating a new one, so the task stays at the same path and
                                    // keeps the same Id.
                                    UpdateTaskDefinition(task, existingRegisteredTask.Definition, ref taskName);

                                    // Re-registering at the existing path stores the edited
                                    // definition; the returned task object is not needed and is
                                    // disposed at once.
                                    using (taskFolder.RegisterTaskDefinition(existingRegisteredTask.Path, existingRegisteredTask.Definition)) { /* no-op */ }
                                    continue;
                                }
                            }
                        }

                        // New tasks go into the folder for their operation type, which is the same
                        // folder Find searches.
                        using (TaskFolder taskFolder = taskService.GetOrCreateFolder(MapTaskFolder(task.ScheduledOperation)))
                        using (TaskDefinition taskDefinition = taskService.NewTask())
                        {
                            string taskName = null;
                            // A null name makes UpdateTaskDefinition generate one, for example
                            // "Report_{guid}" for a report.
                            UpdateTaskDefinition(task, taskDefinition, ref taskName);

                            using (taskFolder.RegisterTaskDefinition(taskName, taskDefinition)) { /* no-op */ }
                        }
                    }
                    catch (ArgumentException argex)
                    {
                        // Argument errors come from the definition builders, for example an
                        // unknown interval type or operation; the entry carries the task's
                        // description so the caller can tell which task failed.
                        updateResults.Add(new UpdateResultDto { Description = task.Description, Error = argex.Message });
                    }
                    catch (COMException comex)
                    {
                        updateResults.Add(new UpdateResultDto { Description = task.Description, Error = comex.Message });
                    }
                }
            }

            // Successful tasks add nothing, so the returned array holds only failures.
            return updateResults.ToArray();
        }

        /// <summary>
        /// Builds one ScheduledTaskDto per registered task in the operation's folder. Exceptions
        /// are not caught here, so a task that cannot be read, for example a scan whose name does
        /// not split into two parts, fails the whole listing.
        /// </summary>
        private static ScheduledTaskDto[] Find(ScheduledOperationDto scheduledOperation)
        {
            List<ScheduledTaskDto> allScheduledTasks;
            using (TaskService taskService = new TaskService())
            using (TaskFolder taskFolder = taskService.GetOrCreateFolder(MapTaskFolder(scheduledOperation)))
            using (RegisteredTaskCollection allRegisteredTasks = taskFolder.GetTasks(true))
            {
                // Captured once so every task in the loop is compared against the same moment.
                DateTime now = DateTime.Now;
                allScheduledTasks = new List<ScheduledTaskDto>(allRegisteredTasks.Count);
                foreach (RegisteredTask registeredTask in allRegisteredTasks)
                {
                    // Tasks with no next run time are still listed; only those whose next run is
                    // at or before now are dropped. With now at 10:00, a next run at 09:59 is
                    // skipped and one at 10:05 is listed.
                    if (registeredTask.NextRunTime != null)
                    {
                        if (registeredTask.NextRunTime.Value <= now)
                        {
                            // Task is running right now, or is starting before the 'endBoundary' and we should stop listing it - Edge-case/defect
                            continue;
                        }
                    }

                    ScheduledTaskDto scheduledTask = new ScheduledTaskDto { ScheduledOperation = scheduledOperation };

                    // Only the first action is read; a task with no actions makes First throw.
                    Action action = registeredTask.Definition.Actions.First();
                    if (action is ComHandlerAction comHandlerAction)
                    {
                        // The argument list mirrors what UpdateTaskDefinition writes: scan and
                        // deployment tasks carry the credential entity id followed by the
                        // arguments, report tasks carry only the arguments.
                        string[] comArguments = ProtectTaskScheduler.ExtractComHandlerCommandArguments(comHandlerAction);

                        switch (scheduledOperation)
                        {
                            case ScheduledOperationDto.Scan:
                            case ScheduledOperationDto.VirtualDeployment:
                            case ScheduledOperationDto.StagedDeployment:
                                // Anything other than exactly two arguments for these operations
                                // cannot be mapped back to a credential id and arguments, so the
                                // listing stops with the task's path in the message.
                                if (comArguments.Length != 2)
                                {
                                    throw new InvalidOperationException(string.Format(CultureInfo.CurrentCulture, "Invalid task '{0}'", registeredTask.Path));
                                }

                                scheduledTask.CredentialEntityId = comArguments[0];
                                scheduledTask.Arguments = comArguments[1];
                                break;
                            default:
                                // Report tasks were written with a single argument, so only the
                                // first one is read back.
                                scheduledTask.Arguments = comArguments[0];
                                break;
                        }
                    }
                    else
                    {
                        // Any action that is not a COM handler is treated as an executable action;
                        // another action type makes this cast throw.
                        scheduledTask.Arguments = ((ExecAction)action).Arguments;
                    }

                    // Data holds the serialized schedule written by UpdateTaskDefinition; when it
                    // is empty, SetScheduledTask rebuilds the schedule from the first trigger
                    // instead.
                    ProtectSchedule protectSchedule = string.IsNullOrEmpty(registeredTask.Definition.Data) ? null : new ProtectSchedule(registeredTask.Definition.Data);
                    SetScheduledTask(registeredTask, protectSchedule, scheduledTask);
                    allScheduledTasks.Add(scheduledTask);
                }
            }

            return allScheduledTasks.ToArray();
        }

        /// <summary>
        /// Gives each operation type its own fixed folder path, so Find lists only that type's
        /// tasks and AddOrUpdate places new tasks beside them.
        /// </summary>
        private static string MapTaskFolder(ScheduledOperationDto scheduledOperation)
        {
            switch (scheduledOperation)
            {
                case ScheduledOperationDto.Deployment: return @"\Quamenia\Security Controls\Deployments";
                case ScheduledOperationDto.Infrastructure: return @"\Quamenia\Security Controls\Infrastructure";
                case ScheduledOperationDto.Report: return @"\Quamenia\Security Controls\Reports";
                case ScheduledOperationDto.Scan: return @"\Quamenia\Security Controls\Scans";
                case ScheduledOperationDto.StagedDeployment: return @"\Quamenia\Security Controls\Staged Deployments";
                case ScheduledOperationDto.VirtualDeployment: return @"\Quamenia\Security Controls\Virtual Deployments";

                // An unmapped value throws ArgumentOutOfRangeException, which is an
                // ArgumentException and so becomes a per-task error when raised inside
                // AddOrUpdate.
                default: throw new ArgumentOutOfRangeException(nameof(scheduledOperation), scheduledOperation, string.Empty);
            }
        }

        /// <summary>
        /// Deletes each task by its full path from the root folder; a missing task produces a
        /// NotFound entry and the loop continues with the next id.
        /// </summary>
        private static UpdateResultDto[] Remove(string[] taskIds)
        {
            Argument.NotNullOrEmpty(taskIds, nameof(taskIds));

            List<UpdateResultDto> updateResults = new List<UpdateResultDto>();
            using (TaskService taskService = new TaskService())
            using (TaskFolder rootTaskFolder = taskService.GetOrCreateFolder(@"\"))
            {
                foreach (string taskId in taskIds)
                {
                    string description = null;
                    try
                    {
                        // The task is opened first only to check that it exists and to capture its
                        // description for error messages; it is disposed before deletion.
                        using (RegisteredTask registeredTask = rootTaskFolder.GetTask(taskId))
                        {
                            if (registeredTask == null)
                            {
                                updateResults.Add(new UpdateResultDto { Description = taskId, Error = Resources.NotFound });
                                continue;
                            }

                            description = registeredTask.Definition.RegistrationInfo.Description;
                        }

                        rootTaskFolder.DeleteTask(taskId);
                    }
                    catch (COMException comex)
                    {
                        // Uses the captured description when the lookup succeeded, otherwise falls
                        // back to the raw id.
                        updateResults.Add(new UpdateResultDto { Description = description ?? taskId, Error = comex.Message });
                    }
                }
            }

            return updateResults.ToArray();
        }

        /// <summary>
        /// Starts each task once by its full path, reporting missing tasks and COM failures per id
        /// in the same way as Remove.
        /// </summary>
        private static UpdateResultDto[] RunNow(string[] taskIds)
        {
            Argument.NotNullOrEmpty(taskIds, nameof(taskIds));

            List<UpdateResultDto> updateResults = new List<UpdateResultDto>();
            using (TaskService taskService = new TaskService())
            using (TaskFolder rootTaskFolder = taskService.GetOrCreateFolder(@"\"))
            {
                foreach (string taskId in taskIds)
                {
                    string description = null;
                    try
                    {
                        using (RegisteredTask registeredTask = rootTaskFolder.GetTask(taskId))
                        {
                            if (registeredTask == null)
                            {
                                updateResults.Add(new UpdateResultDto { Description = taskId, Error = Resources.NotFound });
                                continue;
                            }

                            description = registeredTask.Definition.RegistrationInfo.Description;

                            // The running-instance object returned by Run is not inspected and is
                            // disposed at once, so the call does not wait for the task to finish.
                            using (registeredTask.Run()) { /* no-op */ }
                        }
                    }
                    catch (COMException comex)
                    {
                        // If Run fails after the lookup, the entry is labelled with the task's
                        // description; otherwise with its id.
                        updateResults.Add(new UpdateResultDto { Description = description ?? taskId, Error = comex.Message });
                    }
                }
            }

            return updateResults.ToArray();
        }

        /// <summary>
        /// Copies identity, status and schedule from a registered task into the DTO. The schedule
        /// comes from the stored ProtectSchedule when one exists; otherwise it is inferred from the
        /// task's first trigger.
        /// </summary>
        private static void SetScheduledTask(RegisteredTask registeredTask, ProtectSchedule schedule, ScheduledTaskDto scheduledTask)
        {
            // The full path becomes the Id, which is what AddOrUpdate, Remove and RunNow later
            // look up from the root folder.
            scheduledTask.Id                 = registeredTask.Path;

            scheduledTask.Author             = registeredTask.Definition.RegistrationInfo.Author;
            scheduledTask.Description        = registeredTask.Definition.RegistrationInfo.Description;
            scheduledTask.Enabled            = registeredTask.Definition.Settings.Enabled;
            scheduledTask.LastRuntime        = registeredTask.LastRunTime;
            scheduledTask.NextRuntime        = registeredTask.NextRunTime;

            if (scheduledTask.ScheduledOperation == ScheduledOperationDto.Scan)
            {
                // Scan task names are written as "{EntityId}_{guid}", and the braced GUID contains
                // no underscore, so "42_{...}" yields EntityId "42". An entity id that itself
                // contains an underscore gives more than two parts and throws.
                string[] parts = registeredTask.Name.Split('_');
                if (parts.Length != 2)
                {
                    throw new ArgumentException(Resources.InvalidTaskDefinition, nameof(registeredTask));
                }

                scheduledTask.EntityId = parts[0];
            }

            if (schedule != null)
            {
                scheduledTask.DaysOfMonth        = (int)schedule.DaysOfMonth;
                scheduledTask.DaysOfWeek         = (DaysOfWeekDto)schedule.DaysOfWeek;
                // A zero interval and a minimum start boundary are treated as unset, leaving the
                // DTO fields at their defaults.
                if (schedule.Interval != TimeSpan.Zero)
                {
                    scheduledTask.Interval = schedule.Interval;
                }

                // One-shot schedules need the full start date and time; recurring schedules keep
                // only the time of day, because SetTrigger re-anchors them to today when the task
                // is written.
                if (schedule.StartBoundary != DateTime.MinValue)
                {
                    if (schedule.TriggerType == TriggerType.Once || schedule.TriggerType == TriggerType.OnceOnLogon)
                    {
                        scheduledTask.StartBoundary = schedule.StartBoundary;
                    }
                    else
                    {
                        scheduledTask.TimeOfDay = schedule.StartBoundary.TimeOfDay;
                    }
                }

                // The casts map by numeric value, so TriggerType and IntervalTypeDto, and the
                // weeks-of-month enums, must keep matching values.
                scheduledTask.IntervalType       = (IntervalTypeDto)schedule.TriggerType;
                scheduledTask.WeeksOfMonth       = (WeeksOfMonthDto)schedule.WeeksOfMonth;
            }
            else
            {
                // Only the first trigger is inspected; a task without triggers makes First throw,
                // and trigger types not matched below, such as a registration trigger, leave the
                // schedule fields unset.
                Trigger t = registeredTask.Definition.Triggers.First();
                if (t is TimeTrigger)
                {
                    // A time trigger with a repetition interval is read as a repeating schedule
                    // from a time of day; without one it is read as a single run at its start
                    // boundary.
                    if (t.Repetition.Interval != null)
                    {
                        scheduledTask.Interval = t.Repetition.Interval;
                        scheduledTask.IntervalType = IntervalTypeDto.FromTimeOfDay;
                        scheduledTask.TimeOfDay = t.StartBoundary.TimeOfDay;
                    }
                    else
                    {
                        scheduledTask.IntervalType = IntervalTypeDto.RunOnce;
                        scheduledTask.StartBoundary = t.StartBoundary;
                    }
                }
                else if (t is WeeklyTrigger weeklyTrigger)
                {
                    scheduledTask.IntervalType = IntervalTypeDto.DailyOnSpecifiedDays;
                    scheduledTask.TimeOfDay = weeklyTrigger.StartBoundary.TimeOfDay;
                    scheduledTask.DaysOfWeek = (DaysOfWeekDto)weeklyTrigger.DaysOfWeek;
                }
                else if (t is MonthlyTrigger monthlyTrigger)
                {
                    scheduledTask.IntervalType = IntervalTypeDto.MonthlyOnSpecificDaysOfMonth;
                    scheduledTask.TimeOfDay = monthlyTrigger.StartBoundary.TimeOfDay;
                    scheduledTask.DaysOfMonth = (int)monthlyTrigger.DaysOfMonth;
                }
                else if (t is MonthlyDaysOfWeekTrigger monthlyDaysOfWeekTrigger)
                {
                    scheduledTask.IntervalType = IntervalTypeDto.MonthlyOnRelativeDaysOfMonth;
                    scheduledTask.TimeOfDay = monthlyDaysOfWeekTrigger.StartBoundary.TimeOfDay;
                    scheduledTask.DaysOfWeek = (DaysOfWeekDto)monthlyDaysOfWeekTrigger.DaysOfWeek;
                    // The last-week flag takes precedence over the individual weeks, so a trigger
                    // set to run in the last week reports Last whatever its week bits say.
                    scheduledTask.WeeksOfMonth = monthlyDaysOfWeekTrigger.RunOnLastWeekOfMonth ? WeeksOfMonthDto.Last : (WeeksOfMonthDto)monthlyDaysOfWeekTrigger.WeeksOfMonth;
                }
            }
        }

        /// <summary>
        /// Adds the trigger matching the DTO's interval type; the nullable DTO fields each case
        /// reads must be set, or reading Value throws. Recurring cases anchor their start to today
        /// at TimeOfDay.
        /// </summary>
        private static void SetTrigger(TaskDefinition taskDefinition, ScheduledTaskDto scheduledTask)
        {
            switch (scheduledTask.IntervalType)
            {
                // Daily:
                // http://msdn.microsoft.com/en-us/library/aa446857.aspx
                // http://msdn.microsoft.com/en-us/library/aa382057.aspx
                case IntervalTypeDto.Immediate:
                    // A registration trigger fires when the task is registered, so this case runs
                    // the task once straight away.
                    using (RegistrationTrigger registrationTrigger = taskDefinition.Triggers.Create<RegistrationTrigger>())
                    {
                        // without this, registering is erroneous
                        registrationTrigger.EndBoundary = DateTime.Now + TimeSpan.FromHours(1);

                        taskDefinition.Settings.DeleteExpiredTaskAfter = TimeSpan.Zero;   // self destruction flag
                    }

                    break;

                // OnceOnLogon
                // http://msdn.microsoft.com/en-us/library/aa455635.aspx
                case IntervalTypeDto.RunOnce:
                    using (TimeTrigger logonTrigger = taskDefinition.Triggers.Create<TimeTrigger>())
                    {
                        // The variable name aside, this is a time trigger that fires once at the
                        // given start. A start of 08:00 gives an end boundary of 09:00, after
                        // which the task expires and is deleted.
                        logonTrigger.StartBoundary = scheduledTask.StartBoundary.Value;

                        // This is a special case, because the trigger is very responsive from the beginning (boot time)
                        logonTrigger.EndBoundary = scheduledTask.StartBoundary.Value + TimeSpan.FromHours(1);

                        taskDefinition.Settings.DeleteExpiredTaskAfter = TimeSpan.Zero;   // self destruction flag
                        logonTrigger.ApplyWindows2012Fix();
                    }

                    break;

                // OnceInterval
                // http://msdn.microsoft.com/en-us/library/aa397058.aspx
                case IntervalTypeDto.FromTimeOfDay:
                    using (TimeTrigger timeTrigger = taskDefinition.Triggers.Create<TimeTrigger>())
                    {
                        // With TimeOfDay 06:00 and Interval 4 hours, the trigger first fires today
                        // at 06:00 and then repeats every 4 hours.
                        timeTrigger.StartBoundary = DateTime.Today + scheduledTask.TimeOfDay.Value;
                        timeTrigger.Repetition.Interval = scheduledTask.Interval;
                    }

                    break;

                // WeeklyInterval
                // http://msdn.microsoft.com/en-us/library/aa446867.aspx
                case IntervalTypeDto.DailyOnSpecifiedDays:
                    using (WeeklyTrigger weeklyTrigger = taskDefinition.Triggers.Create<WeeklyTrigger>())
                    {
                        // Days of week are passed through as a bit mask, so several days can be
                        // chosen in one trigger.
                        weeklyTrigger.StartBoundary = DateTime.Today + scheduledTask.TimeOfDay.Value;
                        weeklyTrigger.DaysOfWeek = (DaysOfWeek)scheduledTask.DaysOfWeek;
                        weeklyTrigger.ApplyWindows2012Fix();
                    }

                    break;

                // MonthlyDaysInterval
                // http://msdn.microsoft.com/en-us/library/aa444026.aspx
                case IntervalTypeDto.MonthlyOnSpecificDaysOfMonth:
                    using (MonthlyTrigger monthlyTrigger = taskDefinition.Triggers.Create<MonthlyTrigger>())
                    {
                        monthlyTrigger.StartBoundary = DateTime.Today + scheduledTask.TimeOfDay.Value;
                        // The DTO's integer is cast to the DaysOfMonth flags, so each bit selects
                        // one day of the month.
                        monthlyTrigger.DaysOfMonth = (DaysOfMonth)scheduledTask.DaysOfMonth;
                    }

                    break;

                // MonthlyDaysOfWeekInterval
                // http://msdn.microsoft.com/en-us/library/aa382062.aspx
                case IntervalTypeDto.MonthlyOnRelativeDaysOfMonth:
                    using (MonthlyDaysOfWeekTrigger monthlyDayOfWeekTrigger = taskDefinition.Triggers.Create<MonthlyDaysOfWeekTrigger>())
                    {
                        monthlyDayOfWeekTrigger.StartBoundary = DateTime.Today + scheduledTask.TimeOfDay.Value;
                        monthlyDayOfWeekTrigger.DaysOfWeek = (DaysOfWeek)scheduledTask.DaysOfWeek;
                        // The trigger applies to every month; only the weeks and days of the week
                        // narrow it.
                        monthlyDayOfWeekTrigger.MonthsOfYear = MonthsOfYear.All;
                        monthlyDayOfWeekTrigger.WeeksOfMonth = (WeeksOfMonth)scheduledTask.WeeksOfMonth;
                    }

                    break;

                // N X M times during a day
                // http://blogs.technet.com/b/craigf/archive/2008/01/10/task-scheduler-2-0-expanded-schedule-types.aspx
                // http://blogs.technet.com/b/askperf/archive/2007/11/09/windows-vista-task-scheduler.aspx
                // http://msdn.microsoft.com/en-us/magazine/cc163440.aspx
                case IntervalTypeDto.MonthlyDayOfWeekPlusX:
                    // This case builds its triggers through ScheduleMaintenance instead of
                    // creating one trigger here.
                    ScheduleMaintenance.CreateMonthlyDayOfWeekPlusXTriggers(
                        taskDefinition,
                        (WeeksOfMonth)scheduledTask.WeeksOfMonth,
                        (DaysOfWeek)scheduledTask.DaysOfWeek,
                        scheduledTask.TimeOfDay.Value,
                        scheduledTask.Interval.Value,
                        12);
                    break;

                default:
                    // Unreachable through UpdateTaskDefinition for now, because ToProtectSchedule
                    // rejects the same unknown interval types first.
                    throw new ArgumentException(string.Format(CultureInfo.CurrentCulture, "Task '{0}' has unexpected interval type '{1}'.", scheduledTask.Description, scheduledTask.IntervalType));
            }
        }

        /// <summary>
        /// Produces the schedule object that UpdateTaskDefinition serializes into the task's Data,
        /// carrying for each interval type exactly the fields that SetScheduledTask reads back in
        /// Find. It covers the same seven interval types as SetTrigger.
        /// </summary>
        private static ProtectSchedule ToProtectSchedule(ScheduledTaskDto task)
        {
            switch (task.IntervalType)
            {
                case IntervalTypeDto.FromTimeOfDay:
                    // Reading Value on a missing TimeOfDay or Interval throws
                    // InvalidOperationException, which AddOrUpdate does not catch.
                    return new ProtectSchedule(task.TimeOfDay.Value, task.Interval.Value);

                case IntervalTypeDto.MonthlyDayOfWeekPlusX:
                    return new ProtectSchedule((WeeksOfMonth)task.WeeksOfMonth, (DaysOfWeek)task.DaysOfWeek, task.TimeOfDay.Value, task.Interval.Value);

                case IntervalTypeDto.MonthlyOnSpecificDaysOfMonth:
                    return new ProtectSchedule((DaysOfMonth)task.DaysOfMonth, task.TimeOfDay.Value);

                case IntervalTypeDto.Immediate:
                    return new ProtectSchedule();

                case IntervalTypeDto.RunOnce:
                    return new ProtectSchedule(task.StartBoundary.Value);

                case IntervalTypeDto.MonthlyOnRelativeDaysOfMonth:
                    return new ProtectSchedule((WeeksOfMonth)task.WeeksOfMonth, (DaysOfWeek)task.DaysOfWeek, task.TimeOfDay.Value);

                case IntervalTypeDto.DailyOnSpecifiedDays:
                    return new ProtectSchedule((DaysOfWeek)task.DaysOfWeek, task.TimeOfDay.Value);

                default:
                    throw new ArgumentException(string.Format(CultureInfo.CurrentCulture, "Unknown task interval '{0}'", task.IntervalType), nameof(task));
            }
        }

        /// <summary>
        /// Fills a new or cleared definition: action and name by operation, then the serialized
        /// schedule, principal, registration details, settings and finally the trigger. The name is
        /// passed by reference so a generated name reaches the caller, which registers the task
        /// under it.
        /// </summary>
        private static void UpdateTaskDefinition(ScheduledTaskDto task, TaskDefinition taskDefinition, ref string taskName)
        {
            switch (task.ScheduledOperation)
            {
                case ScheduledOperationDto.Report:
                    // A name is generated only for new tasks; an edit passes the existing name and
                    // keeps it.
                    if (string.IsNullOrEmpty(taskName))
                    {
                        taskName = $"Report_{Guid.NewGuid():B}";
                    }

                    // Report tasks name their handler type by string and pass only the arguments,
                    // which is why Find reads a single argument back for them.
                    using (ComHandlerAction comHandlerAction = taskDefinition.Actions.Create<ComHandlerAction>())
                    {
                        comHandlerAction.SetComHandlerCommand("ST.Services.Messaging.Reports.Report,ST.Services.Messaging", "RunAsync", task.Arguments);
                    }

                    break;

                case ScheduledOperationDto.Scan:
                    if (string.IsNullOrEmpty(taskName))
                    {
                        taskName = $"{task.EntityId}_{Guid.NewGuid():B}";
                    }

                    using (ComHandlerAction comHandlerAction = taskDefinition.Actions.Create<ComHandlerAction>())
                    {
                        // Scan tasks pass the credential entity id first and the arguments second,
                        // the order Find relies on when it splits them.
                        comHandlerAction.SetComHandlerCommand(typeof(TaskHost), nameof(TaskHost.RunAsync), task.CredentialEntityId, task.Arguments);
                    }

                    break;

                case ScheduledOperationDto.VirtualDeployment:
                case ScheduledOperationDto.StagedDeployment:
                    if (string.IsNullOrEmpty(taskName))
                    {
                        taskName = $"{task.EntityId}_{Guid.NewGuid():B}";
                    }

                    using (ComHandlerAction comHandlerAction = taskDefinition.Actions.Create<ComHandlerAction>())
                    {
                        comHandlerAction.SetComHandlerCommand(typeof(TaskHost), nameof(TaskHost.RunAsync), task.CredentialEntityId, task.Arguments);
                    }

                    // Only the deployment operations copy StartWhenAvailable; the other operations
                    // leave the definition's setting untouched.
                    taskDefinition.Settings.StartWhenAvailable = task.StartWhenAvailable;
                    break;

                default: throw new ArgumentException(string.Format(CultureInfo.CurrentCulture, Resources.ScheduledTaskCannotBeEdited_1, task.ScheduledOperation), nameof(task));
            }

            // Stored before the trigger is built; an unknown interval type throws here as an
            // ArgumentException, which AddOrUpdate records against the task.
            taskDefinition.Data = ToProtectSchedule(task).Serialize();

            // When the process runs interactively, the task runs with the interactive user's
            // token; otherwise it runs as a service account.
            taskDefinition.Principal.LogOnType = Environment.UserInteractive ? TaskLogOnType.InteractiveToken : TaskLogOnType.ServiceAccount;
            // The task's user is the account name translated from the current user's SID.
            taskDefinition.Principal.UserId = EnvironmentExtensions.GetUserSid().Translate(typeof(System.Security.Principal.NTAccount)).Value;

            taskDefinition.RegistrationInfo.SetRegistrationInfo(task.Author);
            taskDefinition.RegistrationInfo.Description = task.Description;

            // Allows the task to start while the machine is on battery power.
            taskDefinition.Settings.DisallowStartIfOnBatteries = false;
            taskDefinition.Settings.Enabled = task.Enabled;

            // Runs last so the trigger is added after every other setting; for an edit,
            // AddOrUpdate has already cleared the old triggers.
            SetTrigger(taskDefinition, task);
        }
    }
}
