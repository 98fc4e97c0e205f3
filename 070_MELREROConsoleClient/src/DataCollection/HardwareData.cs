/*
 * Holds memory size and processor count and speed, and copies them unchanged into a
 * HardwareDataDto for the collection request.
 */
namespace MELRERO.Console.Client.DataCollection;

using MELRERO.Licensing.Serialization.V92;

public sealed class HardwareData
{
    readonly int _physicalMemory;
    readonly short _processorCount;
    readonly short _processorSpeed;

    /// <summary>
    /// No values are range-checked here, so zero or negative figures pass straight through to the
    /// DTO.
    /// </summary>
    public HardwareData(int physicalMemory, short processorCount, short processorSpeed)
    {
        _physicalMemory = physicalMemory;
        _processorCount = processorCount;
        _processorSpeed = processorSpeed;
    }

    internal HardwareDataDto ToHardwareDataDto()
    {
        HardwareDataDto dto = new HardwareDataDto
        {
            PhysicalMemory = _physicalMemory,
            ProcessorCount = _processorCount,
            ProcessorSpeed = _processorSpeed
        };
        return dto;
    }
}
