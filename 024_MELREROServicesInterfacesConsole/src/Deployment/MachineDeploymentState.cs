using System.Runtime.Serialization;

namespace MELRERO.Services.Interfaces.Console.Deployment
{
	[DataContract(Namespace = "http://schemas.calvavex.com/Services/Protect/Deployment")]
	public enum MachineDeploymentState
	{
		/// <summary>
		/// Members are listed in progress order, ending in the two terminal states Succeeded and
		/// Failed.
		/// </summary>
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
		Failed
	}
}
