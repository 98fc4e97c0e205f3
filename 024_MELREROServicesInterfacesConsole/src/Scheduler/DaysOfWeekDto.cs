/*
 * Bit flags for weekdays with one bit each, from Sunday (1) to Saturday (64); Monday | Friday is 2
 * | 32 = 34.
 */
using System;
using System.Runtime.Serialization;

namespace MELRERO.Services.Interfaces.Console.Scheduler
{
	[DataContract(Name = "DaysOfWeek", Namespace = "http://schemas.calvavex.com/Services/Protect/Scheduler")]
	[Flags]
	public enum DaysOfWeekDto
	{
		[EnumMember]
		None = 0,

		[EnumMember]
		Sunday = 1 << 0,

		[EnumMember]
		Monday = 1 << 1,

		[EnumMember]
		Tuesday = 1 << 2,

		[EnumMember]
		Wednesday = 1 << 3,

		[EnumMember]
		Thursday = 1 << 4,

		[EnumMember]
		Friday = 1 << 5,

		[EnumMember]
		Saturday = 1 << 6,

		/// <summary>
		/// (1 &lt;&lt; 7) - 1 = 127 sets all seven day bits.
		/// </summary>
		[EnumMember]
		All = (1 << 7) - 1
	}
}
