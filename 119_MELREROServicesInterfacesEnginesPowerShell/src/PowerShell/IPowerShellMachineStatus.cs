using System.ServiceModel;

namespace MELRERO.Services.Interfaces.Engines.PowerShell
{
    /// <summary>
    /// Receives a PowerShell run's per-machine resolution results and script status messages.
    /// </summary>
    [ServiceContract(Namespace = "http://schemas.calvavex.com/Services/Engines/PowerShell")]
    public interface IPowerShellMachineStatus : IEngineMachineStatus<ScriptStatusMessage>
    {
    }
}
