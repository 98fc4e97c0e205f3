/*
 * Converts buffered power-scan results into a result batch of PowerStatusResultDto. Each result is
 * given a power state: Online, Offline or Error. It is also given an EngineError when it has a
 * nonzero error code and is not online. The shared ResultAdapter and MachineResultAdapter helpers
 * build the batch and the base DTO fields.
 */
using System.Collections.Generic;
using System.Linq;
using MELRERO.Engines.MachineResolver;
using MELRERO.Engines.MachineResolver.VMware;
using MELRERO.Engines.ResultEntities;
using MELRERO.Engines.ResultEntities.Power;

namespace MELRERO.Engines.Workflow.PowerStatus
{
    internal static class PowerStatusResultAdapter
    {
        internal static ResultBatch<PowerStatusResultDto> CreateBatch(ScanResultParameters resultParms, IList<PowerScanMachineResult> resolutionResults)
        {
            var powerStatusResults = resolutionResults.Select(MapPowerStatusResult).ToArray();

            return ResultAdapter<PowerStatusResultDto>.CreateBatch(resultParms, powerStatusResults);
        }

        /// <summary>
        /// Not-supported items are always Error and error-free results are Online. Offline comes
        /// only from the listed VMware offline codes or the endpoint, network and system-not-found
        /// resolution codes; anything else is Error.
        /// </summary>
        private static PowerStateDto GetPowerState(PowerScanMachineResult powerScanMachineResult)
        {
            MachineResolutionResult resolutionResult = powerScanMachineResult.Result;
            if (powerScanMachineResult.ItemNotSupported)
                return PowerStateDto.Error;

            if (resolutionResult.Error == null)
                return PowerStateDto.Online;

            var resolutionException = resolutionResult.Error as VMwareResolutionException;
            if (resolutionException != null)
            {
                if ((resolutionException.ErrorCode == VMwareResolutionErrorCode.VirtualMachineOffline) || (resolutionException.ErrorCode == VMwareResolutionErrorCode.OfflineOperationsNotSupported))
                    return PowerStateDto.Offline;
            }

            var otherresolutionException = resolutionResult.Error as MELRERO.Engines.MachineResolver.ResolutionException;
            if (otherresolutionException != null)
            {
                if ((otherresolutionException.ErrorCode == ResolutionErrorCode.EndpointNotAvailable) || (otherresolutionException.ErrorCode == ResolutionErrorCode.NetworkProblem) || (otherresolutionException.ErrorCode == ResolutionErrorCode.SystemNotFound))
                    return PowerStateDto.Offline;
            }

            return PowerStateDto.Error;
        }

        private static PowerStatusResultDto MapPowerStatusResult(PowerScanMachineResult resultState)
        {
            PowerStateDto powerState = GetPowerState(resultState);

            EngineError engineError = null;

            // Offline machines keep their error details; for example, an unreachable endpoint
            // gives PowerStatus Offline plus an EngineError holding the code and message from
            // PowerScanMachineResult.
            if ((resultState.ErrorCode != 0) && (powerState != PowerStateDto.Online))
                engineError = new EngineError(resultState.ErrorCode, resultState.ErrorMessage);

            var result = MachineResultAdapter<PowerStatusResultDto>.CreateDto(resultState.Result, resultState.CompletedOn, engineError);
            result.PowerStatus = powerState;

            return result;
        }
    }
}
