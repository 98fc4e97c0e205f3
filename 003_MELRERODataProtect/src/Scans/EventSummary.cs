using System;
using MELRERO.Data.Protect.Scans.DbAccess;
using System.Linq;
using System.Collections.Generic;

namespace MELRERO.Data.Protect.Scans
{
    /// <summary>
    /// A scan result or deployment event's summary.
    /// </summary>
    public sealed class EventSummary : MELRERO.Core.IKeyedType<int>, INamedEntity
    {
        #region Fields

        /// <summary>
        /// The event's accessor.
        /// </summary>
        private readonly EventSummaryAccessor _accessor;

        /// <summary>
        /// The event date.
        /// </summary>
        private readonly DateTime _eventDate;

        /// <summary>
        /// The export date.
        /// </summary>
        private readonly DateTime? _exportedOn;

        /// <summary>
        /// The event type.
        /// </summary>
        private readonly EventType _itemType;

        /// <summary>
        /// The source of the operation that created the event.
        /// </summary>
        private readonly MELRERO.Engines.SourceType _operationSource;

        #endregion Fields

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="EventSummary"/> class.
        /// </summary>
        /// <param name="accessor">
        /// The accessor.
        /// </param>
        private EventSummary(EventSummaryAccessor accessor)
        {
            // The accessor is kept so that name, creator, id and machine count are read straight
            // from it, while derived values are computed once below.
            _accessor = accessor;

            // The stored item code is cast without validation, so an unrecognised code yields an
            // undefined EventType value instead of an error.
            _itemType = (EventType)_accessor.ItemType;

            // SpecifyKind relabels the stored value as UTC without shifting it. This assumes the
            // database holds UTC times.
            _eventDate = DateTime.SpecifyKind(_accessor.ScanDate, DateTimeKind.Utc);

            // Rows with no recorded source map to Unknown.
            _operationSource = (_accessor.SourceType != null)
                ? (MELRERO.Engines.SourceType)_accessor.SourceType.Value
                : MELRERO.Engines.SourceType.Unknown;

            // The export date is exposed only when the export is complete. For a partial export it
            // stays null even if a date is stored, and IsExportPartiallyCompleted reports that
            // case instead.
            if (_accessor.IsExportComplete)
            {
                _exportedOn = _accessor.ExportedOn != null
                    ? (DateTime?)DateTime.SpecifyKind(_accessor.ExportedOn.Value, DateTimeKind.Utc)
                    : null;
            }
        }

        #endregion Constructors

        #region Properties

        /// <summary>
        /// Gets the name of the operation initiator.
        /// </summary>
        /// <value>
        /// The name of the operation initiator.
        /// </value>
        public string Creator
        {
            get
            {
                return _accessor.ScanUser;
            }
        }

        /// <summary>
        /// The date and time when last export was finished in <c>UTC</c> time.
        /// </summary>
        public DateTime? ExportedOn
        {
            get
            {
                return _exportedOn;
            }
        }

        /// <summary>
        /// Gets the unique identifier of the event.
        /// </summary>
        /// <value>
        /// The unique identifier of the event.
        /// </value>
        public int Id
        {
            get
            {
                return _accessor.ScanID;
            }
        }

        /// <summary>
        /// A value indicating whether the export of the event was partially completed.
        /// </summary>
        public bool IsExportPartiallyCompleted
        {
            get
            {
                // A partial export is a stored export date without the completion flag. This can
                // never be true while ExportedOn is non-null.
                return _accessor.ExportedOn != null && !_accessor.IsExportComplete;
            }
        }

        /// <summary>
        /// Gets the type of the item.
        /// </summary>
        /// <value>
        /// The type of the item.
        /// </value>
        public MELRERO.Data.Protect.Scans.EventType ItemType
        {
            get
            {
                return _itemType;
            }
        }

        /// <summary>
        /// The number of machines processed as part of the event.
        /// </summary>
        public int Machines
        {
            get
            {
                return _accessor.Machines;
            }
        }

        /// <summary>
        /// Gets the source of the operation that created the event. When the source is <see
        /// cref="MELRERO.Engines.SourceType.Unknown"/>, then the event is assumed to have been created before the
        /// introduction of this data in Security Optix.
        /// </summary>
        /// <value>
        /// The source of the operation that created the event.
        /// </value>
        public MELRERO.Engines.SourceType OperationSource
        {
            get
            {
                return _operationSource;
            }
        }

        /// <summary>
        /// Gets the scan timestamp for the event.
        /// </summary>
        /// <value>
        /// The scan timestamp for the event.
        /// </value>
        public DateTime ScanDate
        {
            get
            {
                return _eventDate;
            }
        }

        /// <summary>
        /// The type of event, e.g. asset scan or patch scan (patch updates, patch revert).
        /// </summary>
        public ScanType ScanType
        {
            get
            {
                // The application type code is cast without validation, so its values must line up
                // with ScanType.
                return (MELRERO.Data.Protect.Scans.ScanType)_accessor.ApplicationType;
            }
        }

        /// <summary>
        /// Converts event and scan types to a summary type.
        /// </summary>
        /// <param name="eventType">
        /// The event type.
        /// </param>
        /// <param name="scanType">
        /// The scan type.
        /// </param>
        /// <returns>
        /// The summary type.
        /// </returns>
        public static SummaryType ConvertToSummaryType(EventType eventType, ScanType scanType)
        {
            // The event type is checked first. Deploy and NixDeploy events map to deployment
            // summaries whatever their scan type, and only other events fall through to the scan
            // type.
            switch (eventType)
            {
                case EventType.Deploy:
                    return SummaryType.DeploymentResult;

                case EventType.NixDeploy:
                    return SummaryType.NixDeployment;
                default:
                    switch (scanType)
                    {
                        case ScanType.PowerStatus:
                            return SummaryType.PowerStatusScan;

                        case ScanType.WindowsPatch:
                            return SummaryType.PatchScanResult;

                        case ScanType.Asset:
                            return SummaryType.AssetScanResult;

                        default:
                            // Only power status, Windows patch and asset scans have a summary
                            // type. Any other scan type on a non-deployment event throws.
                            throw new ArgumentOutOfRangeException(
                                nameof(scanType),
                                scanType,
                                MELRERO.Data.Protect.Properties.Resources.CannotConvertScanTypeToSummaryType);

                    }
            }
        }

        #endregion Properties
        /// <summary>Gets the unique identifier.</summary>
        public int UniqueId
        {
            // Same value as Id, exposed for the keyed-entity contract.
            get { return _accessor.ScanID; }
        }

        /// <summary>Gets the name of the entity.</summary>
        public string Name
        {
            get { return _accessor.ScanName; }
        }

        #region Methods

        /// <summary>
        /// Binds the specified accessor to the instance type of this class.
        /// </summary>
        /// <param name="accessor">
        /// The accessor.
        /// </param>
        /// <returns>
        /// An instance of the class, or <see langword="null"/> if the provided data accessor is <see langword="null"/>.
        /// </returns>
        internal static EventSummary Bind(EventSummaryAccessor accessor)
        {
            // A null accessor yields null instead of throwing, so missing rows can pass straight
            // through.
            if (accessor == null)
            {
                return null;
            }

            return new EventSummary(accessor);
        }

        /// <summary>
        /// Binds the specified accessors to the instance type of this class.
        /// </summary>
        /// <param name="accessors">
        /// The accessors.
        /// </param>
        /// <returns>
        /// Instances of the class.
        /// </returns>
        internal static EventSummary[] Bind(IList<EventSummaryAccessor> accessors)
        {
            // Null elements become null entries in the array. A null list throws from Select.
            return accessors.Select(Bind).ToArray();
        }

        #endregion
    }
}
