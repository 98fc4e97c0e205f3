namespace MELRERO.Data.Protect.Policies
{
	/// <summary>
	/// Indicates type of interval used for scheduling times
	/// </summary>
	public enum ScheduleIntervalType
	{
		/// <summary>
		/// Invalid is -1 and None is 0, meaning not scheduled; values 1 to 5 are real schedules.
		/// </summary>
		Invalid = -1,			// Invalid
		None = 0,				// Not scheduled
		HoursFromLastOperation = 1,		// Time from last operation
		HoursFromSpecifiedTime = 2,		// Time from specified time
		DailyOnSpecifiedDays = 3,
		MonthlyOnSpecificDayOfMonth = 4,
		MonthlyOnRelativeDayOfMonth = 5,
		// The names the console's forms use.
		Hours = 6,
		Minutes = 7,
		MonthlyDay = 8,
		MonthlyRelative = 9,
		Weekly = 10,
		// The names the agent policy adapters use.
		ImmediateExecution = 11,
		Immediate = ImmediateExecution,
		Once = 12,
		Monthly = MonthlyDay,
		MonthlyDOW = MonthlyRelative,
	}
}
