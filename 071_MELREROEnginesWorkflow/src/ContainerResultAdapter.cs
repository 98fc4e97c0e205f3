/*
 * Turns resolver outcomes into result batches that each hold one item. A container resolution
 * result becomes a ResolutionResultDto. A failed plain machine, VMware-hosted machine or VMware
 * Workstation machine becomes a TMachineResult carrying an error code and message. Each builder
 * maps its single item and passes a one-element array to ResultAdapter.CreateBatch, which wraps it
 * in a scan result stamped with the scan's parameters.
 */
using System;
using System.ComponentModel;

using MELRERO.BusinessObjects.MachineResolver;
using MELRERO.Engines.MachineResolver;
using MELRERO.Engines.MachineResolver.VMware;
using MELRERO.Engines.ResultEntities;


namespace MELRERO.Engines.Workflow
{
    internal static class ContainerResultAdapter
    {
        /// <summary>
        /// Maps the container result and wraps it, so the batch always holds one scan result with
        /// exactly one resolution result.
        /// </summary>
        internal static ResultBatch<ResolutionResultDto> CreateBatch(ScanResultParameters resultParms, ContainerResolutionResult containerResult)
        {
            return ResultAdapter<ResolutionResultDto>.CreateBatch(resultParms, new[] { MapContainerResult(containerResult) });
        }

        /// <summary>
        /// Each call gets a fresh Id and the current UTC time as Ended, so mapping the same
        /// container result twice gives two distinct DTOs. The code is cast by numeric value into
        /// the DTO enum, so both enums must keep matching values.
        /// </summary>
        private static ResolutionResultDto MapContainerResult(ContainerResolutionResult containerResult)
        {
            ResolutionResultDto resolutionResult = new ResolutionResultDto
            {
                Id = Guid.NewGuid(),
                ExtendedProperties = ExtendedProperty.FromPropertyBag(containerResult.ExtendedProperties),
                Code = (MELRERO.Engines.ResultEntities.ResolutionResultCodeDto)containerResult.Code,
                Ended = DateTime.UtcNow
            };

            // None means there is nothing to report, so native code and message both stay null
            // even if an Error object is present.
            if (containerResult.Code == ResolutionResultCode.None)
            {
                resolutionResult.NativeCode = null;
                resolutionResult.Message = null;
            }
            else
            {
                // A cancellation caused by a Win32 error reports the OS error number and its text
                // instead of the outer exception's HResult. The early return stops the general
                // assignments below from overwriting them.
                if (containerResult.Code == ResolutionResultCode.Canceled)
                {
                    Win32Exception exception = containerResult.Error?.InnerException as Win32Exception;
                    if (exception != null)
                    {
                        resolutionResult.NativeCode = exception.NativeErrorCode;
                        resolutionResult.Message = exception.Message;
                        return resolutionResult;
                    }
                }

                // This is the general case, including Canceled without a Win32 inner exception.
                // The native code is the error's HResult, or null when there is no error. The
                // message is the container result's own localized text, not the exception's, and
                // is set only when an error exists.
                resolutionResult.NativeCode = containerResult.Error?.HResult;
                resolutionResult.Message = containerResult.Error == null ? null : containerResult.ToLocalizedMessage();
            }
            return resolutionResult;
        }

    }

    internal static partial class MachineResultAdapter<TMachineResult> 
        where TMachineResult : MachineResult, new()
    {
        /// <summary>
        /// For a hosted VMware machine, the server, port and inventory path identify the virtual
        /// machine. The type is a hosted template or a hosted image, depending on IsTemplate.
        /// </summary>
        internal static ResultBatch<TMachineResult> CreateErrorBatch(ScanResultParameters resultParms, VMwareHostedMachine hostedMachine, RealMachine realMachine, int errorCode, string message)
        {
            TMachineResult machineResult = CreateDto(realMachine, errorCode, message);
            machineResult.Machine.VirtualMachine = new VirtualMachine(hostedMachine.ServerName, hostedMachine.Port, hostedMachine.InventoryPath);
            machineResult.Machine.MachineType = hostedMachine.IsTemplate ? MachineType.OfflineHostedTemplate : MachineType.OfflineHostedImage;

            return ResultAdapter<TMachineResult>.CreateBatch(resultParms, new[] { machineResult });
        }

        /// <summary>
        /// For a plain machine, nothing is added beyond what CreateDto returns.
        /// </summary>
        internal static ResultBatch<TMachineResult> CreateErrorBatch(ScanResultParameters resultParms, RealMachine realMachine, int errorCode, string message)
        {
            TMachineResult machineResult = CreateDto(realMachine, errorCode, message);

            return ResultAdapter<TMachineResult>.CreateBatch(resultParms, new[] { machineResult });
        }

        /// <summary>
        /// A Workstation machine has no real machine, so null is passed. The VMX path then serves
        /// as both the virtual machine identity and the NetBIOS name.
        /// </summary>
        internal static ResultBatch<TMachineResult> CreateErrorBatch(ScanResultParameters resultParms, VMwareWorkstationMachine workstationMachine, int errorCode, string message)
        {
            TMachineResult machineResult = CreateDto(null, errorCode, message);
            machineResult.Machine.VirtualMachine = new VirtualMachine(workstationMachine.VmxPath);
            machineResult.Machine.MachineType = MachineType.OfflineImage;
            machineResult.Machine.NetBiosName = workstationMachine.VmxPath;

            return ResultAdapter<TMachineResult>.CreateBatch(resultParms, new[] { machineResult });
        }

        /// <summary>
        /// Checks the server kind first, then the Workstation kind, and returns null for any other
        /// result type.
        /// </summary>
        private static VirtualMachine MapVirtualMachine(MachineResolutionResult result)
        {
            VMwareServerResolutionResult serverResult = result as VMwareServerResolutionResult;
            if (serverResult != null)
            {
                return new VirtualMachine(serverResult.HostedMachine.ServerName, serverResult.HostedMachine.Port, serverResult.HostedMachine.InventoryPath);
            }

            VMwareWorkstationResolutionResult workstationResult = result as VMwareWorkstationResolutionResult;
            if (workstationResult != null)
            {
                return new VirtualMachine(workstationResult.WorkstationMachine.VmxPath);
            }

            return null;
        }
    }
}
