/*
 * Presents a scan row as read-only properties, together with the machine summaries and resolution
 * results loaded with it. Every property reads the stored row or arrays on each access. The
 * internal constructor means only code in this assembly, such as the scan repository, can build
 * one.
 */
namespace MELRERO.Data.Protect.Scans
{
    using System;
    using System.Collections.Generic;
    using MELRERO.Core;
    using MELRERO.Data.Protect.Resolution;
    using MELRERO.Data.Protect.Scans.DbAccess;

    public sealed class ScanDetail : IKeyedType<int>
    {
        private readonly ResolutionResult[] _resolutionResults;
        private readonly ScansAccessor _scan;
        private readonly ScanMachineSummary[] _summaries;

        /// <summary>
        /// The arrays are stored as given and exposed directly as read-only lists.
        /// </summary>
        internal ScanDetail(
            ScansAccessor scan,
            ScanMachineSummary[] summaries,
            ResolutionResult[] resolutionResults)
        {
            _scan = scan;
            _summaries = summaries;
            _resolutionResults = resolutionResults;
        }

        public int ConsoleId => _scan.ScanConsoleID;
        public DateTime Date => _scan.ScanDate;
        public Int32? ExpectedResolutionResultTotal => _scan.ExpectedResolutionResultTotal;
        public Int32? ExpectedResultTotal => _scan.ExpectedResultTotal;
        public Int32? FavoriteId => _scan.ScanfavKey;
        public Int32 Id => _scan.ScanID;
        public Boolean IsComplete => Scan.IsScanComplete(_scan);
        public String Name => _scan.ScanName;
        public Int32 ReceivedResultCount => _scan.ReceivedResultCount;
        public IReadOnlyList<ResolutionResult> ResolutionResults => _resolutionResults;

        public IReadOnlyList<ScanMachineSummary> ScanMachineSummaries => _summaries;
        public String ScannerVersion => _scan.ScanScannerVersion;
        /// <summary>
        /// The stored number is cast to ScanType without a range check.
        /// </summary>
        public ScanType ScanType => (ScanType) _scan.ScanType;
        public int? TemplateId => _scan.ScanTemplateID;
        public Guid UniqueId => _scan.ScanGuid;
        public string User => _scan.ScanUser;
        public DateTime? XmlDate => _scan.ScanXMLDate;

        /// <summary>
        /// Parsed again on every read. A null string gives null, and a string that Version cannot
        /// parse throws.
        /// </summary>
        public Version XmlVersion
            => _scan.ScanXMLVersion != null ? new Version(_scan.ScanXMLVersion) : null;

        /// <summary>
        /// The keyed interface uses the integer Id, while the public UniqueId property is the Guid.
        /// </summary>
        int IKeyedType<int>.UniqueId => this.Id;
    }
}
