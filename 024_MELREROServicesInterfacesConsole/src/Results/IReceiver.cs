/*
 * WCF contract that accepts results as a single stream; FaultContract lets the service return a
 * typed string fault that the client can catch.
 */
using System.IO;
using System.ServiceModel;
using System.Threading.Tasks;

namespace MELRERO.Services.Interfaces.Console.Results
{
	[ServiceContract(Name = "Receiver", Namespace = "http://schemas.smb.evteto.com/Services/Results")]
	public interface IReceiver
	{
		#region Methods

		[OperationContract]
		[FaultContract(typeof(string))]
		Task<ReceiveResultsResponse> ReceiveResultsAsync(Stream results);

		#endregion
	}
}
