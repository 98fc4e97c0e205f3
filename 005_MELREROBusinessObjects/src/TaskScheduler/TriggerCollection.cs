/*
 * Wraps a Task Scheduler COM trigger collection. Create maps a requested Trigger subclass to the
 * matching native trigger type and wraps the new COM object. Enumeration binds each native trigger
 * into a managed Trigger and keeps those wrappers in a list. Each enumeration disposes the
 * wrappers from the previous one before rebinding, and Dispose releases those wrappers and then
 * the underlying COM collection.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Runtime.InteropServices;

using MELRERO.BusinessObjects.Properties;

using TaskSchd.Interop;

namespace MELRERO.BusinessObjects.TaskScheduler;

public sealed class TriggerCollection : IReadOnlyCollection<Trigger>, IDisposable
{
    private readonly ITriggerCollection _triggers;
    /// <summary>
    /// Holds the wrappers from the most recent enumeration so they can be disposed on the next
    /// enumeration or on Dispose.
    /// </summary>
    private readonly List<Trigger> _boundTriggers = [];

    internal TriggerCollection(ITriggerCollection triggers)
    {
        _triggers = triggers;
    }

    public void Clear()
    {
        _triggers.Clear();
    }

    public TTrigger Create<TTrigger>() where TTrigger : Trigger
    {
        // Types match by exact equality, so any type not listed here falls through to the
        // ArgumentException naming that type.
        if (typeof (TTrigger) == typeof (DailyTrigger))
        {
            // The double cast through object is needed because the compiler cannot convert a
            // concrete trigger type directly to the generic parameter.
            return (TTrigger)(object)new DailyTrigger((IDailyTrigger)_triggers.Create(_TASK_TRIGGER_TYPE2.TASK_TRIGGER_DAILY));
        }
        if (typeof (TTrigger) == typeof (MonthlyDaysOfWeekTrigger))
        {
            return (TTrigger)(object)new MonthlyDaysOfWeekTrigger((IMonthlyDOWTrigger)_triggers.Create(_TASK_TRIGGER_TYPE2.TASK_TRIGGER_MONTHLYDOW));
        }
        if (typeof (TTrigger) == typeof (MonthlyTrigger))
        {
            return (TTrigger)(object)new MonthlyTrigger((IMonthlyTrigger)_triggers.Create(_TASK_TRIGGER_TYPE2.TASK_TRIGGER_MONTHLY));
        }
        if (typeof (TTrigger) == typeof (RegistrationTrigger))
        {
            return (TTrigger)(object)new RegistrationTrigger((IRegistrationTrigger)_triggers.Create(_TASK_TRIGGER_TYPE2.TASK_TRIGGER_REGISTRATION));
        }
        if (typeof (TTrigger) == typeof (BootTrigger))
        {
            return (TTrigger)(object)new BootTrigger((IBootTrigger)_triggers.Create(_TASK_TRIGGER_TYPE2.TASK_TRIGGER_BOOT));
        }
        if (typeof (TTrigger) == typeof (TimeTrigger))
        {
            return (TTrigger)(object)new TimeTrigger((ITimeTrigger)_triggers.Create(_TASK_TRIGGER_TYPE2.TASK_TRIGGER_TIME));
        }
        if (typeof (TTrigger) == typeof (WeeklyTrigger))
        {
            return (TTrigger)(object)new WeeklyTrigger((IWeeklyTrigger)_triggers.Create(_TASK_TRIGGER_TYPE2.TASK_TRIGGER_WEEKLY));
        }

        throw new ArgumentException(string.Format(CultureInfo.CurrentCulture, Resources.InvalidTriggerType_1, typeof (TTrigger).Name));
    }

    public void Dispose()
    {
        // Wrappers are disposed before the collection they came from is released.
        ResetTriggers();
        TaskConvert.Release(_triggers);
    }

    System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
    {
        return GetEnumerator();
    }

    public IEnumerator<Trigger> GetEnumerator()
    {
        ResetTriggers();

        // Presizing to the native count avoids growing the list while it is filled.
        _boundTriggers.Capacity = _triggers.Count;
        foreach (ITrigger trigger in _triggers)
        {
            _boundTriggers.Add(Trigger.Bind(trigger));
        }
        return _boundTriggers.GetEnumerator();
    }

    public int Count => _triggers.Count;

    private void ResetTriggers()
    {
        foreach (Trigger boundTrigger in _boundTriggers)
        {
            boundTrigger.Dispose();
        }
        _boundTriggers.Clear();
    }
}
