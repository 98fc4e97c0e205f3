/*
 * Builds schedule objects for each run type: STSchedule values for boot, immediate, one-time,
 * weekly and monthly runs, and a ScheduledTaskDto for a one-time scheduler task. The monthly
 * builders reject values that are not positive.
 */
using System;
using System.Security.Principal;
using MELRERO.Core;
using MELRERO.Deployment.Scheduling;
using MELRERO.Services.Interfaces.Console.Scheduler;

namespace MELRERO.Console.Client.Scheduler
{
    public static class CalvavexScheduleBuilder
    {
        // first boot after the system start
        public static STSchedule CreateAtBoot()
        {
            return new STSchedule
            {
                RunType = STScheduleRunType.AtBoot
            };
        }

        public static STSchedule CreateRunDayOfMonth(DateTime time, int day)
        {
            // Rejects a day that is not positive before building the schedule. The upper bound is
            // not checked here.
            Argument.Positive(day, nameof(day));
            return new STSchedule
            {
                RunType = STScheduleRunType.RunDayOfMonth,
                RunDateTime = time,
                Day = day
            };
        }

        public static STSchedule CreateRunNow()
        {
            return new STSchedule
            {
                RunType = STScheduleRunType.RunNow
            };
        }

        public static STSchedule CreateRunOnceLocalTime(DateTime time)
        {
            return new STSchedule
            {
                RunType = STScheduleRunType.RunOnceLocalTime,
                RunDateTime = time,
            };
        }

        /// <summary>
        /// Author is the identity's name as-is, since useDotIfLocalAccount is false, or else the
        /// current process user's name. The credential SID comes from the same source, and is null
        /// when a given identity has no User SID. The description also becomes the task Id, so two
        /// tasks with the same description share an Id.
        /// </summary>
        public static ScheduledTaskDto CreateRunOnceLocalTime(
            WindowsIdentity identity,
            ScheduledOperationDto operation,
            string description,
            DateTime time)
        {
            Argument.NotNullOrEmpty(description, nameof(description));

            return new ScheduledTaskDto
            {
                Author = identity == null ? 
                    SchedulingUser.FindDefaultUserName(false) :
                    SchedulingUser.FindDefaultUserName(identity, false),

                CredentialEntityId = identity != null ? identity.User?.Value : MELRERO.Core.EnvironmentExtensions.GetUserSid().Value,
                Description = description,
                IntervalType = IntervalTypeDto.RunOnce,
                StartBoundary = time,
                ScheduledOperation = operation,
                Id = description
            };
        }

        public static STSchedule CreateRunWeekAndDayOfMonth(DateTime time, int monthlyDayOfWeek, STScheduleWeekOfMonth monthlyWeek)
        {
            Argument.Positive(monthlyDayOfWeek, nameof(monthlyDayOfWeek));
            return new STSchedule
            {
                RunType = STScheduleRunType.RunWeekAndDayOfMonth,
                RunDateTime = time,
                MonthlyDayOfWeek = monthlyDayOfWeek,
                MonthlyWeek = monthlyWeek
            };
        }

        /// <summary>
        /// Fixed to Interval 1 and Duration 52. The days flags are stored as their integer value,
        /// so several days can be combined in one value.
        /// </summary>
        public static STSchedule CreateRunWeekly(DateTime time, DaysOfWeekDto days)
        {
            return new STSchedule
            {
                RunType = STScheduleRunType.RunWeekly,
                RunDateTime = time,
                Interval = 1,
                Duration = 52,
                DaysToRun = (int)days
            };
        }
    }
}
