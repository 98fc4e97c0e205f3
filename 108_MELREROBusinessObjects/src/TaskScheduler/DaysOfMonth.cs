using System;

namespace MELRERO.BusinessObjects.TaskScheduler
{
    /// <summary>Days of a month as flags (bit 0 is the 1st), plus the last day.</summary>
    [Flags]
    public enum DaysOfMonth : long
    {
        None = 0,
        Last = 1L << 31,
    }
}
