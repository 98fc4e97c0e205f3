/*
 * Schedule kinds with explicit values: Cancel and Prompt are negative, the rest run from 0 to 15,
 * and the final three names alias earlier values.
 */
namespace MELRERO.UI.Controllers.Scheduling
{
    public enum ScheduleType
    {
        Cancel = -2,
        Prompt = -1,
        Immediately = 0,
        Once = 1,
        Recurring = 2,
        AtReboot = 3,
        Hourly = 4,
        Canceled = 5,
        Date = 6,
        EveryXHours = 7,
        None = 8,
        Now = 9,
        Run = 10,
        RunImmediate = 11,
        RunNow = 12,
        ScheduleInFuture = 13,
        Task = 14,
        TaskSchedulerError = 15,
        AtBoot = AtReboot,
        Immediate = Immediately,
        RunOnce = Once
    }
}
