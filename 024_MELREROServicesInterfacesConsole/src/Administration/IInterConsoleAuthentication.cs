/*
 * WCF contract that reads and updates the trust between consoles, exposed over HTTP with XML
 * request and response bodies.
 */
using System.ServiceModel;
using System.ServiceModel.Web;
using System.Threading.Tasks;

namespace MELRERO.Services.Interfaces.Console.Administration
{
	[ServiceContract(Namespace = "http://schemas.calvavex.com/Services/Protect/Administration", Name = "InterConsoleAuthentication")]
	public interface IInterConsoleAuthentication
	{
		/// <summary>
		/// Both operations use an empty UriTemplate, so they share the endpoint's base address and
		/// are told apart only by GET versus POST.
		/// </summary>
		[OperationContract, WebInvoke(Method = "GET", RequestFormat = WebMessageFormat.Xml, ResponseFormat = WebMessageFormat.Xml, UriTemplate = "")]
		Task<FindTrustResponse> FindTrustAsync();

		[OperationContract, WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Xml, ResponseFormat = WebMessageFormat.Xml, UriTemplate = "")]
		Task<UpdateTrustResponse> UpdateTrustAsync(UpdateTrustRequest request);
	}
}
