/*
 * One-way callback contract for power state deployment: per-step status messages, a notice when
 * machine resolution ends, and a final completion, with both notices keyed by a context Guid.
 */
using System;
using System.ServiceModel;

namespace MELRERO.Services.Interfaces.Console.Power
{
	[ServiceContract(Name = "PowerStateDeployStatus", Namespace = "http://schemas.calvavex.com/Services/Protect/Power")]
	public interface IPowerStateDeployStatus
	{
		#region Methods

		[OperationContract(IsOneWay = true)]
		void OnComplete(Guid contextId);

		[OperationContract(IsOneWay = true)]
		void OnResolutionComplete(Guid contextId);

		[OperationContract(IsOneWay = true)]
		void OnStatus(PowerStateDeployMessage data);

		#endregion
	}
}
