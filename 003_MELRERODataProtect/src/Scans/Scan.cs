using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Principal;
using MELRERO.Core;
using MELRERO.Core.Win32;
using MELRERO.Data.Protect.Scans.DbAccess;
using MELRERO.Engines;

namespace MELRERO.Data.Protect.Scans
{
    /// <summary>
    /// Represents a persisted scan report.
    /// </summary>
    public sealed class Scan : IKeyedType<int>
    {
        /// <summary>
        /// Maximum length of Scan.Name.
        /// </summary>
        public const int MaxNameLength = 255;

        private readonly ScansAccessor _accessor;

        private Scan(ScansAccessor accessor)
        {
            _accessor = accessor;
        }

        /// <summary>
        /// Gets ID of GrantConsole over which operation was performed.
        /// </summary>
        public int ConsoleId => _accessor.ScanConsoleID;

        /// <summary>
        /// Gets optional data release date.
        /// </summary>
        public DateTime? DataReleaseDate => _accessor.ScanXMLDate;

        /// <summary>
        /// Gets optional data version identifier.
        /// </summary>
        public string DataVersion => _accessor.ScanXMLVersion;

        /// <summary>
        /// Gets date when scan was made.
        /// </summary>
        public DateTime Date => DateTime.SpecifyKind(_accessor.ScanDate, DateTimeKind.Utc);

        /// <summary>
        /// Gets an expected total of results for the scan job. Can be null.
        /// </summary>
        public int? ExpectedResolutionResultTotal => _accessor.ExpectedResolutionResultTotal;

        /// <summary>
        /// Gets an expected total of all results for the scan job. Can be null.
        /// </summary>
        public int? ExpectedResultTotal => _accessor.ExpectedResultTotal;

        /// <summary>
        /// Gets ID of favorite scan which should be used to display results;
        /// can be null if no favorite
        /// </summary>
        public int? FavoriteId => _accessor.ScanfavKey;

        /// <summary>
        /// Gets unique ID of scan report entity.
        /// </summary>
        /// <remarks>
        /// This ID is used to access results for specific scan.
        /// </remarks>
        public int Id => _accessor.ScanID;

        /// <summary>
        /// Is the scan complete? Used to determine whether processing can be done for the scan.
        /// </summary>
        /// <returns>
        /// True if the scan is complete otherwise false.
        /// </returns>
        public bool IsComplete => IsScanComplete(_accessor);

        /// <summary>
        /// Gets the scan name.
        /// </summary>
        public string Name => _accessor.ScanName;

        /// <summary>
        /// Gets SourceType in which scans have been performed.
        /// </summary>
        public SourceType OperationSource => (SourceType)_accessor.SourceType;

        /// <summary>
        /// Gets a total number of results submitted for the scan job.
        /// </summary>
        public int ReceivedResultCount => _accessor.ReceivedResultCount;

        /// <summary>
        /// Gets the version of Scanner which performed the scan.
        /// </summary>
        public string ScannerVersion => _accessor.ScanScannerVersion;

        /// <summary>
        /// Gets the type of the scan.
        /// </summary>
        public ScanType ScanType => (ScanType)_accessor.ScanType;

        /// <summary>
        /// Gets date when scan was started.
        /// </summary>
        public DateTime Started => DateTime.SpecifyKind(_accessor.Started, DateTimeKind.Utc);

        /// <summary>
        /// Gets ID of scan template used to scan given assets.
        /// </summary>
        public int? TemplateId => _accessor.ScanTemplateID;

        /// <summary>
        /// Gets UUID of this report.
        /// </summary>
        public Guid UniqueId => _accessor.ScanGuid;

        /// <summary>
        /// Gets account name of user who made scan.
        /// </summary>
        public string User => _accessor.ScanUser;

        /// <summary>
        /// Gets or sets SID of user who made scan.
        /// </summary>
        public SecurityIdentifier UserSid
        {
            get
            {
                // A null stored SID reads back as null, and assigning null stores null.
                if (_accessor.UserSid != null)
                {
                    return new SecurityIdentifier(_accessor.UserSid, 0);
                }

                return null;
            }

            set
            {
                _accessor.UserSid = value?.ToBinaryForm();
            }
        }

        int IKeyedType<int>.UniqueId => Id;

        /// <summary>
        /// Binds scan by accessor.
        /// </summary>
        /// <param name="accessor">
        /// Accessor with current state of <see cref="Scan"/> object.
        /// </param>
        /// <returns>
        /// Bound instance or null if accessor is null.
        /// </returns>
        internal static Scan Bind(ScansAccessor accessor)
        {
            // Passes a null accessor through as null, unlike the list overload, which builds a
            // Scan for every element.
            return accessor != null ? new Scan(accessor) : null;
        }

        /// <summary>
        /// Creates Scan from accessor.
        /// </summary>
        /// <param name="accessors">
        /// Accessors to scan.
        /// </param>
        /// <returns>
        /// <see cref="Scan"/> object with specified accessor.
        /// </returns>
        internal static Scan[] Bind(IList<ScansAccessor> accessors)
        {
            return accessors.Select(acc => new Scan(acc)).ToArray();
        }

        internal static bool IsScanComplete(ScansAccessor accessor)
        {
            // Complete only when both expected totals are known and both received counts have
            // reached them. For example, expected 10 and 4 with received 10 and 3 is not complete.
            // A null total always means incomplete.
            return accessor.ExpectedResultTotal.HasValue &&
                   accessor.ExpectedResultTotal.Value <= accessor.ReceivedResultCount &&
                   accessor.ExpectedResolutionResultTotal.HasValue &&
                   accessor.ExpectedResolutionResultTotal.Value <= accessor.ReceivedResolutionResultCount;
        }
    }
}
