/*
 * Declares the service that runs and cancels a scan, identified by a run Guid. RunAsync takes the
 * machine groups and the initialization data as serialized byte arrays, a flag for applying global
 * exclusion, and an error setting for discovery filter resolution results. Cancel takes only the
 * run Guid.
 */
using System;
using System.ServiceModel;
using System.Threading.Tasks;

using MELRERO.Engines.MachineResolver;
using MELRERO.Engines.MachineResolver.VMware;
using MELRERO.Services.Interfaces.Engines.PowerShell;

namespace MELRERO.Services.Interfaces.Engines
{
    /// <summary>
    /// These known types let the serializer handle the exclusion, run information, script input and
    /// resolvable entity types wherever they appear as derived or object-typed values.
    /// </summary>
    [ServiceContract(Namespace = "http://schemas.calvavex.com/Services/Engines")]
    [ServiceKnownType(typeof(Excluder))]
    [ServiceKnownType(typeof(RunInformationData))]
    [ServiceKnownType(typeof(ResolvableMachine))]
    [ServiceKnownType(typeof(ResolvableEntity))]
    [ServiceKnownType(typeof(ResolvableVMwareServer))]
    [ServiceKnownType(typeof(ResolvableDomain))]
    [ServiceKnownType(typeof(ResolvableWorkgroup))]
    [ServiceKnownType(typeof(ResolvableEntireNetwork))]
    [ServiceKnownType(typeof(ResolvableAddressRange))]
    [ServiceKnownType(typeof(ResolvableOU))]
    [ServiceKnownType(typeof(ResolvableVMwareWorkstation))]
    [ServiceKnownType(typeof(ResolvableVMwareWorkstationDirectory))]
    [ServiceKnownType(typeof(ScriptEngineInput))]
    public interface IScanOrchestrator
    {
        [OperationContract]
        [FaultContract(typeof(EngineFault))]
        void Cancel(Guid runUid);

        [OperationContract]
        [FaultContract(typeof(EngineFault))]
        Task RunAsync(
            Guid runUid,
            Byte[] serializedMachineGroups,
            bool useGlobalExclusion,
            Byte[] serializedInitialization,
            int discoveryFilterResolutionResultErrors);
    }
}
