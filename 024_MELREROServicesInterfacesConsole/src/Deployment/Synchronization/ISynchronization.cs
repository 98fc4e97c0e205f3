/*
 * WCF contract for the download and synchronization schedules, both expressed as lists of
 * ScheduledTaskDto. Each schedule has its own find and set operation. UpdateTasksAsync works on
 * individual tasks, RemoveTasksAsync removes tasks by string id, and DownloadSynchronizeNowAsync
 * runs with the given task options immediately instead of waiting for a schedule.
 */
using System.Collections.Generic;
using System.ServiceModel;
using System.Threading.Tasks;
using MELRERO.Services.Interfaces.Console.Scheduler;

namespace MELRERO.Services.Interfaces.Console.Deployment.Synchronization
{
	[ServiceContract(Name = "Synchronization", Namespace = "http://schemas.calvavex.com/Services/Protect/Deployment/Synchronization")]
	public interface ISynchronization
	{
		[OperationContract]
		Task DownloadSynchronizeNowAsync(IEnumerable<ScheduledTaskDto> synchronizeNowOptions);

		[OperationContract]
		Task<ScheduledTaskDto[]> FindDownloadConfigurationAsync();

		[OperationContract]
		Task<ScheduledTaskDto[]> FindSynchronizationConfigurationAsync();

		[OperationContract]
		Task RemoveTasksAsync(IEnumerable<string> taskIds);

		[OperationContract]
		Task SetDownloadConfigurationAsync(IEnumerable<ScheduledTaskDto> scheduledTasks);

		[OperationContract]
		Task SetSynchronizationConfigurationAsync(IEnumerable<ScheduledTaskDto> scheduledTasks);

		[OperationContract]
		Task UpdateTasksAsync(IEnumerable<ScheduledTaskDto> scheduledTasks);
	}
}
