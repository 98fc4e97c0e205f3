/*
 * Sync operation kinds. ThreatDefinitions is marked obsolete, and PatchDefinitionsAndPatches is an
 * alias that shares the value of PatchDefinitionsAndDownloads.
 */
using System;

namespace MELRERO.UI.Controllers.Configuration
{
    public enum SyncOperation
    {
        None,
        PatchDefinitions,
        PatchDownloads,

        [Obsolete("Deprecated in 9.3.")]
        ThreatDefinitions,
        PatchDefinitionsAndDownloads,
        All,
        AutoDownload,
        SyncPatches,
        PatchDefinitionsAndPatches = PatchDefinitionsAndDownloads
    }
}
