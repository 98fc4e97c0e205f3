namespace MELRERO.Engines.Policy
{
    /// <summary>
    /// Describes the intervals at which a schedule can run.
    /// </summary>
    public enum ScheduleIntervalType
    {
        /// <summary>
        /// The schedule doesn't have an interval specified. The schedule can run once and be triggered by other
        /// operations.
        /// </summary>
        None,

        /// <summary>
        /// An hourly (from <c>0</c> hours to <c>168</c> hours) interval from the last time the operation ran.
        /// </summary>
        HoursFromLastOperation,

        /// <summary>
        /// An hourly interval starting from a specified time.
        /// </summary>
        HoursFromSpecifiedTime,

        /// <summary>
        /// Weekly, starting from the specified time at the selected days of the week.
        /// </summary>
        DailyOnSpecifiedDays,

        /// <summary>
        /// Monthly starting from the specified time on a specific day of the month.
        /// </summary>
        MonthlyOnSpecificDayOfMonth,

        /// <summary>
        /// Monthly on a specified day (e.g. the first Wednesday) of a month.
        /// </summary>
        MonthlyOnRelativeDayOfMonth
    }
}
