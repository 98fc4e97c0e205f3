/*
 * Serialized recurrence kinds, numbered from Immediate (0) to AtBoot (7).
 */
using System.Runtime.Serialization;

namespace MELRERO.Services.Interfaces.Console.Scheduler
{
    [DataContract(Name = "IntervalType", Namespace = "http://schemas.calvavex.com/Services/Protect/Scheduler")]
	public enum IntervalTypeDto
	{
		[EnumMember]
		Immediate,

		[EnumMember]
		RunOnce,

		[EnumMember]
		FromTimeOfDay,

		[EnumMember]
		DailyOnSpecifiedDays,

		[EnumMember]
		MonthlyOnSpecificDaysOfMonth,

		[EnumMember]
		MonthlyOnRelativeDaysOfMonth,

		[EnumMember]
		MonthlyDayOfWeekPlusX,

		[EnumMember]
		AtBoot,

		// The names the console schedule picker uses for the same kinds.
		Once = RunOnce,
		/// <summary>
		/// Aliases carry no [EnumMember] and reuse existing values, so Once and NoRecurrence both
		/// equal RunOnce (1); only the original names belong to the contract.
		/// </summary>
		NoRecurrence = RunOnce,
		Daily = DailyOnSpecifiedDays,
		Monthly = MonthlyOnSpecificDaysOfMonth,
		ScheduleWeekOfMonth = MonthlyOnRelativeDaysOfMonth,
		ScheduleWeekOfMonthPlusXDays = MonthlyDayOfWeekPlusX,
	}
}
