namespace MELRERO.Data.Protect.Results {
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Security.Principal;
    using System.Threading;
    using System.Threading.Tasks;
    using MELRERO.Core;
    using MELRERO.Core.Win32;
    using MELRERO.Data.DbAccessLayer;
    using MELRERO.Data.Protect.Scans;
    using MELRERO.Data.Protect.Scans.DbAccess;
    using MELRERO.Engines;

    /// <summary>Represents a single scan operation result.</summary>
    /// <remarks>
    ///   We are using the IEquatable<T> interface here not because we want to do a deep comparison of the content of another
    ///     template, but because we want to be able to put it into collections that rely on value comparisons, like dictionaries.
    ///     This is also why Equals must be overridden, as well as GetHashCode.
    /// </remarks>
    public sealed class ScanResult : IEquatable<ScanResult>, IKeyedType<Guid> {
        private readonly ScansAccessor _accessor;
        private readonly ScanType _type;
    
        public ScanResult(Guid id, DateTime ended, string name, SourceType source, DateTime started, ScanType type, int consoleId) {
            // ScanID -1 marks the scan as unsaved; code that inserts scan machines refuses to run
            // while it remains -1.
            this._accessor = new ScansAccessor() { 
                ScanID = -1, ScanName = name, ScanGuid = id,
                ScanDate = ended, ScanType = (byte)type,
                ScanConsoleID = consoleId, ReceivedResultCount = 0,
                ReceivedResolutionResultCount = 0, SourceType = (byte)source,
                Started = started
            };
            // Kept apart from the stored byte, so ScanType returns the value given here even if
            // the stored value is changed later.
            this._type = type;
        }

        /// <summary>Gets or sets the assessment scan template.</summary>
        /// <value>The template unique identifier.</value>
        public int? AssetTemplateId {
            get {
                return this._accessor.AssetScanTemplateId;
            }
            set {
                this._accessor.AssetScanTemplateId = value;
            }
        }

        /// <summary>Gets the unique identifier of the console.</summary>
        public int ConsoleId {
            get { return this._accessor.ScanConsoleID; }
        }

        /// <summary>Gets or sets the scan data date.</summary>
        public DateTime? DataDate {
            get { return this._accessor.ScanXMLDate; }
            set { this._accessor.ScanXMLDate = value; }
        }

        /// <summary>Gets or sets the scan data version that was used.</summary>
        /// <value>The scan data version, or null if not available.</value>
        public string DataVersion {
            get { return this._accessor.ScanXMLVersion; }
            set { this._accessor.ScanXMLVersion = value; }
        }

        /// <summary>Gets or sets the scan end date.</summary>
        public DateTime Ended {
            get { return this._accessor.ScanDate; }
            set { this._accessor.ScanDate = value; }
        }

        /// <summary>Gets or sets the engine version.</summary>
        public string EngineVersion {
            get { return this._accessor.ScanScannerVersion; }
            set { this._accessor.ScanScannerVersion = value; }
        }

        /// <summary>Gets or sets the expected resolution result total.</summary>
        /// <value>The expected result total or null if not known.</value>
        public int? ExpectedResolutionResultTotal {
            get { return this._accessor.ExpectedResolutionResultTotal; }
            set { this._accessor.ExpectedResolutionResultTotal = value; }
        }

        /// <summary>Gets or sets the expected result total.</summary>
        /// <value>The expected result total or null if not known.</value>
        public int? ExpectedResultTotal {
            get { return this._accessor.ExpectedResultTotal; }
            set { this._accessor.ExpectedResultTotal = value; }
        }

        /// <summary>Gets the unique id of this scan.</summary>
        public int Id {
            get {
                return this._accessor.ScanID;
            }
        }

        /// <summary>Gets or sets the scan name.</summary>
        public string Name {
            get { return this._accessor.ScanName; }
            set { this._accessor.ScanName = value; }
        }

        /// <summary>Gets the type of scan that generated the results.</summary>
        internal ScanType ScanType {
            get { return this._type; }
        }

        /// <summary>Gets or sets the activity user information (who triggered this scan).</summary>
        /// <value>The user information, either a user's <see cref="SecurityIdentifier" /> or a machine's user.</value>
        public string ScanUser {
            get { return this._accessor.ScanUser; }
            set { this._accessor.ScanUser = value; }
        }

        /// <summary>Gets the scan start date.</summary>
        public DateTime Started {
            get {
                return this._accessor.Started;
            }
        }

        /// <summary>Gets or sets the scan template the scan was based on.</summary>
        public int? TemplateId {
            get { return this._accessor.ScanTemplateID; }
            set { this._accessor.ScanTemplateID = value; }
        }

        /// <summary>Gets or sets the SID of the user who triggered the scan.</summary>
        public SecurityIdentifier UserSid {
            get {
                // Stored as the binary SID form; null stays null both ways.
                return this._accessor.UserSid != null ? new SecurityIdentifier(this._accessor.UserSid, 0) : null;
            }
            set {
                this._accessor.UserSid = value?.ToBinaryForm();
            }
        }
        
        public override bool Equals(object obj) {
            return Equals(obj as ScanResult);
        }

        public override int GetHashCode() {
            // Identity is the scan Guid alone, so two instances for the same scan are equal even
            // before either has a database id.
            return this._accessor.ScanGuid.GetHashCode();
        }

        public bool Equals(ScanResult other) {
            if (ReferenceEquals(this, other)) {
                return true;
            }
            if (other == null) {
                return false;
            }

            return this._accessor.ScanGuid == other._accessor.ScanGuid;
        }

        /// <summary>Gets the unique identifier of this scan result.</summary>
        /// <value>The unique identifier.</value>
        public Guid UniqueId {
            get {
                return this._accessor.ScanGuid;
            }
        }

        internal static Task BulkMergeAsync(Connection connection, IEnumerable<ScanResult> scans, CancellationToken cancellationToken) {
            // Keyed by Guid, so two scans with the same Guid in the input make ToDictionary throw
            // instead of being merged.
            var accessorsByUid = scans.ToDictionary(scanResult => scanResult.UniqueId, scanResult => scanResult._accessor);
            
            var persistManager = new ScansPersistManager(connection);
            return persistManager.BulkMergeAsync(accessorsByUid, cancellationToken);
        }

        internal static Task UpdateStatisticsAsync(Connection connection, IEnumerable<ScanResult> scans, CancellationToken cancellationToken) {
            var persistManager = new ScansPersistManager(connection);
            // Updates the statistics from the values held in each accessor; the counts are not
            // recomputed here.
            return persistManager.UpdateStatisticsAsync(scans.Select(scan => scan._accessor), cancellationToken);
        }
    }
}
