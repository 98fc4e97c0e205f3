/*
 * WCF contract with two parameterless operations that each signal a change, one for configuration
 * and one for catalog data; neither returns a value.
 */
using System.ServiceModel;
using System.ServiceModel.Web;
using System.Threading.Tasks;

namespace MELRERO.Services.Interfaces.Console.Administration
{
	[ServiceContract(Namespace = "http://schemas.calvavex.com/Services/Protect/Administration", Name = "Administration")]
	public interface IAdministration
	{
		[OperationContract]
		Task StartConfigurationChangedAsync();

		[OperationContract]
		Task StartCatalogDataChangedAsync();
	}
}
