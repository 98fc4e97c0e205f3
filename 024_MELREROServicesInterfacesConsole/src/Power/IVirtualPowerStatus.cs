/*
 * Same shape as IPowerStateStatus for virtual machines, with VirtualPowerMessage as the status
 * payload and the same one-way, context-keyed completion.
 */
using System;
using System.ServiceModel;

namespace MELRERO.Services.Interfaces.Console.Power
{
	[ServiceContract(Name = "VirtualPowerStatus", Namespace = "http://schemas.calvavex.com/Services/Protect/Power")]
	public interface IVirtualPowerStatus
	{
		#region Methods

		[OperationContract(IsOneWay = true)]
		void OnComplete(Guid contextId);

		[OperationContract(IsOneWay = true)]
		void OnStatus(VirtualPowerMessage data);

		#endregion
	}
}
