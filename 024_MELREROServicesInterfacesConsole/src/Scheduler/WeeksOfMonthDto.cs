/*
 * Flags for the weeks of a month a schedule recurs on. Each value is a distinct bit, so weeks
 * combine, for example First | Last = 17.
 */
using System;
using System.Runtime.Serialization;

namespace MELRERO.Services.Interfaces.Console.Scheduler
{
	[DataContract(Namespace = "http://schemas.vendor.example/Services/Protect/Scheduler", Name = "WeeksOfMonth")]
	[Flags]
	public enum WeeksOfMonthDto
	{
		[EnumMember] None,
		[EnumMember] First = 1,
		[EnumMember] Second = 2,
		[EnumMember] Third = 4,
		[EnumMember] Fourth = 8,
		[EnumMember] Last = 16
	}
}
