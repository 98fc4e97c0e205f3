using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;

namespace MELRERO.Engines.Interop.Patch
{
    public enum InstallState
    {
        NotApplicable = 0,
        Installed,
        Missing,
        NotInstalled,
        Superceded,
    }

    public enum CollectiveTestResult
    {
        Skipped = 0,
        Success,
        Failure,
    }

    public enum PatchScriptStatus
    {
        NotTested = 0,
        PatchInstalled,
        PatchMissing,
        Error,
    }

    public enum PatchFileError
    {
        None = 0,
        PatchNotRequired,
        FileNotFound,
        AccessDenied,
        VersionUnreadable,
    }

    public enum FileTestAction
    {
        FileExistsVersionNotSpecified = 0,
        FileExistsVersionEquals,
        FileExistsVersionNewerOrEqual,
        FileExistsVersionOlderOrEqual,
        FileExistsVersionDifferent,
    }

    /// <summary>The outcome of one file test of a patch.</summary>
    public sealed class FileTestResult
    {
        public FileTestAction? FileTestAction { get; set; }

        public PatchFileError PatchFileError { get; set; }

        public string PatchFilePath { get; set; }

        public Version PatchFileVersionFound { get; set; }

        public Version PatchFileVersionNeeded { get; set; }
    }

    /// <summary>How a patch was detected (or not).</summary>
    public sealed class PatchDetectionTestResults
    {
        public CollectiveTestResult SummaryFileTestsResult { get; set; }

        public CollectiveTestResult SummaryRegistryTestsResult { get; set; }

        public PatchScriptStatus ScriptTestResult { get; set; }

        public string ScriptTestNote { get; set; }

        public string RegistryTestNote { get; set; }

        public IList<FileTestResult> FileTestResults { get; } = new List<FileTestResult>();
    }

    /// <summary>A registry record of an installed patch.</summary>
    public sealed class RegistryIndicator
    {
        public string KeyPath { get; set; }

        /// <summary>The install date as the registry holds it (text).</summary>
        public string InstallDate { get; set; }

        public string InstalledBy { get; set; }
    }

    /// <summary>The id of a patch in the scan content.</summary>
    public sealed class PatchIdentifier
    {
        public PatchIdentifier(Guid patchId)
        {
            PatchId = patchId;
        }

        public Guid PatchId { get; }
    }

    /// <summary>A patch the scan reports for a product.</summary>
    public sealed class ReportablePatch
    {
        public PatchIdentifier PatchSpecifier { get; set; }

        /// <summary>The deployment scan item this patch answers, for a rescan after a deployment.</summary>
        public long DeployId { get; set; }

        /// <summary>Whether the patch was asked for by the rescan.</summary>
        public bool IsRescanItem { get; set; }

        public string PatchName { get; set; }

        public string BulletinName { get; set; }

        public string QNumber { get; set; }

        public bool IsCustomPatch { get; set; }

        public InstallState InstallState { get; set; }

        public string InstallStateNote { get; set; }

        public PatchDetectionTestResults PatchDetectionTestResults { get; set; } = new PatchDetectionTestResults();

        public IList<RegistryIndicator> CalvavexPatchRegistryIndicator { get; } = new List<RegistryIndicator>();

        public IList<RegistryIndicator> SystemPatchRegistryIndicator { get; } = new List<RegistryIndicator>();
    }

    /// <summary>A service pack the scan found applicable.</summary>
    public sealed class ServicePackResult
    {
        public PatchIdentifier PatchSpecifier { get; set; }

        public string ServicePackName { get; set; }

        public int ServicePackOrdinal { get; set; }
    }

    /// <summary>A product the scan found on a machine, with its patches.</summary>
    public sealed class ProductResult
    {
        public Guid Uid { get; set; }

        public string ProductName { get; set; }

        public string InstanceName { get; set; }

        public short ProductRegion { get; set; }

        public bool IsOperatingSystem { get; set; }

        public bool IsCustomProduct { get; set; }

        /// <summary>The scan content marks the product to be left out of the results.</summary>
        public bool IgnoreThisProduct { get; set; }

        public Guid? DetectedServicePackUid { get; set; }

        public string DetectedServicePackName { get; set; }

        public int DetectedSPOrdinal { get; set; }

        public Guid? LatestServicePackUid { get; set; }

        public bool IsDetectedServicePackLatest { get; set; }

        public IList<ServicePackResult> ApplicableServicePacks { get; } = new List<ServicePackResult>();

        public IList<ReportablePatch> MissingPatches { get; } = new List<ReportablePatch>();

        public IList<ReportablePatch> NotMissingAndInstalledPatches { get; } = new List<ReportablePatch>();
    }

    /// <summary>The scan of one machine.</summary>
    public sealed class MachineResult
    {
        public string Name { get; set; }

        public string DomainName { get; set; }

        public int ScanResultCode { get; set; }

        public string ScanResultNote { get; set; }

        public bool IsServer { get; set; }

        public IList<ProductResult> ProductsResult { get; } = new List<ProductResult>();
    }

    /// <summary>The outcome of a scan run.</summary>
    public sealed class ScanResult
    {
        public DateTime ScanStartDateTimeUtc { get; set; }

        public Version ContentVersion { get; set; }

        public DateTime ContentRevisionDateTimeUtc { get; set; }

        public IList<MachineResult> ScannedMachineResults { get; } = new List<MachineResult>();
    }

    /// <summary>The patch scan engine failed, with its result code.</summary>
    [Serializable]
    public sealed class ScannerException : Exception
    {
        public ScannerException(string message, int resultCode)
            : base(message)
        {
            ResultCode = resultCode;
        }

        private ScannerException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
        }

        public int ResultCode { get; }
    }

    /// <summary>
    /// Stand-in for the native patch scan engine, which is not part of this build: creating a
    /// scanner fails with <see cref="ScannerException"/> (not supported), so no scan runs.
    /// </summary>
    public sealed class PatchScanner : IDisposable
    {
        private const int ErrorNotSupported = 50;

        private PatchScanner()
        {
        }

        public static PatchScanner CreatePatchScanner(Stream initializationData)
        {
            if (initializationData == null)
                throw new ArgumentNullException(nameof(initializationData));
            throw new ScannerException("The patch scan engine is not part of this build.", ErrorNotSupported);
        }

        public ScanResult Scan(Stream instructions, CancellationToken cancellationToken) =>
            throw new ScannerException("The patch scan engine is not part of this build.", ErrorNotSupported);

        public void Dispose()
        {
        }
    }
}
