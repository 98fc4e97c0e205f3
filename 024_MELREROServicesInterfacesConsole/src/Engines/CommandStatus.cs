/*
 * Lifecycle of an engine command as returned by GetCommandStatusAsync; None is zero, the default
 * for an unset value.
 */
using System.Runtime.Serialization;

namespace MELRERO.Services.Interfaces.Console.Engines
{
	[DataContract(Namespace = "http://schemas.calvavex.com/Services/Protect/EngineHost")]
	public enum CommandStatus
	{
		[EnumMember]
		None,

		[EnumMember]
		Queued,

		[EnumMember]
		Active,

		[EnumMember]
		Complete,
		[EnumMember]
		Error,
		[EnumMember]
		NotCompleted
	}
}
