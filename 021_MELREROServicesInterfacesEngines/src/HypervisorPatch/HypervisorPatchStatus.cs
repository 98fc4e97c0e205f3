/*
 * Defines the WCF contract for reporting hypervisor patch progress: a status receiver gets
 * HypervisorPatchStatusMessage updates through OnStatus and is told the work has finished through
 * OnComplete. The enums alongside are data contracts whose wire names drop the Dto suffix.
 */
using System.Runtime.Serialization;
using System.ServiceModel;
using MELRERO.Engines.HypervisorPatch;

namespace MELRERO.Services.Interfaces.Engines.HypervisorPatch
{
	/// <summary>
	/// IsOneWay is not set, so each operation is request-reply and the caller waits for it to
	/// return.
	/// </summary>
	[ServiceContract(Namespace = "http://schemas.calvavex.com/Services/Engines/HypervisorPatch")]
	public interface IHypervisorPatchStatus
	{
		/// <summary>
		/// OnStatus - Provides status updates and data for the provided HypervisorPatchStatusMessage at the appropriate verbosity level
		/// </summary>
		/// <param name="data">HypervisorPatchStatusMessage data</param>
		[OperationContract]
		void OnStatus(HypervisorPatchStatusMessage data);

		/// <summary>
		/// OnComplete - Indicated that operations have completed on the HypervisorTask
		/// </summary>
		[OperationContract]
		void OnComplete();
	}

	/// <summary>
	/// Each EnumMember has no Value, so the member name itself is serialized; renaming a member
	/// changes the wire contract.
	/// </summary>
	[DataContract(Namespace = "http://schemas.calvavex.com/Services/Engines/HypervisorPatch", Name = "HypervisorPatchStatusType")]
	public enum HypervisorPatchStatusTypeDto
	{
		[EnumMember]
		RunResult,
		[EnumMember]
		MachineResult,
		[EnumMember]
		MachineOperationStart,
		[EnumMember]
		MachineOperationEnd,
		[EnumMember]
		ErrorMessage,
		[EnumMember]
		Activity,
		[EnumMember]
		ProcessBegin,
		[EnumMember]
		ProcessEnd,
		[EnumMember]
		StatusMessage,
		[EnumMember]
		Progress
	}

	[DataContract(Namespace = "http://schemas.calvavex.com/Services/Engines/HypervisorPatch", Name = "HypervisorPatchMessageLevel")]
	public enum HypervisorPatchMessageLevelDto
	{
		[EnumMember]
		None,
		[EnumMember]
		Informational,
		[EnumMember]
		Error,
		[EnumMember]
		Complete,
		[EnumMember]
		Success,
	}

	/// <summary>
	/// Serialized under the name VMPowerOption, without the Dto suffix.
	/// </summary>
	[DataContract(Namespace = "http://schemas.calvavex.com/Services/Engines/HypervisorPatch", Name = "VMPowerOption")]
	public enum VMPowerOptionDto
	{
		[EnumMember]
		NoAction,
		[EnumMember]
		Suspend,
		[EnumMember]
		Shutdown,
	}
}
