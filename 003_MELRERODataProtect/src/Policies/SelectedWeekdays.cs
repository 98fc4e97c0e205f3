/*
 * Bit flags for the days of the week with Sunday as the lowest bit; All (127) sets all seven day
 * bits.
 */
using System;

namespace MELRERO.Data.Protect.Policies
{
    [Flags]
    public enum SelectedWeekdays
    {
        None = 0,
        Sunday = 1,
        Monday = 2,
        Tuesday = 4,
        Wednesday = 8,
        Thursday = 16,
        Friday = 32,
        Saturday = 64,
        All = 127,
        Invalid = 128
    }
}
