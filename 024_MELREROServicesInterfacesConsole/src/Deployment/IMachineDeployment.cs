/*
 * Duplex WCF contract that queues agent deployments and lets a client subscribe to a deployment
 * Guid; progress comes back through IDeploymentStatus.
 */
using System;
using System.ServiceModel;
using System.Threading.Tasks;

namespace MELRERO.Services.Interfaces.Console.Deployment
{
	/// <summary>
	/// SessionMode.Required means the binding must support sessions as well as duplex callbacks.
	/// </summary>
	[ServiceContract(CallbackContract = typeof(IDeploymentStatus), Namespace = "http://schemas.calvavex.com/Services/Protect/Deployment", SessionMode = SessionMode.Required)]
	public interface IMachineDeployment
	{
		[OperationContract(IsOneWay = true)]
		Task QueueAgentDeploymentAsync(AgentDeploymentData[] agentRequests, Guid deployId);

		[OperationContract(IsOneWay = true)]
		void SubscribeToDeployment(Guid deployId);

		[OperationContract(IsOneWay = true)]
		void UnsubscribeToDeployment(Guid deployId);
	}
}
