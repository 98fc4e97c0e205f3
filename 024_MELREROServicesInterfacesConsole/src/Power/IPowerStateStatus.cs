/*
 * One-way callback contract for power state requests: status messages while the request runs and a
 * completion notice keyed by a context Guid.
 */
using System;
using System.ServiceModel;

namespace MELRERO.Services.Interfaces.Console.Power
{
	[ServiceContract(Name = "PowerStateStatus", Namespace = "http://schemas.calvavex.com/Services/Protect/Power")]
	public interface IPowerStateStatus
	{
		#region Methods

		[OperationContract(IsOneWay = true)]
		void OnComplete(Guid contextId);

		[OperationContract(IsOneWay = true)]
		void OnStatus(PowerStateMessage data);

		#endregion
	}
}
