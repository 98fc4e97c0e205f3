/*
 * WCF contract that starts a full policy synchronization, either on a schedule given by the
 * request or by queuing one without parameters.
 */
using System.ServiceModel;
using System.Threading.Tasks;

namespace MELRERO.Services.Interfaces.Console.Policy
{
	[ServiceContract(Name = "PolicySynchronization", Namespace = "http://schemas.calvavex.com/Services/Protect/Policy")]
	public interface IPolicySynchronization
	{
		#region Methods

		[OperationContract]
		Task ScheduleFullPolicySynchronizeAsync(ScheduleFullPolicySynchronizeRequest request);

		[OperationContract]
		Task QueueFullPolicySynchronizeAsync();

		#endregion
	}
}
