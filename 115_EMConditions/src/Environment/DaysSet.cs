using System;

namespace EMConditions.Environment
{
    /// <summary>
    /// The week days a date/time condition holds on; stored as the comma-separated member names.
    /// </summary>
    [Flags]
    public enum DaysSet
    {
        None = 0,
        Monday = 1,
        Tuesday = 2,
        Wednesday = 4,
        Thursday = 8,
        Friday = 16,
        Saturday = 32,
        Sunday = 64
    }
}
