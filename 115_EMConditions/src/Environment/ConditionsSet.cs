using System;

namespace EMConditions.Environment
{
    /// <summary>
    /// Which parts a date/time condition tests; stored as the comma-separated member names.
    /// </summary>
    [Flags]
    public enum ConditionsSet
    {
        None = 0,
        Days = 1,
        Date = 2,
        Time = 4
    }
}
