/*
 * WCF contract for database maintenance: it reads the options as a
 * DatabaseMaintenanceFindOptionsResponse, replaces them through an update request, and starts
 * either the general run or the AC event run on demand.
 */
using System.ServiceModel;
using System.Threading.Tasks;

namespace MELRERO.Services.Interfaces.Console.Administration.Maintenance
{
	[ServiceContract(Name = "DatabaseMaintenance", Namespace = "http://schemas.calvavex.com/Services/Protect/Administration/Maintenance")]
	public interface IDatabaseMaintenance
	{
		#region Methods

		[OperationContract]
		Task<DatabaseMaintenanceFindOptionsResponse> FindOptionsAsync();

		[OperationContract]
		Task RunACEventNowAsync();

		[OperationContract]
		Task RunNowAsync();

		[OperationContract]
		Task UpdateOptionsAsync(DatabaseMaintenanceUpdateOptionsRequest request);

		#endregion
	}
}
