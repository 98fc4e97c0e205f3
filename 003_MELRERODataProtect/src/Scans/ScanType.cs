using System;

namespace MELRERO.Data.Protect.Scans
{
    public enum ScanType
    {
        Unknown = 0,
        WindowsPatch = 1,
        /// <summary>
        /// Deprecated in 9.3.
        /// </summary>
        [Obsolete("Deprecated in 9.3.")]
        Threat = 2,
        Asset = 3,
        PowerStatus = 4,
        /// <summary>
        /// Deprecated in 9.3.
        /// </summary>
        [Obsolete("Deprecated in 9.3.")]
        ActiveProtection = 5,
        WakeOnLan = 6,
        PowerOptions = 7,
        PowerShell = 8,
        NixPatch = 9,
        ACEvent = 10,
        /// <summary>
        /// Set apart at 101, outside the consecutive range 0 to 10.
        /// </summary>
        PseudoPatchScan = 101,
        // The names the reports and the web API use for the same values.
        Patch = WindowsPatch,
        PatchScan = WindowsPatch,
        Nix = NixPatch,
        Assessment,
        CaImport,
        ComplianceReport,
        PatchDeployment,
        ScanResult,
        WindowsAllPatchesScan,
        // The names the reports use.
        LINUXPatchScan = NixPatch,
        ApplicationScan = 102,
        CPAScan = 103,
        DataCollection = 104,
        // The names the console's forms use.
        AssetScan = 105,
        Configuration = 106,
        PatchIncremental = 107,
        Patches = 108,
        PowerState = 109,
    }
}
