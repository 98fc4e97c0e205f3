/*
 * Holds one snapshot of machine, hardware, OS, database and seat data and maps it to the
 * DataCollectionRequest that DataCollectorManager posts. Only machineId is null-checked; the other
 * parts may be null.
 */
namespace MELRERO.Console.Client.DataCollection;

using System;
using MELRERO.Core;
using MELRERO.Licensing.Client;
using MELRERO.Licensing.Serialization.V92;

public sealed class CollectionInfo
{
    readonly DateTime _collectedOn;
    readonly DatabaseData _databaseData;
    readonly HardwareData _hardwareData;
    readonly MachineId _machineId;
    readonly OSData _osData;
    readonly int _seatsInUse;

    public CollectionInfo(DateTime collectedOn, MachineId machineId, HardwareData hardwareData, OSData osData, DatabaseData databaseData, int seatsInUse)
    {
        Argument.NotNull(machineId, nameof(machineId));
        _collectedOn = collectedOn;
        _machineId = machineId;
        _hardwareData = hardwareData;
        _osData = osData;
        _databaseData = databaseData;
        _seatsInUse = seatsInUse;
    }

    /// <summary>
    /// Null hardware, OS or database parts stay null in the request through the ?. calls. Seats
    /// always get a DeploymentDataDto, and the machine identity and its checksum both come from
    /// MachineId.
    /// </summary>
    internal DataCollectionRequest ToDataCollectionRequest()
    {
        var request = new DataCollectionRequest
        {
            CollectedOn = _collectedOn,
            DatabaseData = _databaseData?.ToDatabaseDataDto(),
            DeploymentData = new DeploymentDataDto { SeatsInUse = _seatsInUse },
            HardwareData = _hardwareData?.ToHardwareDataDto(),
            Machine = new MachineIdentificationDto { Identity = _machineId.GetMachineId(), Checksum = _machineId.GetMachineIdChecksum() },
            OSData = _osData?.ToOSDataDto()
        };
        return request;
    }
}
