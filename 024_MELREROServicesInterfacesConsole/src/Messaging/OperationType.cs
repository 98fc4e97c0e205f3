/*
 * Serializable choice between Scan and Deployment, in the messaging schema namespace.
 */
using System.Runtime.Serialization;

namespace MELRERO.Services.Interfaces.Console.Messaging
{
	[DataContract(Namespace = "http://schemas.calvavex.com/Services/Protect/Messaging")]
	public enum OperationType
	{
		[EnumMember] Scan,
		[EnumMember] Deployment
	}
}
