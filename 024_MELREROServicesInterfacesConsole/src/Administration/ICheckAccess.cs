/*
 * WCF contract with two access checks: a path checked under a given service credential answers
 * with a plain string, while the SMTP check uses its own request and response types.
 */
using System.ServiceModel;
using System.ServiceModel.Web;
using System.Threading.Tasks;

namespace MELRERO.Services.Interfaces.Console.Administration
{
	[ServiceContract(Namespace = "http://schemas.calvavex.com/Services/Protect/Administration")]
	public interface ICheckAccess
	{
		[OperationContract]
		Task<string> CheckPathAccessAsync(string path, ServiceCredential credential);

		[OperationContract]
		Task<CheckSmtpAccessResponse> CheckSmtpAccessAsync(CheckSmtpAccessRequest request);
	}
}
