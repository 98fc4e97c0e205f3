/*
 * WCF contract for snapshot maintenance jobs. It reuses the scheduler's UpdateResponse,
 * RemoveRequest and RunNowRequest, so removing and running a job use the same request shapes as
 * IScheduler, while find and update have their own types.
 */
using System.ServiceModel;
using System.Threading.Tasks;
using MELRERO.Services.Interfaces.Console.Scheduler;

namespace MELRERO.Services.Interfaces.Console.Administration.Maintenance
{
	[ServiceContract(Name = "VirtualSnapshotMaintenance", Namespace = "http://schemas.calvavex.com/Services/Protect/Administration/Maintenance/Virtual")]
	public interface IVirtualSnapshotMaintenance
	{
		#region Methods

		[OperationContract]
		Task<UpdateResponse> AddOrUpdateAsync(SnapshotMaintenanceUpdateRequest request);

		[OperationContract]
		Task<SnapshotMaintenanceFindResponse> FindAsync();

		[OperationContract]
		Task<UpdateResponse> RemoveAsync(RemoveRequest request);

		[OperationContract]
		Task<UpdateResponse> RunNowAsync(RunNowRequest request);

		#endregion
	}
}
