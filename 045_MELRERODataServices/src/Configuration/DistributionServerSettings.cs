namespace MELRERO.Data.Services.Configuration
{
    using System;
    using System.Data.SqlTypes;
    using MELRERO.Core;

    /// <summary>
    /// Represents the data distribution server settings that are stored in client databases.
    /// </summary>
    public sealed class DistributionServerSettings
    {
        /// <summary>
        /// The default download size (5.0 GiB).
        /// </summary>
        public const long DefaultDownloadSize = 5368709120;

        /// <summary>
        /// The default last sync updated time.
        /// </summary>
        public static readonly DateTime DefaultLastPatchSyncUpdatedOn = DateTime.SpecifyKind( SqlDateTime.MinValue.Value, DateTimeKind.Utc );

        /// <summary>
        /// The default maximum age of patch syncs since last sync update.
        /// </summary>
        public static readonly TimeSpan DefaultPatchSyncAssessmentInterval = TimeSpan.FromDays( 45 );

        /// <summary>
        /// Defaults to the SQL Server datetime minimum marked as UTC, so the value fits a datetime
        /// column, which DateTime.MinValue would not.
        /// </summary>
        private DateTime _lastPatchSyncUpdatedOn = DefaultLastPatchSyncUpdatedOn;
        private long _maxDownloadSize = DefaultDownloadSize;
        private TimeSpan _patchSyncAssessmentInterval = DefaultPatchSyncAssessmentInterval;

        /// <summary>
        /// Gets or sets the last time we've checked for updated results since running the patch sync report.
        /// </summary>
        public DateTime LastPatchSyncUpdatedOn
        {
            get { return _lastPatchSyncUpdatedOn; }
            set { _lastPatchSyncUpdatedOn = value; }
        }

        /// <summary>
        /// Gets or sets the maximum size in bytes of the files that can be downloaded in one session.
        /// </summary>
        public long MaxDownloadSize
        {
            get { return _maxDownloadSize; }
            // No range check: zero or negative sizes are stored as given.
            set { _maxDownloadSize = value; }
        }

        /// <summary>
        /// Gets or sets the maximum age of patch syncs since last sync update.
        /// </summary>
        public TimeSpan PatchSyncAssessmentInterval
        {
            get { return _patchSyncAssessmentInterval; }
            set
            {
                // Zero or negative intervals throw.
                Argument.Positive( value, "value" );
                _patchSyncAssessmentInterval = value;
            }
        }
    }
}
