using System;

namespace MELRERO.Deployment.Scheduling
{
    /// <summary>
    /// When a job of the product's own scheduler runs. Several names stand for one value: the
    /// scheduler's job files and the older console screens each use their own. Stored by name.
    /// </summary>
    public enum STScheduleRunType
    {
        None = 0,
        Immediate = 1,
        Now = Immediate,
        RunNow = Immediate,
        AtReboot = 2,
        OnReboot = AtReboot,
        AtBoot = AtReboot,
        OnBootup = AtReboot,
        OnceUtcDeprecated = 3,
        Once = 4,
        RunOnce = Once,
        RunOnceLocalTime = Once,
        Scheduled = Once,
        Daily = 5,
        RunDaily = Daily,
        Minute = 6,
        Minutes = Minute,
        Weekdays = 7,
        RunOnSpecificDaysInWeek = Weekdays,
        Weekly = 8,
        RunWeekly = Weekly,
        MonthlyByDate = 9,
        RunDayOfMonth = MonthlyByDate,
        RunOnSpecificDaysInMonth = MonthlyByDate,
        MonthlyByWeekday = 10,
        MonthlyByWeekDay = MonthlyByWeekday,
        RunWeekAndDayOfMonth = MonthlyByWeekday,
        RunOnSpecificWeekAndDayOfMonth = MonthlyByWeekday,
        Monthly = 11,
        RunOnOsStartup = 12,
        RunWithPowerStateWhenDaily = 13,
    }

    /// <summary>The week of the month a monthly job runs in.</summary>
    public enum STScheduleWeekOfMonth
    {
        None = 0,
        First = 1,
        One = First,
        Second = 2,
        Two = Second,
        Third = 3,
        Three = Third,
        Fourth = 4,
        Four = Fourth,
        Five = 5,
        Last = 6,
    }

    /// <summary>The week of the month a recurring deployment runs in.</summary>
    public enum ScheduleWeekOfMonth
    {
        None = 0,
        First = 1,
        Second = 2,
        Third = 3,
        Fourth = 4,
        Last = 5,
    }

    /// <summary>How a deployment schedule runs.</summary>
    public enum ScheduleRunType
    {
        /// <summary>Deploy now and run right away.</summary>
        DeployAndRunOnAdHoc = 0,
        /// <summary>Deploy now and run once at a set time.</summary>
        DeployAndRunOnce = 1,
        /// <summary>Deploy now and run at the next boot.</summary>
        DeployAndRunAtNextBoot = 2,
        /// <summary>Recurring every given number of days on given weekdays.</summary>
        Weekly = 3,
        /// <summary>Recurring on a day of each month.</summary>
        Monthly = 4,
        /// <summary>Recurring on a weekday of a week of each month.</summary>
        NthDayOfWeekOfMonth = 5,
    }

    public enum RecurrencePattern
    {
        Daily,
        Weekly,
        Monthly,
    }

    /// <summary>What becomes of the scheduler service on a target once its jobs are done.</summary>
    public enum SchedulerDisposition
    {
        Stay = 0,
        StopAndStay = 1,
        StopAndLeave = 2,
    }

    /// <summary>Same values as <see cref="SchedulerDisposition"/>, for the deployment engine.</summary>
    public enum CalvavexSchedulerDisposition
    {
        Stay = 0,
        StopAndStay = 1,
        StopAndLeave = 2,
    }
}
