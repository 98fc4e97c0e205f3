/*
 * Read-only schedule settings: an interval type, a startup flag, and nullable times, days and
 * weekdays.
 */
using System;

namespace MELRERO.Data.Protect.Policies
{
	public interface ITaskSchedule
	{
		Boolean AtStartup { get; }

		TimeSpan? InitialStartTime { get; }

		TimeSpan? Interval { get; }

		ScheduleIntervalType IntervalType { get; }

		/// <summary>
		/// MonthDay is Int16, as is RelativeDayOffset.
		/// </summary>
		Int16? MonthDay { get; }

		TimeSpan? RandomizedOffset { get; }

		Int32? RelativeDayAdditionalDays { get; }

		Int16? RelativeDayOffset { get; }

		TimeSpan? StartupOffset { get; }

		TimeSpan? TimeOfDay { get; }

		SelectedWeekdays? Weekdays { get; }
	}
}
