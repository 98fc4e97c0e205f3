/*
 * WCF contract for scheduled tasks with add or update, find, remove and run now operations, each
 * taking one request object. MessageParameter names every request element "Request" on the wire,
 * whatever the C# parameter is called.
 */
using System.ServiceModel;
using System.Threading.Tasks;

namespace MELRERO.Services.Interfaces.Console.Scheduler
{
	[ServiceContract(Name = "Scheduler", Namespace = "http://schemas.calvavex.com/Services/Protect/Scheduler")]
	public interface IScheduler
	{
		[OperationContract]
		Task<UpdateResponse> AddOrUpdateAsync([MessageParameter(Name = "Request")] UpdateRequest request);

		[OperationContract]
		Task<FindResponse> FindAsync([MessageParameter(Name = "Request")] FindRequest request);

		[OperationContract]
		Task<UpdateResponse> RemoveAsync([MessageParameter(Name = "Request")] RemoveRequest request);

		[OperationContract]
		Task<UpdateResponse> RunNowAsync([MessageParameter(Name = "Request")] RunNowRequest request);

	}
}
