/*
 * WCF contract with a single search operation over the operation log, taking a find request and
 * answering with a find response.
 */
using System.ServiceModel;
using System.Threading.Tasks;

namespace MELRERO.Services.Interfaces.Console.Administration.Logging
{
	[ServiceContract(Name = "OperationLogReader", Namespace = "http://schemas.calvavex.com/Services/Protect/Administration/Logging")]
	public interface IOperationLogReader
	{
		#region Methods

		[OperationContract]
		Task<OperationLogReaderFindResponse> FindAsync(OperationLogReaderFindRequest request);

		#endregion
	}
}
