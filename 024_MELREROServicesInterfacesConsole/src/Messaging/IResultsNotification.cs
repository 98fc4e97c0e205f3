/*
 * WCF contract of one-way notifications about finished scans, deployments and outgoing messages;
 * callers get no reply or service fault, and one call can report several finished deployments.
 */
using System.Collections.Generic;
using System.ServiceModel;
using System.Threading.Tasks;

namespace MELRERO.Services.Interfaces.Console.Messaging
{
	[ServiceContract(Name = "ResultsNotification", Namespace = "http://schemas.calvavex.com/Services/Protect/Messaging")]
	public interface IResultsNotification
	{
		[OperationContract(IsOneWay = true)]
		Task DeploymentCompleteAsync(IEnumerable<int> deploymentIds);

		[OperationContract(IsOneWay = true)]
		Task NotifyDeploymentAsync(int deploymentId);

		[OperationContract(IsOneWay = true)]
		Task NotifyNowAsync(NotifyNowRequest request);

		[OperationContract(IsOneWay = true)]
		Task ScanCompleteAsync(System.Guid scanUid);

		[OperationContract(IsOneWay = true)]
		Task SendMessageAsync(SendMessageRequest request);
	}
}
