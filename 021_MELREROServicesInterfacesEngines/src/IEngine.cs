/*
 * Declares the service an engine exposes. Callers can start a run from serialized input, feed it
 * resolved entities as serialized bytes, report how many entities were resolved, read its
 * EngineStatus and cancel it. Every operation can report failure as an EngineFault.
 */
using System;
using System.ServiceModel;
using System.Threading.Tasks;

using MELRERO.Services.Interfaces.Engines.PowerShell;

namespace MELRERO.Services.Interfaces.Engines
{
    /// <summary>
    /// VMwareServerResolutionResult is listed so that this derived type can be sent wherever its
    /// base type is declared.
    /// </summary>
    [ServiceContract(
        Namespace = "http://schemas.calvavex.com/Services/Engines")]
    [ServiceKnownType(typeof(VMwareServerResolutionResult))]
    public interface IEngine
    {
        [OperationContract]
        [FaultContract(typeof(EngineFault))]
        Task AddMachineAsync(Byte[] serializedResolvedEntity);

        [OperationContract]
        [FaultContract(typeof(EngineFault))]
        void Cancel();

        [OperationContract]
        [FaultContract(typeof(EngineFault))]
        EngineStatus GetStatus();

        [OperationContract]
        [FaultContract(typeof(EngineFault))]
        Task<Guid> InitAsync(Guid runUid, string runName, Byte[] serializedEngineInput);

        [OperationContract]
        [FaultContract(typeof(EngineFault))]
        Task<int> ResolutionCompleteAsync(int entityCount);
    }
}
