/*
 * Maps a scan type to the identifier of the engine that produces it.
 */
using System;
using MELRERO.Data.Protect.Scans;
using MELRERO.Engines.Policy;
using MELRERO.Services.Export.Properties;

namespace MELRERO.Services.Export
{
    /// <summary>
    ///     <see cref="ScanType" /> related extensions.
    /// </summary>
    internal static class ScanTypeExtensions
    {
        internal static Guid ToEngineId(this ScanType scanType)
        {
            switch (scanType)
            {
                case ScanType.Asset:
                    return AgentEngineId.AgentlessAssetEngine;
                case ScanType.WindowsPatch:
                    return AgentEngineId.WindowsPatchEngine;
                // Power options scans map to the safe reboot engine, not to the power status
                // engine used for PowerStatus.
                case ScanType.PowerOptions:
                    return AgentEngineId.SafeRebootEngine;
                case ScanType.PowerShell:
                    return AgentEngineId.PowerShellEngine;
                case ScanType.PowerStatus:
                    return AgentEngineId.PowerStatusEngine;
                // Scan types without a listed engine throw ArgumentOutOfRangeException instead of
                // returning an empty Guid.
                default:
                    throw new System.ArgumentOutOfRangeException( nameof( scanType ), scanType, Resources.InvalidEngineType );
            }
        }
    }
}
