/*
 * Declares a WCF service contract of asynchronous operations on virtual machines. Some operations
 * take a virtual server name and a machine path; the others take a serialized byte array, and the
 * two reserve calls return a bool.
 */
using System.Threading.Tasks;
using System.ServiceModel;

namespace MELRERO.Services.Interfaces.Deployment
{
    [ServiceContract(Namespace = "http://schemas.calvavex.com/Services/Deployment")]
    public interface IVirtualDeployment
    {
        [OperationContract] Task RemoveAsync(string virtualServer, string virtualMachinePath);
        [OperationContract] Task<bool> ReserveAndStartExecutionAsync(byte[] serializedVirtualDeployment);
        [OperationContract] Task<bool> ReserveAsync(byte[] serializedVirtualDeployment);
        [OperationContract] Task StartCleanupSnapshotAsync(byte[] serializedVirtualDeployment);
        [OperationContract] Task StartExecutionAsync(string virtualServer, string virtualMachinePath);
    }
}
