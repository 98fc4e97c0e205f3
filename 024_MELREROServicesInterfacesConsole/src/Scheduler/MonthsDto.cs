/*
 * Bit flags for months, from January at bit 0 (1) to December at bit 11 (2048); March | June is 4
 * | 32 = 36.
 */
using System;
using System.Runtime.Serialization;

namespace MELRERO.Services.Interfaces.Console.Scheduler
{
	[DataContract(Name = "Months", Namespace = "http://schemas.calvavex.com/Services/Protect/Scheduler")]
	[Flags]
	public enum MonthsDto
	{
		[EnumMember] 
		None = 0,
		
		[EnumMember]
		January = 1 << 0,

		[EnumMember]
		February = 1 << 1,

		[EnumMember]
		March = 1 << 2,

		[EnumMember]
		April = 1 << 3,

		[EnumMember]
		May = 1 << 4,

		[EnumMember]
		June = 1 << 5,

		[EnumMember]
		July = 1 << 6,

		[EnumMember]
		August = 1 << 7,

		[EnumMember]
		September = 1 << 8,

		[EnumMember]
		October = 1 << 9,

		[EnumMember]
		November = 1 << 10,

		[EnumMember]
		December = 1 << 11,

		/// <summary>
		/// (1 &lt;&lt; 12) - 1 = 4095 sets all twelve month bits, the same as the OR of every
		/// month.
		/// </summary>
		[EnumMember]
		All = (1 << 12) - 1
	}
}
