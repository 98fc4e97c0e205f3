/*
 * Serialized power request states.
 */
using System.Runtime.Serialization;

namespace MELRERO.Services.Interfaces.Console.Power
{
	[DataContract(Namespace = "http://schemas.calvavex.com/Services/Protect/Power")]
	public enum PowerStateStatusType
	{
		[EnumMember]
		None,

		[EnumMember]
		Start,

		[EnumMember]
		Success,

		[EnumMember]
		Failed,

		// The request was accepted.
		Completed = Success,

		/// <summary>
		/// Info must be explicit: after the alias Completed (2) the implicit value would be 3, the
		/// same as Failed.
		/// </summary>
		[EnumMember]
		Info = 4,

		[EnumMember]
		Active = 5,

		[EnumMember]
		GlobalError = 6
	}
}
