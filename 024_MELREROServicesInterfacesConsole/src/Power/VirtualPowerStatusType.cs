/*
 * Serialized virtual power outcomes.
 */
using System.Runtime.Serialization;

namespace MELRERO.Services.Interfaces.Console.Power
{
	[DataContract(Namespace = "http://schemas.calvavex.com/Services/Protect/Power")]
	public enum VirtualPowerStatusType
	{
		[EnumMember]
		None,

		[EnumMember]
		Success,

		[EnumMember]
		Failed,

		[EnumMember]
		Canceled,

		Cancelled = Canceled,

		Error = Failed,

		/// <summary>
		/// Explicit because after Error (2) the implicit value would be 3, colliding with Canceled.
		/// </summary>
		[EnumMember]
		GlobalError = 4
	}
}
