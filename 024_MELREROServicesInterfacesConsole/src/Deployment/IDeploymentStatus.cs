/*
 * Callback contract with one-way per-machine status reports and a completion notice for a
 * deployment Guid, so the sender never waits.
 */
using System;
using System.ServiceModel;

namespace MELRERO.Services.Interfaces.Console.Deployment
{
	[ServiceContract(Namespace = "http://schemas.calvavex.com/Services/Protect/Deployment")]
	public interface IDeploymentStatus
	{
		[OperationContract(IsOneWay = true)]
		void DeploymentStatus(MachineDeploymentStatus status);

		[OperationContract(IsOneWay = true)]
		void DeploymentComplete(Guid deployId);
	}
}
