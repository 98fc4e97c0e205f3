/*
 * Serialized deploy status steps, all twelve of them contract members, numbered implicitly from
 * None (0) to GlobalError (11), so inserting a member shifts every later number.
 */
using System.Runtime.Serialization;

namespace MELRERO.Services.Interfaces.Console.Power
{
	[DataContract(Namespace = "http://schemas.calvavex.com/Services/Protect/Power")]
	public enum PowerStateDeployStatusType
	{
		[EnumMember]
		None,

		[EnumMember]
		MachineResolved,

		[EnumMember]
		Start,

		[EnumMember]
		Success,

		[EnumMember]
		Failed,

		[EnumMember]
		Abort,

		[EnumMember]
		Info,

		[EnumMember]
		ApplicationRequestSending,

		[EnumMember]
		ApplicationRequestSent,

		[EnumMember]
		ApplicationRequestComplete,

		[EnumMember]
		ApplicationRequestFailed,

		[EnumMember]
		GlobalError
	}
}
