/*
 * Wraps an EventSummary as a read-only view of a completed scan, keyed by the summary's Id.
 * ScanDate returns a time supplied by the caller, not a value taken from the summary.
 */
using System;
using MELRERO.Core;
using MELRERO.Data.Protect.Scans;

namespace MELRERO.UI.Controllers.Scans
{
    /// <summary>
    /// Represents a completed scan.
    /// </summary>
    public sealed class ScanItem : IKeyedType<int>
    {
        private readonly DateTime _localizedTime;
        private readonly EventSummary _scanEvent;

        /// <summary>
        /// scanEvent must not be null. localizedTime is stored exactly as given and is not
        /// converted.
        /// </summary>
        public ScanItem(EventSummary scanEvent, DateTime localizedTime)
        {
            Argument.NotNull(scanEvent, nameof(scanEvent));

            _scanEvent = scanEvent;
            _localizedTime = localizedTime;
        }

        public DateTime? ExportedOn
        {
            get 
            {
                var exportedOn = _scanEvent.ExportedOn;
                // A missing export time stays null. A present one is converted to local time on
                // each read.
                if (!exportedOn.HasValue)
                {
                    return null;
                }

                return exportedOn.Value.ToLocalTime();
            }
        }

        public int MachinesScanned { get { return _scanEvent.Machines; } }
        public string Name { get { return _scanEvent.Name; } }
        public DateTime ScanDate { get { return _localizedTime; } }
        public string ScanName { get { return Name; } }
        public string ScannedBy { get { return _scanEvent.Creator; } }

        public EventSummary Summary { get { return _scanEvent; } }
        public int UniqueId { get { return _scanEvent.Id; } }
    }
}
