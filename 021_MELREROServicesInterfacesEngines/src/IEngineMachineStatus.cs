/*
 * Declares the callback that receives per-machine results for a run: the resolution result for a
 * machine, status data of a receiver-chosen type TStatus, and a final completion signal.
 */
using System;
using System.ServiceModel;

using MELRERO.Engines.MachineResolver;
using MELRERO.Engines.MachineResolver.VMware;
using MELRERO.Services.Interfaces.Engines.PowerShell;

namespace MELRERO.Services.Interfaces.Engines
{
    /// <summary>
    /// The resolvable entity and resolution result types are listed so the serializer can accept
    /// any of these derived types where a base type is declared in a parameter.
    /// </summary>
    [ServiceContract(Namespace = "http://schemas.calvavex.com/Services/Engines")]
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
    [ServiceKnownType(typeof(MachineResolutionResult))]
    [ServiceKnownType(typeof(VMwareServerResolutionResult))]
    public interface IEngineMachineStatus<in TStatus>
    {
        /// <summary>
        /// OnComplete takes no arguments, while the other two operations name the run by its Guid
        /// and the machine by a StatusMachine.
        /// </summary>
        [OperationContract]
        void OnComplete();

        [OperationContract]
        void OnResolutionResult(Guid runUid, StatusMachine machine, ResolutionResult result);

        /// <summary>
        /// TStatus is contravariant, so a receiver built for a base status type can be used where a
        /// more specific one is expected.
        /// </summary>
        [OperationContract]
        void OnStatus(Guid runUid, StatusMachine machine, TStatus data);
    }
}
