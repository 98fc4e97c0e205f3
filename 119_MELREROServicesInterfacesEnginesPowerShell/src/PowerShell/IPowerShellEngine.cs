using System.ServiceModel;

namespace MELRERO.Services.Interfaces.Engines.PowerShell
{
    /// <summary>
    /// The PowerShell engine's service contract: the common engine operations, reached over the
    /// engine's named pipe.
    /// </summary>
    [ServiceContract(Namespace = "http://schemas.calvavex.com/Services/Engines/PowerShell")]
    public interface IPowerShellEngine : IEngine
    {
    }
}
