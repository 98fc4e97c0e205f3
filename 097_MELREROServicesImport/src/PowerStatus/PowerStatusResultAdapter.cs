/*
 * Maps power status scan results onto a power status persistence batch, adding one detected power
 * state per scanned machine. The shared scan adapter base builds the scan and machine records
 * first. No scan-level properties are added.
 */
using MELRERO.Core;
using MELRERO.Data.Protect.PowerStatus;
using MELRERO.Data.Protect.Results;
using MELRERO.Data.Protect.Scans;
using MELRERO.Data.Services.ImportExport;
using MELRERO.Engines.ResultEntities;
using MELRERO.Engines.ResultEntities.Power;

namespace MELRERO.Services.Import.PowerStatus
{
	internal sealed class PowerStatusResultAdapter : ScanResultAdapter<PowerStatusResultDto, MachinePowerStatusResultBatch>
	{
		public PowerStatusResultAdapter(MachinePowerStatusResultBatch resultBatch) : base(resultBatch)
		{
		}

		internal override void MapResult(PowerStatusResultDto machineResult, ScanMachine scanMachine)
		{
			Argument.NotNull(machineResult, nameof(machineResult));

			// The DTO power status is cast by numeric value to the data-layer enum.
			_persistModel.AddDetectedPowerStatus((MELRERO.Data.Protect.PowerStatus.PowerState)machineResult.PowerStatus, scanMachine);
		}

		internal override void MapScanProperties(Result<PowerStatusResultDto> result, ScanResult scan)
		{
		}

		internal override ResultDocumentType DocumentType => ResultDocumentType.PowerStatusScan;

		internal override ScanType ScanType => ScanType.PowerOptions;
	}
}
