/*
 * Serialized stages of a machine deployment, running from Starting to Succeeded or Failed, plus
 * Delay and Installed.
 */
using System.Runtime.Serialization;

namespace MELRERO.Services.Interfaces.Console.Deployment
{
	[DataContract(Namespace = "http://schemas.calvavex.com/Services/Protect/Deployment")]
	public enum MachineDeploymentState
	{
		[EnumMember]
		Starting,

		[EnumMember]
		CheckingConfiguration,

		[EnumMember]
		CopyingFiles,

		[EnumMember]
		Installing,

		[EnumMember]
		Succeeded,

		[EnumMember]
		Failed,

		// The names the service API and the agent controllers use for the same states.
		NotStarted = Starting,
		/// <summary>
		/// Aliases carry no [EnumMember], so only the original names belong to the contract;
		/// Install and VerifyingInstallationState both equal Installing (3) and cannot be told
		/// apart.
		/// </summary>
		Initializing = CheckingConfiguration,
		Upload = CopyingFiles,
		Install = Installing,
		VerifyingInstallationState = Installing,
		Complete = Succeeded,
		CompleteSuccess = Succeeded,
		Errored = Failed,

		/// <summary>
		/// Set to 6 and 7 so they stay after Failed (5) whatever the alias list holds.
		/// </summary>
		[EnumMember]
		Delay = 6,

		[EnumMember]
		Installed = 7
	}
}
