using System;

namespace MELRERO.BusinessObjects.TaskScheduler
{
	/// <summary>
	/// Days of the week as the Task Scheduler stores them (a 16-bit mask, Sunday first). Saved
	/// schedules keep them by name.
	/// </summary>
	[Flags]
	public enum DaysOfWeek : short
	{
		None = 0,
		Sunday = 1 << 0,
		Monday = 1 << 1,
		Tuesday = 1 << 2,
		Wednesday = 1 << 3,
		Thursday = 1 << 4,
		Friday = 1 << 5,
		Saturday = 1 << 6,
		AllDays = (1 << 7) - 1,
	}

	/// <summary>Weeks of the month as the Task Scheduler stores them; the last week is a flag of its own.</summary>
	[Flags]
	public enum WeeksOfMonth : short
	{
		None = 0,
		First = 1 << 0,
		Second = 1 << 1,
		Third = 1 << 2,
		Fourth = 1 << 3,
		Last = 1 << 4,
	}

	/// <summary>Months of the year as the Task Scheduler stores them (a 16-bit mask, January first).</summary>
	[Flags]
	public enum MonthsOfYear : short
	{
		None = 0,
		January = 1 << 0,
		February = 1 << 1,
		March = 1 << 2,
		April = 1 << 3,
		May = 1 << 4,
		June = 1 << 5,
		July = 1 << 6,
		August = 1 << 7,
		September = 1 << 8,
		October = 1 << 9,
		November = 1 << 10,
		December = 1 << 11,
		All = (1 << 12) - 1,
		AllMonths = All,
	}

	/// <summary>
	/// The kinds of <see cref="ProtectSchedule"/>, in the order of the scheduler's interval types.
	/// Saved schedules keep them by name.
	/// </summary>
	public enum TriggerType
	{
		Immediate,
		RunOnce,
		FromTimeOfDay,
		DailyOnSpecifiedDays,
		MonthlyOnSpecificDaysOfMonth,
		MonthlyOnRelativeDaysOfMonth,
		MonthlyDayOfWeekPlusX,
		Boot,
		// Kinds the scheduler services compare with; no ProtectSchedule constructor makes them.
		Once,
		OnceOnLogon,
		Logon,
		NoEnd,
	}

	/// <summary>How a task's principal logs on; the numbers are the Task Scheduler's own.</summary>
	public enum TaskLogOnType
	{
		None = 0,
		Password = 1,
		S4U = 2,
		InteractiveToken = 3,
		Group = 4,
		ServiceAccount = 5,
		InteractiveOrPassword = 6,
		TASK_LOGON_NONE = None,
		TASK_LOGON_PASSWORD = Password,
		TASK_LOGON_S4U = S4U,
		TASK_LOGON_INTERACTIVE_TOKEN = InteractiveToken,
		TASK_LOGON_GROUP = Group,
		TASK_LOGON_SERVICE_ACCOUNT = ServiceAccount,
		TASK_LOGON_INTERACTIVE_TOKEN_OR_PASSWORD = InteractiveOrPassword,
	}
}
