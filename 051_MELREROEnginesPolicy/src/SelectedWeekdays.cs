using System;

namespace MELRERO.Engines.Policy
{
    using static SelectedWeekdays;

    /// <summary>
    /// Specifies the days of the week that a schedule will execute on.
    /// </summary>
    [Flags]
    public enum SelectedWeekdays
    {
        /// <summary>
        /// No days are selected.
        /// </summary>
        None = 0,

        /// <summary>
        /// The schedule should execute on Sunday.
        /// </summary>
        Sunday = 1,

        /// <summary>
        /// The schedule should execute on Monday.
        /// </summary>
        Monday = 2,

        /// <summary>
        /// The schedule should execute on Tuesday.
        /// </summary>
        Tuesday = 4,

        /// <summary>
        /// The schedule should execute on Wednesday.
        /// </summary>
        Wednesday = 8,

        /// <summary>
        /// The schedule should execute on Thursday.
        /// </summary>
        Thursday = 16,

        /// <summary>
        /// The schedule should execute on Friday.
        /// </summary>
        Friday = 32,

        /// <summary>
        /// The schedule should execute on Saturday.
        /// </summary>
        Saturday = 64,

        /// <summary>
        /// The schedule should execute on every day of week.
        /// </summary>
        All = Sunday | Monday | Tuesday | Wednesday | Thursday | Friday | Saturday
    }
}
