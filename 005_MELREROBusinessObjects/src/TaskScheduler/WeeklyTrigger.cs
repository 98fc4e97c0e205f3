/*
 * Exposes the days of a native weekly trigger as a DaysOfWeek value, casting to and from the COM
 * short.
 */
using TaskSchd.Interop;

namespace MELRERO.BusinessObjects.TaskScheduler;

public sealed class WeeklyTrigger : Trigger
{
    private readonly IWeeklyTrigger _trigger;

    internal WeeklyTrigger(IWeeklyTrigger trigger) : base(trigger)
    {
        _trigger = trigger;
    }

    public DaysOfWeek DaysOfWeek
    {
        get => (DaysOfWeek)_trigger.DaysOfWeek;
        set => _trigger.DaysOfWeek = (short)value;
    }
}
