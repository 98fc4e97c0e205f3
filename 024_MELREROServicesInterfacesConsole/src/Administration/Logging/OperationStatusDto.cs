/*
 * Serializable status of a logged operation; DataContractSerializer writes enum values by name, so
 * renaming a member changes the wire format.
 */
using System.Runtime.Serialization;

namespace MELRERO.Services.Interfaces.Console.Administration.Logging
{
	[DataContract(Name = "OperationStatus", Namespace = "http://schemas.calvavex.com/Services/Protect/Administration/Logging")]
    public enum OperationStatusDto
	{
		[EnumMember] Unknown,
		[EnumMember] InProgress,
		[EnumMember] Success,
		[EnumMember] Failed,
		[EnumMember] CompletedWithInfo,
		[EnumMember] Canceled
	}
}
