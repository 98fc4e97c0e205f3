/*
 * Manages scheduled tasks on one remote machine by wrapping synchronous MicrosoftScheduler calls
 * in Task.Run. Each call passes the stored credential, or null when none is held, and the resolved
 * machine name from the base class. Add, update, delete, reschedule and run-now return the
 * scheduler's UpdateResultDto arrays as they come. FindTasksAsync also reads the remote machine's
 * time-zone offset, hands it to each TaskItem and keeps the list in Jobs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using MELRERO.BusinessObjects.Security;
using MELRERO.BusinessObjects.TaskScheduler;
using MELRERO.Core;
using MELRERO.Core.Security;
using MELRERO.Core.Win32;
using MELRERO.Data.Services.Credentials;
using MELRERO.Services.Interfaces.Console.Scheduler;
using static MELRERO.Deployment.Protect.Scheduling.NativeMethods;

namespace MELRERO.Deployment.Protect.Scheduling
{
    public sealed class MicrosoftSchedulerClient
        : SchedulerClientBase
    {
        public MicrosoftSchedulerClient(ManagedMachineDetailsItem managedMachine, string resolvedMachineName, EnvelopedCmsUserCredential credential)
            :base(managedMachine, resolvedMachineName, credential)
        {
            
        }

        public Task<UpdateResultDto[]> AddOrUpdateTaskAsync(ScheduledTaskDto task, CancellationToken cancellationToken)
        {
            // The cancellation token only prevents the work if it is cancelled before Task.Run
            // starts the delegate; a scheduler call already running is not interrupted. The
            // schedule argument is null here, unlike in RescheduleTaskAsync.
            return Task.Run(() => MicrosoftScheduler.AddOrUpdateTasks(Credential?.ToCredential(), ResolvedMachineName, null, task), cancellationToken);
        }

        public Task<UpdateResultDto[]> DeleteTaskAsync(string taskId, CancellationToken cancellationToken)
        {
            return Task.Run(() => MicrosoftScheduler.DeleteJobs(Credential?.ToCredential(), ResolvedMachineName, taskId), cancellationToken);
        }

        public Task<UpdateResultDto[]> RescheduleTaskAsync(ScheduledTaskDto task, ProtectSchedule schedule, CancellationToken cancellationToken)
        {
            Argument.NotNull(task, nameof(task));
            Argument.NotNull(schedule, nameof(schedule));

            if (schedule != null)
            {
                // Copies the schedule onto the caller's task object, changing it in place before
                // saving. The enum fields are converted by cast, so they rely on matching numeric
                // values. TimeOfDay is taken from StartBoundary so the two agree.
                task.DaysOfMonth = (int) schedule.DaysOfMonth;
                task.DaysOfWeek = (DaysOfWeekDto)schedule.DaysOfWeek;
                task.Interval = schedule.Interval;
                task.IntervalType = (IntervalTypeDto)schedule.TriggerType;
                task.StartBoundary = schedule.StartBoundary;
                task.TimeOfDay = schedule.StartBoundary.TimeOfDay;
                task.WeeksOfMonth = (WeeksOfMonthDto)schedule.WeeksOfMonth;
            }

            return Task.Run(() => MicrosoftScheduler.AddOrUpdateTasks(Credential?.ToCredential(), ResolvedMachineName, schedule, task), cancellationToken);
        }

        public Task<UpdateResultDto[]> RunTaskAsync(string taskId, CancellationToken cancellationToken)
        {
            return Task.Run(() => MicrosoftScheduler.RunNow(Credential?.ToCredential(), ResolvedMachineName, taskId), cancellationToken);
        }

        public override Task<IReadOnlyList<TaskItem>> FindTasksAsync(CancellationToken cancellationToken)
        {
            return Task.Run(() =>
            {
                (ScheduledTaskDto[] tasks, TimeSpan timeSpan) = NetworkCredentials.RunAs(Credential?.ToCredential(), () =>
                {
                    TimeSpan timeOfMachine;

                    try
                    {
                        // A failure to read the remote clock is logged and treated as a zero
                        // offset, so the task list is still returned.
                        timeOfMachine = GetTimeOffset(ResolvedMachineName);
                    }
                    catch (System.ComponentModel.Win32Exception ex)
                    {
                        Trace.Out().Error(ex);
                        timeOfMachine = TimeSpan.Zero;
                    }

                    return (
                        tasks: MicrosoftScheduler.Find(ResolvedMachineName, ScheduledOperationDto.All),
                        timeSpan: timeOfMachine
                    );
                });

                // The result is stored in Jobs as well as returned, so later readers of the base
                // class see the latest lookup.
                return Jobs = tasks.Select(task => new TaskItem(ManagedMachine, task, timeSpan)).ToArray();
            }, cancellationToken);  
        }

        static TimeSpan GetTimeOffset(string machineName)
        {
            uint errorCode = NativeMethods.NetRemoteTOD(machineName, out SafeNetApiBufferHandle timeOfDayPtr);
            if (errorCode != 0)
            {
                throw new System.ComponentModel.Win32Exception((int)errorCode);
            }

            int timezone;
            using (timeOfDayPtr)
            {
                var timeOfDay = timeOfDayPtr.ToStructure<TIME_OF_DAY_INFO>();
                timezone = timeOfDay.tod_timezone;
            }

            // tod_timezone counts minutes west of UTC, so it is negated: 300 gives an offset of
            // -05:00. The value -1 means the zone is unknown and maps to zero.
            return timezone == -1 ? TimeSpan.Zero : TimeSpan.FromMinutes(-timezone);
        }
    }
}
